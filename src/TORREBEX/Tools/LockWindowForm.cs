/*
 * A Windows Forms counterpart of the lock window: a maximized form with a title label, a secure
 * password box, a submit button and an error label, centered in a one-cell table. Submitting
 * decodes the box text with RandomDESCryptoService.Decode and raises Vertifying. The subscriber
 * reports back through OnVertifyed, which clears the box on success or shows the config's
 * ErrorNotice on failure. A Control given as CustomLockWindow replaces the whole password panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORREBEX.Tools
{
    /// <summary>
    /// Winform锁定窗口
    /// </summary>
    public class LockWindowForm : TORREBEX.Controls.ThemeForm.FormBase.ThemeForm
    {
        public LockWindowForm(LockWindowConfig config)
        {
            // lockConfig is stored first; OnVertifyed reads its ErrorNotice later.
            lockConfig = config;
            InitializeComponent();
            if ((config.CustomLockWindow as Control) == null)
            {
                // This overwrites the default title text that InitializeComponent sets.
                lbTitle.Text = lockConfig.LockNotice;
            }
            else
            {
                tableLayoutPanel1.Controls.Remove(pnlLayout);
                tableLayoutPanel1.Controls.Add(config.CustomLockWindow as Control);
            }
        }

        public event EventHandler<VertifyingEventArgs> Vertifying;

        protected virtual void OnVertifying(VertifyingEventArgs e)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            EventHandler<VertifyingEventArgs> vertifying = this.Vertifying;
            if (vertifying != null)
            {
                vertifying(this, e);
            }
        }

        public void OnVertifyed(bool result)
        {
            if (result)
            {
                this.tbPasswd.Text = "";
                this.lbError.Text = string.Empty;
            }
            else
            {
                // Unlike the WPF control there is no fallback text, so a null or empty ErrorNotice
                // leaves the label blank.
                this.lbError.Text = this.lockConfig.ErrorNotice;
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            this.OnVertifying(new VertifyingEventArgs(TORREBEX.Controls.RandomDESCryptoService.Decode(this.tbPasswd.Text)));
        }

        private IContainer 
        components = null;
        private LockWindowConfig 
        lockConfig;

        private TableLayoutPanel 
        tableLayoutPanel1;
        private Panel 
        pnlLayout;
        private TORREBEX.Controls.hsLabel 
        lbTitle;
        private TORREBEX.Controls.hsSecureTextBox 
        tbPasswd;
        private TORREBEX.Controls.hsFlatButton 
        btnSubmit;
        private TORREBEX.Controls.hsLabel 
        lbError;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// pnlLayout has Anchor None inside the single filled cell, so it stays centered as the
        /// maximized form changes size.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pnlLayout = new Panel();
            this.lbError = new TORREBEX.Controls.hsLabel();
            this.btnSubmit = new TORREBEX.Controls.hsFlatButton();
            this.tbPasswd = new TORREBEX.Controls.hsSecureTextBox();
            this.lbTitle = new TORREBEX.Controls.hsLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            base.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Controls.Add(this.pnlLayout, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 32);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Size = new Size(679, 556);
            this.tableLayoutPanel1.TabIndex = 0;
            this.pnlLayout.Anchor = AnchorStyles.None;
            this.pnlLayout.Controls.Add(this.lbError);
            this.pnlLayout.Controls.Add(this.btnSubmit);
            this.pnlLayout.Controls.Add(this.tbPasswd);
            this.pnlLayout.Controls.Add(this.lbTitle);
            this.pnlLayout.Location = new Point(211, 163);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Padding = new Padding(10);
            this.pnlLayout.Size = new Size(257, 230);
            this.pnlLayout.TabIndex = 0;
            this.lbError.CustomTheme = false;
            this.lbError.Font = new Font("宋体", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.lbError.ForeColor = Color.Red;
            this.lbError.Location = new Point(13, 179);
            this.lbError.Name = "lbError";
            this.lbError.Size = new Size(150, 32);
            this.lbError.TabIndex = 3;
            this.lbError.TextAlign = ContentAlignment.MiddleLeft;
            this.btnSubmit.ButtonStyle = TORREBEX.Controls.FlatButtonStyle.DangerousButton;
            this.btnSubmit.Font = new Font("宋体", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnSubmit.Location = new Point(13, 120);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(228, 40);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "解锁";
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            this.tbPasswd.ImeMode = ImeMode.Disable;
            this.tbPasswd.Location = new Point(13, 61);
            this.tbPasswd.Name = "tbPasswd";
            this.tbPasswd.Size = new Size(228, 40);
            this.tbPasswd.TabIndex = 1;
            this.lbTitle.Font = new Font("宋体", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.lbTitle.Location = new Point(13, 10);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(150, 32);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "请输入解锁密码";
            this.lbTitle.TextAlign = ContentAlignment.MiddleLeft;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(685, 591);
            base.Controls.Add(this.tableLayoutPanel1);
            base.IconLeftMargin = 0;
            base.IconSize = new Size(0, 0);
            base.Name = "LockWindowForm";
            base.ShowIcon = false;
            base.Text = "";
            base.WindowState = FormWindowState.Maximized;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlLayout.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
