// Stand-in for the maker's WPF controls (TORREBEX.WPF.Controls), which can't be had: the window,
// button, window-button strip and secure password box that the library's XAML files use.
using System.Windows;
using System.Windows.Controls;

namespace TORREBEX.WPF.Controls
{
    public class HsWindow : Window
    {
    }

    public class HsButton : Button
    {
    }

    /// <summary>
    /// Minimize, maximize and close buttons for the window that holds the strip.
    /// </summary>
    public class WindowButtonCommands : ContentControl
    {
        public WindowButtonCommands()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(CommandButton("0", w => w.WindowState = WindowState.Minimized));
            panel.Children.Add(CommandButton("1", w => w.WindowState = w.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized));
            panel.Children.Add(CommandButton("r", w => w.Close()));
            Content = panel;
        }

        private Button CommandButton(string glyph, System.Action<Window> command)
        {
            var button = new Button { Content = glyph, FontFamily = new System.Windows.Media.FontFamily("Marlett"), Width = 30 };
            button.Click += (s, e) =>
            {
                var window = Window.GetWindow(this);
                if (window != null) command(window);
            };
            return button;
        }
    }

    /// <summary>
    /// A password box whose Value is what was typed, DES-encrypted under this process's random
    /// key; RandomDESCryptoService.Decode gives it back.
    /// </summary>
    public class HsSecureTextBox : UserControl
    {
        private readonly PasswordBox _box = new PasswordBox();

        public HsSecureTextBox()
        {
            Content = _box;
        }

        public string Value
        {
            get { return RandomDESCryptoService.Encode(_box.Password); }
        }

        public void Clear()
        {
            _box.Clear();
        }
    }
}
