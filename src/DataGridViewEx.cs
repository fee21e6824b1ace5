/*
 * Grid that reports a press on the top-left header cell, where row and column are both -1, as its
 * own event and skips the base handling.
 */
using System;
using System.Windows.Forms;


namespace NicoNicoCommentGetNGCount
{
    public class DataGridViewEx : DataGridView
    {
        public event EventHandler TopLeftHeaderCellMouseDown;
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == -1)
            {
                TopLeftHeaderCellMouseDown?.Invoke(this, EventArgs.Empty);
                return;
            }

            base.OnCellMouseDown(e);
        }
    }
}
