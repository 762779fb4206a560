// Stand-in for Janus Systems' Janus.Windows.EditControls (commercial, served by no registry):
// the button and the group box with only the members the forms use.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.EditControls
{
    public enum TextAlignment { Near, Center, Far }

    public class UIButton : Button
    {
    }

    public class GroupBoxFormatStyle
    {
        public TriState FontBold { get; set; }
    }

    /// <summary>
    /// A group box whose caption follows FormatStyle.FontBold and TextAlignment.
    /// </summary>
    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public GroupBoxFormatStyle FormatStyle { get; } = new GroupBoxFormatStyle();

        public TextAlignment TextAlignment { get; set; }

        // as Janus lays out: a box without caption keeps a thin margin at its top
        public override Rectangle DisplayRectangle
        {
            get
            {
                int top = Text.Length == 0 ? 8 : FontHeight + 3;
                return new Rectangle(3, top, Width - 6, Height - top - 3);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Font font = FormatStyle.FontBold == TriState.True ? new Font(Font, FontStyle.Bold) : Font;
            Size size = TextRenderer.MeasureText(Text, font);
            int top = size.Height / 2;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, top, Width - 1, Height - top - 1);
            if (Text.Length == 0)
                return;
            int x = TextAlignment == TextAlignment.Center ? (Width - size.Width) / 2
                : TextAlignment == TextAlignment.Far ? Width - size.Width - 8 : 8;
            TextRenderer.DrawText(e.Graphics, Text, font, new Point(x, 0), ForeColor, BackColor);
        }
    }
}
