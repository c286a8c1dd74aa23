/*
 * Puts a lock screen over a WPF Window or WinForms Form: it hides the app's visible windows behind
 * a lock window and brings them back when unlocked. Lock stores the config, picks the WPF or
 * WinForms path by the owner's type, and records the mode so Unlock can undo the same path. While
 * locked, the static collections hold the hidden windows and forms; Unlock shows them again and
 * clears them. An optional one-second timer checks system idle time and calls Lock when
 * AutoLockTimeout is passed. Handlers of AutoLockEvent supply the owner, and handlers of
 * LockWindowCloseEvent can veto closing the lock window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using TORREBEX.WPF.Controls;
using LockWindowViews;
using Form = System.Windows.Forms.Form;
using FormClosingEventArgs = System.Windows.Forms.FormClosingEventArgs;
using FormWindowState = System.Windows.Forms.FormWindowState;

namespace TORREBEX.Tools
{
    public static class LockWindowService
    {
        /// <summary>
        /// True from the end of a successful Lock until Unlock runs; it is read outside the lock
        /// for a fast exit and read again inside it.
        /// </summary>
        private static bool IsActived;
        /// <summary>
        /// Serializes Lock and Unlock, which can be called from the UI thread or from the auto-lock
        /// timer's thread.
        /// </summary>
        private static object LockObject;
        private static bool m_autoLock;
        private static System.Timers.Timer m_autoLockTimer;
        private static string m_errorMessage;
        /// <summary>
        /// Set by the lock path that ran, so Unlock calls the matching restore method.
        /// </summary>
        private static LockWindowMode m_lockWindowMode;
        private static LockWindowConfig m_lockWindowConfig;
        /// <summary>
        /// Idle limit in seconds, because TimerElapsed divides the idle milliseconds by 1000 before
        /// comparing.
        /// </summary>
        private static uint m_lockWindowTimeout;
        private static LockWindow m_LockWindowWpf;
        /// <summary>
        /// WPF windows that were visible when the lock began; they are hidden while locked and
        /// shown again on unlock.
        /// </summary>
        private static readonly List<Window> ActivedWindowCollection;
        /// <summary>
        /// Set by ListenManualClosing; true when the owner window cancelled its own close.
        /// </summary>
        private static bool DoneClosing;
        private static LockWindowForm lFrm;
        /// <summary>
        /// WinForms forms that were visible when the lock began, for either lock path.
        /// </summary>
        private static readonly List<Form> OpenedWinFormCollection;
        private static string m_autoLockNotice;
        public static event EventHandler<AutoLockEventArgs> AutoLockEvent;

        public static event EventHandler<CancelEventArgs> LockWindowCloseEvent;

        [DllImport("user32.dll")]
        internal static extern bool GetLastInputInfo(ref LastInputInfo plii);
        [DllImport("user32.dll")]
        internal static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);
        [DllImport("user32.dll")]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Mirrors the Win32 LASTINPUTINFO layout; CbSize must hold the struct size before
        /// GetLastInputInfo is called.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct LastInputInfo
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint CbSize;
            [MarshalAs(UnmanagedType.U4)]
            public uint DwTime;
        }

        public static string ErrorMessage
        {
            get { return m_errorMessage; }
            set { m_errorMessage = value; }
        }

        static LockWindowService()
        {
            LockObject = new object();

            m_autoLock = false;
            DoneClosing = false;
            ActivedWindowCollection = new List<Window>();
            OpenedWinFormCollection = new List<Form>();

            // Defaults to 900 seconds, which is 15 minutes of idle time.
            m_lockWindowTimeout = 900;
        }

        private static void CreateWpfLockLayer()
        {
            // WindowButtonVisibility is read only here, so changing it affects only the next lock
            // window created.
            m_LockWindowWpf = new LockWindow(m_lockWindowConfig, WindowButtonVisibility);
            // A successful unlock in the WPF lock window routes through Unlock, so the locking and
            // state flags are shared with every other caller.
            m_LockWindowWpf.Unlocked += LockWindowWpfUnlocked;
            m_LockWindowWpf.Closing += LockWindowWpfClosing;
        }
        private static void LockWindowWpfUnlocked(object sender, EventArgs e)
        {
            Unlock();
        }

        /// <summary>
        /// Lock can be reached from the timer's thread, so the whole method re-enters itself on the
        /// owner's dispatcher thread.
        /// </summary>
        private static void LockFor_WpfSystem()
        {
            var parentWindow = m_lockWindowConfig.Owner as Window;
            if (!parentWindow.Dispatcher.CheckAccess())
            {
                parentWindow.Dispatcher.Invoke(new Action(LockFor_WpfSystem));
                return;
            }

            m_lockWindowMode = LockWindowMode.Wpf;

            CreateWpfLockLayer();

            // A zero-sized owner cannot be rendered into a bitmap, so the method stops here,
            // before the snapshot and before any windows are hidden.
            if (parentWindow.ActualWidth <= 0) return;
            if (parentWindow.ActualHeight <= 0) return;
            // Takes a 96-DPI snapshot of the owner and uses it as the lock window's background
            // image, so the lock screen shows a still picture of the app.
            var bmp = new RenderTargetBitmap((int)parentWindow.ActualWidth, (int)parentWindow.ActualHeight, 96, 96, PixelFormats.Default);
            bmp.Render(parentWindow);

            m_LockWindowWpf.Background = (Brush)parentWindow.FindResource(SystemColors.ActiveCaptionBrushKey);
            m_LockWindowWpf.BackImage.Source = bmp;

            // Copies the owner's state and, when Normal, its bounds. UnlockFor_WpfSystem copies
            // them back, so a move or resize of the lock window carries over to the owner.
            switch (parentWindow.WindowState)
            {
                case WindowState.Maximized:
                    m_LockWindowWpf.WindowState = WindowState.Maximized;
                    break;
                case WindowState.Minimized:
                    m_LockWindowWpf.WindowState = WindowState.Minimized;
                    break;
                case WindowState.Normal:
                    m_LockWindowWpf.WindowState = WindowState.Normal;
                    m_LockWindowWpf.Width = parentWindow.Width;
                    m_LockWindowWpf.Height = parentWindow.Height;
                    m_LockWindowWpf.Left = parentWindow.Left;
                    m_LockWindowWpf.Top = parentWindow.Top;
                    break;
                default: break;
            }



            // Save all opened win windows and hide them.
            var activedWindows = Application.Current.Windows;
            // Visible windows are collected before the lock window is shown, so the lock window
            // itself is not in the list and does not get hidden.
            foreach (Window win in activedWindows)
            {
                if (win.Visibility == Visibility.Visible)
                {
                    ActivedWindowCollection.Add(win);
                }
            }

            var openedForms = System.Windows.Forms.Application.OpenForms;
            foreach (Form frm in openedForms)
            {
                if (frm.Visible)
                {
                    OpenedWinFormCollection.Add(frm);
                }
            }

            m_LockWindowWpf.Title = parentWindow.Title;
            m_LockWindowWpf.Show();
            // The public layer field points at the current lock window so outside code can reach
            // it.
            _LockWindowLayer = null;
            _LockWindowLayer = m_LockWindowWpf;

            // Hide forms and windows once the lock window is shown.
            parentWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                foreach (Window win in ActivedWindowCollection)
                {
                    try
                    {
                        var handle = new WindowInteropHelper(win).Handle;
                        // Win32 SW_HIDE; it hides the native window without changing the WPF
                        // Visibility property.
                        ShowWindow(handle, 0);
                    }
                    catch { }
                }
                foreach (Form frm in OpenedWinFormCollection)
                {
                    try
                    {
                        frm.Hide();
                    }
                    catch { }
                }

                // When ActiveLockWindow is set, the process's main window is brought to the
                // foreground after everything else is hidden.
                if (ActiveLockWindow)
                {
                    var hWnd = Process.GetCurrentProcess().MainWindowHandle;
                    if (hWnd != IntPtr.Zero) SwitchToThisWindow(hWnd, true);
                }

            }));
        }

        public static HsWindow _LockWindowLayer;

        private static void LockWindowWpfClosing(object sender, CancelEventArgs e)
        {
            // Subscribers to LockWindowCloseEvent can set Cancel to keep the lock window open;
            // otherwise closing the lock window also closes the owner.
            var args = new CancelEventArgs { Cancel = false };
            OnLockWindowClose(args);
            e.Cancel = args.Cancel;
            if (args.Cancel) return;

            try
            {
                if (m_lockWindowConfig.Owner is Window)
                {
                    var win = (m_lockWindowConfig.Owner as Window);
                    // Removing before adding keeps one subscription, no matter how many times the
                    // lock window is closed.
                    win.Closing -= ListenManualClosing;
                    win.Closing += ListenManualClosing;
                }
                (m_lockWindowConfig.Owner as Window).Close();
                // If the owner cancelled its own close, DoneClosing is true and the lock window
                // stays open too.
                e.Cancel = DoneClosing;
            }
            catch { }
        }

        /// <summary>
        /// Records only the final Cancel value seen by this handler; handlers subscribed later can
        /// still change it.
        /// </summary>
        private static void ListenManualClosing(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
                DoneClosing = true;
            else
                DoneClosing = false;
        }

        private static void CreateLockWindow()
        {
            lFrm = new LockWindowForm(m_lockWindowConfig);
            lFrm.Vertifying += LFrmVertifying;
            lFrm.FormClosing += LFrmClosing;
        }

        private static void LFrmClosing(object sender, FormClosingEventArgs e)
        {
            // Same veto rule as the WPF path: without a cancel, the owner form is closed along
            // with the lock form.
            var args = new CancelEventArgs { Cancel = false };
            OnLockWindowClose(args);
            e.Cancel = args.Cancel;
            if (args.Cancel) return;

            (m_lockWindowConfig.Owner as Form).Close();
        }
        /// <summary>
        /// Without a VertifyFunc the form gets no reply. Otherwise a true result unlocks first, and
        /// the form is then told the result; the queued dispose in UnlockFor_WinFormSystem keeps
        /// lFrm valid for that call.
        /// </summary>
        private static void LFrmVertifying(object sender, VertifyingEventArgs e)
        {
            if (null == m_lockWindowConfig.VertifyFunc) return;

            var result = m_lockWindowConfig.VertifyFunc(e.Passwd);
            if (result) Unlock();
            lFrm.OnVertifyed(result);
        }

        /// <summary>
        /// WinForms counterpart of LockFor_WpfSystem; it marshals itself onto the owner form's
        /// thread when it is called from elsewhere.
        /// </summary>
        private static void LockFor_WinFormSystem()
        {
            var parentForm = m_lockWindowConfig.Owner as Form;
            if (parentForm.InvokeRequired)
            {
                parentForm.Invoke(new Action(LockFor_WinFormSystem));
                return;
            }
            m_lockWindowMode = LockWindowMode.Winform;

            CreateLockWindow();

            // Save all opened win windows and hide them.
            var openedForms = System.Windows.Forms.Application.OpenForms;
            // Collected before lFrm.Show, so the lock form is not hidden along with the others.
            foreach (Form frm in openedForms)
            {
                if (frm.Visible)
                {
                    OpenedWinFormCollection.Add(frm);
                }
            }

            lFrm.Text = parentForm.Text;
            lFrm.Show();

            // Hide forms once the lock form is shown.
            lFrm.BeginInvoke(new Action(() =>
            {
                foreach (Form frm in OpenedWinFormCollection)
                {
                    try
                    {
                        frm.Hide();
                    }
                    catch { }
                }
                if (ActiveLockWindow)
                {
                    var hWnd = Process.GetCurrentProcess().MainWindowHandle;
                    if (hWnd != IntPtr.Zero) SwitchToThisWindow(hWnd, true);
                }
            }));
        }

        /// <summary>
        /// Lock windows & forms.
        /// </summary>
        /// <param name="owner">The owner Window or Form that will be locked.</param>
        /// <param name="vertifyFunc">The func to vertify the custom passwd that is a Func.</param>
        /// <param name="customLockWindow">The custom window that to be used as lock window.</param>
        public static void Lock(object owner, Func<string, bool> vertifyFunc = null, object customLockWindow = null, string m_lockNotice = null)
        {
            // Wraps the loose arguments into a LockWindowConfig; m_lockNotice becomes the config's
            // LockNotice.
            var config = new LockWindowConfig();
            config.Owner = owner;
            config.VertifyFunc = vertifyFunc;
            config.CustomLockWindow = customLockWindow;
            config.LockNotice = m_lockNotice;

            Lock(config);
        }

        /// <summary>
        /// Lock the Window or Form.
        /// </summary>
        public static void Lock(LockWindowConfig config)
        {
            // Double-checked: a second Lock while locked is ignored, and the check is repeated
            // inside the lock for racing callers.
            if (IsActived) return;

            lock (LockObject)
            {
                if (IsActived) return;

                m_lockWindowConfig = config;

                // Lock throws ArgumentException for any owner that is neither a WPF Window nor a
                // WinForms Form, and IsActived stays false.
                if (m_lockWindowConfig.Owner is Window)
                    LockFor_WpfSystem();
                else if (m_lockWindowConfig.Owner is Form)
                    LockFor_WinFormSystem();
                else
                    throw new ArgumentException("Does Not Support The Type Of Owner.");

                // Set only after the lock path returns, including the early return for a
                // zero-sized WPF owner.
                IsActived = true;
            }
        }

        /// <summary>
        /// Unlock the windows & forms.
        /// </summary>
        public static void Unlock()
        {
            // Same double check as Lock, so repeated or concurrent Unlock calls restore things
            // only once.
            if (!IsActived) return;

            lock (LockObject)
            {
                if (!IsActived) return;

                switch (m_lockWindowMode)
                {
                    case LockWindowMode.Wpf:
                        UnlockFor_WpfSystem();
                        break;
                    case LockWindowMode.Winform:
                        UnlockFor_WinFormSystem();
                        break;
                    default: break;
                }

                IsActived = false;
            }
        }

        private static void UnlockFor_WinFormSystem()
        {
            // Detached first so that the Close queued below does not raise the veto event or close
            // the owner form.
            lFrm.FormClosing -= LFrmClosing;

            #region New Version
            foreach (Form win in OpenedWinFormCollection)
            {
                try
                {
                    if (null != win)
                    {
                        if (!win.IsDisposed)
                        {
                            win.Show();

                            // The owner form is always restored maximized, whatever state it had
                            // before the lock.
                            if (m_lockWindowConfig.Owner == win)
                            {
                                (m_lockWindowConfig.Owner as Form).WindowState = FormWindowState.Maximized;
                            }
                        }
                    }
                }
                catch { }
            }
            OpenedWinFormCollection.Clear();
            #endregion

            // Close and Dispose are queued so that they do not run inside the form's own verifying
            // handler. They act on this lock form only: a new lock made before they run keeps its own.
            var unlockedForm = lFrm;
            unlockedForm.BeginInvoke(new Action(() =>
            {
                unlockedForm.Close();
                unlockedForm.Dispose();
                if (lFrm == unlockedForm) lFrm = null;
            }));
        }

        private static void UnlockFor_WpfSystem()
        {
            // Detached first so the queued Close below does not go through the close veto and does
            // not close the owner.
            m_LockWindowWpf.Closing -= LockWindowWpfClosing;

            #region New Version
            foreach (Window win in ActivedWindowCollection)
            {
                try
                {
                    var handle = new WindowInteropHelper(win).Handle;

                    #region New Version
                    // Win32 SW_SHOW; it reverses the SW_HIDE applied during the lock.
                    ShowWindow(handle, 5);

                    if (Object.Equals(win, m_lockWindowConfig.Owner))
                    {
                        switch (m_LockWindowWpf.WindowState)
                        {
                            case WindowState.Maximized:
                                win.WindowState = WindowState.Maximized;
                                break;
                            case WindowState.Minimized:
                                win.WindowState = WindowState.Minimized;
                                break;
                            case WindowState.Normal:
                                win.WindowState = WindowState.Normal;
                                win.Width = m_LockWindowWpf.Width;
                                win.Height = m_LockWindowWpf.Height;
                                win.Left = m_LockWindowWpf.Left;
                                win.Top = m_LockWindowWpf.Top;
                                break;
                            default: break;
                        }
                    }
                    #endregion

                }
                catch { }
            }
            ActivedWindowCollection.Clear();
            // WinForms forms that were open in a WPF app are hidden and shown too, but their size
            // and state are not changed.
            foreach (Form frm in OpenedWinFormCollection)
            {
                try
                {
                    frm.Show();

                }
                catch { }
            }
            OpenedWinFormCollection.Clear();
            #endregion

            var unlockedWindow = m_LockWindowWpf;
            unlockedWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                unlockedWindow.Close();
                // The field is cleared only inside the queued call, and only while it still holds
                // this window; a new lock made before it runs keeps its own.
                if (m_LockWindowWpf == unlockedWindow) m_LockWindowWpf = null;
            }));
        }

        public static void LockErrorMessage(string errorMessage)
        {
            // A null or empty message is ignored, so the previous ErrorMessage is kept.
            if (string.IsNullOrEmpty(errorMessage)) return;

            ErrorMessage = errorMessage;
        }

        public static bool AutoLock
        {
            get { return m_autoLock; }
            set
            {
                // Setting the same value does nothing, so repeated true does not start a second
                // timer.
                if (value == m_autoLock) return;

                m_autoLock = value;

                if (m_autoLock)
                {
                    // Polls every 1000 ms. System.Timers.Timer raises Elapsed on a thread-pool
                    // thread, which is why the lock paths marshal to the UI thread.
                    m_autoLockTimer = new System.Timers.Timer(1000);
                    m_autoLockTimer.Elapsed += TimerElapsed;
                    m_autoLockTimer.AutoReset = true;
                    m_autoLockTimer.Start();
                }
                else
                {
                    if (null == m_autoLockTimer) return;

                    if (m_autoLockTimer.Enabled) m_autoLockTimer.Stop();
                    m_autoLockTimer.Dispose();
                    m_autoLockTimer = null;
                }
            }
        }

        private static void TimerElapsed(Object source, ElapsedEventArgs e)
        {
            LastInputInfo lastInput = new LastInputInfo();
            // GetLastInputInfo needs CbSize set to the struct size, here 8 bytes.
            lastInput.CbSize = System.Convert.ToUInt32(Marshal.SizeOf(lastInput));

            if (!GetLastInputInfo(ref lastInput)) return;

            // Environment.TickCount wraps to negative values. Adding 2^32 gives the unsigned count
            // that DwTime uses; for example, -2147483648 becomes 2147483648. For example, a tick
            // of 1,000,000 and a DwTime of 95,000 give 905,000 ms idle.
            var idleTimeElapsed = ((Environment.TickCount < 0 ? Environment.TickCount + uint.MaxValue + 1L : Environment.TickCount) - lastInput.DwTime);
            // Integer division truncates, so 905,000 ms is 905 s, which is more than 900 and
            // locks, while 900,999 ms is 900 s and does not. The IsLocked check stops the timer
            // from locking again while a lock is already in place.
            if ((idleTimeElapsed / 1000) > AutoLockTimeout && !IsLocked)
            {
                var eventArgs = new AutoLockEventArgs();
                // Handlers must fill Owner, and can fill VertifyFunc and CustomLockWindow, or
                // cancel; the lock uses whatever they leave in the args.
                OnAutoLockEvent(eventArgs);
                if (eventArgs.Cancel) return;

                Lock(eventArgs.Owner, eventArgs.VertifyFunc, eventArgs.CustomLockWindow, AutoLockNotice);
            }
        }

        public static uint AutoLockTimeout
        {
            get { return m_lockWindowTimeout; }
            set { m_lockWindowTimeout = value; }
        }

        public static string AutoLockNotice
        {
            get { return m_autoLockNotice; }
            set { m_autoLockNotice = value; }
        }

        private static void OnAutoLockEvent(AutoLockEventArgs args)
        {
            // A new object is passed as the sender, so handlers cannot tell callers apart by
            // sender.
            if (null != AutoLockEvent) AutoLockEvent(new Object(), args);
        }

        private static void OnLockWindowClose(CancelEventArgs args)
        {
            if (null != LockWindowCloseEvent) LockWindowCloseEvent(new Object(), args);
        }

        public static bool IsLocked
        {
            // Reads IsActived without taking LockObject, so the value can change right after it is
            // read.
            get { return IsActived; }
        }
        /// <summary>
        /// When true, the process's main window is brought to the foreground after a lock hides the
        /// others.
        /// </summary>
        public static bool ActiveLockWindow
        {
            get;
            set;
        }
        public static System.Windows.Visibility WindowButtonVisibility
        {
            get;
            set;
        }
    }
}
