/*
 * Hosts a lock screen in a WPF window, showing either the config's custom UIElement or a
 * PasswordLockControl built from the config's notices. For the built-in control, each Vertifying
 * event runs the config's VertifyFunc on the decoded password. Success raises Unlocked, and then
 * the control is told the result so it can clear or show an error. Custom content is not wired to
 * VertifyFunc or Unlocked here. Holding the left button while moving the mouse drags the window.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace LockWindowViews
{
    /// <summary>
    /// 锁定窗口
    /// </summary>
    internal partial class LockWindow : TORREBEX.WPF.Controls.HsWindow
    {
        private LockWindow()
        {
            this.InitializeComponent();
        }
        public LockWindow(TORREBEX.Tools.LockWindowConfig config, System.Windows.Visibility windowButtonVisibility)
            : this()
        {
            // A null CustomLockWindow, or one that is not a UIElement, falls back to the built-in
            // password control.
            if (config.CustomLockWindow as System.Windows.UIElement != null)
            {
                this.FillLayer.Child = (config.CustomLockWindow as System.Windows.UIElement);
            }
            else
            {
                this.lockProvider = new LockScreenProviders.PasswordLockControl
                {
                    LockNotice = config.LockNotice,
                    ErrorNotice = config.ErrorNotice
                };
                this.lockProvider.Vertifying += new EventHandler<TORREBEX.Tools.VertifyingEventArgs>(this.lockProvider_Vertifying);
                this.FillLayer.Child = this.lockProvider;
            }
            this.lockConfig = config;
            this.windowBtn.Visibility = windowButtonVisibility;
        }

        private TORREBEX.Tools.LockWindowProviderBase 
        lockProvider;
        private TORREBEX.Tools.LockWindowConfig 
        lockConfig;

        public event EventHandler Unlocked;

        private void lockProvider_Vertifying(object sender, TORREBEX.Tools.VertifyingEventArgs e)
        {
            // With no VertifyFunc the press is ignored entirely: Unlocked is not raised and
            // OnVertifyed is not called, so no error text appears either.
            if (this.lockConfig.VertifyFunc == null)
            {
                return;
            }
            bool result = this.lockConfig.VertifyFunc(e.Passwd);
            if (result)
            {
                // Unlocked fires before OnVertifyed(true), so subscribers handle the unlock before
                // the password box is cleared.
                this.OnUnLocked();
            }
            this.lockProvider.OnVertifyed(result);
        }

        protected virtual void OnUnLocked()
        {
            if (this.Unlocked != null)
            {
                this.Unlocked(this, System.EventArgs.Empty);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // DragMove is queued rather than called inline. It throws
                // InvalidOperationException if the left button is no longer down by the time it
                // runs, and that exception is swallowed here.
                base.Dispatcher.BeginInvoke((System.Action)delegate()
                {
                    try
                    {
                        this.DragMove();
                    }
                    catch (System.Exception)
                    {
                    }
                });
            }
        }
    }
}
