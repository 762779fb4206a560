// Stand-in for System.Management (WMI) off Windows, where Mono's throws NotImplementedException: only the members
// the code calls. Win32_Share is the one class with methods: Create records the share as Windows does (a value under
// HKLM\SYSTEM\CurrentControlSet\Services\LanmanServer\Shares) and makes the folder reachable as
// \\<this machine's name or address>\<share>, which Mono under MONO_IOMAP=all reads as /<name or address>/<share>,
// a link to the folder; GetInstances lists the recorded shares; a share's Delete removes both.
// Other classes (Win32_Trustee, Win32_Ace, Win32_SecurityDescriptor) are property bags.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace System.Management
{
    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class ObjectGetOptions
    {
    }

    public class InvokeMethodOptions
    {
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class PropertyDataCollection
    {
        private readonly ManagementBaseObject _Owner;

        internal PropertyDataCollection(ManagementBaseObject owner)
        {
            _Owner = owner;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(_Owner[propertyName]); }
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> _Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A property that was never set reads as null here, where real WMI throws
        /// ManagementException; setting accepts any name, where WMI rejects names the class does
        /// not define.
        /// </summary>
        public object this[string propertyName]
        {
            get { object value; _Values.TryGetValue(propertyName, out value); return value; }
            set { _Values[propertyName] = value; }
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(this); }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        public object InvokeMethod(string methodName, object[] args)
        {
            if (methodName != "Delete" || !(this is Win32Share))
                throw new NotSupportedException(methodName);
            return Win32Share.Delete(Convert.ToString(this["Name"]));
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly IEnumerable<ManagementObject> _Objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            _Objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _Objects.GetEnumerator();
        }
    }

    public class ManagementClass : ManagementObject
    {
        private readonly string _ClassName;

        public ManagementClass(string path)
        {
            _ClassName = path;
        }

        public ManagementClass(ManagementPath path, ObjectGetOptions options) : this(path.Path)
        {
        }

        /// <summary>
        /// Returns an empty bag instead of one holding the method's defined in-parameters, so
        /// InvokeMethod below sees only what the caller set; absent ones read as null, which
        /// Convert turns into an empty string or zero.
        /// </summary>
        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            if (_ClassName != "Win32_Share" || methodName != "Create")
                throw new NotSupportedException(_ClassName + "." + methodName);
            ManagementBaseObject outParameters = new ManagementBaseObject();
            outParameters["ReturnValue"] = Win32Share.Create(Convert.ToString(inParameters["Name"]), Convert.ToString(inParameters["Path"]),
                Convert.ToString(inParameters["Description"]), Convert.ToUInt32(inParameters["Type"]));
            return outParameters;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (_ClassName != "Win32_Share")
                throw new NotSupportedException(_ClassName);
            return new ManagementObjectCollection(Win32Share.List());
        }
    }

    /// <summary>
    /// The shares: recorded in the registry, reached through links named /host/share.
    /// </summary>
    internal class Win32Share : ManagementObject
    {
        private const string SharesKey = @"SYSTEM\CurrentControlSet\Services\LanmanServer\Shares";

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkPath);

        [DllImport("libc", SetLastError = true)]
        private static extern int unlink(string path);

        private static IEnumerable<string> Hosts
        {
            get
            {
                return new[] { Environment.MachineName }
                    .Concat(Dns.GetHostEntry(Dns.GetHostName()).AddressList.Select(address => address.ToString()));
            }
        }

        public static uint Create(string name, string path, string description, uint type)
        {
            using (RegistryKey shares = Registry.LocalMachine.CreateSubKey(SharesKey))
            {
                if (shares.GetValue(name) != null)
                    return 22;
                shares.SetValue(name, new[] { "Path=" + path, "Remark=" + description, "Type=" + type }, RegistryValueKind.MultiString);
            }
            foreach (string host in Hosts)
            {
                Directory.CreateDirectory("/" + host);
                unlink("/" + host + "/" + name);
                symlink(Path.GetFullPath(path), "/" + host + "/" + name);
            }
            return 0;
        }

        public static uint Delete(string name)
        {
            using (RegistryKey shares = Registry.LocalMachine.CreateSubKey(SharesKey))
            {
                shares.DeleteValue(name, false);
            }
            foreach (string host in Hosts)
                unlink("/" + host + "/" + name);
            return 0;
        }

        public static IEnumerable<ManagementObject> List()
        {
            List<ManagementObject> list = new List<ManagementObject>();
            using (RegistryKey shares = Registry.LocalMachine.CreateSubKey(SharesKey))
            {
                foreach (string name in shares.GetValueNames())
                {
                    Win32Share share = new Win32Share();
                    share["Name"] = name;
                    foreach (string entry in (string[])shares.GetValue(name))
                    {
                        string[] pair = entry.Split(new[] { '=' }, 2);
                        share[pair[0] == "Remark" ? "Description" : pair[0]] = pair[1];
                    }
                    list.Add(share);
                }
            }
            return list;
        }
    }
}
