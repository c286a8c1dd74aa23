using System.ComponentModel;
using System.Windows.Forms;
using TORREBEX.Controls;

namespace TORREBEX.Tools
{
    partial class T2PackerForm
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(T2PackerForm));
            this.hsPanel1 = new TORREBEX.Controls.hsPanel();
            this.hsPanel4 = new TORREBEX.Controls.hsPanel();
            this.MainDataGridView = new TORREBEX.Controls.hsDataGridView();
            this.hsPanel2 = new TORREBEX.Controls.hsPanel();
            this.hsPanel3 = new TORREBEX.Controls.hsPanel();
            this.btnCopy = new TORREBEX.Controls.hsButton();
            this.TagTextBox = new TORREBEX.Controls.hsTextBox();
            this.hsPanel6 = new TORREBEX.Controls.hsPanel();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.bdRecord = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.moveFirstToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.movePreviousToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bdPos = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveNextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.moveLastToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.hsPanel1.SuspendLayout();
            this.hsPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.hsPanel2.SuspendLayout();
            this.hsPanel3.SuspendLayout();
            this.hsPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.hsPanel4);
            this.hsPanel1.Controls.Add(this.hsPanel2);
            resources.ApplyResources(this.hsPanel1, "hsPanel1");
            this.hsPanel1.Name = "hsPanel1";
            // 
            // hsPanel4
            // 
            this.hsPanel4.Controls.Add(this.MainDataGridView);
            resources.ApplyResources(this.hsPanel4, "hsPanel4");
            this.hsPanel4.Name = "hsPanel4";
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.AlternatingBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.MainDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.MainDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MainDataGridView.CellForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            resources.ApplyResources(this.MainDataGridView, "MainDataGridView");
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainDataGridView.CustomTheme = false;
            this.MainDataGridView.EnableChangeSelectedRowOnScroll = false;
            this.MainDataGridView.EnableShowRowNumber = true;
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.ReadOnly = true;
            this.MainDataGridView.RowHeadersVisible = true;
            this.MainDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.MainDataGridView.RowTemplate.Height = 23;
            this.MainDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.MainDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainDataGridView_CellClick);
            this.MainDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainDataGridView_CellDoubleClick);
            this.MainDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.MainDataGridView_DataError);
            // 
            // hsPanel2
            // 
            this.hsPanel2.Controls.Add(this.hsPanel3);
            this.hsPanel2.Controls.Add(this.hsPanel6);
            resources.ApplyResources(this.hsPanel2, "hsPanel2");
            this.hsPanel2.Name = "hsPanel2";
            // 
            // hsPanel3
            // 
            this.hsPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(237)))), ((int)(((byte)(247)))));
            this.hsPanel3.Controls.Add(this.btnCopy);
            this.hsPanel3.Controls.Add(this.TagTextBox);
            this.hsPanel3.CustomTheme = false;
            resources.ApplyResources(this.hsPanel3, "hsPanel3");
            this.hsPanel3.Name = "hsPanel3";
            // 
            // btnCopy
            // 
            this.btnCopy.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.btnCopy.Appearance.BackColorDisable = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnCopy.Appearance.BackColorMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(226)))), ((int)(((byte)(250)))));
            this.btnCopy.Appearance.BackColorMouseHover = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(242)))), ((int)(((byte)(252)))));
            this.btnCopy.Appearance.FilletStyle = ((TORREBEX.Controls.Helper.FilletStyle)(192));
            this.btnCopy.Appearance.OuterBorderWidth = new System.Windows.Forms.Padding(1);
            this.btnCopy.CustomTheme = false;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // TagTextBox
            // 
            this.TagTextBox.CustomTheme = false;
            this.TagTextBox.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.TagTextBox, "TagTextBox");
            this.TagTextBox.Name = "TagTextBox";
            this.TagTextBox.ReadOnly = true;
            // 
            // hsPanel6
            // 
            this.hsPanel6.Controls.Add(this.bindingNavigator1);
            resources.ApplyResources(this.hsPanel6, "hsPanel6");
            this.hsPanel6.Name = "hsPanel6";
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(237)))), ((int)(((byte)(247)))));
            this.bindingNavigator1.CountItem = this.bdRecord;
            this.bindingNavigator1.DeleteItem = null;
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.bindingNavigator1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorCountItem,
            this.moveFirstToolStripButton,
            this.movePreviousToolStripButton,
            this.bindingNavigatorSeparator,
            this.bdPos,
            this.bdRecord,
            this.bindingNavigatorSeparator1,
            this.moveNextToolStripButton,
            this.moveLastToolStripButton,
            this.bindingNavigatorSeparator2});
            this.bindingNavigator1.MoveFirstItem = this.moveFirstToolStripButton;
            this.bindingNavigator1.MoveLastItem = this.moveLastToolStripButton;
            this.bindingNavigator1.MoveNextItem = this.moveNextToolStripButton;
            this.bindingNavigator1.MovePreviousItem = this.movePreviousToolStripButton;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bdPos;
            // 
            // bdRecord
            // 
            this.bdRecord.Name = "bdRecord";
            resources.ApplyResources(this.bdRecord, "bdRecord");
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            resources.ApplyResources(this.bindingNavigatorCountItem, "bindingNavigatorCountItem");
            // 
            // moveFirstToolStripButton
            // 
            this.moveFirstToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.moveFirstToolStripButton, "moveFirstToolStripButton");
            this.moveFirstToolStripButton.Name = "moveFirstToolStripButton";
            this.moveFirstToolStripButton.Click += new System.EventHandler(this.moveFirstToolStripButton_Click);
            // 
            // movePreviousToolStripButton
            // 
            this.movePreviousToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.movePreviousToolStripButton, "movePreviousToolStripButton");
            this.movePreviousToolStripButton.Name = "movePreviousToolStripButton";
            this.movePreviousToolStripButton.Click += new System.EventHandler(this.movePreviousToolStripButton_Click);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
            // 
            // bdPos
            // 
            resources.ApplyResources(this.bdPos, "bdPos");
            this.bdPos.Name = "bdPos";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            // 
            // moveNextToolStripButton
            // 
            this.moveNextToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.moveNextToolStripButton, "moveNextToolStripButton");
            this.moveNextToolStripButton.Name = "moveNextToolStripButton";
            this.moveNextToolStripButton.Click += new System.EventHandler(this.moveNextToolStripButton_Click);
            // 
            // moveLastToolStripButton
            // 
            this.moveLastToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.moveLastToolStripButton, "moveLastToolStripButton");
            this.moveLastToolStripButton.Name = "moveLastToolStripButton";
            this.moveLastToolStripButton.Click += new System.EventHandler(this.moveLastToolStripButton_Click);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            // 
            // T2PackerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hsPanel1);
            this.Name = "T2PackerForm";
            this.ShowIcon = false;
            this.Activated += new System.EventHandler(this.T2PackerForm_Activated);
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.hsPanel2.ResumeLayout(false);
            this.hsPanel3.ResumeLayout(false);
            this.hsPanel3.PerformLayout();
            this.hsPanel6.ResumeLayout(false);
            this.hsPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            this.ResumeLayout(false);

        }

        private hsPanel hsPanel1;
        private hsPanel hsPanel2;
        private BindingNavigator bindingNavigator1;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripLabel bdRecord;
        private ToolStripButton moveFirstToolStripButton;
        private ToolStripButton movePreviousToolStripButton;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bdPos;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton moveNextToolStripButton;
        private ToolStripButton moveLastToolStripButton;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private hsPanel hsPanel4;
        private hsPanel hsPanel3;
        private hsTextBox TagTextBox;
        private hsPanel hsPanel6;
        private hsDataGridView MainDataGridView;
        private hsButton btnCopy;
    }
}
