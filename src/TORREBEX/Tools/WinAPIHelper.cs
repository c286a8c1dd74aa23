/*
 * Constants and user32 imports for editing a window's system menu. GetSystemMenu yields the menu
 * handle that RemoveMenu and AppendMenu then take, and the SC_ values are the system command ids
 * of the standard menu items.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media.Media3D;

namespace TORREBEX.Tools
{
    public class WinAPIHelper
    {
        public const int MF_REMOVE = 4096;

        public const int SC_RESTORE = 61728;

        public const int SC_MOVE = 61456;

        public const int SC_SIZE = 61440;

        public const int SC_MINIMIZE = 61472;

        public const int SC_MAXIMIZE = 61488;

        public const int SC_CLOSE = 61536;

        /// <summary>
        /// With bRevert false it returns the window's menu handle for changes; with true it
        /// restores the default menu instead.
        /// </summary>
        [DllImport("user32.dll", 
            CallingConvention = CallingConvention.StdCall, 
            CharSet = CharSet.Auto, 
            EntryPoint = "GetSystemMenu", 
            SetLastError = true)]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, [In][MarshalAs(UnmanagedType.Bool)] bool bRevert);

        /// <summary>
        /// Returns zero on failure; SetLastError lets Marshal.GetLastWin32Error read the cause
        /// afterwards.
        /// </summary>
        [DllImport("user32.dll", 
            CallingConvention = CallingConvention.StdCall, 
            CharSet = CharSet.Auto, 
            EntryPoint = "RemoveMenu", 
            SetLastError = true)]
        public static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

        [DllImport("user32.dll", 
            CallingConvention=CallingConvention.StdCall, 
            CharSet = CharSet.Auto, 
            EntryPoint = "AppendMenu", 
            SetLastError = true)]
        public static extern bool AppendMenu(IntPtr hMenu, int uFlags, int uIDNewItem, string lpNewItem);
    }
}
