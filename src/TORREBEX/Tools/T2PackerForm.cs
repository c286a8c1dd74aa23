/*
 * Shows a DataSet one table at a time in a read-only grid, with toolstrip buttons that step
 * through the tables. Setting PackageDS calls ShowPackage, which stores the table count in
 * bdRecord and binds the first table. After that, bdPos holds the current 1-based table position
 * as text, and every move rebinds the grid through BindingCurrentTable. Byte-array cells appear as
 * length placeholders, and double-clicking one unpacks its bytes with T2UnPacker into another
 * instance of this form, shown modally, so nested packages open layer by layer. Clicking a cell
 * puts its whole row, joined with '^', into TagTextBox, from which btnCopy copies it to the
 * clipboard.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using TORREBEX.Communication;
using TORREBEX.Controls;

namespace TORREBEX.Tools
{
    public partial class T2PackerForm : Controls.ThemeForm.FormBase.ThemeForm
    {
        private string m_cCaption;
        private DataSet m_cPackageDS;

        public T2PackerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting a DataSet rebinds the grid at once to its first table; a null value leaves the
        /// grid and navigator as they were.
        /// </summary>
        public DataSet PackageDS
        {
            set
            {
                m_cPackageDS = value;
                ShowPackage();
            }
            get
            {
                return m_cPackageDS;
            }
        }

        public string Caption
        {
            set
            {
                m_cCaption = value;
                this.Text = m_cCaption;
            }
        }

        #region private methods

        private void ShowPackage()
        {
            if (m_cPackageDS == null || m_cPackageDS.Tables == null)
                return;

            bdRecord.Text = m_cPackageDS.Tables.Count.ToString();
            // The count is also kept as an int in Tag, because the next and last buttons read it
            // from there rather than parsing the label.
            bdRecord.Tag = m_cPackageDS.Tables.Count;

            if (m_cPackageDS.Tables.Count > 0)
            {
                moveFirstToolStripButton.Enabled = true;
                movePreviousToolStripButton.Enabled = true;
                moveNextToolStripButton.Enabled = true;
                moveLastToolStripButton.Enabled = true;

                // Positions in bdPos are 1-based; the table index is the position minus one.
                bdPos.Text = "1";
                BindingCurrentTable(m_cPackageDS.Tables[0]);
            }
            else
            {
                moveFirstToolStripButton.Enabled = false;
                movePreviousToolStripButton.Enabled = false;
                moveNextToolStripButton.Enabled = false;
                moveLastToolStripButton.Enabled = false;
            }
        }

        private void BindingCurrentTable(DataTable dt)
        {
            // The grid binds to a copy, not the source table; columns added by name alone take the
            // string type, so a byte-array column can hold a text placeholder in the copy.
            DataTable bindingTable = new DataTable();
            DataRow Row;

            //build new table structure
            foreach (DataColumn dc in dt.Columns)
            {
                bindingTable.Columns.Add(dc.ColumnName);
            }

            //copy data content
            Row = null;
            foreach (DataRow oldrow in dt.Rows)
            {
                Row = bindingTable.NewRow();

                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.DataType.FullName == "System.Byte[]")
                    {
                        // A null or DBNull value in a byte-array column is not a byte[], so it
                        // shows as '<Binary File:0>'; a 16-byte value shows '<Binary File:16>'.
                        int iLength = oldrow[dc] is byte[] ? (oldrow[dc] as byte[]).Length : 0;
                        Row[dc.ColumnName] = "<Binary File:" + iLength.ToString() + ">";
                    }
                    else
                        Row[dc.ColumnName] = oldrow[dc];
                }
                bindingTable.Rows.Add(Row);
            }

            MainDataGridView.AutoGenerateColumns = true;
            MainDataGridView.DataSource = bindingTable;
            // Clearing the current cell leaves no cell highlighted after each rebind.
            MainDataGridView.CurrentCell = null;
        }

        private void OpenInnerPackage(int num, int colnum, string colname)
        {
            // bdPos holds the 1-based position of the table on screen; it is checked against the
            // table count before it becomes a 0-based index.
            int iIndex = Convert.ToInt32(bdPos.Text);

            //IMPORTANT : make sure the current package has been loaded
            if (m_cPackageDS == null || m_cPackageDS.Tables == null || m_cPackageDS.Tables.Count < iIndex)
                return;

            iIndex--;
            //IMPORTANT : only load pack buffer
            if (m_cPackageDS.Tables[iIndex].Columns[colname].DataType.FullName == "System.Byte[]")
            {
                // num is the row's index in the source table, so this reads the original bytes
                // rather than the placeholder text shown in the grid.
                byte[] dataContent = m_cPackageDS.Tables[iIndex].Rows[num][colname] as byte[];

                IT2UnPacker t2_unpacker = null;
                DataSet packageds = null;
                try
                {
                    t2_unpacker = new T2UnPacker(dataContent);
                    // Any failure while building or unpacking is reported with the column's name
                    // and the exception text, and no nested form opens.
                    packageds = t2_unpacker.ToDataSet(null);
                }
                catch (Exception ex)
                {
                    MsgBoxUtility.ShowError(
                        string.Format("解开[{0}]含T2报文,{1}", m_cPackageDS.Tables[iIndex].Columns[colnum].ColumnName, ex.Message));
                    return;
                }

                // The nested form is modal and is disposed once closed; since it is the same form,
                // its own double-clicks can open deeper packages.
                T2PackerForm form = new T2PackerForm();
                form.Caption = colname;
                form.PackageDS = packageds;
                form.ShowDialog();
                form.Dispose();
            }
        }

        #endregion


        #region control event

        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Builds the whole row, not just the clicked cell: values 'A', '12', 'x' give 'A^12^x'
            // once the trailing '^' is removed, and a null value adds nothing between its
            // separators.
            int number = (sender as DataGridView).ColumnCount;
            StringBuilder tempStr = new StringBuilder();
            for (int i = 0; i < number; i++)
            {
                tempStr.Append((sender as DataGridView).Rows[e.RowIndex].Cells[i].Value);
                tempStr.Append("^");
            }
            if (tempStr.Length > 0)
                tempStr = tempStr.Remove(tempStr.Length - 1, 1);

            TagTextBox.Text = tempStr.ToString();
        }

        private void MainDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // DataPropertyName is the bound column name, which the copy shares with the source
            // table.
            string columename = (sender as DataGridView).Columns[e.ColumnIndex].DataPropertyName;
            // The grid shows a copy of the table, perhaps sorted: its row's place in the copy is
            // the row's place in the source table.
            DataRow shownRow = ((DataRowView)(sender as DataGridView).Rows[e.RowIndex].DataBoundItem).Row;
            OpenInnerPackage(shownRow.Table.Rows.IndexOf(shownRow), e.ColumnIndex, columename);
        }

        /// <summary>
        /// Handling this event, even with an empty body, keeps the grid from showing its default
        /// error dialog for bad cell values.
        /// </summary>
        private void MainDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void moveFirstToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_cPackageDS != null)
            {
                bdPos.Text = "1";
                BindingCurrentTable(m_cPackageDS.Tables[0]);
            }
        }

        private void movePreviousToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_cPackageDS != null)
            {
                // Stops at the first table; from position 3 the text becomes '2' and Tables[1] is
                // bound.
                int iPos = Convert.ToInt32(bdPos.Text);
                if (iPos <= 1)
                    return;

                iPos--;
                bdPos.Text = iPos.ToString();
                BindingCurrentTable(m_cPackageDS.Tables[iPos - 1]);
            }
        }

        private void moveNextToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_cPackageDS != null)
            {
                int iPos = Convert.ToInt32(bdPos.Text);
                // bdRecord.Tag holds the table count set by ShowPackage; from position 4 of 5 the
                // move gives '5' and binds Tables[4].
                int iCount = Convert.ToInt32(bdRecord.Tag);
                if (iPos >= iCount)
                    return;

                iPos++;
                bdPos.Text = iPos.ToString();
                BindingCurrentTable(m_cPackageDS.Tables[iPos - 1]);
            }
        }

        private void moveLastToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_cPackageDS != null)
            {
                // The position text is set before the empty check, so with no tables it reads '0'
                // and nothing is bound.
                int iCount = Convert.ToInt32(bdRecord.Tag);
                bdPos.Text = iCount.ToString();

                if (iCount < 1)
                    return;
                BindingCurrentTable(m_cPackageDS.Tables[iCount - 1]);
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {

        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects null or empty text, so this check keeps an empty row
            // string from reaching it.
            if (TagTextBox.Text != null && TagTextBox.Text != "")
            {
                Clipboard.SetText(TagTextBox.Text);
            }
        }

        private void T2PackerForm_Activated(object sender, EventArgs e)
        {
            // Clears the cell the grid selects when the form becomes active, matching the state
            // after each rebind.
            this.MainDataGridView.CurrentCell = null;
        }
        #endregion

    }
}
