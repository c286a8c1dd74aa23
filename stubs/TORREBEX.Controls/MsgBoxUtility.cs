// Stand-in for the maker's message box helper (TORREBEX.Controls), which can't be had: modal
// Windows Forms message boxes.
using System.Windows.Forms;

namespace TORREBEX.Controls
{
    public static class MsgBoxUtility
    {
        /// <summary>Shows an error; with no owner, topMost puts the box above every window.</summary>
        public static DialogResult ShowError(string message, string caption = null, bool topMost = false, IWin32Window owner = null)
        {
            return Show(message, caption ?? "错误", MessageBoxIcon.Error, topMost, owner);
        }

        /// <summary>Shows a notice; the arguments are those of <see cref="ShowError"/>.</summary>
        public static DialogResult ShowTips(string message, string caption = null, bool topMost = false, IWin32Window owner = null)
        {
            return Show(message, caption ?? "提示", MessageBoxIcon.Information, topMost, owner);
        }

        private static DialogResult Show(string message, string caption, MessageBoxIcon icon, bool topMost, IWin32Window owner)
        {
            if (owner != null)
                return MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, icon);
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1,
                topMost ? MessageBoxOptions.DefaultDesktopOnly : 0);
        }
    }
}
