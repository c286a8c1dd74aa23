// Stand-in for the maker's secure password box (TORREBEX.Controls), which can't be had. What is
// typed never leaves the box in plain text: Text gives it DES-encrypted under this process's
// random key, and RandomDESCryptoService.Decode gives it back. Setting Text puts plain text into
// the box, as typing does; setting "" clears it.
using System.Windows.Forms;

namespace TORREBEX.Controls
{
    public class hsSecureTextBox : UserControl
    {
        private readonly TextBox _box = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };

        public hsSecureTextBox()
        {
            Controls.Add(_box);
        }

        public override string Text
        {
            get { return RandomDESCryptoService.Encode(_box.Text); }
            set { _box.Text = value; }
        }
    }
}
