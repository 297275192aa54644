/*
 * A registrator that tells the grid how to build a SeparatorGridView and its SeparatorGridViewInfo
 * under one view name.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace OrderEntryControls
{
    public class SeparatorGridInfoRegistrator : MinRowHeightGridInfoRegistrator
    {
        public override string ViewName
        {
            // SeparatorGridControl.CreateDefaultView and SeparatorGridView.ViewName use this same
            // string.
            get { return "SeparatorGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new SeparatorGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new SeparatorGridViewInfo(view as GridView);
        }
    }
}
