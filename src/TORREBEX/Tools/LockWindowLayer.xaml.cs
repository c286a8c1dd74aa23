/*
 * Shows a lock layer that hosts either a caller-supplied UIElement or a default password provider,
 * whose Vertifying event is checked against the config's VertifyFunc, raising UnLocked on success
 * and reporting the result back to the provider.
 */
using TORREBEX.WPF.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TORREBEX.Tools
{
    /// <summary>
    /// LockWindowLayer.xaml 的交互逻辑
    /// </summary>
    internal partial class LockWindowLayer : HsWindow
    {
        private LockWindowProviderBase _provider;
        private LockWindowConfig _config;

        public event EventHandler UnLocked;

        LockWindowLayer()
        {
            InitializeComponent();
        }

        public LockWindowLayer(LockWindowConfig config, Visibility windowButtonVisibility)
            : this()
        {
            // A custom element handles verification itself, so _provider stays null and no
            // Vertifying handler is attached.
            if (config.CustomLockWindow is UIElement)
            {
                this.FillLayer.Child = config.CustomLockWindow as UIElement;
            }
            else
            {
                this._provider = new DefaultLockWindowProvider() { LockNotice = config.LockNotice, ErrorNotice = config.ErrorNotice };
                this._provider.Vertifying += new EventHandler<VertifyingEventArgs>(DefaultProvider_Vertifying);
                this.FillLayer.Child = this._provider;
            }

            this._config = config;
            this.windowBtn.Visibility = windowButtonVisibility;
        }

        private void DefaultProvider_Vertifying(object sender, VertifyingEventArgs e)
        {
            // Without a VertifyFunc the attempt is ignored and the provider never receives a
            // result.
            if (this._config.VertifyFunc == null)
                return;

            var vertifySucceed = this._config.VertifyFunc.Invoke(e.Passwd);
            if (vertifySucceed)
            {
                // UnLocked fires before the provider hears the result, so listeners run first.
                OnUnLocked();
            }

            this._provider.OnVertifyed(vertifySucceed);
        }

        protected virtual void OnUnLocked()
        {
            if (UnLocked != null)
                UnLocked(this, EventArgs.Empty);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // DragMove runs later through the dispatcher, and any exception it throws is
                // swallowed, for example when the button is released before it runs.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        this.DragMove();
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }
    }
}
