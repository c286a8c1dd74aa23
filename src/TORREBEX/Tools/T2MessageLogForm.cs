/*
 * Fetches recorded communication messages from a data handler and lets the user step through them
 * one at a time in a trace viewer. After the form is shown, a pool thread waits briefly and then
 * marshals StartQuery onto the UI thread. StartQuery fetches once and starts a timer that
 * refetches on each tick. Every fetch replaces _CurrentMsgs, the list that the navigation handlers
 * index by the 1-based number typed in the position box, while the count label's Tag holds the
 * count. The toolbar clears the record or writes the current list to a file, and the pause box
 * stops both recording and polling.
 */
namespace TORREBEX.Tools
{
    using TORREBEX.Communication;
    using TORREBEX.Controls;
    using TORREBEX.Controls.ThemeForm.FormBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Navigation state lives in the toolstrip controls rather than in fields: the position box
    /// text is a 1-based position, and bindingNavigatorCountItem.Tag holds the message count as an
    /// int, read back through Convert.ToInt32 (which gives 0 while the Tag is still null).
    /// </summary>
    public class T2MessageLogForm : ThemeForm
    {
        private IContainer components;
        private hsPanel hsPanel2;
        private hsPanel hsPanel4;
        private T2MsgTraceCtrl t2MessageCtrl1;
        private hsPanel hsPanel6;
        private hsPanel hsPanel8;
        private hsToolStrip hsToolStrip1;
        private hsToolStripButton hsToolStripButton1;
        private hsToolStripButton hsToolStripButton2;
        private hsPanel hsPanel9;
        private hsPanel hsPanel10;
        private hsPanel hsPanel11;
        private hsCheckBox hsCheckBoxShowFirst;
        private hsCheckBox hsCheckBoxShowPause;
        private bool m_autoScroll;
        private bool m_down;
        private BindingNavigator bindingNavigator1;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripButton bindingNavigatorRefreshButton;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Size of the latest non-empty fetch, copied into the count label text and its Tag.
        /// </summary>
        private int _MsgCount;
        /// <summary>
        /// Newest message the view has already jumped to; comparing it with each fetch's last
        /// element keeps the view from re-jumping on every tick when nothing new arrived. Starts
        /// null.
        /// </summary>
        private IT2ESBMessage _LastMsg;
        /// <summary>
        /// Latest list from GetLastRecordMsg; null until a fetch succeeds, which UpdateByPostion
        /// checks before indexing.
        /// </summary>
        private List<IT2ESBMessage> _CurrentMsgs;
        private System.Windows.Forms.Timer timer1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T2MessageLogForm(IT2DataHandler t2)
        {
            this.m_autoScroll = true;
            this.m_down = false;
            this.components = null;
            this.InitializeComponent();
            // Assigned after InitializeComponent, but the handlers that use it only run once
            // events fire after construction.
            this.DataHandler = t2;
            this.timer1.Enabled = false;
            // 3500 ms between fetches. The timer stays disabled until StartQuery runs
            // after the form is shown.
            this.timer1.Interval = 3500;
            // Tick is subscribed here rather than in InitializeComponent; timer1_Tick is the only
            // place polling refetches.
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this._MsgCount = 0;
            this._LastMsg = null;
        }

        /// <summary>
        /// Shows the message at index 0 and sets the position box to 1, so Next and Previous step
        /// on from there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindingNavigatorMoveFirstItem_Click(object sender, EventArgs e)
        {
            this.bindingNavigatorPositionItem.Text = "1";
            this.bindingNavigatorMoveLastItem.Enabled = true;
            this.bindingNavigatorMovePreviousItem.Enabled = false;
            this.bindingNavigatorMoveFirstItem.Enabled = true;
            this.bindingNavigatorRefreshButton.Enabled = true;
            this.bindingNavigatorMoveNextItem.Enabled = true;
            this.bindingNavigatorPositionItem.Enabled = true;
            this.UpdateByPostion(0);
        }

