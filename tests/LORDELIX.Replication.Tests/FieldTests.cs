/*
 * Opens FrmReplication through Ui.Open, which answers the password dialog first, then clicks the
 * side buttons of its edit boxes and Thoát, answering each modal dialog through Ui.Answer. Each
 * test checks the dialogs that came up and what the fields hold afterwards.
 */
using LORDELIX.Replication.Forms;
using System.Linq;
using Xunit;

namespace LORDELIX.Replication.Tests
{
    /// <summary>
    /// The field buttons and Thoát.
    /// </summary>
    public class FieldTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the master install is laid out again before
        /// every test. Its data folder is what the slave folder field is expected to still hold
        /// after a rejected choice.
        /// </summary>
        private readonly string _Data = Machine.Install("master");

        [Fact]
        public void FolderPickers_TakeAFolderWithData_WarnOnAnother()
        {
            Ui.Open(form =>
            {
                // Answer types this path into the folder dialog. The only dialog seen is that
                // dialog's title, and focus is then expected to move on to txtMasterIP.
                Assert.Equal(new[] { "Browse For Folder" }, Ui.Answer(() => Ui.ClickSide(form, "txtMasterFolder"), Machine.Root + "/slave/data"));
                Assert.Equal(Machine.Root + "/slave/data", Ui.Find(form, "txtMasterFolder").Text);
                Assert.Same(Ui.Find(form, "txtMasterIP"), form.ActiveControl);

                // Machine.Root is not a data folder, so after the folder dialog a warning comes
                // up, answered with OK. The field keeps the data folder that Load filled from the
                // service.
                Assert.Equal(new[] { "Browse For Folder", "Cảnh báo: Thư mục cài đặt Slave Postgres (data) chưa đúng.!" },
                    Ui.Answer(() => Ui.ClickSide(form, "txtSlaveFolder"), Machine.Root, "OK"));
                Assert.Equal(_Data, Ui.Find(form, "txtSlaveFolder").Text);
            });
        }

        [Fact]
        public void LayIP_WalksThroughTheAddresses_AndComesBackToTheFirst()
        {
            Ui.Open(form =>
            {
                // Clicks the master IP side button once for each address in GetListIP and records
                // the field after each click, so the result is expected to list the addresses in
                // the same order.
                string[] seen = form.GetListIP.Select(ip =>
                {
                    Ui.ClickSide(form, "txtMasterIP");
                    return Ui.Find(form, "txtMasterIP").Text;
                }).ToArray();
                // After the master field has walked through every address, one click on the slave
                // field's button is expected to give the first address again.
                Ui.ClickSide(form, "txtSlaverIP");

                Assert.Equal(form.GetListIP.Select(ip => ip.ToString()), seen);
                Assert.Equal(seen[0], Ui.Find(form, "txtSlaverIP").Text);
            });
        }

        [Fact]
        public void Thoat_AsksFirst_NoKeepsTheForm_YesEndsIt()
        {
            Ui.Open(form =>
            {
                // Answering No to the confirm leaves the form shown.
                Assert.Equal(new[] { "Xác nhận: Anh/Chị chắc chắn thoát?" }, Ui.Answer(() => Ui.Click(form, "btnThoat"), "No"));
                Assert.True(form.Visible);

                Ui.Answer(() => Ui.Click(form, "btnThoat"), "Yes");
                Assert.True(form.IsDisposed);
            });
        }
    }
}
