// Stand-in for the maker's captioned text box (TORREBEX.Controls), which can't be had: a caption
// (the control's Text) beside a text box whose text is Value.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORREBEX.Controls
{
    public class hsLabelTextBox : UserControl
    {
        private readonly Label _caption = new Label { AutoSize = true, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
        private readonly TextBox _box = new TextBox { Dock = DockStyle.Fill };
        private Color _textBoxBackColor;

        public hsLabelTextBox()
        {
            Controls.Add(_box);
            Controls.Add(_caption);
        }

        public bool CustomTheme { get; set; }

        /// <summary>The caption shown before the box.</summary>
        public override string Text
        {
            get { return _caption.Text; }
            set { _caption.Text = value; }
        }

        /// <summary>The text in the box.</summary>
        public string Value
        {
            get { return _box.Text; }
            set { _box.Text = value; }
        }

        public bool ReadOnly
        {
            get { return _box.ReadOnly; }
            set { _box.ReadOnly = value; }
        }

        public Color TextBoxBackColor
        {
            get { return _textBoxBackColor; }
            set
            {
                _textBoxBackColor = value;
                if (Enabled) _box.BackColor = value;
            }
        }

        /// <summary>Background of the box while the control is disabled.</summary>
        public Color DisabledTextBoxBackColor { get; set; }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            var color = Enabled ? TextBoxBackColor : DisabledTextBoxBackColor;
            if (!color.IsEmpty) _box.BackColor = color;
        }
    }
}
