/*
 * Creates and removes Windows disk shares through WMI and builds the security descriptor that sets
 * who may use a new share. A caller first gets a descriptor from GetSecurityDescriptor and then
 * passes it to AddSharedFolder, which calls the Win32_Share Create method. RemoveSharedFolder
 * finds a share by name and calls Delete on that instance. Both share methods turn the WMI return
 * code into a MethodStatus with GetMethodStatus and print its text via GetDescription. They write
 * errors to the console rather than throwing them, so callers get no failure signal.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security.Principal;

namespace LORDELIX.Replication.Classes
{
    public static class ManagementHelper
    {
        /// <summary>
        /// Numeric codes returned by the Win32_Share Create and Delete methods; GetMethodStatus
        /// maps a raw return value onto these members.
        /// </summary>
        public enum MethodStatus : uint
        {
            [Description("Operation succeeded")]
            Success = 0,
            [Description("Access denied")]
            AccessDenied = 2,
            [Description("Unknown failure")]
            UnknownFailure = 8,
            [Description("Invalid name")]
            InvalidName = 9,
            [Description("Invalid level")]
            InvalidLevel = 10,
            [Description("Invalid parameter")]
            InvalidParameter = 21,
            [Description("Duplicate share")]
            DuplicateShare = 22,
            [Description("Redirected path")]
            RedirectedPath = 23,
            [Description("Unknown device or directory")]
            UnknownDevice = 24,
            [Description("Net name not found")]
            NetNameNotFound = 25
        }

        /// <summary>
        /// Each Admin member is its base type with the high bit 0x80000000 set, e.g. DiskDriveAdmin
        /// is DiskDrive | 0x80000000.
        /// </summary>
        public enum ShareType : uint
        {
            [Description("Disk Drive")]
            DiskDrive = 0x0,
            [Description("Print Queue")]
            PrintQueue = 0x1,
            [Description("Device")]
            Device = 0x2,
            [Description("IPC")]
            IPC = 0x3,
            [Description("Disk Drive Admin")]
            DiskDriveAdmin = 0x80000000,
            [Description("Print Queue Admin")]
            PrintQueueAdmin = 0x80000001,
            [Description("Device Admin")]
            DeviceAdmin = 0x80000002,
            [Description("IPC Admin")]
            IpcAdmin = 0x80000003,
        }

        /// <summary>
        /// Bit flags that are combined with OR; GetSecurityDescriptor uses OBJECT_INHERIT_ACE |
        /// CONTAINER_INHERIT_ACE, giving 3.
        /// </summary>
        public enum AceFlags : uint
        {
            OBJECT_INHERIT_ACE = (1 << 0),
            CONTAINER_INHERIT_ACE = (1 << 1),
            NO_PROPAGATE_INHERIT_ACE = (1 << 2),
            INHERIT_ONLY_ACE = (1 << 3),
            INHERITED_ACE = (1 << 4),
            SUCCESSFUL_ACCESS_ACE_FLAG = (1 << 6),
            FAILED_ACCESS_ACE_FLAG = (1 << 7)
        }

        public enum FolderAccessMask : uint
        {
            FILE_LIST_DIRECTORY = 1,
            FILE_ADD_FILE = 2,
            FILE_ADD_SUBDIRECTORY = 4,
            FILE_READ_EA = 8,
            FILE_WRITE_EA = 0x10,
            FILE_TRAVERSE = 0x20,
            FILE_DELETE_CHILD = 0x40,
            FILE_READ_ATTRIBUTES = 0x80,
            FILE_WRITE_ATTRIBUTES = 0x100,
            DELETE = 0x10000,
            READ_CONTROL = 0x20000,
            WRITE_DAC = 0x40000,
            WRITE_OWNER = 0x80000,
            SYNCHRONIZE = 0x100000
        }

        /// <summary>
        /// Uses the same bit values as FolderAccessMask, with file meanings for the low bits (e.g.
        /// 0x20 is execute here and traverse there).
        /// </summary>
        public enum FileAccessMask : uint
        {
            FILE_READ_DATA = 1,
            FILE_WRITE_DATA = 2,
            FILE_APPEND_DATA = 4,
            FILE_READ_EA = 8,
            FILE_WRITE_EA = 0x10,
            FILE_EXECUTE = 0x20,
            FILE_DELETE_CHILD = 0x40,
            FILE_READ_ATTRIBUTES = 0x80,
            FILE_WRITE_ATTRIBUTES = 0x100,
            DELETE = 0x10000,
            READ_CONTROL = 0x20000,
            WRITE_DAC = 0x40000,
            WRITE_OWNER = 0x80000,
            SYNCHRONIZE = 0x100000
        }

        public enum AceType : uint
        {
            Access_Allowed = 0,
            Access_Denied = 1,
            Audit = 2
        }

        /// <summary>
        /// Flags for Win32_SecurityDescriptor.ControlFlags; only SE_DACL_PRESENT is set below, so
        /// the DACL given there is used.
        /// </summary>
        public enum ControlFlags : uint
        {
            SE_OWNER_DEFAULTED = 0x1,
            SE_GROUP_DEFAULTED = 0x2,
            SE_DACL_PRESENT = 0x4,
            SE_DACL_DEFAULTED = 0x8,
            SE_SACL_PRESENT = 0x10,
            SE_SACL_DEFAULTED = 0x20,
            SE_DACL_AUTO_INHERIT_REQ = 0x100,
            SE_SACL_AUTO_INHERIT_REQ = 0x200,
            SE_DACL_AUTO_INHERITED = 0x400,
            SE_SACL_AUTO_INHERITED = 0x800,
            SE_DACL_PROTECTED = 0x1000,
            SE_SACL_PROTECTED = 0x2000,
            SE_SELF_RELATIVE = 0x8000
        }

        /// <summary>
        /// ORs every FolderAccessMask bit: 0x1FF from the nine low rights plus 0x1F0000 from DELETE
        /// through SYNCHRONIZE, giving 0x1F01FF. It is suitable as the accessMask argument of
        /// GetSecurityDescriptor.
        /// </summary>
        public const uint FolderAccessFullControl = (uint)(FolderAccessMask.FILE_LIST_DIRECTORY |
            FolderAccessMask.FILE_ADD_FILE | FolderAccessMask.FILE_ADD_SUBDIRECTORY
                                                           | FolderAccessMask.FILE_READ_EA | FolderAccessMask.FILE_WRITE_EA
                                                           | FolderAccessMask.FILE_TRAVERSE | FolderAccessMask.FILE_DELETE_CHILD
                                                           | FolderAccessMask.FILE_READ_ATTRIBUTES | FolderAccessMask.FILE_WRITE_ATTRIBUTES
                                                           | FolderAccessMask.DELETE | FolderAccessMask.READ_CONTROL
                                                           | FolderAccessMask.WRITE_DAC | FolderAccessMask.WRITE_OWNER
                                                           | FolderAccessMask.SYNCHRONIZE);

        /// <summary>
        /// Extension method that looks up the enum field named by value.ToString() and returns its
        /// Description text. If the field carries no Description, it returns the plain name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo fi = value.GetType()
                .GetField(value.ToString());
            DescriptionAttribute[] attributes =
                (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        /// <summary>
        /// Errors are not rethrown. A failed WMI call or an invalid path is printed with its
        /// message and the method simply returns.
        /// </summary>
        public static void AddSharedFolder(string folderPath, string shareName, string description,
            ManagementObject securityDescriptor)
        {
            try
            {
                // The folder must exist before Win32_Share.Create can share it, so it is created
                // here, with any missing parent folders, when absent.
                DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
                if (!dirInfo.Exists)
                    dirInfo.Create();

                ManagementClass managementClass = new ManagementClass("Win32_Share");
                ManagementBaseObject inParams = managementClass.GetMethodParameters("Create");
                inParams["Description"] = description;
                inParams["Name"] = shareName;
                inParams["Path"] = folderPath;
                inParams["Type"] = ShareType.DiskDrive;
                // A null password and the passed security descriptor mean access is controlled
                // only by the DACL in that descriptor.
                inParams["Password"] = null;
                inParams["Access"] = securityDescriptor;

                ManagementBaseObject result = managementClass.InvokeMethod("Create", inParams, null);

                // ReturnValue holds the Create status code, e.g. 22 for a name already in use,
                // which parses to DuplicateShare.
                MethodStatus returnCode = GetMethodStatus(result.Properties["ReturnValue"].Value);
                Console.WriteLine("Create Share: " + returnCode.GetDescription());
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Resolves domain and username to a SID and wraps it in a Win32_Trustee. It then builds
        /// one access-allowed ACE carrying accessMask and puts it as the only entry in the DACL of
        /// a new Win32_SecurityDescriptor. Nothing here catches errors, so a failed name lookup
        /// propagates to the caller.
        /// </summary>
        public static ManagementObject GetSecurityDescriptor(string domain, string username, object accessMask)
        {
            NTAccount nt = new NTAccount(domain, username);
            // Translate throws IdentityNotMappedException when the account cannot be resolved, so
            // callers see that before any WMI object is built.
            SecurityIdentifier identifier = nt.Translate(typeof(SecurityIdentifier)) as SecurityIdentifier;
            byte[] sidArray = new byte[identifier.BinaryLength];
            identifier.GetBinaryForm(sidArray, 0);

            ManagementObject trustee = new ManagementClass("Win32_Trustee");
            trustee["Domain"] = domain;
            trustee["Name"] = username;
            trustee["SID"] = sidArray;

            ManagementObject ace = new ManagementClass("Win32_Ace");
            ace["AccessMask"] = accessMask;
            // Object and container inherit flags make the ACE apply to files and subfolders as
            // well as the shared folder itself.
            ace["AceFlags"] = AceFlags.OBJECT_INHERIT_ACE | AceFlags.CONTAINER_INHERIT_ACE;
            ace["AceType"] = AceType.Access_Allowed;
            ace["Trustee"] = trustee;

            ManagementObject securityDescriptor = new ManagementClass("Win32_SecurityDescriptor");
            securityDescriptor["ControlFlags"] = ControlFlags.SE_DACL_PRESENT;
            // The DACL is an array of ACE objects; here it holds only the single ACE for the given
            // trustee, so no other account is granted access by it.
            securityDescriptor["DACL"] = new object[] { ace };

            return securityDescriptor;
        }

        /// <summary>
        /// Matches share names case-insensitively and deletes only the first match. If no share has
        /// that name, nothing is printed.
        /// </summary>
        public static void RemoveSharedFolder(string shareName)
        {
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_Share");
                // Enumerates every share on the local machine, since the match is done client-side
                // by name.
                ManagementObjectCollection shares = managementClass.GetInstances();

                // find the share
                foreach (ManagementObject share in shares)
                {
                    if (Convert.ToString(share["Name"]).Equals(shareName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // InvokeMethod with an argument array returns the WMI method's return
                        // value directly, which is then mapped to a MethodStatus.
                        object result = share.InvokeMethod("Delete", new object[] { });
                        MethodStatus returnCode = GetMethodStatus(result);
                        Console.WriteLine("Delete Share: " + returnCode.GetDescription());
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
        }

        public static MethodStatus GetMethodStatus(object outParams)
        {
            MethodStatus result = MethodStatus.UnknownFailure;
            // The value is converted to its string form and parsed by member name or number, e.g.
            // a uint 2 becomes "2" and parses to AccessDenied.
            Enum.TryParse<MethodStatus>(Convert.ToString(outParams), out result);
            return result;
        }
    }
}
