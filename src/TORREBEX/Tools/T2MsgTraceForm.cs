/*
 * Shows a live trace of the messages an IT2DataHandler records, in a grid with a navigator that
 * steps through them and a viewer that shows the raw bytes of the chosen one. The form opens with
 * recording paused. Once shown, it fills the grid from the handler's record, then subscribes to
 * CommonFunction.AddLogRecord, whose events append each new message to the local list and, if it
 * passes the filter, to the grid. The fill and the live append both change the list, the count
 * kept in lblCount.Tag and the grid under objLock on the UI thread, and the navigator reads them.
 * Closing unsubscribes, pauses recording and clears the handler's record, and saving writes the
 * list to a length-prefixed binary file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Timer=System.Windows.Forms.Timer;
using System.IO;
using System.Threading;
using TORREBEX.Controls;
using TORREBEX.Communication;
using TORREBEX.Controls.Helper;

namespace TORREBEX.Tools
{
  public class T2MsgTraceForm : TORREBEX.Controls.ThemeForm.FormBase.ThemeForm
  {

    #region Methods

    /// <summary>
    /// Needs a non-null handler. PauseTraceFunction writes to the handler and to the Start and
    /// Pause buttons, so it must come after both InitializeComponent and the DataHandler
    /// assignment, or it throws.
    /// </summary>
    public T2MsgTraceForm(IT2DataHandler t2)
    {
    
      #region Sub-Routine Body
          
        InitializeComponent();

        DataHandler = t2;
        MaxCapacity = 0;
        PauseTraceFunction();

        // After the form closes, recording is paused and the handler's record is emptied; any
        // exception is dropped so closing still completes.
        this.FormClosed += (sender, e) =>
        {
            try
            {
                DataHandler.PauseRecord = true;
                DataHandler.ClearRecord();
            }
            catch (Exception)
            {
            }

        };


      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 

    #region Functions
    #region Properties

    /// <summary>
    /// Backed by _t2; besides supplying the record, it holds the PauseRecord flag that Start and
    /// Pause toggle.
    /// </summary>
    public IT2DataHandler DataHandler
    {
      get { return _t2; } 
      set { _t2 = value; } 
    } // Property DataHandler

    #endregion Properties

    #endregion Functions

    #region Private Functions

    /// <summary>
    /// Shows messages[index] in the byte viewer. The index is 0-based into the full local list, not
    /// into the filtered grid rows, so navigator position 3 shows the third recorded message even
    /// when the filter hides it. A null list or an index that is negative or too large does
    /// nothing.
    /// </summary>
    private void QryMessages(int index)
    {
      #region Sub-Routine Body

          
      if (messages == null) return;
      if (index < 0) return;
      if (messages.Count <= index) return;

      var msg = messages[index];

      traceCtrl.RawData = msg.MsgBuffer;


      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 


    /// <summary>
    /// Runs on a pool thread from OnFormShown, so the work that touches controls is posted with
    /// BeginInvoke and happens after this method returns.
    /// </summary>
    private void InitFormCallback()
    {
      #region Sub-Routine Body

      try
      {
        this.BeginInvoke(new Action(() =>
        {
          QryRelatedMessages("");
          // Subscribed on the UI thread, where the closing handler unsubscribes, so a form closed
          // before its first fill never subscribes.
          CommonFunction.AddLogRecord += TraceFunctionFactory_AddLogRecord;
        }));
      }
      catch (InvalidOperationException)
      {
        // The form was closed during the pause and has no handle left.
      }
        

      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 


    /// <summary>
    /// Rebuilds the grid from scratch: it clears the rows, re-reads the handler's record into the
    /// local list, replacing whatever the live append added, then adds a row for each message that
    /// passes the filter. An empty filter keeps every message.
    /// </summary>
    private void QryRelatedMessages(string filter)
    {
      #region Sub-Routine Body

          
      lock (objLock)
      {
        dgvMessages.Rows.Clear();

          // The handler's whole record is read into the local list, which the live append then
          // extends; lblCount.Tag hands its count to the navigator.
          messages = DataHandler.GetLastRecordMsg();
          // A null read leaves the list null, the grid empty and the count tag unchanged.
          if (messages == null) return;
          lblCount.Tag = messages.Count;
          // An empty record still stores count 0 for the navigator.
          if (messages.Count <= 0) return;

          

        messages.ForEach(c =>
        {

            
          var typeLabel = GetPackageType(c.PacketType);
          // A message is skipped only when the filter is set and none of FunctionID, TraceID or
          // the type label contains it as an ordinal, case-sensitive substring; e.g. filter "ERR"
          // keeps packet type 0x03, and "12" keeps FunctionID 3120.
          if ((!String.IsNullOrEmpty(filter)) && (
              (!(c.FunctionID.ToString().Contains(filter))) &&
              (!(c.TraceID.ToString().Contains(filter))) &&
              (!(typeLabel.Contains(filter)))
              )) return;

          var row = new DataGridViewRow();

          row.CreateCells(dgvMessages);
          // The last column is the time the row is built, in round-trip "O" format, not the time
          // the message arrived, so every refill restamps all rows.
          row.SetValues(
              c.FunctionID, 
              c.TraceID,
              typeLabel,
              c.MsgBuffer.Length, 
              DateTime.Now.ToString("O")
              );


          // The message rides in the row's Tag so selection and copy can read it back without
          // mapping row indices.
          row.Tag = c;

          dgvMessages.Rows.Add(row);

        });


        // Scrolls so the newest row is visible.
        if (dgvMessages.Rows.Count > 0)
            dgvMessages.FirstDisplayedScrollingRowIndex =
                dgvMessages.Rows.Count - 1;

      }


      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 


    /// <summary>
    /// Maps packet types 0 to 3 to their labels; any other byte also yields "REQ", so a "REQ"
    /// filter matches those messages too.
    /// </summary>
    private string GetPackageType(byte packetType)
    {
      #region Sub-Routine Body

          
      switch (packetType)
      {
          case 0x00:
              return "REQ";
          case 0x01:
              return "REV";
          case 0x02:
              return "ACK";
          case 0x03:
              return "ERR";
      }

      return "REQ";

      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 

    /// <summary>
    /// Hooked to Shown, not Load. The first fill is queued on the thread pool after a 200 ms pause,
    /// then marshalled back to the UI thread. The live subscription is made there, right after that
    /// first fill.
    /// </summary>
    private void OnFormShown(object sender, EventArgs e)
    {
        ThreadPool.QueueUserWorkItem(state =>
        {
            Thread.Sleep(200);
            InitFormCallback();
        });
    }

    /// <summary>
    /// Pressing Enter in the position box acts as a click on the go-to button.
    /// </summary>
    private void txtCurrentPositon_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Return)
        {
            bindingNavigatorPositionItem_Click(sender, new EventArgs());
        }
    }

    /// <summary>
    /// Raised through CommonFunction.AddLogRecord with the new message as sender. The work is
    /// posted to the UI thread, where the list, count and grid are changed under objLock; a sender
    /// that is not a message is ignored.
    /// </summary>
    private void TraceFunctionFactory_AddLogRecord(object sender, EventArgs e)
    {
        this.BeginInvoke(new Action(() =>
        {
            lock (objLock)
            {
                var msg = sender as IT2ESBMessage;
                if (msg == null) return;

                // The list grows even when the row is filtered out, so navigation and saving still
                // cover every message.
                messages.Add(msg);
                lblCount.Tag = messages.Count;

                var filter = MsgFilterTxtBox.Text;
                var typeLabel = GetPackageType(msg.PacketType);

                // Same filter rule as in QryRelatedMessages, written as the condition for keeping
                // the row.
                if (String.IsNullOrEmpty(filter) ||
                    msg.FunctionID.ToString().Contains(filter) ||
                    msg.TraceID.ToString().Contains(filter) ||
                    typeLabel.Contains(filter))
                {
                    var row = new DataGridViewRow();

                    row.CreateCells(dgvMessages);
                    row.SetValues(
                        msg.FunctionID,
                        msg.TraceID,
                        typeLabel,
                        msg.MsgBuffer.Length,
                        DateTime.Now.ToString("O")
                        );

                    row.Tag = msg;

                    dgvMessages.Rows.Add(row);
                }

                if (dgvMessages.Rows.Count > 0)
                    dgvMessages.FirstDisplayedScrollingRowIndex =
                        dgvMessages.Rows.Count - 1;
            }
        }));
    }

    protected override void OnLoad(EventArgs e)
    {
      #region Sub-Routine Body
        base.OnLoad(e);


      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 

    /// <summary>
    /// Unsubscribes from the static event first, so it stops holding the form and posting work to
    /// it, then disposes the form.
    /// </summary>
    private void OnFormClosing_Callback(object sender, FormClosingEventArgs e)
    {
      #region Sub-Routine Body
        CommonFunction.AddLogRecord -= TraceFunctionFactory_AddLogRecord;

      Dispose();


      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 


    /// <summary>
    /// Jumps to position 1 and turns off Previous; index 0 is read even for an empty list, where
    /// QryMessages just returns.
    /// </summary>
    private void bindingNavigatorMoveFirstItem_Click(object sender, EventArgs e)
    {
        txtCurrentPositon.Text = "1";
        bindingNavigatorMoveFirstItem.Enabled = true;
        bindingNavigatorMovePreviousItem.Enabled = false;
        bindingNavigatorMoveNextItem.Enabled = true;
        bindingNavigatorMoveLastItem.Enabled = true;
        bindingNavigatorPositionItem.Enabled = true;
        txtCurrentPositon.Enabled = true;

        QryMessages(0);
    }

    /// <summary>
    /// Steps back one 1-based position, clamped to 1..count. E.g. text "5" gives 4 and shows
    /// messages[3]; "1" stays 1 and disables Previous; "15" with count 10 becomes 14, then clamps
    /// to 10 and disables Next. Empty text does nothing, and non-numeric text shows an error.
    /// </summary>
    private void bindingNavigatorMovePreviousItem_Click(object sender, EventArgs e)
    {
        bindingNavigatorMoveFirstItem.Enabled = true;
        bindingNavigatorMoveLastItem.Enabled = true;
        bindingNavigatorMoveNextItem.Enabled = true;
        bindingNavigatorPositionItem.Enabled = true;
        txtCurrentPositon.Enabled = true;

        if (!String.IsNullOrEmpty(txtCurrentPositon.Text))
        {
            int num = 0;
            if (Int32.TryParse(txtCurrentPositon.Text, out num))
            {
                if (num > 1)
                    num -= 1;

                if (num <= 1)
                {
                    bindingNavigatorMovePreviousItem.Enabled = false;
                    num = 1;
                }
                else if (num >= Convert.ToInt32(lblCount.Tag))
                {
                    bindingNavigatorMoveNextItem.Enabled = false;
                    bindingNavigatorMovePreviousItem.Enabled = true;
                    num = Convert.ToInt32(lblCount.Tag);
                }

                txtCurrentPositon.Text = num.ToString();
                QryMessages(num - 1);
            }
            else
            {
                MsgBoxUtility.ShowError("The current location value is illegal.");
            }
        }
    }

    /// <summary>
    /// Jumps to the typed 1-based position. The upper clamp is tested first, so with count 0 any
    /// number becomes 0, the box shows "0" and nothing is displayed. With count 10, "12" becomes 10
    /// and disables Next, and "0" becomes 1 and disables Previous.
    /// </summary>
    private void bindingNavigatorPositionItem_Click(object sender, EventArgs e)
    {
        bindingNavigatorMoveFirstItem.Enabled = true;
        bindingNavigatorMoveLastItem.Enabled = true;
        bindingNavigatorPositionItem.Enabled = true;
        txtCurrentPositon.Enabled = true;

        if (!String.IsNullOrEmpty(txtCurrentPositon.Text))
        {
            int num = 0;
            if (Int32.TryParse(txtCurrentPositon.Text, out num))
            {
                if (num >= Convert.ToInt32(lblCount.Tag))
                {
                    bindingNavigatorMoveNextItem.Enabled = false;
                    bindingNavigatorMovePreviousItem.Enabled = true;
                    num = Convert.ToInt32(lblCount.Tag);
                }
                else if (num <= 1)
                {
                    bindingNavigatorMoveNextItem.Enabled = true;
                    bindingNavigatorMovePreviousItem.Enabled = false;
                    num = 1;
                }
                else
                {
                    bindingNavigatorMoveNextItem.Enabled = true;
                    bindingNavigatorMovePreviousItem.Enabled = true;
                }

                txtCurrentPositon.Text = num.ToString();

                // Converts to the 0-based index only for a positive position.
                if (num > 0)
                {
                    num -= 1;
                    QryMessages(num);
                }
            }
            else
            {
                MsgBoxUtility.ShowError("The current location value is illegal.");
            }
        }
    }

    /// <summary>
    /// Steps forward one position. E.g. "9" with count 10 gives 10, which reaches the count,
    /// disables Next and shows messages[9]; a zero or negative number resets to 1 and disables
    /// Previous.
    /// </summary>
    private void bindingNavigatorMoveNextItem_Click(object sender, EventArgs e)
    {
        bindingNavigatorMoveFirstItem.Enabled = true;
        bindingNavigatorMoveLastItem.Enabled = true;
        bindingNavigatorPositionItem.Enabled = true;
        txtCurrentPositon.Enabled = true;
        bindingNavigatorMovePreviousItem.Enabled = true;

        if (!String.IsNullOrEmpty(txtCurrentPositon.Text))
        {
            int num = 0;
            if (Int32.TryParse(txtCurrentPositon.Text, out num))
            {
                if (num > 0)
                {
                    num += 1;

                    if (num >= Convert.ToInt32(lblCount.Tag))
                    {
                        bindingNavigatorMoveNextItem.Enabled = false;
                        num = Convert.ToInt32(lblCount.Tag);
                    }
                }
                else
                {
                    bindingNavigatorMoveNextItem.Enabled = true;
                    bindingNavigatorMovePreviousItem.Enabled = false;
                    num = 1;
                }

                txtCurrentPositon.Text = num.ToString();
                QryMessages(num - 1);
            }
            else
            {
                MsgBoxUtility.ShowError("The current location value is illegal.");
            }
        }
    }

    /// <summary>
    /// Jumps to the count itself; with count 0 the box shows "0" and QryMessages(-1) shows nothing.
    /// </summary>
    private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs e)
    {
        txtCurrentPositon.Text = lblCount.Tag.ToString();
        bindingNavigatorMoveNextItem.Enabled = false;
        bindingNavigatorMovePreviousItem.Enabled = true;
        bindingNavigatorMoveFirstItem.Enabled = true;
        bindingNavigatorMoveLastItem.Enabled = true;
        bindingNavigatorPositionItem.Enabled = true;
        txtCurrentPositon.Enabled = true;

        QryMessages(Convert.ToInt32(lblCount.Tag) - 1);
    }

    /// <summary>
    /// Writes every message in the local list, regardless of the filter, and overwrites any
    /// existing file. Each record is a 0x04 byte, then the length of GetInternalBuffer() as four
    /// big-endian bytes, then that buffer; e.g. 300 bytes gives 04 00 00 01 2C followed by the
    /// data. Exceptions go to the caller.
    /// </summary>
    private void WriteToFile(string filepath)
    {
        
        using (var f = System.IO.File.Open(filepath, FileMode.Create))
        {
            foreach (var msg in messages)
            {
                var buffer = msg.GetInternalBuffer();
                var length = buffer.Length;

                f.WriteByte(0x04);
                f.WriteByte((byte)((length >> 24) & 0xFF));
                f.WriteByte((byte)((length >> 16) & 0xFF));
                f.WriteByte((byte)((length >> 8) & 0xFF));
                f.WriteByte((byte)(length & 0xFF));
                

                f.Write(buffer, 0, length);
            }


            f.Close();
        }

     
    }


    /// <summary>
    /// Stops recording and leaves only Start enabled; the constructor calls this, so the form opens
    /// paused.
    /// </summary>
    private void PauseTraceFunction()
    {
        DataHandler.PauseRecord = true;

        btnPauseTrace.Enabled = false;
        btnStartTrace.Enabled = true;

      
    } // -------------------------------------------------------- 

    /// <summary>
    /// Resumes recording and leaves only Pause enabled.
    /// </summary>
    private void StartTraceFunction()
    {
        DataHandler.PauseRecord = false;

        btnPauseTrace.Enabled = true;
        btnStartTrace.Enabled = false;


    } // -------------------------------------------------------- 


    private void btnStartTrace_Callback(object sender, EventArgs e)
    {
      #region Sub-Routine Body
        StartTraceFunction();


      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 

    private void btnPauseTrace_Click(object sender, EventArgs e)
    {
      #region Sub-Routine Body

      PauseTraceFunction();

      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 


    /// <summary>
    /// Empties the handler's record, the grid and the local list, then resets the navigator.
    /// </summary>
    private void btnClearTrace_Click(object sender, EventArgs e)
    {
      #region Sub-Routine Body

        if (DataHandler == null) return;

        try
        {

            // If ClearRecord throws a T2CommunicationException, the grid and list keep their rows,
            // but DisableRecord below still runs.
            DataHandler.ClearRecord();
            dgvMessages.Rows.Clear();
            // The local list goes with the grid, so saving and positions start from the new messages.
            messages?.Clear();


        }
        catch (T2CommunicationException)
        {
        }

        DisableRecord();

      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 


    /// <summary>
    /// Disables the navigator buttons, blanks the position and count, and clears the byte viewer;
    /// the position box itself stays enabled.
    /// </summary>
    private void DisableRecord()
    {
      #region Sub-Routine Body
        bindingNavigatorMoveFirstItem.Enabled = false;
        bindingNavigatorMovePreviousItem.Enabled = false;
        bindingNavigatorMoveNextItem.Enabled = false;
        bindingNavigatorMoveLastItem.Enabled = false;
        bindingNavigatorPositionItem.Enabled = false;
        txtCurrentPositon.Text = "";
        lblCount.Text = "/0";
        lblCount.Tag = 0;

        traceCtrl.RawData = null;
      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 

    /// <summary>
    /// Asks for a file name, defaulting to t2_record_ plus the current time, and writes the list
    /// there. Both success and failure are reported in a message box, the failure with the full
    /// exception text.
    /// </summary>
    private void btnSaveTrace_Click(object sender, EventArgs e)
    {
      #region Sub-Routine Body

        var d = new SaveFileDialog();
      d.Title = "Save XML File";
      d.Filter = "t2 record file(*.n2tr)|*.n2tr";
      d.DefaultExt = "n2tr";
      d.AddExtension = true;
      d.InitialDirectory = Environment.CurrentDirectory;

      d.FileName = String.Format("{0}_{1}", 
          "t2_record",
          DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss"));

      // Cancel aborts; any other dialog result saves.
      if (d.ShowDialog() == DialogResult.Cancel) return;

      try
      {
          WriteToFile(d.FileName);
          MsgBoxUtility.ShowTips("Saved",
              owner: this);
      }

      catch (Exception ex)
      {
          MsgBoxUtility.ShowError(String.Format("Saved Failure, Info:\r\n\r\n{0}", ex.ToString()),
              owner: this);
      }

      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 



    /// <summary>
    /// Shows the selected row's bytes. MultiSelect is off, so at most one row is selected, and a
    /// row without a message Tag clears the viewer.
    /// </summary>
    private void dgvMessages_SelectionChanged(object sender, EventArgs e)
    {
        if (dgvMessages.SelectedRows.Count <= 0) return;
        var msg = dgvMessages.SelectedRows[0].Tag as IT2ESBMessage;
        traceCtrl.RawData = msg != null ? msg.MsgBuffer : null;
    }

    /// <summary>
    /// Wired to button5's Click, not to the text box, so the filter applies only when that button
    /// is pressed; it rebuilds the grid with the current text.
    /// </summary>
    private void MsgFilterTxtBox_TextChanged(object sender, EventArgs e)
    {
      #region Sub-Routine Body

        QryRelatedMessages(MsgFilterTxtBox.Text);


      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 

    /// <summary>
    /// Wired to button6: copies the selected message's TraceID, or clears the clipboard when the
    /// TraceID is empty.
    /// </summary>
    private void COPY_CLICK(object sender, EventArgs e)
    {
      #region Sub-Routine Body

        if (dgvMessages.SelectedRows.Count <= 0) return;
        var msg = dgvMessages.SelectedRows[0].Tag as IT2ESBMessage;

        if (msg == null) return;
        if (!string.IsNullOrEmpty(msg.TraceID)) System.Windows.Forms.Clipboard.SetText(msg.TraceID);
        else System.Windows.Forms.Clipboard.Clear();

      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 

    /// <summary>
    /// Draws the 1-based grid row number right-aligned in the row header, with 4 px trimmed from
    /// its width; under a filter these numbers differ from navigator positions.
    /// </summary>
    private void dgvMessages_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
      #region Sub-Routine Body

        System.Drawing.Rectangle gridRect = new System.Drawing.Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvMessages.RowHeadersWidth - 4, e.RowBounds.Height);
        TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvMessages.RowHeadersDefaultCellStyle.Font, gridRect, dgvMessages.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
      #endregion Sub-Routine Body

    } // -------------------------------------------------------- 

    #endregion Private Functions

    #endregion Methods

    #region Declares

    #region Fields

    private int MaxCapacity;
    
        /// <summary>
        /// Local copy of the handler's record; each fill replaces it, each live append extends it,
        /// and the navigator indexes it.
        /// </summary>
        private List<IT2ESBMessage> messages = null;

        /// <summary>
        /// Guards the list and grid between the fill and the live append.
        /// </summary>
        private object objLock = new object();

        /// <summary>
        /// Hidden from debugger variable views and read through DataHandler.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IT2DataHandler _t2;

    #endregion Fields

    #endregion Declares
    /// <summary>
    /// Owns designer components created with it, such as bindingNavigator1, and is disposed with
    /// the form.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(T2MsgTraceForm));
          this.hsPanel1 = new TORREBEX.Controls.hsPanel();
          this.hsPanel2 = new TORREBEX.Controls.hsPanel();
          this.splitter1 = new System.Windows.Forms.Splitter();
          this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
          this.lblCount = new System.Windows.Forms.ToolStripLabel();
          this.lblPosition = new System.Windows.Forms.ToolStripLabel();
          this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
          this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
          this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
          this.txtCurrentPositon = new System.Windows.Forms.ToolStripTextBox();
          this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripButton();
          this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
          this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
          this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
          this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
          this.dgvMessages = new System.Windows.Forms.DataGridView();
          this.bindingNavigator2 = new System.Windows.Forms.Panel();
          this.button6 = new System.Windows.Forms.Button();
          this.button5 = new System.Windows.Forms.Button();
          this.label2 = new System.Windows.Forms.Label();
          this.MsgFilterTxtBox = new System.Windows.Forms.TextBox();
          this.btnSaveTrace = new System.Windows.Forms.Button();
          this.btnClearTrace = new System.Windows.Forms.Button();
          this.btnPauseTrace = new System.Windows.Forms.Button();
          this.btnStartTrace = new System.Windows.Forms.Button();
          this.hsToolStrip1 = new TORREBEX.Controls.hsToolStrip();
          this.traceCtrl = new TORREBEX.Tools.T2MsgTraceCtrl();
          this.FunctionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.TraceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.PacketType = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.DTS = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.hsPanel1.SuspendLayout();
          this.hsPanel2.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
          this.bindingNavigator1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).BeginInit();
          this.bindingNavigator2.SuspendLayout();
          this.SuspendLayout();
          // 
          // hsPanel1
          // 
          this.hsPanel1.Controls.Add(this.hsPanel2);
          resources.ApplyResources(this.hsPanel1, "hsPanel1");
          this.hsPanel1.Name = "hsPanel1";
          // 
          // hsPanel2
          // 
          this.hsPanel2.Controls.Add(this.traceCtrl);
          this.hsPanel2.Controls.Add(this.splitter1);
          this.hsPanel2.Controls.Add(this.bindingNavigator1);
          this.hsPanel2.Controls.Add(this.dgvMessages);
          this.hsPanel2.Controls.Add(this.bindingNavigator2);
          resources.ApplyResources(this.hsPanel2, "hsPanel2");
          this.hsPanel2.Name = "hsPanel2";
          // 
          // splitter1
          // 
          resources.ApplyResources(this.splitter1, "splitter1");
          this.splitter1.Name = "splitter1";
          this.splitter1.TabStop = false;
          // 
          // bindingNavigator1
          // 
          this.bindingNavigator1.AddNewItem = null;
          this.bindingNavigator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(237)))), ((int)(((byte)(247)))));
          this.bindingNavigator1.CountItem = this.lblCount;
          this.bindingNavigator1.DeleteItem = null;
          this.bindingNavigator1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
          this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPosition,
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator2,
            this.txtCurrentPositon,
            this.lblCount,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator});
          resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
          this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
          this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
          this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
          this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
          this.bindingNavigator1.Name = "bindingNavigator1";
          this.bindingNavigator1.PositionItem = this.txtCurrentPositon;
          this.bindingNavigator1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
          // 
          // lblCount
          // 
          this.lblCount.Name = "lblCount";
          resources.ApplyResources(this.lblCount, "lblCount");
          // 
          // lblPosition
          // 
          this.lblPosition.Name = "lblPosition";
          resources.ApplyResources(this.lblPosition, "lblPosition");
          // 
          // bindingNavigatorMoveFirstItem
          // 
          this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
          this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
          this.bindingNavigatorMoveFirstItem.Click += new System.EventHandler(this.bindingNavigatorMoveFirstItem_Click);
          // 
          // bindingNavigatorMovePreviousItem
          // 
          this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
          this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
          this.bindingNavigatorMovePreviousItem.Click += new System.EventHandler(this.bindingNavigatorMovePreviousItem_Click);
          // 
          // bindingNavigatorSeparator2
          // 
          this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
          resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
          // 
          // txtCurrentPositon
          // 
          resources.ApplyResources(this.txtCurrentPositon, "txtCurrentPositon");
          this.txtCurrentPositon.Name = "txtCurrentPositon";
          this.txtCurrentPositon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurrentPositon_KeyDown);
          // 
          // bindingNavigatorPositionItem
          // 
          this.bindingNavigatorPositionItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          resources.ApplyResources(this.bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
          this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
          this.bindingNavigatorPositionItem.Click += new System.EventHandler(this.bindingNavigatorPositionItem_Click);
          // 
          // bindingNavigatorSeparator1
          // 
          this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
          resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
          // 
          // bindingNavigatorMoveNextItem
          // 
          this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
          this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
          this.bindingNavigatorMoveNextItem.Click += new System.EventHandler(this.bindingNavigatorMoveNextItem_Click);
          // 
          // bindingNavigatorMoveLastItem
          // 
          this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
          this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
          this.bindingNavigatorMoveLastItem.Click += new System.EventHandler(this.bindingNavigatorMoveLastItem_Click);
          // 
          // bindingNavigatorSeparator
          // 
          this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
          resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
          // 
          // dgvMessages
          // 
          this.dgvMessages.AllowUserToAddRows = false;
          this.dgvMessages.AllowUserToDeleteRows = false;
          this.dgvMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
          this.dgvMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FunctionID,
            this.TraceID,
            this.PacketType,
            this.Length,
            this.DTS});
          resources.ApplyResources(this.dgvMessages, "dgvMessages");
          this.dgvMessages.MultiSelect = false;
          this.dgvMessages.Name = "dgvMessages";
          this.dgvMessages.ReadOnly = true;
          this.dgvMessages.RowTemplate.Height = 23;
          this.dgvMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
          this.dgvMessages.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvMessages_RowPostPaint);
          this.dgvMessages.SelectionChanged += new System.EventHandler(this.dgvMessages_SelectionChanged);
          // 
          // bindingNavigator2
          // 
          this.bindingNavigator2.Controls.Add(this.button6);
          this.bindingNavigator2.Controls.Add(this.button5);
          this.bindingNavigator2.Controls.Add(this.label2);
          this.bindingNavigator2.Controls.Add(this.MsgFilterTxtBox);
          this.bindingNavigator2.Controls.Add(this.btnSaveTrace);
          this.bindingNavigator2.Controls.Add(this.btnClearTrace);
          this.bindingNavigator2.Controls.Add(this.btnPauseTrace);
          this.bindingNavigator2.Controls.Add(this.btnStartTrace);
          resources.ApplyResources(this.bindingNavigator2, "bindingNavigator2");
          this.bindingNavigator2.Name = "bindingNavigator2";
          // 
          // button6
          // 
          resources.ApplyResources(this.button6, "button6");
          this.button6.Name = "button6";
          this.button6.UseVisualStyleBackColor = true;
          this.button6.Click += new System.EventHandler(this.COPY_CLICK);
          // 
          // button5
          // 
          resources.ApplyResources(this.button5, "button5");
          this.button5.Name = "button5";
          this.button5.UseVisualStyleBackColor = true;
          this.button5.Click += new System.EventHandler(this.MsgFilterTxtBox_TextChanged);
          // 
          // label2
          // 
          resources.ApplyResources(this.label2, "label2");
          this.label2.Name = "label2";
          // 
          // MsgFilterTxtBox
          // 
          resources.ApplyResources(this.MsgFilterTxtBox, "MsgFilterTxtBox");
          this.MsgFilterTxtBox.Name = "MsgFilterTxtBox";
          // 
          // btnSaveTrace
          // 
          resources.ApplyResources(this.btnSaveTrace, "btnSaveTrace");
          this.btnSaveTrace.Name = "btnSaveTrace";
          this.btnSaveTrace.UseVisualStyleBackColor = true;
          this.btnSaveTrace.Click += new System.EventHandler(this.btnSaveTrace_Click);
          // 
          // btnClearTrace
          // 
          resources.ApplyResources(this.btnClearTrace, "btnClearTrace");
          this.btnClearTrace.Name = "btnClearTrace";
          this.btnClearTrace.UseVisualStyleBackColor = true;
          this.btnClearTrace.Click += new System.EventHandler(this.btnClearTrace_Click);
          // 
          // btnPauseTrace
          // 
          resources.ApplyResources(this.btnPauseTrace, "btnPauseTrace");
          this.btnPauseTrace.Name = "btnPauseTrace";
          this.btnPauseTrace.UseVisualStyleBackColor = true;
          this.btnPauseTrace.Click += new System.EventHandler(this.btnPauseTrace_Click);
          // 
          // btnStartTrace
          // 
          resources.ApplyResources(this.btnStartTrace, "btnStartTrace");
          this.btnStartTrace.Name = "btnStartTrace";
          this.btnStartTrace.UseVisualStyleBackColor = true;
          this.btnStartTrace.Click += new System.EventHandler(this.btnStartTrace_Callback);
          // 
          // hsToolStrip1
          // 
          this.hsToolStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ButtonDropDown;
          this.hsToolStrip1.CanOverflow = false;
          resources.ApplyResources(this.hsToolStrip1, "hsToolStrip1");
          this.hsToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
          this.hsToolStrip1.Name = "hsToolStrip1";
          this.hsToolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
          // 
          // traceCtrl
          // 
          resources.ApplyResources(this.traceCtrl, "traceCtrl");
          this.traceCtrl.Name = "traceCtrl";
          this.traceCtrl.RawData = null;
          // 
          // FunctionID
          // 
          resources.ApplyResources(this.FunctionID, "FunctionID");
          this.FunctionID.Name = "FunctionID";
          this.FunctionID.ReadOnly = true;
          // 
          // TraceID
          // 
          resources.ApplyResources(this.TraceID, "TraceID");
          this.TraceID.Name = "TraceID";
          this.TraceID.ReadOnly = true;
          // 
          // PacketType
          // 
          resources.ApplyResources(this.PacketType, "PacketType");
          this.PacketType.Name = "PacketType";
          this.PacketType.ReadOnly = true;
          // 
          // Length
          // 
          resources.ApplyResources(this.Length, "Length");
          this.Length.Name = "Length";
          this.Length.ReadOnly = true;
          // 
          // DTS
          // 
          resources.ApplyResources(this.DTS, "DTS");
          this.DTS.Name = "DTS";
          this.DTS.ReadOnly = true;
          // 
          // T2MsgTraceForm
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.hsPanel1);
          this.Name = "T2MsgTraceForm";
          this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing_Callback);
          this.Shown += new System.EventHandler(this.OnFormShown);
          this.hsPanel1.ResumeLayout(false);
          this.hsPanel2.ResumeLayout(false);
          this.hsPanel2.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
          this.bindingNavigator1.ResumeLayout(false);
          this.bindingNavigator1.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).EndInit();
          this.bindingNavigator2.ResumeLayout(false);
          this.bindingNavigator2.PerformLayout();
          this.ResumeLayout(false);

      }

      #endregion
      private hsPanel hsPanel1;
      private hsPanel hsPanel2;
      /// <summary>
      /// Byte viewer fed with the chosen message's MsgBuffer.
      /// </summary>
      private T2MsgTraceCtrl traceCtrl;
      private System.Windows.Forms.BindingNavigator bindingNavigator1;
      /// <summary>
      /// Its Tag holds the message count as an int, which the navigator handlers read with
      /// Convert.ToInt32.
      /// </summary>
      private System.Windows.Forms.ToolStripLabel lblCount;
      private System.Windows.Forms.ToolStripLabel lblPosition;
      private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
      private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
      private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
      /// <summary>
      /// Holds the 1-based navigator position as text.
      /// </summary>
      private System.Windows.Forms.ToolStripTextBox txtCurrentPositon;
      private System.Windows.Forms.ToolStripButton bindingNavigatorPositionItem;
      private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
      private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
      private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
      private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
      /// <summary>
      /// Each row carries its message in Tag.
      /// </summary>
      private System.Windows.Forms.DataGridView dgvMessages;
      private hsToolStrip hsToolStrip1;
      private System.Windows.Forms.Panel bindingNavigator2;
      private System.Windows.Forms.Button button6;
      private System.Windows.Forms.Button button5;
      private System.Windows.Forms.Button btnSaveTrace;
      private System.Windows.Forms.Button btnClearTrace;
      private System.Windows.Forms.Button btnPauseTrace;
      private System.Windows.Forms.Button btnStartTrace;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.TextBox MsgFilterTxtBox;
      private System.Windows.Forms.Splitter splitter1;
      private System.Windows.Forms.DataGridViewTextBoxColumn FunctionID;
      private System.Windows.Forms.DataGridViewTextBoxColumn TraceID;
      private System.Windows.Forms.DataGridViewTextBoxColumn PacketType;
      private System.Windows.Forms.DataGridViewTextBoxColumn Length;
      private System.Windows.Forms.DataGridViewTextBoxColumn DTS;
  }
}
