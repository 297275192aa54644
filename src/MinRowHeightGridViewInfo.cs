/*
 * Computes row height from the row font instead of a fixed setting, and adjusts cell value bounds.
 * The minimum height is the measured height of sample text plus the owning view's RowHeightPad.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using System;

namespace OrderEntryControls
{
    public class MinRowHeightGridViewInfo : GridViewInfo
    {
        public MinRowHeightGridViewInfo(GridView view) : base(view) {}

        protected override int CalcMinRowHeight()
        {
            // Tries SourceView first, then the view itself; a view of any other type gets the base
            // height.
            MinRowHeightGridView v = View.SourceView as MinRowHeightGridView;
            if (v == null) {
                v = View as MinRowHeightGridView;
            }
            if (v == null) {
                return base.CalcMinRowHeight();
            }
            // "Gq" covers both ascender and descender height, and the unlimited width prevents
            // wrapping. Example: a text height of 13.4 rounds to 13, and adding a pad of 4 gives
            // 17.
            return
              Convert.ToInt32(
                PaintAppearance.Row.CalcTextSize(GInfo.Cache, "Gq",
                  Int32.MaxValue).Height) + v.RowHeightPad;
        }

        protected override GridCellInfo
          CalcRowCellDrawInfoCore(GridDataRowInfo ri, GridColumnInfoArgs ci,
            GridCellInfo cell, GridColumnInfoArgs nextColumn,
              bool calcEditInfo, GridRow nextRow, bool allowCache)
        {
            // After the base computation, column cells get their value rectangle grown by
            // CellValueVIndent at both top and bottom. Their edit view info is rebuilt when
            // requested, so it reflects the grown rectangle.
            GridCellInfo newCell = base.CalcRowCellDrawInfoCore(ri, ci, cell, 
              nextColumn, calcEditInfo, nextRow, allowCache);
            if (ci.Column != null) {
                cell.CellValueRect.Inflate(0, CellValueVIndent);
                if (calcEditInfo) {
                  CreateCellEditViewInfo(cell, true);
                }
            }
            return newCell;
        }
    }
}
