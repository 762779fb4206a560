using LORDELIX.Ctrl;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace LORDELIX.Replication.Forms
{
    /// <summary>
    /// Hỏi mật khẩu trước khi mở chương trình; Thoát hoặc đóng hộp thoại thì kết thúc chương trình.
    /// </summary>
    public partial class FrmPass : Form
    {
        public FrmPass()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty entry is always rejected, even when the configured value is empty or
            // missing.
            if (txtPass.Text != "" && txtPass.Text == ConfigurationManager.AppSettings["Password"])
            {
                // Setting DialogResult closes the modal dialog, and FormClosing then lets it close
                // without exiting.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MsgBoxAdv.Warning("Mật khẩu không đúng.!");
                txtPass.Text = "";
                txtPass.Select();
            }
        }

        private void FrmPass_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close without OK, including Thoát and the title bar button, ends the whole
            // process. The caller of ShowDialog therefore only goes on after a correct password.
            if (this.DialogResult != DialogResult.OK)
                Environment.Exit(0);
        }
    }
}
