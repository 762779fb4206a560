using System;
using System.Windows.Forms;
namespace LORDELIX.Ctrl
{
	/// <summary>
	/// Message boxes with Vietnamese captions.
	/// </summary>
	public static class MsgBoxAdv
	{
		public static void Error(string message)
		{
			// Caption and icon mark this as an error; the other helpers differ only in caption,
			// icon and buttons.
			MessageBox.Show(message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Shows the message with the exception's message under it.
		/// </summary>
		public static void Error(string message, Exception exception)
		{
			// The exception text goes on its own line below the caller's message. A null exception
			// throws here.
			Error(message + "\n" + exception.Message);
		}

		public static void Warning(string message)
		{
			MessageBox.Show(message, "Cảnh báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void Information(string message)
		{
			MessageBox.Show(message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Asks Yes/No.
		/// </summary>
		/// <returns>true for Yes</returns>
		public static bool Confirm(string message)
		{
			// Any answer other than Yes returns false.
			return MessageBox.Show(message, "Xác nhận", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}
	}
}