        /// <summary>
        /// Steps one position forward from the typed number, despite the button's name. For
        /// example, "3" with count 5 becomes 4 and shows index 3. A zero or negative number resets
        /// to 1 and shows index 0. Empty text does nothing, and text that is not an integer shows
        /// an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs e)
        {
            int num;
            this.bindingNavigatorMoveFirstItem.Enabled = true;
            this.bindingNavigatorRefreshButton.Enabled = true;
            this.bindingNavigatorMoveNextItem.Enabled = true;
            this.bindingNavigatorPositionItem.Enabled = true;
            this.bindingNavigatorMovePreviousItem.Enabled = true;
            if ((this.bindingNavigatorPositionItem.Text != null) && (this.bindingNavigatorPositionItem.Text != ""))
            {
                if (int.TryParse(this.bindingNavigatorPositionItem.Text, out num))
                {
                    if (num > 0)
                    {
                        num++;
                        // At the end the position is clamped: "5" with count 5 becomes 6, which is
                        // at least 5, so it is set back to 5 and this button is disabled.
                        if (num >= Convert.ToInt32(this.bindingNavigatorCountItem.Tag))
                        {
                            this.bindingNavigatorMoveLastItem.Enabled = false;
                            num = Convert.ToInt32(this.bindingNavigatorCountItem.Tag);
                        }
                    }
                    else
                    {
                        this.bindingNavigatorMoveLastItem.Enabled = true;
                        this.bindingNavigatorMovePreviousItem.Enabled = false;
                        num = 1;
                    }
                    this.bindingNavigatorPositionItem.Text = num.ToString();
                    this.UpdateByPostion(num - 1);
                }
                else
                {
                    MsgBoxUtility.ShowError("当前所指定的位置无效，请修改为正确的整数值!");
                }
            }
        }

        /// <summary>
        /// Steps one position back: "4" becomes 3 and shows index 2. Any result at or below 1
        /// clamps to 1 and disables Previous. The upper clamp catches typed numbers past the end:
        /// "9" with count 5 becomes 8 and then 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindingNavigatorMovePreviousItem_Click(object sender, EventArgs e)
        {
            int num;
            this.bindingNavigatorMoveFirstItem.Enabled = true;
            this.bindingNavigatorRefreshButton.Enabled = true;
            this.bindingNavigatorMoveNextItem.Enabled = true;
            this.bindingNavigatorPositionItem.Enabled = true;
            this.bindingNavigatorMoveLastItem.Enabled = true;
            if ((this.bindingNavigatorPositionItem.Text != null) && (this.bindingNavigatorPositionItem.Text != ""))
            {
                if (int.TryParse(this.bindingNavigatorPositionItem.Text, out num))
                {
                    if (num > 1)
                    {
                        num--;
                    }
                    if (num <= 1)
                    {
                        this.bindingNavigatorMovePreviousItem.Enabled = false;
                        num = 1;
                    }
                    else if (num >= Convert.ToInt32(this.bindingNavigatorCountItem.Tag))
                    {
                        this.bindingNavigatorMoveLastItem.Enabled = false;
                        this.bindingNavigatorMovePreviousItem.Enabled = true;
                        num = Convert.ToInt32(this.bindingNavigatorCountItem.Tag);
                    }
                    this.bindingNavigatorPositionItem.Text = num.ToString();
                    this.UpdateByPostion(num - 1);
                }
                else
                {
                    MsgBoxUtility.ShowError("当前所指定的位置无效，请修改为正确的整数值!");
                }
            }
        }

