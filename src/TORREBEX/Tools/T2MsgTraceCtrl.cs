/*
 * A Windows Forms control that shows one binary message three ways: as a tree of its header
 * fields, as the tables unpacked from its body, and as a hex dump. Setting RawData drives
 * everything in order: it resets the controls, hands the bytes to a reused message object, builds
 * the tree from an XML configuration loaded once, unpacks the body into a DataSet and shows the
 * first table, then fills the hex grid. The body tables are paged by four toolbar buttons that
 * keep the 1-based page in txtTableNum and the table count in tslSelectCount.Tag. Double-clicking
 * a byte-array cell unpacks that nested package and shows it in a modal dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;

using TORREBEX.Communication;
using TORREBEX.Controls;

namespace TORREBEX.Tools
{
    /// <summary>
    /// All state is held per instance, so several controls can each show their own message.
    /// </summary>
    public class T2MsgTraceCtrl : UserControl
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern void SendMessage(System.IntPtr hWnd, uint msg, int wParam, int lParam);


        /// <summary>
        /// Last bytes given to RawData; null means nothing is shown.
        /// </summary>
        private byte[] _RawData = null;

        /// <summary>
        /// Created on the first non-null RawData and reused afterwards; each assignment replaces
        /// its MsgBuffer.
        /// </summary>
        private IT2ESBMessage _T2Message = null;

        /// <summary>
        /// Tables unpacked from the current body; the page buttons and ShowDataSet index into it
        /// with the page number minus one.
        /// </summary>
        private System.Data.DataSet _DataSet = null;

        /// <summary>
        /// Configuration that maps header tags to descriptions; loaded lazily by LoadXMLConfigFile
        /// and set back to null if that load fails.
        /// </summary>
        private XmlDocument _XmlDoc = null;

        /// <summary>
        /// Holds one image, at index 0, which header tree nodes use and child nodes turn off with
        /// -1.
        /// </summary>
        private System.Windows.Forms.ImageList _imageList;

        /// <summary>
        /// Created once over _ListRawMsg and kept, so it sees the rows each later ShowRawMsg clears
        /// and refills.
        /// </summary>
        private BindingList<RawDataView> _dblitem;

        /// <summary>
        /// Hex-dump rows: a heading row of column offsets first, then one row per 16 bytes.
        /// </summary>
        private List<RawDataView> _ListRawMsg;

        private System.ComponentModel.IContainer components = null;
        private TORREBEX.Controls.hsPanel pnlMain;
        private TORREBEX.Controls.hsTabControlEx tabMain;
        private System.Windows.Forms.TabPage tpMessage;
        private TORREBEX.Controls.hsPanel pnlMessage;
        private TORREBEX.Controls.hsPanel pnlLength;
        private TORREBEX.Controls.hsLabelTextBox txtMessageLength;
        private TORREBEX.Controls.hsLabelTextBox txtBodyLength;
        private System.Windows.Forms.TabPage tpRawData;
        private TORREBEX.Controls.hsPanel pnlRawData;
        private TORREBEX.Controls.hsPanel pnlTreeArea;
        private TORREBEX.Controls.hsSplitContainer splitMain;
        private TORREBEX.Controls.hsPanel pnlBodyInfo;
        private TORREBEX.Controls.hsLabelTextBox txtPacker;
        private TORREBEX.Controls.hsButton btnCopy;
        private TORREBEX.Controls.hsTextBox txtMessageRaw;
        private TORREBEX.Controls.hsPanel pnlBody;
        private TORREBEX.Controls.hsDataGridView dgBodyMessage;
        private TORREBEX.Controls.hsPanel pnlRawGrid;
        private TORREBEX.Controls.hsDataGridView dgRawData;
        private TORREBEX.Controls.hsPanel pnlRawText;
        private TORREBEX.Controls.hsPanel pnlCopy;
        private TORREBEX.Controls.hsPanel pnlPacker;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPacket;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOldData;
        private TORREBEX.Controls.hsPanel pnlTree;
        private System.Windows.Forms.TreeView tvMain;
        private TORREBEX.Controls.hsPanel pnlNavigator;
        private System.Windows.Forms.BindingNavigator bnBody;
        private System.Windows.Forms.ToolStripLabel tslSelectCount;
        private System.Windows.Forms.ToolStripLabel tslTitle;
        private System.Windows.Forms.ToolStripButton selectMsgToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteMsgToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox txtTableNum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton selectPackerToolStripButton;
        private System.Windows.Forms.ToolStripButton deletePackerToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private TORREBEX.Controls.hsToolStripButton tsbCommand;
        private System.Windows.Forms.BindingNavigator bnRawData;

        /// <summary>
        /// The image list is attached after InitializeComponent because tvMain does not exist
        /// before it.
        /// </summary>
        public T2MsgTraceCtrl()
        {
            InitializeComponent();

            _imageList = new System.Windows.Forms.ImageList();
            _imageList.Images.Add(Properties.Resources.TagFile);

            tvMain.ImageList = _imageList;
        }

        private void tvMain_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            tvMain.Refresh();
        }

        #region properties & methods

        #region 1. properties
        /// <summary>
        /// 二进形报文流
        /// </summary>
        public byte[] RawData
        {
            get { return _RawData; }

            // Resetting before the null check means that assigning null just clears every view.
            set
            {
                ResetControls();

                _RawData = value;

                if (_RawData == null)
                    return;

                // Length is the byte count of the whole message, e.g. "20" for 20 bytes.
                txtMessageLength.Value = _RawData.Length.ToString();

                // The message object is kept across assignments; only its buffer changes.
                if (_T2Message == null)
                    _T2Message = new T2ESBMessage();

                _T2Message.MsgBuffer = _RawData;
                // The body is read from the message object after it has the new buffer; a null
                // body leaves the body length blank.
                byte[] body = _T2Message.MsgBody;
                txtBodyLength.Value = (body == null) ? "" : body.Length.ToString();

                // 显示报文完整报文树状图
                ShowMessageTree(_T2Message);

                // 解包报文体
                UnpackMessageBody(_T2Message);

                //显示帧头原始报文
                ShowRawMsg(_RawData);
            }
        }
        #endregion

        #region 2. controller method
        /// <summary>
        /// 重设各控件Value值
        /// </summary>
        private void ResetControls()
        {
            // Unlike ReSetCtrl, this also disables the page buttons and shows a count of zero.
            txtMessageLength.Value = "";
            txtBodyLength.Value = "";
            txtPacker.Value = "";

            txtMessageRaw.Text = "";

            tvMain.Nodes.Clear();

            dgBodyMessage.DataSource = null;

            // These stay off until RefreshDataSet finds at least one table.
            selectMsgToolStripButton.Enabled = false;
            deleteMsgToolStripButton.Enabled = false;
            selectPackerToolStripButton.Enabled = false;
            deletePackerToolStripButton.Enabled = false;
            
            txtTableNum.Text = "";
            tslSelectCount.Text = string.Format("共{0}个包", 0);
            dgRawData.Rows.Clear();
        }

        /// <summary>
        /// 显示报文原始报文
        /// </summary>
        private void ShowRawMsg(byte[] rawMsg)
        {
            // The grid was already cleared by ResetControls, so a null message leaves it empty.
            if (rawMsg == null) return;

            // One row per started 16-byte block: 20 bytes give 2 rows (0-15, 16-19), and exactly
            // 32 bytes give 2 rows.
            int rowNum = (rawMsg.Length + 15) / 16;
            // The list is reused rather than replaced, since _dblitem wraps this same instance.
            if (_ListRawMsg == null)
                _ListRawMsg = new List<RawDataView>();
            else
                _ListRawMsg.Clear();

            // Heading row that labels each hex column with its offset within the row.
            var header = new RawDataView
            {
                Location = "地址"
            };
            header.OXStr = "00 01 02 03 04 05 06 07  08 09 0A 0B 0C 0D 0E 0F";
            header.AsciiValue = "0123456789ABCDEF";
            _ListRawMsg.Add(header);

            StringBuilder strbcPacket = new StringBuilder();
            StringBuilder strbcMsg = new StringBuilder();
            for (int i = 0; i < rowNum; i++)
            {
                strbcPacket.Clear();
                strbcMsg.Clear();

                int j = 0;
                // Covers bytes 16*i to 16*i+15, stopping early at the end of the message; for i =
                // 1 that is bytes 16 to 31.
                for (j = 16 * i; j < 16 * (i + 1); j++)
                {
                    if (j >= rawMsg.Length)
                        break;

                    // 16进制数
                    strbcPacket.Append(Convert16Sys(rawMsg[j]));

                    // After the eighth byte of a row (byte 23 on row 1) two spaces split the row
                    // into halves of eight.
                    if (j == 7 + 16 * i)
                    {
                        strbcPacket.Append("  ");
                    }
                    else
                        strbcPacket.Append(" ");

                    // 对应ASC II码报文
                    if (rawMsg[j] >= 0 && rawMsg[j] < 32)
                        strbcMsg.Append(".");
                    else
                        strbcMsg.Append((char)rawMsg[j]);

                    // The ASCII column gets a matching single space after its eighth character.
                    if (j == 7 + 16 * i)
                    {
                        strbcMsg.Append(" ");
                    }
                }

                // Drops the last character, the single space after the final byte of a full row.
                if (strbcPacket.Length > 0) strbcPacket = strbcPacket.Remove(strbcPacket.Length - 1, 1);

                // Address of the row's first byte as hex padded to eight digits: row 2 starts at
                // 32, "20", shown as "00000020".
                var line = new RawDataView
                {
                    Location = Convert16Sys(16 * i).PadLeft(8, '0')
                };
                line.OXStr = strbcPacket.ToString();
                line.AsciiValue = strbcMsg.ToString();
                _ListRawMsg.Add(line);
            }

            // Built only the first time; later calls rely on it wrapping the refilled _ListRawMsg.
            if (_dblitem == null)
            {
                _dblitem = new BindingList<RawDataView>(_ListRawMsg);
            }

            // Rows are added by hand into the grid's three designer columns (address, hex, ASCII)
            // rather than by data binding.
            dgRawData.Rows.Clear();
            foreach (var s in _dblitem)
            {
                // CreateCells fills the cells in column order from the three values.
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgRawData, s.Location, s.OXStr, s.AsciiValue);
                dgRawData.Rows.Add(row);
            }
        }

        /// <summary>
        /// 数字转16进制,PadLeft(2, '0')
        /// </summary>
        private string Convert16Sys(int number)
        {
            string result = "";
            // One digit padded to two: 10 gives "A", then "0A".
            if (number < 16)
            {
                result = AdjustEn16Number(number);
                result = result.PadLeft(2, '0');
            }
            else
            {
                int tail = 0;
                int length = 0;
                int save = number;
                // Counts the digits after the first: 255 divides once to 15, so length is 1; 4096
                // goes 256, 16, 1, so length is 3.
                while (save >= 16)
                {
                    length++;
                    save /= 16;
                }

                string[] rtn = new string[length];
                int index = 0;
                // Stores the low digits least-significant first and stops once the remaining
                // quotient is under 16; that quotient is the leading digit.
                do
                {
                    tail = number / 16;
                    rtn[index++] = AdjustEn16Number(number % 16);
                    number = tail;
                } while (tail >= 16);

                // For 255: rtn[0] = "F", number becomes 15, and the result is "F" then "F", giving
                // "FF"; 4096 gives "1" followed by "000".
                result = AdjustEn16Number(number);

                // rtn holds the low digits in reverse, so it is read back to front.
                for (int i = rtn.Length - 1; i >= 0; i--)
                {
                    result += rtn[i];
                }
            }
            return result;
        }

        /// <summary>
        /// Maps one hex digit to its character: 10 to 15 become A to F, 0 to 9 keep their decimal
        /// text.
        /// </summary>
        private string AdjustEn16Number(int number)
        {
            string result = "";
            switch (number)
            {
                case 10:
                    result = "A";
                    break;
                case 11:
                    result = "B";
                    break;
                case 12:
                    result = "C";
                    break;
                case 13:
                    result = "D";
                    break;
                case 14:
                    result = "E";
                    break;
                case 15:
                    result = "F";
                    break;
                default:
                    result = number.ToString();
                    break;
            }
            return result;
        }

        /// <summary>
        /// 解包报文
        /// </summary>
        /// <param name="msg"></param>
        private void UnpackMessageBody(IT2ESBMessage msg)
        {
            // Null message: nothing is unpacked and the body grid stays as ResetControls left it.
            if (msg == null)
                return;

            IT2UnPacker unpacker = null;

            try
            {
                // 解包报文体
                unpacker = new T2UnPacker(msg.MsgBody);
                if (msg.MsgBody != null)
                {
                    // Version 1 gets the first label and every other version the second.
                    if (unpacker.PackerVersion == 1)
                        txtPacker.Value = "填表先写";
                    else
                        txtPacker.Value = "填表后写";
                }

                // 报文转化为数据集
                _DataSet = unpacker.ToDataSet(null);

                // Fills the page count and first table from the new DataSet.
                RefreshDataSet();
            }
            catch (T2EsbMessageException)
            {
                // Only these two exception types are turned into messages here; any other
                // exception goes on to the code that set RawData.
                MsgBoxUtility.ShowError("非J2EE标准格式报文！");
            }
            catch (T2UnPackerException)
            {
                // 拆包失败引发异常，很可能是使用的C++拆包代码与已传入的报文格式不吻合，请尝试以另外的拆包代码解包
                MsgBoxUtility.ShowError("解包失败！可能原因：拆包代码与报文格式不吻合，请尝试以另外的拆包代码解包。");
            }
        }

        /// <summary>
        /// 在树形控件上显示完整报文
        /// </summary>
        /// <param name="msg"></param>
        private void ShowMessageTree(IT2ESBMessage msg)
        {
            // 先清除
            tvMain.Nodes.Clear();

            // The tree was cleared first, so a null message leaves it empty.
            if (msg == null) return;

            try
            {
                // The configuration is loaded lazily once; if loading fails, the tree stays empty,
                // the body is still unpacked by the caller, and the next message tries again.
                LoadXMLConfigFile();
            }
            catch (Exception ex)
            {
                // The half-loaded document is dropped, so the next message tries the load again.
                _XmlDoc = null;
                MsgBoxUtility.ShowError(string.Format("请求帧类型匹配树TreeView显示  \n" + "异常原因：{0}", ex.Message));
                return;
            }

            // 处理MessageHeader[头信息及帧头信息]

            IT2TagItem titem = null;
            // Walks the header items from the start; GetItem returns null after the last one.
            msg.BeginTour();
            while ((titem = msg.GetItem(true)) != null)
            {
                int tag = titem.Tag;
                // Items with no content get no node.
                if (!msg.IsExist(tag)) continue;                // 该域无内容   

                // Looks for a bean whose id equals the tag; a tag with no bean gets a plain bold
                // node with the tag and its first string value.
                XmlNode n = _XmlDoc.SelectSingleNode(string.Format(@".//bean[@id={0}]", tag));
                TreeNode n1 = null;
                if (n != null)
                    n1 = AddSlibingTreeNode(n, titem);
                else
                {
                    n1 = new TreeNode("  域号：" + tag.ToString() + ",值:" + titem.GetString(0));
                    n1.NodeFont = new Font("微软雅黑", 9, FontStyle.Bold);
                    n1.ImageIndex = 0;
                    n1.SelectedImageIndex = 0;
                }

                // Nodes are added in the order the header items are visited.
                tvMain.Nodes.Add(n1);
            }

            // For packet type 1 one more bold node, showing the trace id, goes after the header
            // nodes.
            if (msg.PacketType == 1)
            {
                // 引导帧
                string traceId = msg.TraceID;
                TreeNode n0 = new TreeNode("引导帧：追踪号" + traceId);
                n0.NodeFont = new Font("微软雅黑", 9, FontStyle.Bold);
                n0.ImageIndex = 0;
                tvMain.Nodes.Add(n0);
            }
        }

        /// <summary>
        /// 根据节点数据增加下级树节点
        /// </summary>
        /// <param name="o"></param>
        /// <param name="titem"></param>
        private TreeNode AddSlibingTreeNode(XmlNode o, IT2TagItem titem)
        {
            TreeNode rootNode = null;

            // 解析
            XmlElement e = (XmlElement)o;
            string valueType = e.GetAttribute("valueType");
            switch (valueType)
            {
                case "A":
                    {
                        rootNode = new TreeNode(e.GetAttribute("desc") + "  域号：" + titem.Tag.ToString() + ",请双击查看报文体");
                        rootNode.NodeFont = new Font("微软雅黑", 9, FontStyle.Bold);
                        rootNode.ImageIndex = 0;
                        rootNode.SelectedImageIndex = 0;

                        // 是否输出子项值
                        int nCount = titem.GetCount();
                        for (int i = 0; i < nCount; i++)
                        {
                            string item = titem.GetString(i);
                            TreeNode cNode = null;

                            XmlNode sibNode = o.SelectSingleNode(string.Format(@".//item[@value={0}]", i));
                            if (sibNode != null)
                            {
                                string itemDesc = ((XmlElement)sibNode).GetAttribute("desc");
                                // When the naming item has its own items, the one whose value
                                // equals this text adds its description, e.g. "1" becomes "1:desc
                                // ".
                                if (sibNode.HasChildNodes)
                                {
                                    // The text is quoted, with the quote that it does not hold.
                                    XmlNode subItemNode = sibNode.SelectSingleNode(string.Format(item.Contains("'") ? @".//item[@value=""{0}""]" : @".//item[@value='{0}']", item));
                                    if (subItemNode != null)
                                    {
                                        item += ":";
                                        item += ((XmlElement)subItemNode).GetAttribute("desc");
                                        item += " ";
                                    }

                                }
                                cNode = new TreeNode(itemDesc + ",值：" + item);
                            }
                            else
                            {
                                // With no item for index i, the child shows the index and value,
                                // e.g. "说明：值域2=abc".
                                StringBuilder msg = new StringBuilder();
                                msg.Append("说明：值域");
                                msg.Append(i);
                                msg.Append("=");
                                msg.Append(item);
                                cNode = new TreeNode(msg.ToString());
                            }
                            cNode.NodeFont = new Font("微软雅黑", 9, FontStyle.Regular);
                            cNode.ImageIndex = -1;
                            cNode.SelectedImageIndex = -1;

                            // 添加到树形控件上
                            rootNode.Nodes.Add(cNode);
                        }
                    }
                    break;
                case "2":
                    {
                        // int类型
                        string item = titem.GetInt(0).ToString();

                        // Without child items the bare number is shown.
                        if (o.HasChildNodes)
                        {
                            XmlNode itemNode;
                            itemNode = o.SelectSingleNode(string.Format(@".//item[@value={0}]", item));
                            if (itemNode != null)
                            {
                                item += ":";
                                item += ((XmlElement)itemNode).GetAttribute("desc");
                                item += " ";
                            }
                        }

                        rootNode = new TreeNode(e.GetAttribute("desc") + "  域号：" + titem.Tag.ToString() + ",值:" + item);
                        rootNode.NodeFont = new Font("微软雅黑", 9, FontStyle.Bold);
                        rootNode.ImageIndex = 0;
                        rootNode.SelectedImageIndex = 0;
                    }
                    break;
                case "1":
                    {
                        // byte类型
                        string str = titem.GetString(0);
                        rootNode = new TreeNode(e.GetAttribute("desc") + "  域号：" + titem.Tag.ToString() + ",值:" + str);
                        rootNode.NodeFont = new Font("微软雅黑", 9, FontStyle.Bold);
                        rootNode.ImageIndex = 0;
                        rootNode.SelectedImageIndex = 0;
                    }
                    break;
                default:

                    rootNode = new TreeNode(e.GetAttribute("desc") + "  域号：" + titem.Tag.ToString() + ",请双击查看报文体");

                    // 特殊处理值为byte类型
                    int nLength = titem.GetRawDataLen(0);
                    string tmpValue = "RawData,长度" + nLength.ToString();
                    TreeNode tmpNode = new TreeNode(tmpValue);
                    tmpNode.NodeFont = new Font("微软雅黑", 9, FontStyle.Regular);

                    rootNode.Nodes.Add(tmpNode);

                    rootNode.NodeFont = new Font("微软雅黑", 9, FontStyle.Bold);
                    rootNode.ImageIndex = 0;
                    rootNode.SelectedImageIndex = 0;
                    break;
            }

            return rootNode;
        }

        /// <summary>
        /// 加载XML配置文件
        /// </summary>
        private void LoadXMLConfigFile()
        {
            // Loads at most once; later calls reuse the loaded document until a failure sets it
            // back to null.
            if (_XmlDoc == null)
            {
                _XmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referred to by the file are not
                // fetched.
                _XmlDoc.XmlResolver = null;
                // A copy of the file beside the executable is used before the one embedded in the
                // assembly.
                if (File.Exists(Application.StartupPath + @"\SAPHesESBXMLConfig.xml"))
                {
                    _XmlDoc.Load(Application.StartupPath + @"\SAPHesESBXMLConfig.xml");
                }
                else
                {
                    string nameSpace = @"TORREBEX.Tools";
                    string fileName = nameSpace + ".Resource.SAPHesESBXMLConfig.xml";
                    // The embedded copy is read from the assembly loaded by this name; any failure
                    // here reaches the catch in ShowMessageTree.
                    Assembly asb = Assembly.Load(nameSpace);
                    using (Stream str = asb.GetManifestResourceStream(fileName))
                    {
                        _XmlDoc.Load(str);
                    }
                }
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshDataSet()
        {
            // Without a DataSet the count label and buttons keep what ResetControls set.
            if (_DataSet == null || _DataSet.Tables == null) return;

            tslSelectCount.Text = string.Format("共{0}个包", _DataSet.Tables.Count.ToString());
            // The count is kept as an int in Tag, where NextMsgBtn and LastMsgBtn read the last
            // page.
            tslSelectCount.Tag = _DataSet.Tables.Count;

            if (_DataSet.Tables.Count > 0)
            {
                selectMsgToolStripButton.Enabled = true;
                deleteMsgToolStripButton.Enabled = true;
                selectPackerToolStripButton.Enabled = true;
                deletePackerToolStripButton.Enabled = true;

                // Page numbers start at 1 and map to table index minus one.
                txtTableNum.Text = "1";
                ShowPackDataGrid(_DataSet.Tables[0]);
            }
            else
            {
                selectMsgToolStripButton.Enabled = false;
                deleteMsgToolStripButton.Enabled = false;
                selectPackerToolStripButton.Enabled = false;
                deletePackerToolStripButton.Enabled = false;
            }
        }


        /// <summary>
        /// 显示DataSet
        /// </summary>
        /// <param name="t"></param>
        private void ShowPackDataGrid(DataTable t)
        {
            // 配置显示
            DataTable dt = new DataTable();

            // 克隆表格列名
            foreach (DataColumn dc in t.Columns)
            {
                // Only the name is copied, so every new column takes the default string type.
                dt.Columns.Add(dc.ColumnName);
            }

            DataRow newRow = null;
            foreach (DataRow dr in t.Rows)
            {
                // 创建一行
                newRow = dt.NewRow();

                // 遍历列
                foreach (DataColumn dc in t.Columns)
                {
                    // The type is checked on the source column, since every column of the copy is
                    // text.
                    if (dc.DataType.FullName == "System.Byte[]")
                    {
                        // A null or DBNull cell counts as length 0, so a 120-byte package reads
                        // "标准包120,请双击查看报文体".
                        int length = (dr[dc] is byte[]) ? (dr[dc] as byte[]).Length : 0;
                        newRow[dc.ColumnName] = "标准包" + length.ToString() + ",请双击查看报文体";
                    }
                    else
                    {
                        newRow[dc.ColumnName] = dr[dc];
                    }
                }
                dt.Rows.Add(newRow);
            }

            // 显示
            this.dgBodyMessage.AutoGenerateColumns = true;
            // Generated columns take the copy's column names, which equal the source's; the
            // double-click handler relies on that to find the source column.
            this.dgBodyMessage.DataSource = dt;

            // No cell starts selected, so nothing appears in txtMessageRaw until a click.
            this.dgBodyMessage.CurrentCell = null;
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <param name="caption"></param>
        private void ShowDataSet(int rowIndex, int columnIndex, string caption)
        {
            // The page number is 1-based and is checked against the table count before it is
            // lowered to an index.
            int index = Convert.ToInt32(txtTableNum.Text);

            if (_DataSet == null || _DataSet.Tables == null || _DataSet.Tables.Count < index) return;

            index--;
            // The caption is the column name, which is the same in the copy and in the source.
            if (_DataSet.Tables[index].Columns[caption].DataType.FullName == "System.Byte[]")
            {
                byte[] binaryPackage = _DataSet.Tables[index].Rows[rowIndex][caption] as byte[];

                IT2UnPacker unp = null;
                System.Data.DataSet ds = null;
                try
                {
                    unp = new T2UnPacker(binaryPackage);
                    ds = unp.ToDataSet(null);
                }
                catch (Exception)
                {
                    // Column order is the same in grid, copy and source, so columnIndex names the
                    // right source column.
                    TORREBEX.Controls.MsgBoxUtility.ShowError(string.Format(@"‘{0}’不是标准格式的报文体，不能解包!", _DataSet.Tables[index].Columns[columnIndex].ColumnName));
                    return;
                }

                // 显示
                T2PackerForm frm = new T2PackerForm();
                frm.Caption = caption;
                frm.PackageDS = ds;
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// 重设各控件
        /// </summary>
        public void ReSetCtrl()
        {
            txtMessageLength.Value = "";
            txtBodyLength.Value = "";
            txtPacker.Value = "";

            txtMessageRaw.Text = "";

            tvMain.Nodes.Clear();

            tslSelectCount.Text = "";
            txtTableNum.Text = "";

            dgBodyMessage.DataSource = null;
            dgRawData.Rows.Clear();
        }

        #endregion

        #region 按钮控件事件处理
        /// <summary>
        /// 第一个包
        /// </summary>
        private void FirstMsgBtn(object sender, EventArgs e)
        {
            // With no DataSet the buttons do nothing; with one, they are enabled only when it
            // holds a table.
            if (_DataSet == null)
                return;

            txtTableNum.Text = "1";
            ShowPackDataGrid(_DataSet.Tables[0]);
        }

        /// <summary>
        /// 前一个包
        /// </summary>
        private void PrevMsgBtn(object sender, EventArgs e)
        {
            if (_DataSet == null)
                return;

            // Text that is not a number leaves the page as it is; a number past the last page steps
            // back to the last page.
            int nTableNum;
            // Page 1 or lower stays where it is: there is no page before the first.
            if (!int.TryParse(txtTableNum.Text, out nTableNum) || nTableNum <= 1)
                return;

            // Page 3 of 5 goes to 2 and shows Tables[1]; page 9 of 5 goes to min(8, 5) = 5 and
            // shows Tables[4].
            nTableNum = Math.Min(nTableNum - 1, _DataSet.Tables.Count);
            txtTableNum.Text = nTableNum.ToString();
            ShowPackDataGrid(_DataSet.Tables[nTableNum - 1]);
        }

        /// <summary>
        /// 后一个包
        /// </summary>
        private void NextMsgBtn(object sender, EventArgs e)
        {
            if (_DataSet == null)
                return;

            int nTableNum;
            if (!int.TryParse(txtTableNum.Text, out nTableNum))
                return;
            // A missing Tag converts to 0, which makes any page number too large and returns.
            int nMaxNum = Convert.ToInt32(tslSelectCount.Tag);
            // On or past the last page, nothing moves.
            if (nTableNum >= nMaxNum)
                return;

            // A number below the first page steps to the first page.
            nTableNum = Math.Max(nTableNum + 1, 1);
            txtTableNum.Text = nTableNum.ToString();
            ShowPackDataGrid(_DataSet.Tables[nTableNum - 1]);
        }

        /// <summary>
        /// 最后一个包
        /// </summary>
        private void LastMsgBtn(object sender, EventArgs e)
        {
            if (_DataSet == null)
                return;

            // Zero tables still write "0" into the page box before returning.
            int nMaxNum = Convert.ToInt32(tslSelectCount.Tag);
            txtTableNum.Text = nMaxNum.ToString();
            if (nMaxNum < 1)
                return;

            ShowPackDataGrid(_DataSet.Tables[nMaxNum - 1]);
        }

        private void numTextBox_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 文本复制到粘贴板
        /// </summary>
        private void btnCopyText(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects empty text, so only a non-empty selection is copied.
            if (txtMessageRaw.Text != null && txtMessageRaw.Text != "")
            {
                Clipboard.SetText(txtMessageRaw.Text);
            }
        }

        /// <summary>
        /// 显示所选行的文本
        /// </summary>
        private void dgBodyMessage_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            int colCount = ((DataGridView)sender).ColumnCount;
            StringBuilder strb = new StringBuilder();
            for (int i = 0; i < colCount; i++)
            {
                // A cell showing "-" adds nothing but its separator: values "A", "-", "7" give "A
                // 7".
                strb.Append(((DataGridView)sender).Rows[e.RowIndex].Cells[i].Value.ToString() == "-" ? "" :
                    ((DataGridView)sender).Rows[e.RowIndex].Cells[i].Value);
                strb.Append(" ");
            }

            // Removes the space after the last cell.
            if (strb.Length > 0) strb = strb.Remove(strb.Length - 1, 1);
            txtMessageRaw.Text = strb.ToString();
        }
      
        /// <summary>
        /// With this empty handler wired, the grid shows no error dialog and drops data errors.
        /// </summary>
        private void dgBodyMessage_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// 双击打开标准包
        /// </summary>
        private void dgBodyMessage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row or the row headers are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Generated columns take their DataPropertyName from the copy's column names, which
            // match the source table.
            string caption = ((DataGridView)sender).Columns[e.ColumnIndex].DataPropertyName;
            // The grid shows a copy of the table, perhaps sorted: its row's place in the copy is
            // the row's place in the source table.
            DataRow shownRow = ((DataRowView)((DataGridView)sender).Rows[e.RowIndex].DataBoundItem).Row;
            ShowDataSet(shownRow.Table.Rows.IndexOf(shownRow), e.ColumnIndex, caption);
        }

        private void dgBodyMessage_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells get no tooltip.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Cells that show the standard-package placeholder get the drill-down tooltip; a null
            // value counts as empty text.
            string cellValue = dgBodyMessage.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString() ?? "";

            if (cellValue.StartsWith("标准包"))
            {
                dgBodyMessage.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "双击打开标准包结构";
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Disposes the designer's component container, which owns the two binding navigators, then
        /// the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree beside the body grid and its navigator on the first tab, the
        /// hex grid on the second; it also wires the grid events, the copy button and the four page
        /// buttons to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(T2MsgTraceCtrl));
            this.splitMain = new TORREBEX.Controls.hsSplitContainer();
            this.pnlTree = new TORREBEX.Controls.hsPanel();
            this.tvMain = new System.Windows.Forms.TreeView();
            this.pnlBody = new TORREBEX.Controls.hsPanel();
            this.dgBodyMessage = new TORREBEX.Controls.hsDataGridView();
            this.pnlNavigator = new TORREBEX.Controls.hsPanel();
            this.bnBody = new System.Windows.Forms.BindingNavigator(this.components);
            this.tslSelectCount = new System.Windows.Forms.ToolStripLabel();
            this.tslTitle = new System.Windows.Forms.ToolStripLabel();
            this.selectMsgToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteMsgToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.txtTableNum = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectPackerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deletePackerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCommand = new TORREBEX.Controls.hsToolStripButton();
            this.pnlBodyInfo = new TORREBEX.Controls.hsPanel();
            this.pnlRawText = new TORREBEX.Controls.hsPanel();
            this.txtMessageRaw = new TORREBEX.Controls.hsTextBox();
            this.pnlCopy = new TORREBEX.Controls.hsPanel();
            this.btnCopy = new TORREBEX.Controls.hsButton();
            this.pnlPacker = new TORREBEX.Controls.hsPanel();
            this.txtPacker = new TORREBEX.Controls.hsLabelTextBox();
            this.pnlMain = new TORREBEX.Controls.hsPanel();
            this.tabMain = new TORREBEX.Controls.hsTabControlEx();
            this.tpMessage = new System.Windows.Forms.TabPage();
            this.pnlMessage = new TORREBEX.Controls.hsPanel();
            this.pnlTreeArea = new TORREBEX.Controls.hsPanel();
            this.pnlLength = new TORREBEX.Controls.hsPanel();
            this.txtMessageLength = new TORREBEX.Controls.hsLabelTextBox();
            this.txtBodyLength = new TORREBEX.Controls.hsLabelTextBox();
            this.tpRawData = new System.Windows.Forms.TabPage();
            this.pnlRawData = new TORREBEX.Controls.hsPanel();
            this.pnlRawGrid = new TORREBEX.Controls.hsPanel();
            this.dgRawData = new TORREBEX.Controls.hsDataGridView();
            this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPacket = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOldData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bnRawData = new System.Windows.Forms.BindingNavigator(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.pnlTree.SuspendLayout();
            this.pnlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBodyMessage)).BeginInit();
            this.pnlNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnBody)).BeginInit();
            this.bnBody.SuspendLayout();
            this.pnlBodyInfo.SuspendLayout();
            this.pnlRawText.SuspendLayout();
            this.pnlCopy.SuspendLayout();
            this.pnlPacker.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tpMessage.SuspendLayout();
            this.pnlMessage.SuspendLayout();
            this.pnlTreeArea.SuspendLayout();
            this.pnlLength.SuspendLayout();
            this.tpRawData.SuspendLayout();
            this.pnlRawData.SuspendLayout();
            this.pnlRawGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRawData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnRawData)).BeginInit();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.CustomTheme = false;
            resources.ApplyResources(this.splitMain, "splitMain");
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.pnlTree);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.pnlBody);
            this.splitMain.Panel2.Controls.Add(this.pnlNavigator);
            this.splitMain.Panel2.Controls.Add(this.pnlBodyInfo);
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.tvMain);
            resources.ApplyResources(this.pnlTree, "pnlTree");
            this.pnlTree.Name = "pnlTree";
            // 
            // tvMain
            // 
            resources.ApplyResources(this.tvMain, "tvMain");
            this.tvMain.BackColor = System.Drawing.Color.FromArgb(249, 247, 252);
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMain.ItemHeight = 23;
            this.tvMain.Name = "tvMain";
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.dgBodyMessage);
            resources.ApplyResources(this.pnlBody, "pnlBody");
            this.pnlBody.Name = "pnlBody";
            // 
            // dgBodyMessage
            // 
            this.dgBodyMessage.AllowUserToOrderColumns = false;
            this.dgBodyMessage.AllowUserToResizeColumns = false;
            this.dgBodyMessage.AlternatingBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.dgBodyMessage.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgBodyMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgBodyMessage.CellForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.dgBodyMessage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgBodyMessage.CustomTheme = false;
            resources.ApplyResources(this.dgBodyMessage, "dgBodyMessage");
            this.dgBodyMessage.EnableChangeSelectedRowOnScroll = false;
            this.dgBodyMessage.EnableShowRowNumber = true;
            this.dgBodyMessage.Name = "dgBodyMessage";
            this.dgBodyMessage.ReadOnly = true;
            this.dgBodyMessage.RowHeadersVisible = true;
            this.dgBodyMessage.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgBodyMessage.RowTemplate.Height = 23;
            this.dgBodyMessage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgBodyMessage.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBodyMessage_CellClick);
            this.dgBodyMessage.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBodyMessage_CellDoubleClick);
            this.dgBodyMessage.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBodyMessage_CellMouseEnter);
            this.dgBodyMessage.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgBodyMessage_DataError);
            // 
            // pnlNavigator
            // 
            this.pnlNavigator.Controls.Add(this.bnBody);
            resources.ApplyResources(this.pnlNavigator, "pnlNavigator");
            this.pnlNavigator.Name = "pnlNavigator";
            // 
            // bnBody
            // 
            this.bnBody.AddNewItem = null;
            this.bnBody.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.bnBody.CountItem = this.tslSelectCount;
            this.bnBody.DeleteItem = null;
            resources.ApplyResources(this.bnBody, "bnBody");
            this.bnBody.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bnBody.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tslTitle,
                this.selectMsgToolStripButton,
                this.deleteMsgToolStripButton,
                this.toolStripSeparator1,
                this.txtTableNum,
                this.tslSelectCount,
                this.toolStripSeparator2,
                this.selectPackerToolStripButton,
                this.deletePackerToolStripButton,
                this.toolStripSeparator3,
                this.tsbCommand});
            this.bnBody.MoveFirstItem = this.selectMsgToolStripButton;
            this.bnBody.MoveLastItem = this.deletePackerToolStripButton;
            this.bnBody.MoveNextItem = this.selectPackerToolStripButton;
            this.bnBody.MovePreviousItem = this.deleteMsgToolStripButton;
            this.bnBody.Name = "bnBody";
            this.bnBody.PositionItem = this.txtTableNum;
            this.bnBody.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tslSelectCount
            // 
            this.tslSelectCount.Name = "tslSelectCount";
            resources.ApplyResources(this.tslSelectCount, "tslSelectCount");
            // 
            // tslTitle
            // 
            this.tslTitle.Name = "tslTitle";
            resources.ApplyResources(this.tslTitle, "tslTitle");
            // 
            // selectMsgToolStripButton
            // 
            this.selectMsgToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.selectMsgToolStripButton, "selectMsgToolStripButton");
            this.selectMsgToolStripButton.Name = "selectMsgToolStripButton";
            this.selectMsgToolStripButton.Click += new System.EventHandler(this.FirstMsgBtn);
            // 
            // deleteMsgToolStripButton
            // 
            this.deleteMsgToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.deleteMsgToolStripButton, "deleteMsgToolStripButton");
            this.deleteMsgToolStripButton.Name = "deleteMsgToolStripButton";
            this.deleteMsgToolStripButton.Click += new System.EventHandler(this.PrevMsgBtn);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // txtTableNum
            // 
            resources.ApplyResources(this.txtTableNum, "txtTableNum");
            this.txtTableNum.Name = "txtTableNum";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // selectPackerToolStripButton
            // 
            this.selectPackerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.selectPackerToolStripButton, "selectPackerToolStripButton");
            this.selectPackerToolStripButton.Name = "selectPackerToolStripButton";
            this.selectPackerToolStripButton.Click += new System.EventHandler(this.NextMsgBtn);
            // 
            // deletePackerToolStripButton
            // 
            this.deletePackerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.deletePackerToolStripButton, "deletePackerToolStripButton");
            this.deletePackerToolStripButton.Name = "deletePackerToolStripButton";
            this.deletePackerToolStripButton.Click += new System.EventHandler(this.LastMsgBtn);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbCommand
            // 
            this.tsbCommand.CommandType = TORREBEX.Controls.HSButton_CommandType.Refresh;
            resources.ApplyResources(this.tsbCommand, "tsbCommand");
            this.tsbCommand.Name = "tsbCommand";
            // 
            // pnlBodyInfo
            // 
            this.pnlBodyInfo.Controls.Add(this.pnlRawText);
            this.pnlBodyInfo.Controls.Add(this.pnlCopy);
            this.pnlBodyInfo.Controls.Add(this.pnlPacker);
            this.pnlBodyInfo.CustomTheme = false;
            resources.ApplyResources(this.pnlBodyInfo, "pnlBodyInfo");
            this.pnlBodyInfo.Name = "pnlBodyInfo";
            // 
            // pnlRawText
            // 
            this.pnlRawText.Controls.Add(this.txtMessageRaw);
            resources.ApplyResources(this.pnlRawText, "pnlRawText");
            this.pnlRawText.Name = "pnlRawText";
            // 
            // txtMessageRaw
            // 
            this.txtMessageRaw.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.txtMessageRaw.CustomTheme = false;
            this.txtMessageRaw.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtMessageRaw, "txtMessageRaw");
            this.txtMessageRaw.Name = "txtMessageRaw";
            this.txtMessageRaw.ReadOnly = true;
            // 
            // pnlCopy
            // 
            this.pnlCopy.Controls.Add(this.btnCopy);
            resources.ApplyResources(this.pnlCopy, "pnlCopy");
            this.pnlCopy.Name = "pnlCopy";
            // 
            // btnCopy
            // 
            this.btnCopy.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCopy.Appearance.BackColorMouseDown = System.Drawing.Color.LightGray;
            this.btnCopy.Appearance.BackColorMouseHover = System.Drawing.Color.Gainsboro;
            this.btnCopy.Appearance.FilletStyle = TORREBEX.Controls.Helper.FilletStyle.All;
            this.btnCopy.Appearance.OuterBorderWidth = new System.Windows.Forms.Padding(1);
            this.btnCopy.Appearance.Radius = 1;
            this.btnCopy.CustomTheme = false;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopyText);
            // 
            // pnlPacker
            // 
            this.pnlPacker.Controls.Add(this.txtPacker);
            resources.ApplyResources(this.pnlPacker, "pnlPacker");
            this.pnlPacker.Name = "pnlPacker";
            // 
            // txtPacker
            // 
            this.txtPacker.CustomTheme = false;
            this.txtPacker.DisabledTextBoxBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtPacker, "txtPacker");
            this.txtPacker.Name = "txtPacker";
            this.txtPacker.ReadOnly = true;
            this.txtPacker.TextBoxBackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabMain);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpMessage);
            this.tabMain.Controls.Add(this.tpRawData);
            this.tabMain.CustomTheme = false;
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedBaseColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.tabMain.SelectedIndex = 0;
            // 
            // tpMessage
            // 
            this.tpMessage.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.tpMessage.Controls.Add(this.pnlMessage);
            resources.ApplyResources(this.tpMessage, "tpMessage");
            this.tpMessage.Name = "tpMessage";
            // 
            // pnlMessage
            // 
            this.pnlMessage.Controls.Add(this.pnlTreeArea);
            this.pnlMessage.Controls.Add(this.pnlLength);
            resources.ApplyResources(this.pnlMessage, "pnlMessage");
            this.pnlMessage.Name = "pnlMessage";
            // 
            // pnlTreeArea
            // 
            this.pnlTreeArea.Controls.Add(this.splitMain);
            resources.ApplyResources(this.pnlTreeArea, "pnlTreeArea");
            this.pnlTreeArea.Name = "pnlTreeArea";
            // 
            // pnlLength
            // 
            this.pnlLength.Controls.Add(this.txtMessageLength);
            this.pnlLength.Controls.Add(this.txtBodyLength);
            resources.ApplyResources(this.pnlLength, "pnlLength");
            this.pnlLength.Name = "pnlLength";
            // 
            // txtMessageLength
            // 
            this.txtMessageLength.CustomTheme = false;
            this.txtMessageLength.DisabledTextBoxBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtMessageLength, "txtMessageLength");
            this.txtMessageLength.Name = "txtMessageLength";
            this.txtMessageLength.ReadOnly = true;
            this.txtMessageLength.TextBoxBackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            // 
            // txtBodyLength
            // 
            this.txtBodyLength.CustomTheme = false;
            this.txtBodyLength.DisabledTextBoxBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtBodyLength, "txtBodyLength");
            this.txtBodyLength.Name = "txtBodyLength";
            this.txtBodyLength.ReadOnly = true;
            this.txtBodyLength.TextBoxBackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            // 
            // tpRawData
            // 
            this.tpRawData.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.tpRawData.Controls.Add(this.pnlRawData);
            resources.ApplyResources(this.tpRawData, "tpRawData");
            this.tpRawData.Name = "tpRawData";
            // 
            // pnlRawData
            // 
            this.pnlRawData.Controls.Add(this.pnlRawGrid);
            resources.ApplyResources(this.pnlRawData, "pnlRawData");
            this.pnlRawData.Name = "pnlRawData";
            // 
            // pnlRawGrid
            // 
            this.pnlRawGrid.Controls.Add(this.dgRawData);
            resources.ApplyResources(this.pnlRawGrid, "pnlRawGrid");
            this.pnlRawGrid.Name = "pnlRawGrid";
            // 
            // dgRawData
            // 
            this.dgRawData.AllowUserToResizeColumns = false;
            this.dgRawData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.dgRawData.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgRawData.CellForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            resources.ApplyResources(this.dgRawData, "dgRawData");
            this.dgRawData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRawData.ColumnHeadersVisible = false;
            this.dgRawData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colLocation,
                this.colPacket,
                this.colOldData});
            this.dgRawData.CustomTheme = false;
            this.dgRawData.Name = "dgRawData";
            this.dgRawData.ReadOnly = true;
            this.dgRawData.RowTemplate.Height = 23;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.Name = "colLocation";
            this.colLocation.ReadOnly = true;
            // 
            // colPacket
            // 
            resources.ApplyResources(this.colPacket, "colPacket");
            this.colPacket.Name = "colPacket";
            this.colPacket.ReadOnly = true;
            // 
            // colOldData
            // 
            resources.ApplyResources(this.colOldData, "colOldData");
            this.colOldData.Name = "colOldData";
            this.colOldData.ReadOnly = true;
            // 
            // bnRawData
            // 
            this.bnRawData.AccessibleRole = System.Windows.Forms.AccessibleRole.ButtonDropDown;
            this.bnRawData.AddNewItem = null;
            this.bnRawData.BackColor = System.Drawing.Color.FromArgb(230, 237, 247);
            this.bnRawData.CanOverflow = false;
            this.bnRawData.CountItem = null;
            this.bnRawData.DeleteItem = null;
            resources.ApplyResources(this.bnRawData, "bnRawData");
            this.bnRawData.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bnRawData.MoveFirstItem = null;
            this.bnRawData.MoveLastItem = null;
            this.bnRawData.MoveNextItem = null;
            this.bnRawData.MovePreviousItem = null;
            this.bnRawData.Name = "bnRawData";
            this.bnRawData.PositionItem = null;
            this.bnRawData.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // T2MsgTraceCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "T2MsgTraceCtrl";
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.pnlTree.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgBodyMessage)).EndInit();
            this.pnlNavigator.ResumeLayout(false);
            this.pnlNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnBody)).EndInit();
            this.bnBody.ResumeLayout(false);
            this.bnBody.PerformLayout();
            this.pnlBodyInfo.ResumeLayout(false);
            this.pnlRawText.ResumeLayout(false);
            this.pnlRawText.PerformLayout();
            this.pnlCopy.ResumeLayout(false);
            this.pnlPacker.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tpMessage.ResumeLayout(false);
            this.pnlMessage.ResumeLayout(false);
            this.pnlTreeArea.ResumeLayout(false);
            this.pnlLength.ResumeLayout(false);
            this.tpRawData.ResumeLayout(false);
            this.pnlRawData.ResumeLayout(false);
            this.pnlRawGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRawData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnRawData)).EndInit();
            this.ResumeLayout(false);
        }
    }


}
