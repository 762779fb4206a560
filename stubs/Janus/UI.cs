// Stand-in for Janus Systems' Janus.Windows.UI (commercial, served by no registry):
// the status bar and the enums, with only the members the forms use.
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI
{
    public enum TriState { Empty, False, True }

    public enum VisualStyle { Standard, OfficeXP }
}

namespace Janus.Windows.UI.StatusBar
{
    /// <summary>
    /// A status bar showing its panels.
    /// </summary>
    public class UIStatusBar : System.Windows.Forms.StatusBar
    {
        public UIStatusBar()
        {
            ShowPanels = true;
        }

        public VisualStyle VisualStyle { get; set; }
    }

    public class UIStatusBarPanel : StatusBarPanel
    {
        public Color BorderColor { get; set; }

        public string Key
        {
            get { return Name; }
            set { Name = value; }
        }

        public int ProgressBarValue { get; set; }
    }
}
