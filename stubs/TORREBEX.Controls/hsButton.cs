// Stand-in for the maker's themed buttons (TORREBEX.Controls), which can't be had: Windows Forms
// buttons whose background follows the colours that the library sets for each state.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORREBEX.Controls.Helper
{
    /// <summary>Which corners of a button are rounded.</summary>
    public enum FilletStyle
    {
        All
    }
}

namespace TORREBEX.Controls
{
    /// <summary>Colours and border of an <see cref="hsButton"/>.</summary>
    public class ButtonAppearance
    {
        public Color BackColor { get; set; }
        public Color BackColorDisable { get; set; }
        public Color BackColorMouseDown { get; set; }
        public Color BackColorMouseHover { get; set; }
        public Helper.FilletStyle FilletStyle { get; set; }
        public Padding OuterBorderWidth { get; set; }
        public int Radius { get; set; }
    }

    public class hsButton : Button
    {
        public hsButton()
        {
            Appearance = new ButtonAppearance();
        }

        public bool CustomTheme { get; set; }

        public ButtonAppearance Appearance { get; private set; }

        private void ShowColor(Color color)
        {
            if (!color.IsEmpty) BackColor = color;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ShowColor(Enabled ? Appearance.BackColor : Appearance.BackColorDisable);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ShowColor(Enabled ? Appearance.BackColor : Appearance.BackColorDisable);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ShowColor(Appearance.BackColorMouseHover);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ShowColor(Appearance.BackColor);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            ShowColor(Appearance.BackColorMouseDown);
        }
    }

    /// <summary>Colour scheme of an <see cref="hsFlatButton"/>.</summary>
    public enum FlatButtonStyle
    {
        DangerousButton
    }

    public class hsFlatButton : Button
    {
        private FlatButtonStyle _buttonStyle;

        public hsFlatButton()
        {
            FlatStyle = FlatStyle.Flat;
            ButtonStyle = FlatButtonStyle.DangerousButton;
        }

        public FlatButtonStyle ButtonStyle
        {
            get { return _buttonStyle; }
            set
            {
                _buttonStyle = value;
                // The one style there is: white text on red, for actions to be taken with care.
                BackColor = Color.Firebrick;
                ForeColor = Color.White;
            }
        }
    }
}
