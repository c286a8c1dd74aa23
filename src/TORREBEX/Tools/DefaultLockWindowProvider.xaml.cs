/*
 * Shows a WPF password prompt for the lock window. On load it focuses the password box and shows
 * any custom notice. The button hands the decoded entry to the base class for checking, and the
 * result comes back through OnVertifyed, which clears the box on success or shows an error
 * otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TORREBEX.WPF.Controls;

namespace TORREBEX.Tools
{
    /// <summary>
    /// 默认WPF密码验证窗口
    /// </summary>
    partial class DefaultLockWindowProvider : LockWindowProviderBase
    {
        public DefaultLockWindowProvider()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(DefaultLockWindowProvider_Loaded);
        }

        void DefaultLockWindowProvider_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(tbPasswd);
            // A null or empty notice leaves the text set in the XAML in place.
            if (!string.IsNullOrEmpty(LockNotice))
            {
                tbLockNotice.Text = LockNotice;
            }
        }

        public string LockNotice { get; set; }
        public string ErrorNotice { get; set; }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The entered value is decoded before it goes into the event arguments.
            OnVertifying(new VertifyingEventArgs(RandomDESCryptoService.Decode(tbPasswd.Value)));
        }

        public override void OnVertifyed(bool result)
        {
            if (result)
            {
                tbPasswd.Clear();
                tbErrorNotice.Text = string.Empty;
            }
            else
            {
                // Error text is chosen in order: the service message, the
                // DefaultLockWindowErrorNotice resource, ErrorNotice, then a built-in message.
                if (!string.IsNullOrEmpty(LockWindowService.ErrorMessage))
                {
                    tbErrorNotice.Text = LockWindowService.ErrorMessage;
                }
                else
                {
                    object errorNotice = this.TryFindResource("DefaultLockWindowErrorNotice");
                    if (errorNotice != null)
                    {
                        // The resource must be a string, or this cast throws.
                        tbErrorNotice.Text = (string)errorNotice;
                    }
                    else
                    {
                        tbErrorNotice.Text = !string.IsNullOrEmpty(ErrorNotice) ? ErrorNotice : "密码错误";
                    }
                }
            }
        }
    }
}
