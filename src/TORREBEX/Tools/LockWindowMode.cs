/*
 * Two lock window kinds, WPF and WinForms, with explicit values 0 and 1.
 */
using TORREBEX.WPF.Controls;

namespace TORREBEX.Tools
{
    enum LockWindowMode
    {
        Wpf = 0,
        Winform = 1
    }
}