        /// <summary>
        /// Does not step; it shows the message at the typed position after clamping it into
        /// 1..count, and Enter in the position box routes here, so it works as "go to". For
        /// example, "7" with count 5 shows index 4, and "0" shows index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindingNavigatorMoveNextItem_Click(object sender, EventArgs e)
        {
            this.bindingNavigatorMoveFirstItem.Enabled = true;
            this.bindingNavigatorRefreshButton.Enabled = true;
            this.bindingNavigatorMoveNextItem.Enabled = true;
            this.bindingNavigatorPositionItem.Enabled = true;
            if ((this.bindingNavigatorPositionItem.Text != null) && (this.bindingNavigatorPositionItem.Text != ""))
            {
                if (int.TryParse(this.bindingNavigatorPositionItem.Text, out var num))
                {
                    if (num >= Convert.ToInt32(this.bindingNavigatorCountItem.Tag))
                    {
                        this.bindingNavigatorMoveLastItem.Enabled = false;
                        this.bindingNavigatorMovePreviousItem.Enabled = true;
                        num = Convert.ToInt32(this.bindingNavigatorCountItem.Tag);
                    }
                    else if (num <= 1)
                    {
                        this.bindingNavigatorMoveLastItem.Enabled = true;
                        this.bindingNavigatorMovePreviousItem.Enabled = false;
                        num = 1;
                    }
                    else
                    {
                        this.bindingNavigatorMoveLastItem.Enabled = true;
                        this.bindingNavigatorMovePreviousItem.Enabled = true;
                    }
                    this.bindingNavigatorPositionItem.Text = num.ToString();
                    // With count 0, any non-negative entry is clamped to 0 by the first branch,
                    // and this guard then skips the display.
                    if (num > 0)
                    {
                        num--;
                        this.UpdateByPostion(num);
                    }
                }
                else
                {
                    MsgBoxUtility.ShowError("当前所指定的位置无效，请修改为正确的整数值!");
                }
            }
        }

