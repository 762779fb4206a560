/*
 * Opens FrmReplication the way Program does and checks its first Show: first a wrong password,
 * then the right one, and after that both data folder fields filled from the registered service's
 * install.
 */
using LORDELIX.Replication.Forms;
using System.Configuration;
using Xunit;

namespace LORDELIX.Replication.Tests
{
    public class StartTests
    {
        [Fact]
        public void Load_AsksThePasswordUntilRight_ThenFillsBothDataFoldersFromTheService()
        {
            string data = Machine.Install("master");
            Ui.Run(() =>
            {
                using (FrmReplication form = new FrmReplication())
                {
                    // The wrong password "sai" brings a warning, answered OK. FrmPass stays open
                    // after it, so the third reply answers the same dialog again with the
                    // configured password.
                    var seen = Ui.Answer(form.Show, "sai", "OK", ConfigurationManager.AppSettings["Password"]);

                    Assert.Equal(new[] { "FrmPass", "Cảnh báo: Mật khẩu không đúng.!", "FrmPass" }, seen);
                    Assert.Equal(data, Ui.Find(form, "txtMasterFolder").Text);
                    Assert.Equal(data, Ui.Find(form, "txtSlaveFolder").Text);
                }
            });
        }
    }
}
