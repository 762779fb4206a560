/*
 * Drives a four-step PostgreSQL streaming-replication setup between two Windows machines from one
 * form, with every button and edit-box button routed through btnClick by control name. Step 1 on
 * the master creates two archive folders beside the data folder and shares them, rewrites
 * pg_hba.conf and postgresql.conf while the service is stopped, writes a pgpass entry, restarts
 * the service, calls pg_start_backup and copies the data folder into the first-copy share. Step 2
 * on the slave writes its config and recovery.conf, copies that share into its own data folder and
 * empties the share. Step 3 on the master sees the empty share and calls pg_stop_backup, and step
 * 4 starts the slave service. Service lookup, shell-command and folder helpers support these
 * steps, and the Load handler prefills both data-folder fields from the service's registry
 * ImagePath.
 */
using LORDELIX.Ctrl;
using LORDELIX.Replication.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace LORDELIX.Replication.Forms
{
    public partial class FrmReplication : Form
    {
        /// <summary>
        /// Name of the WAL archive folder, which the master's archive_command copies into and the
        /// slave's restore_command reads from; the same string serves as the local folder name and
        /// as the UNC share name.
        /// </summary>
        private string _FolderWalArchive = "wal_archive_postgres_replication";
        /// <summary>
        /// Folder and share name for the one-time base copy of the master's data folder; step 2
        /// copies from it and then empties it, and step 3 takes an empty folder as the sign that
        /// the slave has finished.
        /// </summary>
        private string _FolderWalArchiveFirst = "wal_archive_postgres_replication_first";
        /// <summary>
        /// Sibling of the master data folder: for txtMasterFolder "C:\PG\data", Directory.GetParent
        /// gives "C:\PG" and the result is "C:\PG\wal_archive_postgres_replication". It is
        /// recomputed on every read, so it follows edits to the text box.
        /// </summary>
        private string WalArchive
        {
            get
            {
                return Directory.GetParent(txtMasterFolder.Text).FullName + @"\" + _FolderWalArchive;
            }
        }
        /// <summary>
        /// Same derivation as WalArchive with the first-copy name, e.g.
        /// "C:\PG\wal_archive_postgres_replication_first".
        /// </summary>
        private string WalArchiveFirst
        {
            get
            {
                return Directory.GetParent(txtMasterFolder.Text).FullName + @"\" + _FolderWalArchiveFirst;
            }
        }

        #region Share Folder
        /// <summary>
        /// Builds a WMI Win32_SecurityDescriptor whose DACL holds one allow entry for the Everyone
        /// trustee, inherited by files and subfolders; the trustee carries the account's binary
        /// SID, got by translating the NTAccount and copying it into a byte array sized by
        /// BinaryLength.
        /// </summary>
        private static ManagementBaseObject SecurityDescriptor()
        {
            NTAccount adminUser = new NTAccount("NT Authority", "Everyone");
            SecurityIdentifier sid = (SecurityIdentifier)adminUser.Translate(typeof(SecurityIdentifier));
            byte[] sidArray = new byte[sid.BinaryLength];
            sid.GetBinaryForm(sidArray, 0);
            ManagementObject trustee = new ManagementClass(new ManagementPath("Win32_Trustee"), null);
            trustee["Domain"] = "NT Authority";
            trustee["Name"] = "Everyone";
            trustee["SID"] = sidArray;

            ManagementObject ace = new ManagementClass(new ManagementPath("Win32_Ace"), null);
            ace["AccessMask"] = 2032127;
            ace["AceFlags"] = (int)(AceFlags.ObjectInherit | AceFlags.ContainerInherit);
            ace["AceType"] = (int)AceType.AccessAllowed;
            ace["Trustee"] = trustee;
            ManagementObject securityDescriptor = new ManagementClass(new ManagementPath("Win32_SecurityDescriptor"), null);
            securityDescriptor["ControlFlags"] = 4; //SE_DACL_PRESENT;    

            securityDescriptor["DACL"] = new object[] { ace };
            return securityDescriptor;
        }

        /// <summary>
        /// Adds a full-control NTFS rule for "everyone" on the folder, then creates an SMB disk
        /// share through the WMI Win32_Share.Create method; no security descriptor is passed to
        /// Create.
        /// </summary>
        public static void CreateShare(string FolderPath, string ShareName, string Description)
        {
            DirectoryInfo di = new DirectoryInfo(FolderPath);
            DirectorySecurity ds = di.GetAccessControl();
            // PropagationFlags.InheritOnly makes the rule apply to the files and subfolders that
            // inherit it, not to the folder's own entry.
            ds.AddAccessRule(new FileSystemAccessRule("everyone", FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
            di.SetAccessControl(ds);
            //Share the directory
            ManagementClass managementClass = new ManagementClass("Win32_Share");
            ManagementBaseObject inParams = managementClass.GetMethodParameters("Create");
            inParams["Description"] = Description;
            inParams["Name"] = ShareName;
            inParams["Path"] = FolderPath;
            inParams["Type"] = 0x0; //Share Type  
            //Another Type:  DISK_DRIVE = 0x0 ,PRINT_QUEUE = 0x1 ,DEVICE = 0x2 ,IPC = 0x3 ,DISK_DRIVE_ADMIN = 0x80000000 ,PRINT_QUEUE_ADMIN = 0x80000001 ,DEVICE_ADMIN = 0x80000002, IPC_ADMIN = 0x8000003 

            ManagementBaseObject outParams = managementClass.InvokeMethod("Create", inParams, null);

            // Check to see if the method invocation was successful  
            uint ret = (uint)(outParams.Properties["ReturnValue"].Value);
            // Code 22 maps to "Duplicate Share" below, so a share that already exists under this
            // name counts as success; any other non-zero code throws with its text.
            if (ret != 0 && ret != 22)
            {
                throw new Exception(string.Format("Unable to share directory. \nReturn Code: {0} \nDescription: {1}", ret, getCreateShareReturnCodeDescription(ret)));
            }
        }

        /// <summary>
        /// Maps Win32_Share.Create return codes to text for the exception message; codes not listed
        /// give "Unknown".
        /// </summary>
        private static string getCreateShareReturnCodeDescription(uint returnValue)
        {
            switch (returnValue)
            {
                case 0:
                    return "Success";
                case 2:
                    return "Access Denied";
                case 8:
                    return "Unknown Failure";
                case 9:
                    return "Invalid Name";
                case 10:
                    return "Invalid Level";
                case 21:
                    return "Invalid Parameter";
                case 22:
                    return "Duplicate Share";
                case 23:
                    return "Redirect Path";
                case 24:
                    return "Unknown Device or Directory";
                case 25:
                    return "Net Name Not Found";
                default:
                    return "Unknown";
            }
        }
        #endregion

        #region System controller

        /// <summary>
        /// Cache for ServicePostgres; the empty string means no service has been found yet, so
        /// every read repeats the scan until one is. ServicePostgresImagePath also fills it.
        /// </summary>
        public string _ServicePostgres = "";

        /// <summary>
        /// Get ten service postgres
        /// </summary>
        public string ServicePostgres
        {
            // Returns the service name, not the display name, of the first service whose display
            // name contains "POSTGRES" in any case, in the order ServiceController.GetServices
            // lists them; it stays "" when none matches.
            get
            {
                if (_ServicePostgres == "")
                {
                    ServiceController[] scServices;
                    scServices = ServiceController.GetServices();

                    foreach (ServiceController scTemp in scServices)
                    {
                        if (scTemp.DisplayName.ToUpper().Contains("POSTGRES".ToUpper()))
                        {
                            _ServicePostgres = scTemp.ServiceName;
                            Microsoft.Win32.RegistryKey regkey;
                            regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services");
                            if (regkey != null)
                            {
                                object image = regkey.OpenSubKey(scTemp.ServiceName).GetValue("ImagePath");
                            }
                            break;
                        }
                    }
                }
                return _ServicePostgres;
            }
        }

        /// <summary>
        /// Cache for the service's registry ImagePath, empty until a lookup finds a value.
        /// </summary>
        public string _ServicePostgresImagePath = "";

        //ImagePath
        public string ServicePostgresImagePath
        {
            // Scans services the same way as ServicePostgres, stores the found service name in
            // _ServicePostgres as a side effect, and reads ImagePath from
            // HKLM\SYSTEM\CurrentControlSet\Services\<name>. A missing value gives "" through the
            // null-conditional chain, so the cache stays empty and the next read scans again.
            get
            {
                if (_ServicePostgresImagePath == "")
                {
                    ServiceController[] scServices;
                    scServices = ServiceController.GetServices();

                    foreach (ServiceController scTemp in scServices)
                    {
                        if (scTemp.DisplayName.ToUpper().Contains("POSTGRES".ToUpper()))
                        {
                            _ServicePostgres = scTemp.ServiceName;

                            Microsoft.Win32.RegistryKey regkey;
                            regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services");
                            if (regkey != null)
                            {
                                _ServicePostgresImagePath = regkey.OpenSubKey(scTemp.ServiceName).GetValue("ImagePath")?.ToString() ?? "";
                            }
                            break;
                        }
                    }
                }
                return _ServicePostgresImagePath;
            }
        }

        /// <summary>
        /// Starts the service with "cmd /c NET START &lt;name&gt;" using ServicePostgres rather
        /// than a ServiceController, so any stderr text goes through the dialog logic in
        /// ExecuteCommandWithCMD.
        /// </summary>
        public void StartServicePostgresV2()
        {
            ExecuteCommandWithCMD("NET START " + ServicePostgres);
        }
        /// <summary>
        /// Counterpart of StartServicePostgresV2 using NET STOP; the master and slave steps call it
        /// before they rewrite config files.
        /// </summary>
        public void StopServicePostgresV2()
        {
            ExecuteCommandWithCMD("NET STOP " + ServicePostgres);
        }


        /// <summary>
        /// Find service by display name
        /// </summary>
        /// <param name="serviceName">1 phần of display</param>
        public static ServiceController GetService(string serviceName)
        {

            // Linear scan with a case-insensitive substring match on the display name; it returns
            // the first match in enumeration order, or null.
            ServiceController[] scServices;
            scServices = ServiceController.GetServices();

            ServiceController scfind = null;

            foreach (ServiceController scTemp in scServices)
            {
                if (scTemp.DisplayName.ToUpper().Contains(serviceName.ToUpper()))
                {
                    scfind = scTemp;
                    break;
                }
            }
            return scfind;
        }

        /// <summary>
        /// Check service on run
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static bool IsServiceRunning(string serviceName)
        {
            // Polls the status up to 30 times with a 100 ms sleep before each read, so it waits
            // about 3 seconds for a pending start or stop to settle. It fetches the controller
            // again on each pass, so the status read is current. A missing service returns false
            // at once, and a status still pending after the last poll also gives false.
            ServiceControllerStatus status;
            uint ctrWaiting = 0;
            do
            {
                ServiceController sv = GetService(serviceName);
                if (sv == null)
                    return false;
                System.Threading.Thread.Sleep(100);
                status = sv.Status;
                if (status == ServiceControllerStatus.Stopped || status == ServiceControllerStatus.Running)
                    break;
                else
                {
                    ctrWaiting++;
                }

            } while (ctrWaiting < 30);

            // Only Running counts; Stopped and any pending state give false.
            return status == ServiceControllerStatus.Running;
        }
        /// <summary>
        /// Check service installed
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static bool IsServiceInstalled(string serviceName)
        {
            // True when any display name contains serviceName, ignoring case.
            return GetService(serviceName) != null;
        }

        /// <summary>
        /// Start dịch vụ
        /// </summary>
        /// <param name="serviceName"></param>
        public static void StartService(string serviceName)
        {
            // Does nothing when no service matches. WaitForStatus has no timeout here, so the call
            // blocks until the service reports Running.
            ServiceController sv = GetService(serviceName);
            if (sv == null)
                return;
            sv.Start();
            sv.WaitForStatus(ServiceControllerStatus.Running);
        }
        /// <summary>
        /// Stop dịch vụ
        /// </summary>
        /// <param name="serviceName"></param>
        public static void StopService(string serviceName)
        {
            // Reverse of StartService; it blocks until the service reports Stopped, with no
            // timeout.
            ServiceController sv = GetService(serviceName);
            if (sv == null)
                return;

            sv.Stop();
            sv.WaitForStatus(ServiceControllerStatus.Stopped);
        }

        //SERVICE POSTGRES

        /// <summary>
        /// Kiểm tra dịch vụ postgres có đang chạy không
        /// </summary>
        public static bool IsServicePostgresRunning
        {
            // Matches display names containing "postgresql", a narrower match than the "POSTGRES"
            // one in ServicePostgres; btnMasterConfig uses IsServicePostgresInstalled as its first
            // guard.
            get { return IsServiceRunning("postgresql"); }
        }

        /// <summary>
        /// Kiểm tra dịch vụ postgers có được cài đặt hay chưa
        /// </summary>
        public static bool IsServicePostgresInstalled
        {
            get { return IsServiceInstalled("postgresql"); }
        }

        /// <summary>
        /// Start Postgres service
        /// </summary>
        public static void StartServicePostgres()
        {
            // Same pattern as StartService with the fixed "postgresql" match; the replication
            // steps in btnClick use StartServicePostgresV2 instead.
            ServiceController sv = GetService("postgresql");
            if (sv == null)
                return;
            sv.Start();
            sv.WaitForStatus(ServiceControllerStatus.Running);
        }

        /// <summary>
        /// Stop Postgres service
        /// </summary>
        public static void StopServicePostgres()
        {

            // Mirror of StartServicePostgres; it blocks until the service reports Stopped.
            ServiceController sv = GetService("postgresql");
            if (sv == null)
                return;
            sv.Stop();
            sv.WaitForStatus(ServiceControllerStatus.Stopped);
        }

        public void ExecuteCommandSync(object command)
        {
            try
            {
                // Runs the command through "cmd.exe /c", reads all of standard output and echoes
                // it to the console; standard error is not redirected.
                System.Diagnostics.ProcessStartInfo ProcessInfo = new System.Diagnostics.ProcessStartInfo("cmd.exe", "/c " + command);
                ProcessInfo.RedirectStandardOutput = true;
                ProcessInfo.UseShellExecute = false;
                ProcessInfo.WindowStyle = ProcessWindowStyle.Normal;
                ProcessInfo.CreateNoWindow = true;
                Process process = new Process();
                process.StartInfo = ProcessInfo;
                process.Start();
                string result = process.StandardOutput.ReadToEnd();
                Console.WriteLine(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool ExecuteCommand(string command)
        {
            string output = String.Empty;
            string error = String.Empty;

            string[] program = command.Split(new[] { '"' }, 3);
            ProcessStartInfo startInfo = new ProcessStartInfo(program[1], program[2]);
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            startInfo.UseShellExecute = false;
            Process process = Process.Start(startInfo);
            // Reads standard output to the end, then standard error, then waits for exit. Any
            // stderr text is shown as an error dialog, and the return value is true only for exit
            // code 0.
            using (StreamReader reader = process.StandardOutput)
            {
                output = reader.ReadToEnd();
            }
            using (StreamReader reader = process.StandardError)
            {
                error = reader.ReadToEnd();
            }
            process.WaitForExit();
            if (!string.IsNullOrEmpty(error))
            {
                MsgBoxAdv.Error("Lỗi thực thi lệnh.!\n" + error);
            }
            return process.ExitCode == 0;
        }

        /// <summary>
        /// Runs the command through cmd.exe and collects stdout and stderr. Any stderr text becomes
        /// a dialog, the output is discarded and nothing is returned, so callers cannot tell
        /// success from failure.
        /// </summary>
        public void ExecuteCommandWithCMD(string command)
        {
            string output = String.Empty;
            string error = String.Empty;

            ProcessStartInfo startInfo = new ProcessStartInfo("cmd.exe", "/c " + command);
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            startInfo.UseShellExecute = false;
            Process process = Process.Start(startInfo);
            using (StreamReader reader = process.StandardOutput)
            {
                output = reader.ReadToEnd();
            }
            using (StreamReader reader = process.StandardError)
            {
                error = reader.ReadToEnd();
            }
            // Stderr is sorted by its text. The pg_stop_backup completion notice, checked first,
            // and any text without "ERROR" become warnings. Text containing "ERROR" in any case
            // becomes an error dialog.
            if (!string.IsNullOrEmpty(error))
            {
                if (error.ToLower().Contains("pg_stop_backup complete, all required WAL segments have".ToLower()))
                    MsgBoxAdv.Warning("Thực thi lệnh.!\n" + error);
                else if (error.ToUpper().Contains("ERROR"))
                    MsgBoxAdv.Error("Lỗi thực thi lệnh.!\n" + error);
                else
                    MsgBoxAdv.Warning("Thực thi lệnh.!\n" + error);
            }
        }
        #endregion



        public FrmReplication()
        {
            InitializeComponent();
        }

        #region Private


        #region Folder

        //Lấy danh sách địa chỉ IP của máy chủ
        private IPAddress[] _ListIP;
        //Get list ip for server
        public IPAddress[] GetListIP
        {
            // Resolves the local host name through DNS once and caches the address list; an empty
            // list counts as no cache and is resolved again on the next read.
            get
            {
                if (_ListIP == null || _ListIP.Length == 0)
                {
                    IPHostEntry ipHostInfo = Dns.GetHostEntry(Dns.GetHostName());
                    _ListIP = ipHostInfo.AddressList;
                }
                return _ListIP;
            }
        }

        //Chọn địa chỉ IP tiếp theo
        private IPAddress _CurrentIP;
        /// <summary>
        /// Cycles through the cached addresses, one per read. The first read finds no match for the
        /// null _CurrentIP and returns element 0. With addresses [A, B, C] and current C, the match
        /// is at 2, PosNext 3 wraps to 0, and A is returned. The comparison finds the stored entry
        /// because _CurrentIP is always taken from the same cached array. If the host reports no
        /// addresses, indexing element 0 throws.
        /// </summary>
        public IPAddress NextIP
        {
            get
            {
                //Lấy vị trí dữ liệu kế tiếp cho lần lấy sau
                int PosNext = 0;
                for (int i = 0; i < GetListIP.Length; i++)
                {
                    if (GetListIP[i] == _CurrentIP)
                    {
                        PosNext = i + 1;
                        if (PosNext >= GetListIP.Length) PosNext = 0;
                        break;
                    }
                }
                _CurrentIP = GetListIP[PosNext];
                return GetListIP[PosNext];
            }
        }


        /// <summary>
        /// Copy thư mục
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        /// <param name="copySubDirs"></param>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            // CopyTo with true overwrites files of the same name, so repeated copies replace
            // earlier versions; files in destDirName with no counterpart in the source are left in
            // place.
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                // The recursion passes copySubDirs on, so the whole tree is copied. Step 1 uses
                // this to copy the master data folder into the first-copy folder, and step 2 uses
                // it to copy that share into the slave data folder.
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// KIểm tra thư mục có rỗng
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool IsDirectoryEmpty(string path)
        {
            // Stops at the first entry found instead of listing the whole folder, and throws
            // DirectoryNotFoundException when path does not exist. Steps 2 and 3 both use the
            // emptiness of the first-copy folder as their handoff signal.
            return !Directory.EnumerateFileSystemEntries(path).Any();
        }
        /// <summary>
        /// Xóa giữ folder
        /// </summary>
        /// <param name="directoryInfo"></param>
        private void EmptyFolder(DirectoryInfo directoryInfo)
        {
            // Deletes files at every depth but keeps all folders, so a tree of empty directories
            // remains.
            foreach (FileInfo info in directoryInfo.GetFiles())
            {
                info.Delete();
            }
            foreach (DirectoryInfo info2 in directoryInfo.GetDirectories())
            {
                this.EmptyFolder(info2);
            }
        }
        /// <summary>
        /// Xóa thư mục
        /// </summary>
        /// <param name="path"></param>
        private void DeleteDirectory(string path)
        {
            // Removes everything inside path but keeps path itself, and ignores a missing path.
            // Step 2 relies on this: the first-copy share stays in place but empty, which is the
            // state btnMasterConfig2 checks for.
            if (Directory.Exists(path))
            {
                foreach (string directory in Directory.GetDirectories(path))
                {
                    Directory.Delete(directory, true);
                }

                foreach (string file in Directory.GetFiles(path))
                {
                    System.IO.File.Delete(file);
                }
            }
        }

        #endregion
        #endregion

        #region event control
        /// <summary>
        /// Data folder path parsed from the service ImagePath in Load; it prefills both folder
        /// fields.
        /// </summary>
        private string _FolderInstallData = "";
        private string _FolderInstallBin = "";
        private string _ImagePathService = "";
        /// <summary>
        /// Single handler for every button Click and every edit-box ButtonClick. It reads the
        /// sender's Name property through reflection and switches on it, so renaming a control in
        /// the designer silently stops its case from running. A sender with no Name gives "" and
        /// matches no case.
        /// </summary>
        private void btnClick(object sender, EventArgs e)
        {
            string _Name = sender.GetType().GetProperty("Name")
                              .GetValue(sender, null)?.ToString() ?? "";
            switch (_Name)
            {
                case "txtMasterFolder":
                    FolderBrowserDialog fdMaster = new FolderBrowserDialog();
                    if (fdMaster.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Accepts the chosen folder only if its path contains "data" as a
                        // case-sensitive substring anywhere, then moves focus to the IP field.
                        if (fdMaster.SelectedPath.Contains("data"))
                        {
                            txtMasterFolder.Text = fdMaster.SelectedPath;
                            txtMasterIP.Select();
                        }
                        else
                        {
                            MsgBoxAdv.Warning("Thư mục cài đặt Master Postgres (data) chưa đúng.!");
                        }
                    }
                    break;
                case "txtSlaveFolder":
                    FolderBrowserDialog fdSlave = new FolderBrowserDialog();
                    if (fdSlave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Same "data" substring check as the master folder.
                        if (fdSlave.SelectedPath.Contains("data"))
                        {

                            txtSlaveFolder.Text = fdSlave.SelectedPath;
                            txtSlaverIP.Select();
                        }
                        else
                        {
                            MsgBoxAdv.Warning("Thư mục cài đặt Slave Postgres (data) chưa đúng.!");
                        }
                    }
                    break;
                case "btnMasterConfig":
                    // Guards run in order and each ends the step with a warning: service
                    // installed, master data folder set, master IP set.
                    if (!IsServicePostgresInstalled)
                    {
                        MsgBoxAdv.Warning("Chưa cài đặt Postgres server.");
                        break;
                    }
                    if (txtMasterFolder.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình thư mục cài đặt data máy Master.!");
                        break;
                    }
                    if (txtMasterIP.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình địa chỉ IP máy Master.!");
                        break;
                    }
                    try
                    {
                        //Tạo thư mục
                        Waiting.waiting("Đang tạo thư mục cấu trúc...", this);
                        // An existing WAL archive means step 1 ran before. After confirmation,
                        // both shares and folders are removed and recreated empty; if the user
                        // declines, the step ends after closing the waiting indicator.
                        if (Directory.Exists(WalArchive))
                        {
                            if (MsgBoxAdv.Confirm("Đã cấu hình Replication trên máy Master.!\nAnh/Chị chắc chắn cấu hình lại?."))
                            {
                                ManagementHelper.RemoveSharedFolder(_FolderWalArchive);
                                Directory.Delete(WalArchive, true);
                                if (Directory.Exists(WalArchiveFirst))
                                {
                                    ManagementHelper.RemoveSharedFolder(_FolderWalArchiveFirst);
                                    Directory.Delete(WalArchiveFirst, true);
                                }
                                Directory.CreateDirectory(WalArchive);
                                Directory.CreateDirectory(WalArchiveFirst);
                            }
                            else
                            {
                                Waiting.noWaiting();
                                break;
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(WalArchive);
                            Directory.CreateDirectory(WalArchiveFirst);
                        }

                        //Share thư mục
                        Waiting.noWaiting();
                        // Both shares are removed before being added, so a rerun does not meet an
                        // existing share, and both get one descriptor granting Everyone full
                        // control through ManagementHelper. The UNC path \\<master IP>\<folder
                        // name> used by archive_command and by step 2 works only because each
                        // share name equals its folder-name field.
                        Waiting.waiting("Đang share thư mục cấu trúc...", this);
                        ManagementHelper.RemoveSharedFolder(_FolderWalArchive);
                        ManagementHelper.RemoveSharedFolder(_FolderWalArchiveFirst);
                        ManagementObject securityDescriptor = ManagementHelper.GetSecurityDescriptor(null, "Everyone", ManagementHelper.FolderAccessFullControl);
                        ManagementHelper.AddSharedFolder(WalArchive, _FolderWalArchive, "", securityDescriptor);
                        ManagementHelper.AddSharedFolder(WalArchiveFirst, _FolderWalArchiveFirst, "", securityDescriptor);

                        //Setup file config
                        Waiting.noWaiting();
                        Waiting.waiting("Đang Stop dịch vụ Postgres...", this);
                        // The service is stopped before the config files are rewritten and started
                        // again afterwards, so PostgreSQL reads the new settings when it starts.
                        StopServicePostgresV2();

                        Waiting.noWaiting();
                        Waiting.waiting("Đang cấu hình tập tin cấu hình...", this);


                        //Setup PG_HBA
                        if (File.Exists(txtMasterFolder.Text + "\\pg_hba.conf"))
                        {
                            string pg_hba = txtMasterFolder.Text + "\\pg_hba.conf";
                            // Every existing copy of these two lines is prefixed with "#",
                            // including copies appended by an earlier run, and then one fresh copy
                            // of each is appended. The file therefore ends with exactly one active
                            // copy of these exact lines. They allow md5 password login from any
                            // IPv4 address, for replication connections by postgres and for all
                            // databases and users.
                            string textReplication = "host    replication     postgres        0.0.0.0/0            md5";
                            string textAll = "host    all             all             0.0.0.0/0            md5";

                            string tmpPGHBA = File.ReadAllText(pg_hba);
                            if (tmpPGHBA.Contains(textReplication))
                            {
                                tmpPGHBA = tmpPGHBA.Replace(textReplication, "#" + textReplication);
                            }
                            if (tmpPGHBA.Contains(textAll))
                            {
                                tmpPGHBA = tmpPGHBA.Replace(textAll, "#" + textAll);
                            }
                            tmpPGHBA = tmpPGHBA + "\r\n" + textReplication;
                            tmpPGHBA = tmpPGHBA + "\r\n" + textAll;
                            File.WriteAllText(pg_hba, tmpPGHBA);
                        }
                        else
                        {
                            MsgBoxAdv.Warning("Thông tin cài đặt chưa đúng. Thiếu file pg_hba.conf.!");
                        }
                        //Setup postgresql.conf
                        if (File.Exists(txtMasterFolder.Text + "\\postgresql.conf"))
                        {
                            string postgresqlconf = txtMasterFolder.Text + "\\postgresql.conf";
                            string tmp = File.ReadAllText(postgresqlconf);
                            // Each Replace prefixes every occurrence of the setting name anywhere
                            // in the file, including ones already commented, so a rerun adds
                            // another "#". The values appended after them are the ones PostgreSQL
                            // uses, because a later entry for a setting overrides earlier ones.
                            tmp = tmp.Replace("wal_level", "#wal_level");
                            tmp = tmp.Replace("max_wal_senders", "#max_wal_senders");
                            tmp = tmp.Replace("wal_keep_segments", "#wal_keep_segments");
                            tmp = tmp.Replace("archive_mode", "#archive_mode");
                            tmp = tmp.Replace("archive_command", "#archive_command");
                            tmp += "\r\nwal_level = hot_standby";
                            tmp += "\r\nmax_wal_senders = 1";
                            tmp += "\r\nwal_keep_segments = 10";
                            tmp += "\r\narchive_mode = on";
                            tmp += "\r\narchive_command = 'copy \"%p\" \"\\\\\\\\" + txtMasterIP.Text + "\\\\" + _FolderWalArchive + "\\\\%f\"' ";
                            File.WriteAllText(postgresqlconf, tmp);
                        }
                        else
                        {
                            MsgBoxAdv.Warning("Thông tin cài đặt chưa đúng. Thiếu file postgresql.conf.!");
                        }

                        //Cau hinh password
                        string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        if (File.Exists(AppData + "\\postgresql\\pgpass.conf"))
                        {
                            StreamWriter sw = new StreamWriter(AppData + "\\postgresql\\pgpass.conf", true);
                            sw.WriteLine(txtMasterIP.Text + ":" + txtMasterPort.Text + ":*:" + txtMasterUser.Text + ":" + txtMasterPass.Text);
                            sw.Close();
                        }
                        else
                        {
                            if (!Directory.Exists(AppData + "\\postgresql\\"))
                            {
                                Directory.CreateDirectory(AppData + "\\postgresql\\");
                            }

                            StreamWriter sw = File.CreateText(AppData + "\\postgresql\\pgpass.conf");
                            sw.WriteLine(txtMasterIP.Text + ":" + txtMasterPort.Text + ":*:" + txtMasterUser.Text + ":" + txtMasterPass.Text);
                            sw.Close();
                        }

                        Waiting.noWaiting();
                        Waiting.waiting("Đang Start dịch vụ Postgres...", this);
                        // The server must be running again before pg_start_backup can be issued.
                        StartServicePostgresV2();


                        //Syn file bắt đầu
                        Waiting.noWaiting();
                        Waiting.waiting("Đang sao chép lần đầu tiên...", this);
                        // Finds psql.exe by searching the bin folder beside the data folder and
                        // all its subfolders, taking the first hit; for data "C:\PG\data" it
                        // searches "C:\PG\bin". A missing bin folder throws
                        // DirectoryNotFoundException, which the catch below handles.
                        string[] dirLog = Directory.GetFiles(Directory.GetParent(txtMasterFolder.Text).FullName + @"\bin", "psql.exe", SearchOption.AllDirectories);
                        string location = "";
                        if (dirLog != null && dirLog.Length > 0) location = dirLog[0];
                        if (location != "")
                        {
                            string ps = "\"" + location + "\"";
                            ps += " -h " + txtMasterIP.Text + " -U" + txtMasterUser.Text + " -p " + txtMasterPort.Text;
                            // pg_start_backup('base') marks the start of a base backup on the
                            // master, and step 3 runs the matching pg_stop_backup. On a non-zero
                            // exit the step stops and leaves the archive folders in place.
                            ps += " -c \"select pg_start_backup('base');\"";
                            if (!ExecuteCommand(ps))
                            {
                                Waiting.noWaiting();
                                break;
                            }
                        }
                        else
                        {
                            Waiting.noWaiting();
                            MsgBoxAdv.Warning("Không tìm thấy file psgl.exe trong thư mục cài đặt.!");
                            break;
                        }

                        //Sao chép file cấu hình
                        DirectoryCopy(txtMasterFolder.Text, WalArchiveFirst, true);
                        string[] dir = Directory.GetFiles(WalArchiveFirst, "*.conf", SearchOption.TopDirectoryOnly);
                        foreach (string tmp in dir) File.Delete(tmp);
                        dir = Directory.GetFiles(WalArchiveFirst, "*.pid", SearchOption.TopDirectoryOnly);
                        foreach (string tmp in dir) File.Delete(tmp);
                        Waiting.noWaiting();
                        MsgBoxAdv.Information("Cấu hình Master thành công bước 1. Hãy thực hiện tiếp tục (Bước 2) trên máy Slave.!");
                    }
                    catch (Exception ex)
                    {
                        // Any exception removes both archive folders, so
                        // Directory.Exists(WalArchive) no longer reports step 1 as done; the
                        // shares and config edits made so far are not undone.
                        if (Directory.Exists(WalArchive))
                            Directory.Delete(WalArchive, true);
                        if (Directory.Exists(WalArchiveFirst))
                            Directory.Delete(WalArchiveFirst, true);
                        Waiting.noWaiting();
                        MsgBoxAdv.Error("Lỗi cấu hình Master server.!", ex);
                    }
                    break;
                case "btnSlaveConfig":
                    // Every master connection field and the slave folder must be filled in,
                    // because the share paths and recovery.conf below are built from them.
                    if (txtMasterFolder.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình thư mục cài đặt data máy Master.!");
                        break;
                    }
                    if (txtMasterIP.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình địa chỉ IP máy Master.!");
                        break;
                    }
                    if (txtMasterPort.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình cổng máy Master.!");
                        break;
                    }
                    if (txtMasterUser.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình tài khoản máy Master.!");
                        break;
                    }
                    if (txtMasterPass.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình mật khẩu máy Master.!");
                        break;
                    }
                    if (txtSlaveFolder.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình thư mục cài đặt data máy Slave.!");
                        break;
                    }
                    // Confirms step 1 by reaching the master's shares over UNC. The archive share
                    // must exist and the first-copy share must still hold files; an empty
                    // first-copy share means step 1 did not copy or step 2 already consumed it.
                    if (!Directory.Exists(@"\\" + txtMasterIP.Text + @"\" + _FolderWalArchive))
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình trên máy Master.!");
                        break;
                    }
                    if (IsDirectoryEmpty(@"\\" + txtMasterIP.Text + @"\" + _FolderWalArchiveFirst))
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình trên máy Master.!");
                        break;
                    }
                    try
                    {
                        //Ngừng postgres
                        Waiting.waiting("Đang Stop dịch vụ Postgres...", this);
                        StopServicePostgresV2();
                        //Setup file config
                        Waiting.noWaiting();
                        Waiting.waiting("Đang cấu hình tập tin cấu hình...", this);

                        //Setup postgresql.conf
                        if (File.Exists(txtSlaveFolder.Text + "\\postgresql.conf"))
                        {
                            string postgresqlconf = txtSlaveFolder.Text + "\\postgresql.conf";
                            string tmp = File.ReadAllText(postgresqlconf);
                            // Prefixes every "hot_standby" occurrence with "#" and appends
                            // hot_standby = on, which lets the standby accept read-only queries;
                            // as on the master, the last entry wins.
                            tmp = tmp.Replace("hot_standby", "#hot_standby");
                            tmp += "\r\nhot_standby = on";
                            File.WriteAllText(postgresqlconf, tmp);
                        }
                        else
                        {
                            MsgBoxAdv.Warning("Thông tin cài đặt chưa đúng. Thiếu file postgresql.conf.!");
                        }

                        //Setup recovery.conf
                        string recoveryconf = txtSlaveFolder.Text + "\\recovery.conf";
                        if (File.Exists(recoveryconf))
                        {
                            File.Delete(recoveryconf);
                        }
                        var fs = File.Create(recoveryconf);
                        fs.Dispose();
                        string tmpRecovery = "";

                        tmpRecovery = tmpRecovery + "restore_command = 'copy \"\\\\\\\\" + txtMasterIP.Text + "\\\\" + _FolderWalArchive + "\\\\%f\" \"%p\"' ";
                        tmpRecovery += "\r\nstandby_mode = 'on' ";
                        tmpRecovery = tmpRecovery + "\r\nprimary_conninfo = 'host=" + txtMasterIP.Text + " port=" + txtMasterPort.Text + " user=" + txtMasterUser.Text + " password=" + txtMasterPass.Text + "' ";
                        File.WriteAllText(recoveryconf, tmpRecovery);

                        //Sao chép lần đầu
                        Waiting.noWaiting();
                        Waiting.waiting("Đang sao chép lần đầu tiên...", this);
                        //Sao chép file cấu hình
                        DirectoryCopy(@"\\" + txtMasterIP.Text + @"\" + _FolderWalArchiveFirst, txtSlaveFolder.Text, true);
                        //xóa folder chia sẻ
                        DeleteDirectory(@"\\" + txtMasterIP.Text + @"\" + _FolderWalArchiveFirst);
                        Waiting.noWaiting();
                        MsgBoxAdv.Information("Cấu hình Slave (Bước 2) thành công.! Tiếp tục trên máy Master (Bước 3).");
                    }
                    catch (Exception ex)
                    {
                        Waiting.noWaiting();
                        MsgBoxAdv.Error("Lỗi cấu hình trên máy slave.!", ex);
                    }
                    break;
                case "btnThoat":
                    if (MsgBoxAdv.Confirm("Anh/Chị chắc chắn thoát?"))
                    {
                        // After confirmation, disposes and closes the form and ends the
                        // application's message loop.
                        this.Dispose(true);
                        this.Close();
                        System.Windows.Forms.Application.Exit();
                    }
                    break;
                case "btnMasterConfig2":
                    // Step 3 needs the local first-copy folder to exist and be empty. A missing
                    // folder means step 1 has not run, and files still inside it mean step 2 has
                    // not.
                    if (txtMasterFolder.Text == "")
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình thư mục cài đặt data máy Master.!");
                        break;
                    }
                    if (!Directory.Exists(WalArchiveFirst))
                    {
                        MsgBoxAdv.Warning("Chưa cấu hình trên máy Master.!");
                        break;
                    }
                    //Check Slave cấu hình thành công
                    if (IsDirectoryEmpty(WalArchiveFirst))
                    {
                        Waiting.waiting("Đang kết thúc sao chép lần đầu tiên...", this);
                        string[] dirLog = Directory.GetFiles(Directory.GetParent(txtMasterFolder.Text).FullName + @"\bin", "psql.exe", SearchOption.AllDirectories);
                        string location = "";
                        if (dirLog != null && dirLog.Length > 0) location = dirLog[0];
                        if (location != "")
                        {
                            string ps = "\"" + location + "\"";
                            ps += " -h " + txtMasterIP.Text + " -U" + txtMasterUser.Text + " -p " + txtMasterPort.Text;
                            // pg_stop_backup ends the base backup that step 1 began with
                            // pg_start_backup, using the same psql search and connection
                            // parameters.
                            ps += " -c \"select pg_stop_backup();\"";
                            if (!ExecuteCommand(ps))
                            {
                                Waiting.noWaiting();
                                break;
                            }
                        }
                        else
                        {
                            Waiting.noWaiting();
                            MsgBoxAdv.Warning("Không tìm thấy file psgl.exe trong thư mục cài đặt.!");
                            break;
                        }
                        Waiting.noWaiting();
                        MsgBoxAdv.Information("Cấu hình Master thành công.!\n Thực hiện tiếp trên máy Slave (Bước 4).");
                    }
                    else
                    {
                        MsgBoxAdv.Warning("Chưa thực hiện trên máy Slave.!");
                    }

                    break;
                case "btnSlaveConfig2":
                    // Step 4 only starts the slave's service, which then reads the postgresql.conf
                    // and recovery.conf written in step 2; nothing here checks that step 3 ran.
                    Waiting.waiting("Đang Start dịch vụ Postgres...", this);
                    StartServicePostgresV2();
                    Waiting.noWaiting();

                    MsgBoxAdv.Information("Thành công trên máy Slave.!\n. Vui lòng kiểm tra kết quả.!");
                    break;
                // Both IP buttons advance the same NextIP cursor, so pressing one after the other
                // gives successive addresses of this machine rather than the same one.
                case "txtMasterIP":
                    txtMasterIP.Text = NextIP.ToString();
                    break;
                case "txtSlaverIP":
                    txtSlaverIP.Text = NextIP.ToString();
                    break;
            }
        }


        #endregion

        /// <summary>
        /// Shows FrmPass modally before anything else, then derives the local data folder from the
        /// PostgreSQL service's ImagePath.
        /// </summary>
        private void FrmReplication_Load(object sender, EventArgs e)
        {
            FrmPass p = new FrmPass();
            p.ShowDialog();

            string image = ServicePostgresImagePath;
            _ImagePathService = image;
            if (image != null && image.Length > 0)
            {
                // For ImagePath "C:\PG\bin\pg_ctl.exe" runservice -D "C:\PG\data", with quotes
                // around both paths, the split yields "", the pg_ctl path, " runservice -D ", the
                // data path and "". The segment containing "data" fills _FolderInstallData and the
                // one containing "bin" fills _FolderInstallBin. Matching ignores case, and a later
                // matching segment overwrites an earlier one.
                string[] path = image.Split('"');
                if (path != null && path.Length > 0)
                {
                    for (int i = 0; i < path.Length; i++)
                    {
                        if (path[i].ToLower().Contains("data"))
                            _FolderInstallData = path[i];
                        if (path[i].ToLower().Contains("bin"))
                            _FolderInstallBin = path[i];
                    }
                }
                // Both folder fields get the local data path; when ImagePath is empty they keep
                // their designer values.
                txtMasterFolder.Text = _FolderInstallData;
                txtSlaveFolder.Text = _FolderInstallData;
            }
        }
    }
}
