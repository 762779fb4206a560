using System.Drawing;
using System.Windows.Forms;
namespace LORDELIX.Ctrl
{
	/// <summary>
	/// A small non-modal "please wait" window.
	/// </summary>
	public static class Waiting
	{
		/// <summary>
		/// Holds the one open wait window, or null when none is shown.
		/// </summary>
		private static Form _Form;

		/// <summary>
		/// Shows the message over its owner, drawn at once.
		/// </summary>
		public static void waiting(string message, Form owner)
		{
			// Only one wait window exists at a time, so a window left open by an earlier call is
			// closed before the new one is made.
			noWaiting();
			_Form = new Form();
			_Form.Text = "Vui lòng chờ...";
			_Form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			_Form.ControlBox = false;
			_Form.ShowInTaskbar = false;
			_Form.StartPosition = FormStartPosition.Manual;
			_Form.ClientSize = new Size(300, 60);
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Text = message;
			_Form.Controls.Add(label);
			// Centres on the owner, e.g. owner Left 100 and Width 800 with a window 316 wide gives
			// 100 + (800 − 316) / 2 = 342. With no owner the form keeps its default location,
			// because StartPosition is Manual.
			if (owner != null)
				_Form.Location = new Point(owner.Left + (owner.Width - _Form.Width) / 2, owner.Top + (owner.Height - _Form.Height) / 2);
			_Form.Show(owner);
			// Paints at once, because callers run blocking work on the UI thread right after and
			// the window would otherwise stay blank.
			_Form.Refresh();
		}

		/// <summary>
		/// Closes the window; nothing when none is open.
		/// </summary>
		public static void noWaiting()
		{
			if (_Form != null)
			{
				_Form.Close();
				// Cleared so a later call does not close the same form again.
				_Form = null;
			}
		}
	}
}
