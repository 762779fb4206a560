// Stand-in for Janus Systems' Janus.Windows.GridEX.EditControls (commercial, served by no registry):
// a text box with a side button, with only the members the forms use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    public enum EditButtonStyle { NoButton, Ellipsis, TextButton }

    /// <summary>
    /// A text box with a side button ("..." for Ellipsis, ButtonText for TextButton) that raises ButtonClick with the EditBox as sender.
    /// </summary>
    public class EditBox : UserControl
    {
        private readonly TextBox _TextBox = new TextBox();
        private readonly Button _Button = new Button();
        private EditButtonStyle _ButtonStyle;
        private string _ButtonText = "";

        public event EventHandler ButtonClick;

        public EditBox()
        {
            _TextBox.Dock = DockStyle.Fill;
            _Button.Dock = DockStyle.Right;
            _Button.Visible = false;
            _Button.Click += delegate { ButtonClick?.Invoke(this, EventArgs.Empty); };
            // drawn here, since a button as low as a text box draws no text of its own
            _Button.Paint += delegate (object sender, PaintEventArgs e)
            {
                TextRenderer.DrawText(e.Graphics, ButtonLabel, Font, _Button.ClientRectangle, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            };
            Controls.Add(_TextBox);
            Controls.Add(_Button);
        }

        public override string Text
        {
            get { return _TextBox.Text; }
            set { _TextBox.Text = value; }
        }

        public char PasswordChar
        {
            get { return _TextBox.PasswordChar; }
            set { _TextBox.PasswordChar = value; }
        }

        public EditButtonStyle ButtonStyle
        {
            get { return _ButtonStyle; }
            set { _ButtonStyle = value; ShowButton(); }
        }

        public string ButtonText
        {
            get { return _ButtonText; }
            set { _ButtonText = value; ShowButton(); }
        }

        private string ButtonLabel
        {
            get { return _ButtonStyle == EditButtonStyle.Ellipsis ? "..." : _ButtonText; }
        }

        public new void Select()
        {
            _TextBox.Select();
        }

        private void ShowButton()
        {
            _Button.Width = TextRenderer.MeasureText(ButtonLabel, Font).Width + 10;
            _Button.Visible = _ButtonStyle != EditButtonStyle.NoButton;
        }
    }
}
