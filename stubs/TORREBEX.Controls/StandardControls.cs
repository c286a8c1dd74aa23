// Stand-in for the maker's themed Windows Forms controls (TORREBEX.Controls), which can't be had:
// each is the matching Windows Forms control with the properties that the library sets on it.
// CustomTheme only records whether the caller chose its own colours.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORREBEX.Controls
{
    public class hsPanel : Panel
    {
        public bool CustomTheme { get; set; }
    }

    public class hsLabel : Label
    {
        public bool CustomTheme { get; set; }
    }

    public class hsTextBox : TextBox
    {
        public bool CustomTheme { get; set; }

        /// <summary>Background used while the box is disabled.</summary>
        public Color DisabledBackColor { get; set; }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!Enabled && !DisabledBackColor.IsEmpty) BackColor = DisabledBackColor;
        }
    }

    public class hsCheckBox : CheckBox
    {
    }

    public class hsSplitContainer : SplitContainer
    {
        public bool CustomTheme { get; set; }
    }

    public class hsTabControlEx : TabControl, ISupportInitialize
    {
        public bool CustomTheme { get; set; }

        /// <summary>Colour of the selected tab's header.</summary>
        public Color SelectedBaseColor { get; set; }

        void ISupportInitialize.BeginInit()
        {
            SuspendLayout();
        }

        void ISupportInitialize.EndInit()
        {
            ResumeLayout(false);
        }
    }

    public class hsToolStrip : ToolStrip
    {
    }

    /// <summary>The command a tool strip button stands for.</summary>
    public enum HSButton_CommandType
    {
        Refresh,
        Clear,
        SaveJpg
    }

    public class hsToolStripButton : ToolStripButton
    {
        public bool CustomTheme { get; set; }

        public HSButton_CommandType CommandType { get; set; }
    }
}
