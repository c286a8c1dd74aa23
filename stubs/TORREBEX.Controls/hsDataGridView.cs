// Stand-in for the maker's themed grid (TORREBEX.Controls), which can't be had: a DataGridView
// with alternating row colours, a cell text colour and row numbers in the row headers.
using System.Drawing;
using System.Windows.Forms;

namespace TORREBEX.Controls
{
    public class hsDataGridView : DataGridView
    {
        public bool CustomTheme { get; set; }

        /// <summary>Whether scrolling moves the selection along; recorded only.</summary>
        public bool EnableChangeSelectedRowOnScroll { get; set; }

        /// <summary>Draws each row's 1-based number in its row header.</summary>
        public bool EnableShowRowNumber { get; set; }

        public Color AlternatingBackColor
        {
            get { return AlternatingRowsDefaultCellStyle.BackColor; }
            set { AlternatingRowsDefaultCellStyle.BackColor = value; }
        }

        public Color CellForeColor
        {
            get { return DefaultCellStyle.ForeColor; }
            set { DefaultCellStyle.ForeColor = value; }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (!EnableShowRowNumber || !RowHeadersVisible) return;
            var header = new Rectangle(e.RowBounds.X, e.RowBounds.Y, RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), RowHeadersDefaultCellStyle.Font, header,
                RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
    }
}
