// Stand-in for System.ServiceProcess.ServiceController off Windows, where Mono's throws NotImplementedException.
// The services are the keys under HKLM\SYSTEM\CurrentControlSet\Services (Microsoft.Win32.Registry, which Mono keeps
// under MONO_REGISTRY_PATH) that have a DisplayName. Status is recorded in a file "status" in the key's folder there,
// which the cmd.exe stand-in's NET START/STOP change alike.
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    /// <summary>
    /// Only two of the real enum's seven states exist, so any other text in the status file reads
    /// as Stopped.
    /// </summary>
    public enum ServiceControllerStatus { Stopped = 1, Running = 4 }

    public class ServiceController
    {
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services";

        private ServiceController(string serviceName, string displayName)
        {
            ServiceName = serviceName;
            DisplayName = displayName;
        }

        public string ServiceName { get; }

        public string DisplayName { get; }

        private string StatusFile
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") ?? "/etc/mono/registry";
                return Path.Combine(root, "LocalMachine", ServicesKey.ToLowerInvariant().Replace('\\', '/'), ServiceName.ToLowerInvariant(), "status");
            }
        }

        /// <summary>
        /// Read afresh from the file on every access, where the real class caches the status until
        /// Refresh is called; WaitForStatus depends on this to see changes.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                return File.Exists(StatusFile) && File.ReadAllText(StatusFile).Trim() == "Running"
                    ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        public static ServiceController[] GetServices()
        {
            List<ServiceController> services = new List<ServiceController>();
            using (RegistryKey keys = Registry.LocalMachine.OpenSubKey(ServicesKey))
            {
                if (keys == null)
                    return services.ToArray();
                foreach (string name in keys.GetSubKeyNames())
                {
                    using (RegistryKey key = keys.OpenSubKey(name))
                    {
                        object displayName = key.GetValue("DisplayName");
                        if (displayName != null)
                            services.Add(new ServiceController(name, displayName.ToString()));
                    }
                }
            }
            return services.ToArray();
        }

        public void Start()
        {
            if (Status == ServiceControllerStatus.Running)
                throw new InvalidOperationException("Cannot start service " + ServiceName + " on computer '.'.");
            File.WriteAllText(StatusFile, "Running");
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Cannot stop " + ServiceName + " service on computer '.'.");
            File.WriteAllText(StatusFile, "Stopped");
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
                Thread.Sleep(250);
        }
    }
}
