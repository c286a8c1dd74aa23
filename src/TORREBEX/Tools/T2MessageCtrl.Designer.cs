using Localization;

namespace TORREBEX.Tools
{
    partial class T2MessageCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(T2MessageCtrl));
            this.splitContainer = new TORREBEX.Controls.hsSplitContainer();
            this.pnlTree = new TORREBEX.Controls.hsPanel();
            this.tvMsg = new System.Windows.Forms.TreeView();
            this.pnlHeaderGrid = new TORREBEX.Controls.hsPanel();
            this.dgMsgHeader = new TORREBEX.Controls.hsDataGridView();
            this.pnlNavigator = new TORREBEX.Controls.hsPanel();
            this.bindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.lbCount = new System.Windows.Forms.ToolStripLabel();
            this.lbTitle = new System.Windows.Forms.ToolStripLabel();
            this.btnFirst = new System.Windows.Forms.ToolStripButton();
            this.btnPre = new System.Windows.Forms.ToolStripButton();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.txtPosition = new System.Windows.Forms.ToolStripTextBox();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnLast = new System.Windows.Forms.ToolStripButton();
            this.separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCommand = new TORREBEX.Controls.hsToolStripButton();
            this.pnlField = new TORREBEX.Controls.hsPanel();
            this.pnlFieldText = new TORREBEX.Controls.hsPanel();
            this.txtMsgField = new TORREBEX.Controls.hsTextBox();
            this.pnlCopy = new TORREBEX.Controls.hsPanel();
            this.btnCopy = new TORREBEX.Controls.hsButton();
            this.pnlVersion = new TORREBEX.Controls.hsPanel();
            this.tVersion = new TORREBEX.Controls.hsLabelTextBox();
            this.pnlMain = new TORREBEX.Controls.hsPanel();
            this.tabMsg = new TORREBEX.Controls.hsTabControlEx();
            this.tpStruct = new System.Windows.Forms.TabPage();
            this.pnlStruct = new TORREBEX.Controls.hsPanel();
            this.pnlStructBody = new TORREBEX.Controls.hsPanel();
            this.pnlLength = new TORREBEX.Controls.hsPanel();
            this.txtFLLength = new TORREBEX.Controls.hsLabelTextBox();
            this.txtMsgLength = new TORREBEX.Controls.hsLabelTextBox();
            this.tpHex = new System.Windows.Forms.TabPage();
            this.pnlHex = new TORREBEX.Controls.hsPanel();
            this.pnlHexGrid = new TORREBEX.Controls.hsPanel();
            this.dgMsgHex = new TORREBEX.Controls.hsDataGridView();
            this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAscll = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnlTree.SuspendLayout();
            this.pnlHeaderGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMsgHeader)).BeginInit();
            this.pnlNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).BeginInit();
            this.bindingNavigator.SuspendLayout();
            this.pnlField.SuspendLayout();
            this.pnlFieldText.SuspendLayout();
            this.pnlCopy.SuspendLayout();
            this.pnlVersion.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMsg)).BeginInit();
            this.tabMsg.SuspendLayout();
            this.tpStruct.SuspendLayout();
            this.pnlStruct.SuspendLayout();
            this.pnlStructBody.SuspendLayout();
            this.pnlLength.SuspendLayout();
            this.tpHex.SuspendLayout();
            this.pnlHex.SuspendLayout();
            this.pnlHexGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMsgHex)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.CustomTheme = false;
            resources.ApplyResources(this.splitContainer, StringTable.GetString(21972));
            this.splitContainer.Name = StringTable.GetString(21972);
            this.splitContainer.Panel1.Controls.Add(this.pnlTree);
            this.splitContainer.Panel2.Controls.Add(this.pnlHeaderGrid);
            this.splitContainer.Panel2.Controls.Add(this.pnlNavigator);
            this.splitContainer.Panel2.Controls.Add(this.pnlField);
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.tvMsg);
            resources.ApplyResources(this.pnlTree, StringTable.GetString(22010));
            this.pnlTree.Name = StringTable.GetString(22010);
            // 
            // tvMsg
            // 
            resources.ApplyResources(this.tvMsg, StringTable.GetString(22030));
            this.tvMsg.BackColor = System.Drawing.Color.FromArgb(249, 247, 252);
            this.tvMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMsg.ItemHeight = 23;
            this.tvMsg.Name = StringTable.GetString(22030);
            // 
            // pnlHeaderGrid
            // 
            this.pnlHeaderGrid.Controls.Add(this.dgMsgHeader);
            resources.ApplyResources(this.pnlHeaderGrid, StringTable.GetString(22046));
            this.pnlHeaderGrid.Name = StringTable.GetString(22046);
            // 
            // dgMsgHeader
            // 
            this.dgMsgHeader.AllowUserToOrderColumns = false;
            this.dgMsgHeader.AllowUserToResizeColumns = false;
            this.dgMsgHeader.AlternatingBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.dgMsgHeader.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgMsgHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgMsgHeader.CellForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.dgMsgHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgMsgHeader.CustomTheme = false;
            resources.ApplyResources(this.dgMsgHeader, StringTable.GetString(22066));
            this.dgMsgHeader.EnableChangeSelectedRowOnScroll = false;
            this.dgMsgHeader.EnableShowRowNumber = true;
            this.dgMsgHeader.Name = StringTable.GetString(22066);
            this.dgMsgHeader.ReadOnly = true;
            this.dgMsgHeader.RowHeadersVisible = true;
            this.dgMsgHeader.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgMsgHeader.RowTemplate.Height = 23;
            this.dgMsgHeader.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgMsgHeader.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgMsgHeader_CellClick);
            this.dgMsgHeader.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellDoubleClick);
            this.dgMsgHeader.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgMsgHeader_DataError);
            // 
            // pnlNavigator
            // 
            this.pnlNavigator.Controls.Add(this.bindingNavigator);
            resources.ApplyResources(this.pnlNavigator, StringTable.GetString(22090));
            this.pnlNavigator.Name = StringTable.GetString(22090);
            // 
            // bindingNavigator
            // 
            this.bindingNavigator.AddNewItem = null;
            this.bindingNavigator.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.bindingNavigator.CountItem = this.lbCount;
            this.bindingNavigator.DeleteItem = null;
            resources.ApplyResources(this.bindingNavigator, StringTable.GetString(22110));
            this.bindingNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbTitle,
            this.btnFirst,
            this.btnPre,
            this.separator1,
            this.txtPosition,
            this.lbCount,
            this.separator2,
            this.btnNext,
            this.btnLast,
            this.separator3,
            this.btnCommand});
            this.bindingNavigator.MoveFirstItem = this.btnFirst;
            this.bindingNavigator.MoveLastItem = this.btnLast;
            this.bindingNavigator.MoveNextItem = this.btnNext;
            this.bindingNavigator.MovePreviousItem = this.btnPre;
            this.bindingNavigator.Name = StringTable.GetString(22110);
            this.bindingNavigator.PositionItem = this.txtPosition;
            this.bindingNavigator.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // lbCount
            // 
            this.lbCount.Name = StringTable.GetString(22148);
            resources.ApplyResources(this.lbCount, StringTable.GetString(22148));
            // 
            // lbTitle
            // 
            this.lbTitle.Name = StringTable.GetString(22182);
            resources.ApplyResources(this.lbTitle, StringTable.GetString(22182));
            // 
            // btnFirst
            // 
            this.btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFirst, StringTable.GetString(22216));
            this.btnFirst.Name = StringTable.GetString(22216);
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPre
            // 
            this.btnPre.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPre, StringTable.GetString(22254));
            this.btnPre.Name = StringTable.GetString(22254);
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // separator1
            // 
            this.separator1.Name = StringTable.GetString(22298);
            resources.ApplyResources(this.separator1, StringTable.GetString(22298));
            // 
            // txtPosition
            // 
            resources.ApplyResources(this.txtPosition, StringTable.GetString(22354));
            this.txtPosition.Name = StringTable.GetString(22354);
            // 
            // separator2
            // 
            this.separator2.Name = StringTable.GetString(22388);
            resources.ApplyResources(this.separator2, StringTable.GetString(22388));
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNext, StringTable.GetString(22444));
            this.btnNext.Name = StringTable.GetString(22444);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnLast, StringTable.GetString(22480));
            this.btnLast.Name = StringTable.GetString(22480);
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // separator3
            // 
            this.separator3.Name = StringTable.GetString(22516);
            resources.ApplyResources(this.separator3, StringTable.GetString(22516));
            // 
            // btnCommand
            // 
            this.btnCommand.CommandType = (TORREBEX.Controls.HSButton_CommandType)14;
            resources.ApplyResources(this.btnCommand, StringTable.GetString(22572));
            this.btnCommand.Name = StringTable.GetString(22572);
            // 
            // pnlField
            // 
            this.pnlField.Controls.Add(this.pnlFieldText);
            this.pnlField.Controls.Add(this.pnlCopy);
            this.pnlField.Controls.Add(this.pnlVersion);
            this.pnlField.CustomTheme = false;
            resources.ApplyResources(this.pnlField, StringTable.GetString(22594));
            this.pnlField.Name = StringTable.GetString(22594);
            // 
            // pnlFieldText
            // 
            this.pnlFieldText.Controls.Add(this.txtMsgField);
            resources.ApplyResources(this.pnlFieldText, StringTable.GetString(22614));
            this.pnlFieldText.Name = StringTable.GetString(22614);
            // 
            // txtMsgField
            // 
            this.txtMsgField.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.txtMsgField.CustomTheme = false;
            this.txtMsgField.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtMsgField, StringTable.GetString(22636));
            this.txtMsgField.Name = StringTable.GetString(22636);
            this.txtMsgField.ReadOnly = true;
            // 
            // pnlCopy
            // 
            this.pnlCopy.Controls.Add(this.btnCopy);
            resources.ApplyResources(this.pnlCopy, StringTable.GetString(22662));
            this.pnlCopy.Name = StringTable.GetString(22662);
            // 
            // btnCopy
            // 
            this.btnCopy.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCopy.Appearance.BackColorMouseDown = System.Drawing.Color.LightGray;
            this.btnCopy.Appearance.BackColorMouseHover = System.Drawing.Color.Gainsboro;
            this.btnCopy.Appearance.FilletStyle = (TORREBEX.Controls.Helper.FilletStyle)192;
            this.btnCopy.Appearance.OuterBorderWidth = new System.Windows.Forms.Padding(1);
            this.btnCopy.Appearance.Radius = 1;
            this.btnCopy.CustomTheme = false;
            resources.ApplyResources(this.btnCopy, StringTable.GetString(22684));
            this.btnCopy.Name = StringTable.GetString(22684);
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // pnlVersion
            // 
            this.pnlVersion.Controls.Add(this.tVersion);
            resources.ApplyResources(this.pnlVersion, StringTable.GetString(22704));
            this.pnlVersion.Name = StringTable.GetString(22704);
            // 
            // tVersion
            // 
            this.tVersion.CustomTheme = false;
            this.tVersion.DisabledTextBoxBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tVersion, StringTable.GetString(22726));
            this.tVersion.Name = StringTable.GetString(22726);
            this.tVersion.ReadOnly = true;
            this.tVersion.TextBoxBackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabMsg);
            resources.ApplyResources(this.pnlMain, StringTable.GetString(22752));
            this.pnlMain.Name = StringTable.GetString(22752);
            // 
            // tabMsg
            // 
            this.tabMsg.Controls.Add(this.tpStruct);
            this.tabMsg.Controls.Add(this.tpHex);
            this.tabMsg.CustomTheme = false;
            resources.ApplyResources(this.tabMsg, StringTable.GetString(22772));
            this.tabMsg.Name = StringTable.GetString(22772);
            this.tabMsg.SelectedBaseColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.tabMsg.SelectedIndex = 0;
            // 
            // tpStruct
            // 
            this.tpStruct.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.tpStruct.Controls.Add(this.pnlStruct);
            resources.ApplyResources(this.tpStruct, StringTable.GetString(22802));
            this.tpStruct.Name = StringTable.GetString(22802);
            // 
            // pnlStruct
            // 
            this.pnlStruct.Controls.Add(this.pnlStructBody);
            this.pnlStruct.Controls.Add(this.pnlLength);
            resources.ApplyResources(this.pnlStruct, StringTable.GetString(22822));
            this.pnlStruct.Name = StringTable.GetString(22822);
            // 
            // pnlStructBody
            // 
            this.pnlStructBody.Controls.Add(this.splitContainer);
            resources.ApplyResources(this.pnlStructBody, StringTable.GetString(22842));
            this.pnlStructBody.Name = StringTable.GetString(22842);
            // 
            // pnlLength
            // 
            this.pnlLength.Controls.Add(this.txtFLLength);
            this.pnlLength.Controls.Add(this.txtMsgLength);
            resources.ApplyResources(this.pnlLength, StringTable.GetString(22862));
            this.pnlLength.Name = StringTable.GetString(22862);
            // 
            // txtFLLength
            // 
            this.txtFLLength.CustomTheme = false;
            this.txtFLLength.DisabledTextBoxBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtFLLength, StringTable.GetString(22882));
            this.txtFLLength.Name = StringTable.GetString(22882);
            this.txtFLLength.ReadOnly = true;
            this.txtFLLength.TextBoxBackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            // 
            // txtMsgLength
            // 
            this.txtMsgLength.CustomTheme = false;
            this.txtMsgLength.DisabledTextBoxBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtMsgLength, StringTable.GetString(22920));
            this.txtMsgLength.Name = StringTable.GetString(22920);
            this.txtMsgLength.ReadOnly = true;
            this.txtMsgLength.TextBoxBackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            // 
            // tpHex
            // 
            this.tpHex.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.tpHex.Controls.Add(this.pnlHex);
            resources.ApplyResources(this.tpHex, StringTable.GetString(22950));
            this.tpHex.Name = StringTable.GetString(22950);
            // 
            // pnlHex
            // 
            this.pnlHex.Controls.Add(this.pnlHexGrid);
            resources.ApplyResources(this.pnlHex, StringTable.GetString(22970));
            this.pnlHex.Name = StringTable.GetString(22970);
            // 
            // pnlHexGrid
            // 
            this.pnlHexGrid.Controls.Add(this.dgMsgHex);
            resources.ApplyResources(this.pnlHexGrid, StringTable.GetString(22990));
            this.pnlHexGrid.Name = StringTable.GetString(22990);
            // 
            // dgMsgHex
            // 
            this.dgMsgHex.AllowUserToResizeColumns = false;
            this.dgMsgHex.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.dgMsgHex.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgMsgHex.CellForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            resources.ApplyResources(this.dgMsgHex, StringTable.GetString(23012));
            this.dgMsgHex.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMsgHex.ColumnHeadersVisible = false;
            this.dgMsgHex.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLocation,
            this.colHex,
            this.colAscll});
            this.dgMsgHex.CustomTheme = false;
            this.dgMsgHex.Name = StringTable.GetString(23012);
            this.dgMsgHex.ReadOnly = true;
            this.dgMsgHex.RowTemplate.Height = 23;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, StringTable.GetString(23046));
            this.colLocation.Name = StringTable.GetString(23046);
            this.colLocation.ReadOnly = true;
            // 
            // colHex
            // 
            resources.ApplyResources(this.colHex, StringTable.GetString(23064));
            this.colHex.Name = StringTable.GetString(23064);
            this.colHex.ReadOnly = true;
            // 
            // colAscll
            // 
            resources.ApplyResources(this.colAscll, StringTable.GetString(23082));
            this.colAscll.Name = StringTable.GetString(23082);
            this.colAscll.ReadOnly = true;
            // 
            // T2MessageCtrl
            // 
            resources.ApplyResources(this, StringTable.GetString(23100));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = StringTable.GetString(23114);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.pnlTree.ResumeLayout(false);
            this.pnlHeaderGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMsgHeader)).EndInit();
            this.pnlNavigator.ResumeLayout(false);
            this.pnlNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).EndInit();
            this.bindingNavigator.ResumeLayout(false);
            this.bindingNavigator.PerformLayout();
            this.pnlField.ResumeLayout(false);
            this.pnlFieldText.ResumeLayout(false);
            this.pnlFieldText.PerformLayout();
            this.pnlCopy.ResumeLayout(false);
            this.pnlVersion.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMsg)).EndInit();
            this.tabMsg.ResumeLayout(false);
            this.tpStruct.ResumeLayout(false);
            this.pnlStruct.ResumeLayout(false);
            this.pnlStructBody.ResumeLayout(false);
            this.pnlLength.ResumeLayout(false);
            this.tpHex.ResumeLayout(false);
            this.pnlHex.ResumeLayout(false);
            this.pnlHexGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMsgHex)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private TORREBEX.Controls.hsPanel pnlMain;
        private TORREBEX.Controls.hsTabControlEx tabMsg;
        private System.Windows.Forms.TabPage tpStruct;
        private TORREBEX.Controls.hsPanel pnlStruct;
        private TORREBEX.Controls.hsPanel pnlLength;
        private TORREBEX.Controls.hsLabelTextBox txtFLLength;
        private TORREBEX.Controls.hsLabelTextBox txtMsgLength;
        private System.Windows.Forms.TabPage tpHex;
        private TORREBEX.Controls.hsPanel pnlHex;
        private TORREBEX.Controls.hsPanel pnlStructBody;
        private TORREBEX.Controls.hsSplitContainer splitContainer;
        private TORREBEX.Controls.hsPanel pnlField;
        private TORREBEX.Controls.hsLabelTextBox tVersion;
        private TORREBEX.Controls.hsButton btnCopy;
        private TORREBEX.Controls.hsTextBox txtMsgField;
        private TORREBEX.Controls.hsPanel pnlNavigator;
        private System.Windows.Forms.BindingNavigator bindingNavigator;
        private System.Windows.Forms.ToolStripLabel lbCount;
        private System.Windows.Forms.ToolStripLabel lbTitle;
        private System.Windows.Forms.ToolStripButton btnFirst;
        private System.Windows.Forms.ToolStripButton btnPre;
        private System.Windows.Forms.ToolStripSeparator separator1;
        private System.Windows.Forms.ToolStripTextBox txtPosition;
        private System.Windows.Forms.ToolStripSeparator separator2;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnLast;
        private System.Windows.Forms.ToolStripSeparator separator3;
        private TORREBEX.Controls.hsToolStripButton btnCommand;
        private TORREBEX.Controls.hsPanel pnlHeaderGrid;
        private TORREBEX.Controls.hsDataGridView dgMsgHeader;
        private TORREBEX.Controls.hsPanel pnlHexGrid;
        private TORREBEX.Controls.hsDataGridView dgMsgHex;
        private TORREBEX.Controls.hsPanel pnlFieldText;
        private TORREBEX.Controls.hsPanel pnlCopy;
        private TORREBEX.Controls.hsPanel pnlVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAscll;
        private TORREBEX.Controls.hsPanel pnlTree;
        private System.Windows.Forms.TreeView tvMsg;
    }
}
