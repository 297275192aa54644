/*
 * A grid view that carries an optional RowSeparatorInfo, and a view info that gives the row named
 * by it its own separator height, while every other row keeps the base height.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.ComponentModel;

namespace OrderEntryControls
{
    public class SeparatorGridView : MinRowHeightGridView
    {
        public SeparatorGridView() : this(null)
        {
        }

        public SeparatorGridView(GridControl gc) : base(gc)
        {
        }

        protected override string ViewName
        {
            get { return "SeparatorGridView"; }
        }


        [Browsable(false)]
        public RowSeparatorInfo Separator { get; set; }
    }

    public class SeparatorGridViewInfo : MinRowHeightGridViewInfo
    {
        public SeparatorGridViewInfo(GridView view) : base(view)
        {
        }

        protected override int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
        {
            // Reads Separator from View.SourceView when that is a SeparatorGridView, and from View
            // otherwise.
            var view = View.SourceView as SeparatorGridView ?? View as SeparatorGridView;
            // With Separator = (12, 5), row 5 gets height 12 and row 6 falls through to the base
            // height.
            if (view.Separator != null && view.Separator.RowHandle == rowHandle)
            {
                return view.Separator.Height;
            }
            return base.GetRowSeparatorHeight(rowHandle, isGroupRow);
        }
    }
}
