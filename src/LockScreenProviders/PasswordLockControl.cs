/*
 * A WPF lock-screen control that takes a typed password, runs it through
 * RandomDESCryptoService.Decode and passes it out through the base class's Vertifying event. The
 * outcome comes back later through OnVertifyed. On a failure, the error text is the first one
 * present of: LockWindowService.ErrorMessage, the "InnerTextLockPasssErrorMessage" resource,
 * ErrorNotice, and a built-in string.
 */
using TORREBEX.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace LockScreenProviders
{
    /// <summary>
    /// Interaction logic for PasswordLockControl.xaml
    /// </summary>
    internal partial class PasswordLockControl : TORREBEX.Tools.LockWindowProviderBase
    {
        #region Constructors

        public PasswordLockControl()
        {
            this.InitializeComponent();
            // LockNotice is applied on Loaded, not in the constructor, because LockWindow sets it
            // in an object initializer, which runs only after the constructor returns.
            this.Loaded += new RoutedEventHandler(this.PasswordLockControl_Loaded);
        }

        private void PasswordLockControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.LockNotice))
            {
                this.tbLockNotice.Text = this.LockNotice;
            }
        }

        #endregion

        public string LockNotice
        {
            get;
            set;
        }

        public string ErrorNotice
        {
            get;
            set;
        }

        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            // No result is read here; LockWindow runs its check and then calls OnVertifyed on this
            // control.
            this.OnVertifying(new TORREBEX.Tools.VertifyingEventArgs(RandomDESCryptoService.Decode(this.tbPasswd.Value)));
        }

        public override void OnVertifyed(bool result)
        {
            if (result)
            {
                // On success the box and any earlier error are cleared, so the control is blank if
                // it is shown again.
                this.tbPasswd.Clear();
                this.tbErrorNotice.Text = string.Empty;
                return;
            }
            if (!string.IsNullOrEmpty(TORREBEX.Tools.LockWindowService.ErrorMessage))
            {
                this.tbErrorNotice.Text = TORREBEX.Tools.LockWindowService.ErrorMessage;
                return;
            }
            object errorNotice = base.TryFindResource("InnerTextLockPasssErrorMessage");
            if (errorNotice != null)
            {
                // The resource must be a string, since any other type makes this cast throw
                // InvalidCastException.
                this.tbErrorNotice.Text = (string)errorNotice;
                return;
            }
            this.tbErrorNotice.Text = !string.IsNullOrEmpty(this.ErrorNotice) ? this.ErrorNotice : "密码错误，无法解锁系统";
        }
    }
}
