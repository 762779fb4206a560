/*
 * Runs the four replication steps against two installs on this machine, with one service, pointing
 * at the master's install. The steps are run in order through the form's buttons, and each test
 * checks the files, shares, psql log and service state that are left behind. Every test gets fresh
 * installs from its field initialisers. Dispose removes both shares afterwards.
 */
using LORDELIX.Replication.Classes;
using LORDELIX.Replication.Forms;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace LORDELIX.Replication.Tests
{
    /// <summary>
    /// The four steps on one machine: the master and the slave as two installs side by side, the service registered
    /// by the master's.
    /// </summary>
    public class StepTests : IDisposable
    {
        /// <summary>
        /// Share for the WAL archive. The tests expect it to appear as the folder /Ip/Archive.
        /// </summary>
        private const string Archive = "wal_archive_postgres_replication";
        /// <summary>
        /// Share for the first copy of the master's data folder, which step 2 takes and then
        /// empties.
        /// </summary>
        private const string First = "wal_archive_postgres_replication_first";
        /// <summary>
        /// The host's first resolved address. It is typed in as the master IP and appears in every
        /// expected path, pgpass line and conninfo.
        /// </summary>
        private static readonly string Ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
        private readonly string _Slave = Machine.Install("slave");
        /// <summary>
        /// Initialisers run in declaration order for each test, so the master is installed after
        /// the slave.
        /// </summary>
        private readonly string _Master = Machine.Install("master");

        /// <summary>
        /// xUnit calls this after each test, so a later step 1 starts without either share.
        /// </summary>
        public void Dispose()
        {
            ManagementHelper.RemoveSharedFolder(Archive);
            ManagementHelper.RemoveSharedFolder(First);
        }

        /// <summary>
        /// psql.log sits in bin beside the master's data folder. Each psql run is one line, "host=…
        /// port=5432 user=postgres" followed by the query and '\n'.
        /// </summary>
        private string Psql
        {
            get { return File.ReadAllText(Path.Combine(Path.GetDirectoryName(_Master), "bin", "psql.log")); }
        }

        /// <summary>
        /// Finds the Waiting window by its caption. Failures and a declined confirm are expected to
        /// close it.
        /// </summary>
        private static bool Waiting
        {
            get { return Application.OpenForms.Cast<Form>().Any(f => f.Text == "Vui lòng chờ..."); }
        }

        /// <summary>
        /// The master folder field is left as Load filled it from the service. The password typed
        /// here ends up in pgpass.conf and in primary_conninfo.
        /// </summary>
        private void Fill(FrmReplication form)
        {
            Ui.Find(form, "txtMasterIP").Text = Ip;
            Ui.Find(form, "txtMasterPass").Text = "secret";
            Ui.Find(form, "txtSlaveFolder").Text = _Slave;
        }

        /// <summary>
        /// Any dialog besides this success notice makes the assertion fail.
        /// </summary>
        private void Step1(FrmReplication form)
        {
            Assert.Equal(new[] { "Thông báo: Cấu hình Master thành công bước 1. Hãy thực hiện tiếp tục (Bước 2) trên máy Slave.!" },
                Ui.Answer(() => Ui.Click(form, "btnMasterConfig"), "OK"));
        }

        private void Step2(FrmReplication form)
        {
            Assert.Equal(new[] { "Thông báo: Cấu hình Slave (Bước 2) thành công.! Tiếp tục trên máy Master (Bước 3)." },
                Ui.Answer(() => Ui.Click(form, "btnSlaveConfig"), "OK"));
        }

        [Fact]
        public void Step1_ConfiguresSharesAndCopiesTheMasterData()
        {
            Ui.Open(form => { Fill(form); Step1(form); });

            string hba = File.ReadAllText(Path.Combine(_Master, "pg_hba.conf"));
            // The original line is kept commented out and the active line is appended at the end,
            // with CRLF separators.
            Assert.Contains("#host    replication     postgres        0.0.0.0/0            md5", hba);
            Assert.EndsWith("\r\nhost    replication     postgres        0.0.0.0/0            md5\r\nhost    all             all             0.0.0.0/0            md5", hba);
            string conf = File.ReadAllText(Path.Combine(_Master, "postgresql.conf"));
            Assert.Contains("#wal_level = minimal", conf);
            Assert.Contains("#archive_command = ''", conf);
            // The file holds each backslash of the UNC path doubled: four before the IP, and two
            // before the share and before %f. A trailing space follows.
            Assert.EndsWith("\r\narchive_mode = on\r\narchive_command = 'copy \"%p\" \"\\\\\\\\" + Ip + "\\\\" + Archive + "\\\\%f\"' ", conf);
            Assert.True(Directory.Exists("/" + Ip + "/" + Archive));
            string first = "/" + Ip + "/" + First;
            Assert.True(File.Exists(Path.Combine(first, "base", "1", "PG_VERSION")));
            Assert.True(File.Exists(Path.Combine(first, "PG_VERSION")));
            // The first copy leaves out the top-level .conf and .pid files.
            Assert.Empty(Directory.GetFiles(first, "*.conf"));
            Assert.Empty(Directory.GetFiles(first, "*.pid"));
            // pgpass.conf lives under XDG_CONFIG_HOME, which Machine set. The line reads
            // host:port:database:user:password, with any database.
            Assert.Contains(Ip + ":5432:*:postgres:secret", File.ReadAllText(Path.Combine(Machine.Root, "config", "postgresql", "pgpass.conf")));
            // An equality check on the whole log, so step 1 ran psql exactly once.
            Assert.Equal("host=" + Ip + " port=5432 user=postgres select pg_start_backup('base');\n", Psql);
            Assert.True(FrmReplication.IsServicePostgresRunning);
        }

        [Fact]
        public void Step1_StopsWhenPsqlFailsOrIsMissing()
        {
            string psql = Path.Combine(Path.GetDirectoryName(_Master), "bin", "psql.exe");
            // A fake psql that writes a connection error to stderr and exits with 2.
            File.WriteAllText(psql, "#!/bin/sh\necho 'psql: could not connect to server: Connection refused' >&2\nexit 2\n");
            Ui.Open(form =>
            {
                Fill(form);
                // The error box shows the message, a newline, then psql's stderr with its own
                // trailing newline.
                Assert.Equal(new[] { "Lỗi: Lỗi thực thi lệnh.!\npsql: could not connect to server: Connection refused\n" },
                    Ui.Answer(() => Ui.Click(form, "btnMasterConfig"), "OK"));
                Assert.False(File.Exists("/" + Ip + "/" + First + "/PG_VERSION"));
                Assert.False(Waiting);
                File.Delete(psql);
                // The first dialog is answered Yes and only the second is checked: the warning
                // about the missing file, answered OK.
                Assert.Equal("Cảnh báo: Không tìm thấy file psgl.exe trong thư mục cài đặt.!", Ui.Answer(() => Ui.Click(form, "btnMasterConfig"), "Yes", "OK")[1]);
                Assert.False(Waiting);
            });
        }

        [Fact]
        public void Step2_ConfiguresTheSlaveFromTheMastersShares()
        {
            Ui.Open(form => { Fill(form); Step1(form); Step2(form); });

            string conf = File.ReadAllText(Path.Combine(_Slave, "postgresql.conf"));
            Assert.Contains("#hot_standby = off", conf);
            Assert.EndsWith("\r\nhot_standby = on", conf);
            // Lines are joined with CRLF, each one ends with a space and there is no final
            // newline. The password is the one Fill typed.
            Assert.Equal("restore_command = 'copy \"\\\\\\\\" + Ip + "\\\\" + Archive + "\\\\%f\" \"%p\"' \r\nstandby_mode = 'on' \r\n"
                + "primary_conninfo = 'host=" + Ip + " port=5432 user=postgres password=secret' ", File.ReadAllText(Path.Combine(_Slave, "recovery.conf")));
            Assert.True(File.Exists(Path.Combine(_Slave, "base", "1", "PG_VERSION")));
            // Step 2 empties the first-copy share and stops the single service that both installs
            // share.
            Assert.Empty(Directory.GetFileSystemEntries("/" + Ip + "/" + First));
            Assert.False(FrmReplication.IsServicePostgresRunning);
        }

        [Fact]
        public void Step3_StopsTheBackupOnlyOnceTheSlaveTookTheFirstCopy()
        {
            Ui.Open(form =>
            {
                Fill(form);
                Step1(form);
                // Before step 2 has taken the first copy, step 3 only warns and runs no
                // pg_stop_backup.
                Assert.Equal(new[] { "Cảnh báo: Chưa thực hiện trên máy Slave.!" }, Ui.Answer(() => Ui.Click(form, "btnMasterConfig2"), "OK"));
                Assert.DoesNotContain("pg_stop_backup", Psql);
                Step2(form);
                Assert.Equal(new[] { "Thông báo: Cấu hình Master thành công.!\n Thực hiện tiếp trên máy Slave (Bước 4)." },
                    Ui.Answer(() => Ui.Click(form, "btnMasterConfig2"), "OK"));
            });

            // Once step 2 is done, step 3's pg_stop_backup is the last line in the log.
            Assert.EndsWith("host=" + Ip + " port=5432 user=postgres select pg_stop_backup();\n", Psql);
        }

        [Fact]
        public void Step4_StartsTheService()
        {
            // The service is stopped first so that step 4 has something to start; no fields or
            // earlier steps are needed for it.
            FrmReplication.StopServicePostgres();
            Ui.Open(form => Assert.Equal(new[] { "Thông báo: Thành công trên máy Slave.!\n. Vui lòng kiểm tra kết quả.!" },
                Ui.Answer(() => Ui.Click(form, "btnSlaveConfig2"), "OK")));

            Assert.True(FrmReplication.IsServicePostgresRunning);
        }

        [Fact]
        public void EmptyFieldsOrNoStep1_OnlyWarn()
        {
            Ui.Open(form =>
            {
                Assert.Equal(new[] { "Cảnh báo: Chưa cấu hình địa chỉ IP máy Master.!" }, Ui.Answer(() => Ui.Click(form, "btnMasterConfig"), "OK"));
                Assert.Equal(new[] { "Cảnh báo: Chưa cấu hình địa chỉ IP máy Master.!" }, Ui.Answer(() => Ui.Click(form, "btnSlaveConfig"), "OK"));
                // Step 3 is expected to warn that the master is not configured yet.
                Assert.Equal(new[] { "Cảnh báo: Chưa cấu hình trên máy Master.!" }, Ui.Answer(() => Ui.Click(form, "btnMasterConfig2"), "OK"));
                Ui.Find(form, "txtMasterFolder").Text = "";
                // With the master folder cleared, step 3 warns about the folder instead, so the
                // folder is checked before whether step 1 was done.
                Assert.Equal(new[] { "Cảnh báo: Chưa cấu hình thư mục cài đặt data máy Master.!" }, Ui.Answer(() => Ui.Click(form, "btnMasterConfig2"), "OK"));
            });

            // Nothing is created and the service is left running.
            Assert.False(Directory.Exists(Path.Combine(Machine.Root, "master", Archive)));
            Assert.False(File.Exists(Path.Combine(_Slave, "recovery.conf")));
            Assert.True(FrmReplication.IsServicePostgresRunning);
        }

        [Fact]
        public void NoServiceInstalled_Step1OnlyWarns()
        {
            // Deletes the service key from the registry under MONO_REGISTRY_PATH. The next test's
            // Install registers it again.
            Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\postgresql-x64-9.4");
            Ui.Open(form =>
            {
                Fill(form);
                Assert.Equal(new[] { "Cảnh báo: Chưa cài đặt Postgres server." }, Ui.Answer(() => Ui.Click(form, "btnMasterConfig"), "OK"));
            });

            Assert.False(Directory.Exists(Path.Combine(Machine.Root, "master", Archive)));
        }

        [Fact]
        public void Step1Again_AsksBeforeRedoing()
        {
            Ui.Open(form =>
            {
                Fill(form);
                Step1(form);
                // Running step 1 a second time asks first. Answering No leaves the single psql run
                // and the first-copy share as they were.
                Assert.Equal(new[] { "Xác nhận: Đã cấu hình Replication trên máy Master.!\nAnh/Chị chắc chắn cấu hình lại?." },
                    Ui.Answer(() => Ui.Click(form, "btnMasterConfig"), "No"));
                Assert.False(Waiting);
            });

            // Splitting on '\n' gives one piece more than there are lines, so this counts one psql
            // run.
            Assert.Equal(1, Psql.Split('\n').Length - 1);
            Assert.True(Directory.Exists("/" + Ip + "/" + First));
        }
    }
}
