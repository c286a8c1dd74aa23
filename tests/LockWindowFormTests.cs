using System.Linq;
using System.Windows.Forms;
using TORREBEX.Controls;
using Xunit;

namespace TORREBEX.Tools.Tests
{
    public class LockWindowFormTests
    {
        [Fact]
        public void LockWindowForm_hands_on_the_decoded_password_and_shows_the_result()
        {
            Ui.Run(() =>
            {
                var form = new LockWindowForm(new LockWindowConfig { LockNotice = "locked", ErrorNotice = "wrong password" });
                string typed = null;
                form.Vertifying += (s, e) => { typed = e.Passwd; form.OnVertifyed(e.Passwd == "open"); };
                form.Show();
                var box = Ui.Field<hsSecureTextBox>(form, "tbPasswd");
                var error = Ui.Field<hsLabel>(form, "lbError");
                Assert.Equal("locked", Ui.Field<hsLabel>(form, "lbTitle").Text);

                box.Text = "guess";
                Ui.Field<hsFlatButton>(form, "btnSubmit").PerformClick();
                Assert.Equal("guess", typed);
                Assert.Equal("wrong password", error.Text);
                Assert.Equal("guess", RandomDESCryptoService.Decode(box.Text));

                box.Text = "open";
                Ui.Field<hsFlatButton>(form, "btnSubmit").PerformClick();
                Assert.Equal("open", typed);
                Assert.Equal("", error.Text);
                Assert.Equal("", RandomDESCryptoService.Decode(box.Text));
            });
        }

        [Fact]
        public void LockWindowForm_puts_a_custom_control_in_place_of_the_password_panel()
        {
            Ui.Run(() =>
            {
                var custom = new Label();
                var form = new LockWindowForm(new LockWindowConfig { CustomLockWindow = custom });
                Assert.Same(custom, Ui.Field<TableLayoutPanel>(form, "tableLayoutPanel1").Controls.Cast<Control>().Single());
            });
        }
    }
}
