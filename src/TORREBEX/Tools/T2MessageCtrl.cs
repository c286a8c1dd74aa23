/*
 * Shows one binary message in three views: a tree of its tags labelled from an XML description, a
 * paged grid of the tables unpacked from the message body, and a hex dump of the whole buffer.
 * Setting RawData drives everything: it resets the controls, hands the buffer to a reused message
 * object, then fills the tree, the table grid and the hex grid. The navigator buttons page through
 * _packageDataSet using the 1-based table number in txtPosition and the table count kept in
 * lbCount.Tag. _xmlDoc is loaded on first use and cached. Double-clicking a binary cell unpacks
 * that value again and shows it in a modal form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using TORREBEX.Communication;
using TORREBEX.Controls;

using TORREBEX.Controls.Helper;
using Localization;

namespace TORREBEX.Tools
{
    public partial class T2MessageCtrl : UserControl
    {
        #region 变量定义
        /// <summary>
        /// The buffer last given to RawData, returned unchanged by its getter.
        /// </summary>
        private byte[] _rawData;

        /// <summary>
        /// Created on the first non-null RawData and reused for every later message; each new
        /// buffer only replaces its MsgBuffer.
        /// </summary>
        private IT2ESBMessage _t2Msg = null;

        //存储报文的DataSet
        private DataSet _packageDataSet = null;

        //存储报文的XmlDocument,报文结构描述
        private XmlDocument _xmlDoc = null;

        //HEX报文的显示行
        private BindingList<RawDataView> _msgHexList;

        /// <summary>
        /// Backing list for the hex rows; it is cleared and refilled for each message rather than
        /// replaced.
        /// </summary>
        private List<RawDataView> _lstMsgHex;

        #endregion

        #region 构造函数

        public T2MessageCtrl()
        {
            InitializeComponent();

            // The list holds a single image, so index 0, which every tag node uses, is its only
            // valid icon.
            ImageList imgList = new ImageList();
            imgList.Images.Add(TORREBEX.Tools.Properties.Resources.TagFile);
            tvMsg.ImageList = imgList;
        }

        #endregion

        #region 函数定义

        /// <summary>
        /// 设置或获取原始的报文数据
        /// </summary>
        public byte[] RawData
        {
            get { return _rawData; }
            set
            {
                //设置报文之前，首先重置这个控件
                ResetMessage();

                // Stored after the reset, so the getter returns the new buffer even when it is
                // null.
                _rawData = value;

                // A null buffer leaves every view in the state ResetMessage gave it.
                if (_rawData == null)
                    return;

                // The first box shows the length of the whole buffer, the second only the length
                // of the body the message object extracts from it.
                txtFLLength.Value = _rawData.Length.ToString();

                if (this._t2Msg == null)
                    this._t2Msg = new T2ESBMessage();

                _t2Msg.MsgBuffer = _rawData;
                byte[] msgBody = _t2Msg.MsgBody;

                // An empty box means the message object found no body.
                txtMsgLength.Value = msgBody == null ? "" : msgBody.Length.ToString();

                // A description file that fails to load only shows an error inside
                // FillMessageTreeView, so the table and hex views are still filled afterwards.
                FillMessageTreeView();
                FillPackerStruct(_t2Msg);
                FillMessageHex(_rawData);
            }
        }

        /// <summary>
        /// 报文控制相关属性初始化方法
        /// </summary>
        private void ResetMessage()
        {
            // Clears the texts, the tree and both grids, disables the four navigator buttons and
            // shows a count of 0.
            txtFLLength.Value = "";
            txtMsgLength.Value = "";
            tVersion.Value = "";
            txtMsgField.Text = "";
            tvMsg.Nodes.Clear();

            dgMsgHeader.DataSource = null;
            btnPre.Enabled = false;
            btnNext.Enabled = false;
            btnFirst.Enabled = false;
            btnLast.Enabled = false;
            txtPosition.Text = "";
            lbCount.Text = string.Format(StringTable.GetString(21096), 0);
            dgMsgHex.Rows.Clear();
        }

        /// <summary>
        /// 填充HEX报文
        /// </summary>
        /// <param name="byData"></param>
        private void FillMessageHex(byte[] byData)
        {
            // Null input leaves the hex grid as ResetMessage left it.
            if (byData == null)
                return;

            // One dump line per started 16 bytes. For example, 20 bytes give 2 lines: offsets 0
            // and 16; 32 bytes give 2 lines too.
            int nLine = (byData.Length + 15) / 16;

            if (_lstMsgHex == null)
                _lstMsgHex = new List<RawDataView>();
            else
                _lstMsgHex.Clear();

            // The first row is a fixed heading made from table entries, not data, so data rows
            // start at row index 1.
            var hexLine = new RawDataView { Location = StringTable.GetString(21108) };
            hexLine.OXStr = StringTable.GetString(21118);
            hexLine.AsciiValue = "";
            _lstMsgHex.Add(hexLine);

            StringBuilder hexStr = new StringBuilder();
            StringBuilder AscllStr = new StringBuilder();
            for (int i = 0; i < nLine; i++)
            {
                hexStr.Clear();
                AscllStr.Clear();

                int j = 0;
                //一个字节为2个HEX数
                j = 16 * i;
                // Covers bytes 16*i to 16*i+15; the check below ends the last, partial line early,
                // so 20 bytes give a second line holding only bytes 16 to 19.
                for (; j < 16 * (i + 1); j++)
                {
                    if (j >= byData.Length)
                        break;

                    // Always two digits per byte, because GetHex pads values below 16 and values
                    // from 16 to 255 already have two.
                    hexStr.Append(GetHex(byData[j]));

                    //在第八个字节后面加上分隔符
                    if (j == 7 + 16 * i)
                    {
                        // After the eighth byte of a line (j equal to 16*i+7) a different
                        // separator goes into the hex text, and an extra marker goes into the text
                        // column further down.
                        hexStr.Append(StringTable.GetString(21222));
                    }
                    else
                        hexStr.Append(StringTable.GetString(258));

                    // Bytes below 32 are shown as entry 598; every other byte is cast straight to
                    // a char, so bytes above 127 appear as the character with that same code.
                    if (byData[j] >= 0 && byData[j] < 32)
                        AscllStr.Append(StringTable.GetString(598));
                    else
                        AscllStr.Append((char)byData[j]);

                    if (j == 7 + 16 * i)
                    {
                        AscllStr.Append(StringTable.GetString(21234));
                    }
                }

                // Drops the last character, which is the separator appended after the line's final
                // byte; this assumes that separator is one character long.
                if (hexStr.Length > 0)
                    hexStr = hexStr.Remove(hexStr.Length - 1, 1);

                var hexMsg = new RawDataView { Location = GetHex(16 * i).PadLeft(8, '0') };

                hexMsg.OXStr = hexStr.ToString();
                hexMsg.AsciiValue = AscllStr.ToString();

                _lstMsgHex.Add(hexMsg);
            }

            // BindingList wraps the list it is given instead of copying it, so once created it
            // keeps showing the cleared and refilled _lstMsgHex.
            if (_msgHexList == null)
            {
                _msgHexList = new BindingList<RawDataView>(_lstMsgHex);
            }

            // Rows are added by hand rather than by binding; each row's three cells are created
            // from the grid's own columns.
            dgMsgHex.Rows.Clear();

            foreach (var hexItem in _msgHexList)
            {
                var dgRow = new DataGridViewRow();

                dgRow.CreateCells(dgMsgHex, hexItem.Location, hexItem.OXStr,
                                  hexItem.AsciiValue);
                dgMsgHex.Rows.Add(dgRow);
            }
        }

        /// <summary>
        /// 将10进制转换为16进制表示
        /// </summary>
        /// <param name="iTenNumber"></param>
        /// <returns></returns>
        private string GetHex(int iTenNumber)
        {
            // Turns a non-negative number into hexadecimal digits without leading zeros, except
            // that values below 16 are padded to two digits.
            string strHex = "";

            if (iTenNumber < 16)
            {
                // For example 5 becomes "5" and then "05".
                strHex = Ten2Hex(iTenNumber);
                strHex = strHex.PadLeft(2, '0');
            }
            else
            {
                int div;
                // Counts the digits after the leading one: 256 divides to 16 and then to 1, so n
                // is 2.
                int n = 0;
                int i = iTenNumber;
                //先确定是几位数
                while (i >= 16)
                {
                    n++;
                    i = i / 16;
                }

                string[] s = new string[n];
                int k = 0;
                // Collects the low digits, least significant first, and stops when the quotient
                // drops below 16; that quotient is left in iTenNumber as the leading digit.
                do {
                    div = iTenNumber / 16;
                    s[k++] = Ten2Hex(iTenNumber % 16);

                    iTenNumber = div;
                } while (div >= 16);

                // Leading digit first, then the stored digits in reverse. Traced for 256: s holds
                // "0" and "0", iTenNumber ends at 1, and the result is "100".
                strHex = Ten2Hex(iTenNumber);

                for (int l = s.Length - 1; l >= 0; l--)
                    strHex += s[l];
            }

            return strHex;
        }

        /// <summary>
        /// Maps one value from 0 to 15 to a digit; 10 to 15 come from table entries, smaller values
        /// from ToString. Callers only pass a remainder of 16 or a value below 16.
        /// </summary>
        private string Ten2Hex(int iTenNumber)
        {
            string strChar = "";
            switch (iTenNumber)
            {
                case 10:
                    strChar = StringTable.GetString(21244);
                    break;
                case 11:
                    strChar = StringTable.GetString(21250);
                    break;
                case 12:
                    strChar = StringTable.GetString(21256);
                    break;
                case 13:
                    strChar = StringTable.GetString(21262);
                    break;
                case 14:
                    strChar = StringTable.GetString(21268);
                    break;
                case 15:
                    strChar = StringTable.GetString(21274);
                    break;
                default:
                    strChar = iTenNumber.ToString();
                    break;
            }

            return strChar;
        }

        /// <summary>
        /// 填充报文结构的XML
        /// </summary>
        /// <param name="t2Msg"></param>
        private void FillPackerStruct(IT2ESBMessage t2Msg)
        {
            // Without a message object there is nothing to unpack, and the table grid keeps its
            // reset state.
            if (t2Msg == null)
                return;
            IT2UnPacker unPacker = null;

            try
            {
                // The unpacker is built even when MsgBody is null; the version box is only filled
                // when a body exists.
                unPacker = new T2UnPacker(t2Msg.MsgBody);

                if (t2Msg.MsgBody != null)
                {
                    //解包报文的时候添加V1的判断
                    if(unPacker.PackerVersion == 1)
                        tVersion.Value = StringTable.GetString(21280);
                    else
                        tVersion.Value = StringTable.GetString(21288);
                }

                // Replaces the shared data set that the navigator buttons and OpenInnerPackage
                // read; FillStructDataGrid then shows its first table.
                _packageDataSet = unPacker.ToDataSet(null);

                FillStructDataGrid();
            }
            catch (T2EsbMessageException)
            {
                MsgBoxUtility.ShowError(StringTable.GetString(21296));
            }
            catch (T2UnPackerException)
            {
                MsgBoxUtility.ShowError(StringTable.GetString(21318));
            }
        }

        /// <summary>
        /// 添加报文的图形显示
        /// </summary>
        private void FillMessageTreeView()
        {
            // Cleared first so the tree never mixes tags from two messages.
            tvMsg.Nodes.Clear();

            if (_t2Msg == null)
                return;

            try
            {
                LoadXMLDocument();
            }
            catch (Exception ex)
            {
                // The half-loaded document is dropped, so the next message tries the load again.
                _xmlDoc = null;
                MsgBoxUtility.ShowError(string.Format(StringTable.GetString(21342), ex.Message));
                return;
            }

            IT2TagItem tagItem = null;

            // BeginTour restarts the walk, and GetItem(true) hands back one tag item at a time
            // until it returns null.
            _t2Msg.BeginTour();
            while ((tagItem = _t2Msg.GetItem(true)) != null)
            {
                int tag = tagItem.Tag;

                // Items the walk returns whose tag the message does not report as present get no
                // node.
                if (!_t2Msg.IsExist(tag))
                    continue;

                // The XPath from entry 21390, filled with the tag number, picks that tag's
                // description element.
                XmlNode node = _xmlDoc.SelectSingleNode(string.Format(StringTable.GetString(21390), tag));

                TreeNode tNode = null;
                if (node != null)
                    tNode = GetTreeNode(node, tagItem);
                else
                {
                    // A tag with no description still gets a node built from its number and first
                    // value, in the same bold font and icon.
                    tNode = new TreeNode(StringTable.GetString(5262) + tag.ToString() + StringTable.GetString(21432) + tagItem.GetString(0));
                    tNode.NodeFont = new Font(StringTable.GetString(21444), 9, FontStyle.Bold);
                    tNode.ImageIndex = 0;
                    tNode.SelectedImageIndex = 0;
                }

                tvMsg.Nodes.Add(tNode);
            }
        }

        /// <summary>
        /// 根据报文描述文件中的节点生成Tag的树节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="tagItem"></param>
        /// <returns></returns>
        private TreeNode GetTreeNode(XmlNode node, IT2TagItem tagItem)
        {
            // The element's type attribute picks one of four layouts, and its name attribute
            // (entry 21482) gives the caption.
            TreeNode tNode = null;
            XmlElement element = (XmlElement)node;
            string type = element.GetAttribute(StringTable.GetString(21452));

            // This layout holds several values: the tag node gets one child per value, GetCount of
            // them.
            if (type == StringTable.GetString(21244))
            {
                tNode = new TreeNode(element.GetAttribute(StringTable.GetString(21482)) + StringTable.GetString(5262) + tagItem.Tag.ToString() + StringTable.GetString(5268));
                tNode.NodeFont = new Font(StringTable.GetString(21444), 9, FontStyle.Bold);
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;

                int count = tagItem.GetCount();
                for (int n = 0; n < count; n++)
                {
                    string value = tagItem.GetString(n);
                    TreeNode childNode = null;

                    // Fields are described by position, so the XPath is filled with the value
                    // index n.
                    XmlNode fieldNode = node.SelectSingleNode(string.Format(StringTable.GetString(21508), n));
                    if (fieldNode != null)
                    {
                        string fieldName = ((XmlElement)fieldNode).GetAttribute(StringTable.GetString(21482));
                        // Child elements of a field map raw values to names; a matching name is
                        // appended between entries 21626 and 21632.
                        if (fieldNode.HasChildNodes)
                        {
                            XmlNode valueNode = fieldNode.SelectSingleNode(string.Format(StringTable.GetString(21558), value));
                            if (valueNode != null)
                            {
                                value += StringTable.GetString(21626);
                                value += ((XmlElement)valueNode).GetAttribute(StringTable.GetString(21482));
                                value += StringTable.GetString(21632);
                            }
                        }

                        childNode = new TreeNode(fieldName + StringTable.GetString(21638) + value);
                    }
                    else
                    {
                        // A position the description does not cover is labelled with its index and
                        // raw value.
                        StringBuilder sb = new StringBuilder();
                        sb.Append(StringTable.GetString(21648));
                        sb.Append(n);
                        sb.Append(StringTable.GetString(21658));
                        sb.Append(value);
                        childNode = new TreeNode(sb.ToString());
                    }

                    childNode.NodeFont = new Font(StringTable.GetString(21444), 9, FontStyle.Regular);
                    childNode.ImageIndex = -1;
                    childNode.SelectedImageIndex = -1;
                    tNode.Nodes.Add(childNode);
                }
            }
            else if (type == StringTable.GetString(21464))
            {
                // Read as an integer, so a stored 3 becomes "3" and that text is what the value
                // lookup below matches.
                string value = tagItem.GetInt(0).ToString();
                if (node.HasChildNodes)
                {
                    XmlNode valueNode = node.SelectSingleNode(string.Format(StringTable.GetString(21668), value));
                    if (valueNode != null)
                    {
                        value += StringTable.GetString(21626);
                        value += ((XmlElement)valueNode).GetAttribute(StringTable.GetString(21482));
                        value += StringTable.GetString(21632);
                    }
                }

                tNode = new TreeNode(element.GetAttribute(StringTable.GetString(21482)) + StringTable.GetString(5262) + tagItem.Tag.ToString() + StringTable.GetString(21432) + value);
                tNode.NodeFont = new Font(StringTable.GetString(21444), 9, FontStyle.Bold);
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
            }
            else if (type == StringTable.GetString(21470))
            {
                // Shown as the first string value with no name lookup.
                string value = tagItem.GetString(0);

                tNode = new TreeNode(element.GetAttribute(StringTable.GetString(21482)) + StringTable.GetString(5262) + tagItem.Tag.ToString() + StringTable.GetString(21432) + value);
                tNode.NodeFont = new Font(StringTable.GetString(21444), 9, FontStyle.Bold);
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
            }
            else if (type == StringTable.GetString(21476))
            {
                // Binary content is not shown in the tree, only its length, in a child node.
                tNode = new TreeNode(element.GetAttribute(StringTable.GetString(21482)) + StringTable.GetString(5262) + tagItem.Tag.ToString() + StringTable.GetString(5268));

                int length = tagItem.GetRawDataLen(0);
                string lengthText = StringTable.GetString(21738) + length.ToString();
                TreeNode lengthNode = new TreeNode(lengthText);
                lengthNode.NodeFont = new Font(StringTable.GetString(21444), 9, FontStyle.Regular);
                tNode.Nodes.Add(lengthNode);

                tNode.NodeFont = new Font(StringTable.GetString(21444), 9, FontStyle.Bold);
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
            }

            // A type that matches none of the four layouts gives null.
            return tNode;
        }

        /// <summary>
        /// 加载报文的描述文件
        /// </summary>
        private void LoadXMLDocument()
        {
            // Loaded once and cached for the lifetime of the control; a failed load is tried again
            // with the next message.
            if (_xmlDoc == null)
            {
                _xmlDoc = new XmlDocument();
                // Without a resolver, external DTDs or entities the document names are not fetched
                // while loading.
                _xmlDoc.XmlResolver = null;

                //先查找当前目录下的报文描述文件，
                //如果没有，再从程序集的资源中获取
                if (File.Exists(Application.StartupPath + StringTable.GetString(21774)))
                {
                    _xmlDoc.Load(Application.StartupPath + StringTable.GetString(21774));
                }
                else
                {
                    //添加从Resource资源文件中获取
                    string strAssemblyName = StringTable.GetString(21802);
                    // The resource name is the assembly name followed by the suffix from entry
                    // 21828.
                    string strResName = strAssemblyName + StringTable.GetString(21828);

                    // If the assembly or the load fails, the exception goes up to
                    // FillMessageTreeView, which reports it and drops _xmlDoc.
                    Assembly assembly = Assembly.Load(strAssemblyName);
                    using (Stream stream = assembly.GetManifestResourceStream(strResName))
                    {
                        _xmlDoc.Load(stream);
                    }
                }
            }
        }

        private void FillStructDataGrid()
        {
            // Leaves the grid and the navigator as ResetMessage left them.
            if (_packageDataSet == null || _packageDataSet.Tables == null)
                return;

            lbCount.Text = string.Format(StringTable.GetString(21096), _packageDataSet.Tables.Count.ToString());
            // The count is also kept as a number in Tag, which btnNext_Click and btnLast_Click
            // read as the upper bound for paging.
            lbCount.Tag = _packageDataSet.Tables.Count;

            if (_packageDataSet.Tables.Count > 0)
            {
                btnFirst.Enabled = true;
                btnPre.Enabled = true;
                btnNext.Enabled = true;
                btnLast.Enabled = true;

                // The same entry btnFirst_Click writes when it shows table 0; the paging handlers
                // parse this text as a 1-based table number.
                txtPosition.Text = StringTable.GetString(14848);

                DisplayDataGrid(_packageDataSet.Tables[0]);
            }
            else
            {
                // With no tables every navigator button stays disabled.
                btnFirst.Enabled = false;
                btnPre.Enabled = false;
                btnNext.Enabled = false;
                btnLast.Enabled = false;
            }
        }

        /// <summary>
        /// 将List中的DataTable项目提取出来显示出来
        /// </summary>
        /// <param name="tableOrigin"></param>
        private void DisplayDataGrid(DataTable tableOrigin)
        {
            // The grid shows a copy rather than the unpacked table so binary columns can be shown
            // as text; Columns.Add with only a name creates string columns.
            DataTable tableNew = new DataTable();

            foreach (DataColumn col in tableOrigin.Columns)
            {
                tableNew.Columns.Add(col.ColumnName);
            }

            DataRow rowNew = null;
            foreach (DataRow row in tableOrigin.Rows)
            {
                rowNew = tableNew.NewRow();
                foreach (DataColumn column in tableOrigin.Columns)
                {
                    // Binary columns are recognised by the type name in entry 21866, the same test
                    // OpenInnerPackage uses before reading a value as byte[].
                    if (column.DataType.FullName == StringTable.GetString(21866))
                    {
                        // A value that is not a byte array counts as length 0; a 12-byte value is
                        // shown as entry 21896, "12" and entry 5268.
                        int length = (row[column] is byte[]) ? (row[column] as byte[]).Length : 0;

                        rowNew[column.ColumnName] = StringTable.GetString(21896) + length.ToString() + StringTable.GetString(5268);
                    }
                    else
                    {
                        // Other values are copied over and stored as text by the string column.
                        rowNew[column.ColumnName] = row[column];
                    }
                }

                // Rows go in source order, which lets the double-click handler map a shown row
                // back to its source row by position.
                tableNew.Rows.Add(rowNew);
            }

            dgMsgHeader.AutoGenerateColumns = true;

            //将Table应用到DataGridView中
            dgMsgHeader.DataSource = tableNew;
            // The newly shown table starts with no cell selected.
            dgMsgHeader.CurrentCell = null;
        }

        /// <summary>
        /// 解包二进制类型的字段并在窗口中显示
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <param name="fieldName"></param>
        private void OpenInnerPackage(int rowIndex, int colIndex, string fieldName)
        {
            // txtPosition must hold the 1-based number of the shown table, as the navigator
            // handlers keep it.
            int index = Convert.ToInt32(txtPosition.Text);

            //检测各项传入参数是否正确
            if (_packageDataSet == null || _packageDataSet.Tables == null ||
                _packageDataSet.Tables.Count < index)
                return;

            // Converts to a 0-based index: "2" selects Tables[1].
            index -= 1;

            //如果是二进制类型的字段
            if (_packageDataSet.Tables[index].Columns[fieldName].DataType.FullName == StringTable.GetString(21866))
            {
                //取出指定字段中的Byte[]值
                byte[] byData = _packageDataSet.Tables[index].Rows[rowIndex][fieldName] as byte[];

                //解包报文，，调用解包报文的控件
                IT2UnPacker unPacker = null;
                // Only binary columns are unpacked; a double-click on any other column does
                // nothing.
                DataSet packageDS = null;

                try
                {
                    // Any failure while unpacking shows an error naming the column at colIndex and
                    // opens no form; colIndex is used only for that message.
                    unPacker = new T2UnPacker(byData);
                    packageDS = unPacker.ToDataSet(null);
                }
                catch (Exception)
                {
                    MsgBoxUtility.ShowError(string.Format(StringTable.GetString(21924), _packageDataSet.Tables[index].Columns[colIndex].ColumnName));
                    return;
                }

                T2PackerForm frm = new T2PackerForm();
                frm.Caption = fieldName;
                frm.PackageDS = packageDS;
                // Modal; the form is disposed by hand after it closes, since a form shown with
                // ShowDialog is not disposed on closing.
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// 初始化报文信息和报文msg控件
        /// </summary>
        public void ReSetCtrl()
        {
            // Clears the same views as ResetMessage but shows the fixed count text from entry
            // 21954 and leaves RawData untouched.
            txtFLLength.Value = "";
            txtMsgLength.Value = "";
            tVersion.Value = "";
            txtMsgField.Text = "";
            tvMsg.Nodes.Clear();
            lbCount.Text = StringTable.GetString(21954);
            txtPosition.Text = "";
            btnPre.Enabled = false;
            btnNext.Enabled = false;
            btnFirst.Enabled = false;
            btnLast.Enabled = false;
            dgMsgHeader.DataSource = null;
            dgMsgHex.Rows.Clear();
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// Shows table 0 and sets the position text to match it.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (_packageDataSet != null)
            {
                txtPosition.Text = StringTable.GetString(14848);
                DisplayDataGrid(_packageDataSet.Tables[0]);
            }
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            if (_packageDataSet != null)
            {
                // Stops at the first table; from position 3 the next step is 2, which shows
                // Tables[1].
                int nPosition = Convert.ToInt32(txtPosition.Text);

                if (nPosition <= 1)
                    return;

                nPosition--;
                txtPosition.Text = nPosition.ToString();

                DisplayDataGrid(_packageDataSet.Tables[nPosition - 1]);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_packageDataSet != null)
            {
                // The upper bound is the table count FillStructDataGrid stored in lbCount.Tag.
                int nPosition = Convert.ToInt32(txtPosition.Text);
                int nCountParam = Convert.ToInt32(lbCount.Tag);

                if (nPosition >= nCountParam)
                    return;

                nPosition++;
                txtPosition.Text = nPosition.ToString();

                DisplayDataGrid(_packageDataSet.Tables[nPosition - 1]);
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            if (_packageDataSet != null)
            {
                // The position text is set to the count before the check, so with no tables it
                // reads 0 and nothing is shown.
                int iMaxCount = Convert.ToInt32(lbCount.Tag);
                txtPosition.Text = iMaxCount.ToString();

                if (iMaxCount < 1)
                    return;

                DisplayDataGrid(_packageDataSet.Tables[iMaxCount - 1]);
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects null or empty text, so an empty field box copies nothing.
            if (txtMsgField.Text != null && txtMsgField.Text != "")
            {
                Clipboard.SetText(txtMsgField.Text);
            }
        }

        /// <summary>
        /// Fills txtMsgField with every cell of the clicked row so the copy button can put the
        /// whole row on the clipboard.
        /// </summary>
        private void dgMsgHeader_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //如果select是某一行，则将这一行的值赋到文本框中
            if (e.RowIndex < 0)
                return;

            // Clicks on a column header have row index -1 and were already turned away above.
            int pos = ((DataGridView)sender).ColumnCount;

            StringBuilder sb = new StringBuilder();
            for (int i = 0;i < pos;++i)
            {
                // A cell whose text equals entry 21960 contributes an empty string.
                sb.Append(((DataGridView)sender).Rows[e.RowIndex].Cells[i].Value.ToString() == StringTable.GetString(21960) ? "" : ((DataGridView)sender).Rows[e.RowIndex].Cells[i].Value
                    );
                // A separator follows every cell, including the last one.
                sb.Append(StringTable.GetString(21966));
            }

            // Drops that final separator; this assumes it is one character long.
            if (sb.Length > 0) sb = sb.Remove(sb.Length - 1, 1);
            txtMsgField.Text = sb.ToString();
        }

        /// <summary>
        /// Having any handler stops the grid from showing its own dialog for data errors; this one
        /// ignores them.
        /// </summary>
        private void dgMsgHeader_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// 双击一个单元格时的相应动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells have negative indexes and hold no data.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // The bound column's DataPropertyName equals the DataTable column name, which
            // OpenInnerPackage uses for lookup.
            string fieldName = ((DataGridView)sender).Columns[e.ColumnIndex].DataPropertyName;
            // The grid shows a copy of the table, perhaps sorted: its row's place in the copy is
            // the row's place in the source table.
            DataRow shownRow = ((DataRowView)((DataGridView)sender).Rows[e.RowIndex].DataBoundItem).Row;

            OpenInnerPackage(shownRow.Table.Rows.IndexOf(shownRow), e.ColumnIndex, fieldName);
        }

        #endregion
    }
}