        /// <summary>
        /// Jumps to the newest message: the position becomes the count, and the forward-step button
        /// is disabled because nothing follows. GetMessages calls this to follow new arrivals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindingNavigatorRefreshButton_Click(object sender, EventArgs e)
        {
            this.bindingNavigatorPositionItem.Text = this.bindingNavigatorCountItem.Tag.ToString();
            this.bindingNavigatorMoveLastItem.Enabled = false;
            this.bindingNavigatorMovePreviousItem.Enabled = true;
            this.bindingNavigatorMoveFirstItem.Enabled = true;
            this.bindingNavigatorRefreshButton.Enabled = true;
            this.bindingNavigatorMoveNextItem.Enabled = true;
            this.bindingNavigatorPositionItem.Enabled = true;
            this.UpdateByPostion(Convert.ToInt32(this.bindingNavigatorCountItem.Tag) - 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindingNavigatorPositionItem_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier bits, so only a plain Enter matches.
            if (e.KeyData == Keys.Return)
            {
                this.bindingNavigatorMoveNextItem_Click(sender, new EventArgs());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void hsCheckBoxShowPause_CheckedChanged(object sender, EventArgs e)
        {
            // Recording and polling are switched together. Unchecking resumes both, even if the
            // timer had been off for another reason.
            if (this.hsCheckBoxShowPause.Checked)
            {
                this.DataHandler.PauseRecord = true;
                this.timer1.Enabled = false;
            }
            else
            {
                this.DataHandler.PauseRecord = false;
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Left empty because GetMessages reads the box's Checked state directly on each fetch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void hsCheckBoxShowFirst_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread, from StartQuery and from each tick. It refreshes the count, then
        /// either follows the newest message or, when the navigator was reset, shows the first
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetMessages()
        {
            // If GetLastRecordMsg throws a communication exception, _CurrentMsgs keeps the
            // previous fetch, so the code after the catch recounts that older list.
            try
            {
                this._CurrentMsgs = this.DataHandler.GetLastRecordMsg();
                if (this._CurrentMsgs.Count > 0)
                {
                    int num;
                    // A typed position strictly between 1 and the new count, such as "3" with 10
                    // messages, re-enables both step buttons so the middle position stays
                    // navigable after the count changes.
                    if (int.TryParse(this.bindingNavigatorPositionItem.Text, out num) && ((num < this._CurrentMsgs.Count) && (num > 1)))
                    {
                        this.bindingNavigatorMoveLastItem.Enabled = true;
                        this.bindingNavigatorMovePreviousItem.Enabled = true;
                    }
                }
                else
                {
                    // An empty fetch resets the navigator to count 0, and the return skips the
                    // display update below.
                    this.bindingNavigatorMoveFirstItem.Enabled = false;
                    this.bindingNavigatorMoveNextItem.Enabled = false;
                    this.bindingNavigatorMovePreviousItem.Enabled = false;
                    this.bindingNavigatorMoveLastItem.Enabled = false;
                    this.bindingNavigatorRefreshButton.Enabled = false;
                    this.bindingNavigatorPositionItem.Text = "";
                    this.bindingNavigatorCountItem.Text = string.Format("/ {0}合计", 0);
                    this.bindingNavigatorCountItem.Tag = 0;
                    this.timer1.Enabled = true;
                    return;
                }
            }
            catch (T2CommunicationException)
            {
            }
            // Reached after a successful fetch or after a caught communication failure. A null
            // or empty list means nothing is there to show yet; polling simply continues.
            if (this._CurrentMsgs == null || this._CurrentMsgs.Count == 0)
            {
                this.timer1.Enabled = true;
            }
            else
            {
                this._MsgCount = this._CurrentMsgs.Count;
                this.bindingNavigatorCountItem.Text = string.Format("/ {0}合计", this._MsgCount);
                this.bindingNavigatorCountItem.Tag = this._MsgCount;
                // Count is at least 1 here, so index _MsgCount-1 is the newest message.
                if (this.hsCheckBoxShowFirst.Checked)
                {
                    // The view jumps only when the last fetched message differs from _LastMsg.
                    // Without this check, the user's position would be pulled back to the end
                    // every 3.5 s.
                    if (!this._CurrentMsgs[this._MsgCount - 1].Equals(this._LastMsg))
                    {
                        this.bindingNavigatorPositionItem.Text = this._MsgCount.ToString();
                        this.bindingNavigatorRefreshButton_Click(this.bindingNavigatorRefreshButton, new EventArgs());
                        this._LastMsg = this._CurrentMsgs[this._MsgCount - 1];
                    }
                }
                else if (!this.bindingNavigatorMoveNextItem.Enabled)
                {
                    this.bindingNavigatorPositionItem.Text = "最后一条";
                    this.bindingNavigatorMoveFirstItem_Click(this.bindingNavigatorMoveFirstItem, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Called on a pool thread. BeginInvoke queues StartQuery on the UI thread without waiting,
        /// because the timer and controls must only be touched there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetMessagesProc()
        {
            try
            {
                base.BeginInvoke(new Action(this.StartQuery));
            }
            catch (InvalidOperationException)
            {
                // The form was closed during the pause and has no handle left.
            }
        }

        /// <summary>
        /// Clears PauseRecord regardless of the pause box, fetches once so the view fills
        /// immediately, and then starts polling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartQuery()
        {
            this.DataHandler.PauseRecord = false;
            this.GetMessages();
            this.timer1.Enabled = true;
            this.timer1.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread queued from Shown and ignores its state argument. The 200
        /// ms sleep lets the form finish appearing before the first fetch is queued.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueryMessagesProc(object state)
        {
            Thread.Sleep(200);
            this.GetMessagesProc();
        }

        /// <summary>
        /// Stops polling while the record is cleared so no tick refetches in the middle, then
        /// restores the timer's previous state. If the handler is null, the timer stays off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void hsToolStripButton1_Click(object sender, EventArgs e)
        {
            bool enabled = this.timer1.Enabled;
            this.timer1.Enabled = false;
            if (this.DataHandler != null)
            {
                try
                {
                    this.DataHandler.ClearRecord();
                }
                catch (T2CommunicationException)
                {
                    // Nothing was cleared, so the view keeps its messages.
                    this.timer1.Enabled = enabled;
                    return;
                }
                this.bindingNavigatorMoveFirstItem.Enabled = false;
                this.bindingNavigatorMoveNextItem.Enabled = false;
                this.bindingNavigatorMovePreviousItem.Enabled = false;
                this.bindingNavigatorMoveLastItem.Enabled = false;
                this.bindingNavigatorRefreshButton.Enabled = false;
                this.bindingNavigatorPositionItem.Text = "";
                this.bindingNavigatorCountItem.Text = string.Format("/ {0}合计", 0);
                this.bindingNavigatorCountItem.Tag = 0;
                // A null RawData empties the trace viewer, matching the zeroed count.
                this.t2MessageCtrl1.RawData = null;
                this.timer1.Enabled = enabled;
            }
        }

        /// <summary>
        /// Offers a default file name made of a fixed prefix and today's date in yyyyMMdd form,
        /// with the .ticmr extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void hsToolStripButton2_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog
            {
                Title = "保存以二进制文件格式的通信记录文件",
                Filter = "通信记录文件(*.ticmr)|*.ticmr",
                DefaultExt = "ticmr",
                AddExtension = true,
                InitialDirectory = Environment.CurrentDirectory,
                FileName = string.Format("{0}{1}.ticmr", "通信记录", DateTime.Now.ToString("yyyyMMdd"))
            };
            // Polling is stopped while writing, so _CurrentMsgs is not replaced during the loop;
            // finally puts it back as it was, even when the write fails, so a paused view stays paused.
            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                string fileName = dialog.FileName;
                bool enabled = this.timer1.Enabled;
                this.timer1.Stop();
                try
                {
                    this.FileWriteByte(fileName);
                    MsgBoxUtility.ShowTips("文件保存成功", null, false, this);
                }
                catch (Exception exception)
                {
                    MsgBoxUtility.ShowError(string.Format("文件保存过程中出现异常，原因:{0}", exception.ToString()), null, false, this);
                }
                finally
                {
                    this.timer1.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Each message becomes one record: a 4 marker byte, a 4-byte big-endian length, then the
        /// bytes from GetInternalBuffer. For example, a 300-byte buffer writes 04 00 00 01 2C
        /// followed by the 300 bytes. FileMode.Create truncates an existing file, and the bytes
        /// come from GetInternalBuffer rather than the MsgBuffer property the viewer shows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileWriteByte(string fn)
        {
            using (FileStream stream = System.IO.File.Open(fn, System.IO.FileMode.Create))
            {
                foreach (IT2ESBMessage message in this._CurrentMsgs)
                {
                    byte[] internalBuffer = message.GetInternalBuffer();
                    int length = internalBuffer.Length;
                    stream.WriteByte(4);
                    // Shifting and masking each byte writes the length most-significant byte
                    // first.
                    stream.WriteByte((byte) ((length >> 24) & 0xff));
                    stream.WriteByte((byte) ((length >> 16) & 0xff));
                    stream.WriteByte((byte) ((length >> 8) & 0xff));
                    stream.WriteByte((byte) (length & 0xff));
                    stream.Write(internalBuffer, 0, length);
                }
                stream.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, and the resources file supplies texts, images and sizes. The
        /// show-first box starts checked, so by default the view follows the newest message. No
        /// BindingSource is assigned, so moving is done by the form's own Click handlers. Note that
        /// the navigator's MoveLastItem slot holds the refresh button and its MoveNextItem slot
        /// holds the forward-step button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(T2MessageLogForm));
            this.hsPanel2 = new hsPanel();
            this.hsPanel6 = new hsPanel();
            this.t2MessageCtrl1 = new T2MsgTraceCtrl();
            this.hsPanel9 = new hsPanel();
            this.hsPanel10 = new hsPanel();
            this.hsCheckBoxShowFirst = new hsCheckBox();
            this.hsCheckBoxShowPause = new hsCheckBox();
            this.hsPanel4 = new hsPanel();
            this.hsPanel8 = new hsPanel();
            this.hsToolStrip1 = new hsToolStrip();
            this.hsToolStripButton1 = new hsToolStripButton();
            this.hsToolStripButton2 = new hsToolStripButton();
            this.hsPanel11 = new hsPanel();
            this.bindingNavigator1 = new BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new ToolStripLabel();
            this.toolStripLabel1 = new ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.bindingNavigatorPositionItem = new ToolStripTextBox();
            this.bindingNavigatorMoveNextItem = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.bindingNavigatorMoveLastItem = new ToolStripButton();
            this.bindingNavigatorRefreshButton = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.hsPanel2.SuspendLayout();
            this.hsPanel6.SuspendLayout();
            this.hsPanel9.SuspendLayout();
            this.hsPanel10.SuspendLayout();
            this.hsPanel4.SuspendLayout();
            this.hsPanel8.SuspendLayout();
            this.hsToolStrip1.SuspendLayout();
            this.hsPanel11.SuspendLayout();
            this.bindingNavigator1.BeginInit();
            this.bindingNavigator1.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.hsPanel2, "hsPanel2");
            this.hsPanel2.Controls.Add(this.hsPanel6);
            this.hsPanel2.Controls.Add(this.hsPanel9);
            this.hsPanel2.Name = "hsPanel2";
            resources.ApplyResources(this.hsPanel6, "hsPanel6");
            this.hsPanel6.Controls.Add(this.t2MessageCtrl1);
            this.hsPanel6.Name = "hsPanel6";
            resources.ApplyResources(this.t2MessageCtrl1, "t2MessageCtrl1");
            this.t2MessageCtrl1.Name = "t2MessageCtrl1";
            this.t2MessageCtrl1.RawData = null;
            resources.ApplyResources(this.hsPanel9, "hsPanel9");
            this.hsPanel9.Controls.Add(this.hsPanel10);
            this.hsPanel9.Controls.Add(this.hsPanel4);
            this.hsPanel9.Name = "hsPanel9";
            this.hsPanel10.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.hsPanel10.Controls.Add(this.hsCheckBoxShowFirst);
            this.hsPanel10.Controls.Add(this.hsCheckBoxShowPause);
            this.hsPanel10.CustomTheme = false;
            resources.ApplyResources(this.hsPanel10, "hsPanel10");
            this.hsPanel10.Name = "hsPanel10";
            this.hsCheckBoxShowFirst.Checked = true;
            this.hsCheckBoxShowFirst.CheckState = CheckState.Checked;
            resources.ApplyResources(this.hsCheckBoxShowFirst, "hsCheckBoxShowFirst");
            this.hsCheckBoxShowFirst.Name = "hsCheckBoxShowFirst";
            this.hsCheckBoxShowFirst.UseVisualStyleBackColor = false;
            this.hsCheckBoxShowFirst.CheckedChanged += new EventHandler(this.hsCheckBoxShowFirst_CheckedChanged);
            resources.ApplyResources(this.hsCheckBoxShowPause, "hsCheckBoxShowPause");
            this.hsCheckBoxShowPause.Name = "hsCheckBoxShowPause";
            this.hsCheckBoxShowPause.UseVisualStyleBackColor = false;
            this.hsCheckBoxShowPause.CheckedChanged += new EventHandler(this.hsCheckBoxShowPause_CheckedChanged);
            this.hsPanel4.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.hsPanel4.Controls.Add(this.hsPanel8);
            this.hsPanel4.Controls.Add(this.hsPanel11);
            this.hsPanel4.CustomTheme = false;
            resources.ApplyResources(this.hsPanel4, "hsPanel4");
            this.hsPanel4.Name = "hsPanel4";
            this.hsPanel8.Controls.Add(this.hsToolStrip1);
            resources.ApplyResources(this.hsPanel8, "hsPanel8");
            this.hsPanel8.Name = "hsPanel8";
            this.hsToolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.hsToolStrip1.Items.AddRange(new ToolStripItem[] { this.hsToolStripButton1, this.hsToolStripButton2 });
            resources.ApplyResources(this.hsToolStrip1, "hsToolStrip1");
            this.hsToolStrip1.Name = "hsToolStrip1";
            this.hsToolStrip1.RenderMode = ToolStripRenderMode.System;
            this.hsToolStripButton1.CommandType = HSButton_CommandType.Clear;
            resources.ApplyResources(this.hsToolStripButton1, "hsToolStripButton1");
            this.hsToolStripButton1.Name = "hsToolStripButton1";
            this.hsToolStripButton1.Click += new EventHandler(this.hsToolStripButton1_Click);
            this.hsToolStripButton2.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.hsToolStripButton2.CommandType = HSButton_CommandType.SaveJpg;
            this.hsToolStripButton2.CustomTheme = false;
            resources.ApplyResources(this.hsToolStripButton2, "hsToolStripButton2");
            this.hsToolStripButton2.Name = "hsToolStripButton2";
            this.hsToolStripButton2.Click += new EventHandler(this.hsToolStripButton2_Click);
            this.hsPanel11.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.hsPanel11.Controls.Add(this.bindingNavigator1);
            this.hsPanel11.CustomTheme = false;
            resources.ApplyResources(this.hsPanel11, "hsPanel11");
            this.hsPanel11.Name = "hsPanel11";
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.GripStyle = ToolStripGripStyle.Hidden;
            this.bindingNavigator1.Items.AddRange(new ToolStripItem[] { this.toolStripLabel1, this.bindingNavigatorMoveFirstItem, this.bindingNavigatorMovePreviousItem, this.toolStripSeparator1, this.bindingNavigatorPositionItem, this.bindingNavigatorCountItem, this.bindingNavigatorMoveNextItem, this.toolStripSeparator2, this.bindingNavigatorMoveLastItem, this.bindingNavigatorRefreshButton, this.toolStripSeparator3 });
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorRefreshButton;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            this.bindingNavigator1.RenderMode = ToolStripRenderMode.Professional;
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            resources.ApplyResources(this.bindingNavigatorCountItem, "bindingNavigatorCountItem");
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.bindingNavigatorMoveFirstItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.Click += new EventHandler(this.bindingNavigatorMoveFirstItem_Click);
            this.bindingNavigatorMovePreviousItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.Click += new EventHandler(this.bindingNavigatorMovePreviousItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            resources.ApplyResources(this.bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.KeyDown += new KeyEventHandler(this.bindingNavigatorPositionItem_KeyDown);
            this.bindingNavigatorMoveNextItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.Click += new EventHandler(this.bindingNavigatorMoveNextItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.bindingNavigatorMoveLastItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Click += new EventHandler(this.bindingNavigatorMoveLastItem_Click);
            this.bindingNavigatorRefreshButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorRefreshButton, "bindingNavigatorRefreshButton");
            this.bindingNavigatorRefreshButton.Name = "bindingNavigatorRefreshButton";
            this.bindingNavigatorRefreshButton.Click += new EventHandler(this.bindingNavigatorRefreshButton_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.hsPanel2);
            base.Name = "T2MessageLogForm";
            base.FormClosing += new FormClosingEventHandler(this.T2MessageLogForm_FormClosing);
            base.Shown += new EventHandler(this.T2MessageLogForm_Shown);
            this.hsPanel2.ResumeLayout(false);
            this.hsPanel6.ResumeLayout(false);
            this.hsPanel9.ResumeLayout(false);
            this.hsPanel10.ResumeLayout(false);
            this.hsPanel10.PerformLayout();
            this.hsPanel4.ResumeLayout(false);
            this.hsPanel8.ResumeLayout(false);
            this.hsPanel8.PerformLayout();
            this.hsToolStrip1.ResumeLayout(false);
            this.hsToolStrip1.PerformLayout();
            this.hsPanel11.ResumeLayout(false);
            this.hsPanel11.PerformLayout();
            this.bindingNavigator1.EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            base.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Stops the timer first so no tick starts a fetch while the form is torn down, then
        /// disposes the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void T2MessageLogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timer1.Stop();
            base.Dispose();
        }

        /// <summary>
        /// Queues the first fetch on the thread pool, so the Shown handler returns at once and the
        /// form can paint before data arrives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void T2MessageLogForm_Shown(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.QueryMessagesProc));
        }

        /// <summary>
        /// Disabling and re-enabling the timer around the fetch restarts the interval, so the next
        /// fetch comes 3500 ms after this one finishes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.GetMessages();
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Takes a 0-based index. A null list or an index at or past the count leaves the viewer
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateByPostion(int index)
        {
            if ((this._CurrentMsgs != null) && (index < this._CurrentMsgs.Count))
            {
                this.t2MessageCtrl1.RawData = this._CurrentMsgs[index].MsgBuffer;
            }
        }

        /// <summary>
        /// Supplies the messages through GetLastRecordMsg and is also used to pause and clear
        /// recording. It is set once by the constructor.
        /// </summary>
        public IT2DataHandler DataHandler { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
