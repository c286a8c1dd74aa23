// Stand-in for the maker's themed form base (TORREBEX.Controls), which can't be had: a plain
// Windows Forms Form that keeps the caption icon's margin and size.
using System.Drawing;
using System.Windows.Forms;

namespace TORREBEX.Controls.ThemeForm.FormBase
{
    public class ThemeForm : Form
    {
        private Size _iconSize = new Size(16, 16);

        /// <summary>Space left of the caption icon, in pixels.</summary>
        public int IconLeftMargin { get; set; }

        /// <summary>Size of the caption icon; an empty size hides the icon.</summary>
        public Size IconSize
        {
            get { return _iconSize; }
            set
            {
                _iconSize = value;
                if (value.IsEmpty) ShowIcon = false;
            }
        }
    }
}
