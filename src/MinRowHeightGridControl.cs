/*
 * Adds a custom grid view type to GridControl by appending its registrator when the control
 * registers its available views. The registrator's ViewName matches the view's name. It builds the
 * view, a view info that computes row height, and a stock GridHandler.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace OrderEntryControls
{
    public class MinRowHeightGridControl : GridControl
    {
        protected override void
          RegisterAvailableViewsCore(InfoCollection collection)
        {
            // The base call runs first so the standard views stay available next to this one.
            base.RegisterAvailableViewsCore(collection);

            collection.Add(new MinRowHeightGridInfoRegistrator());
        }
    }

    public class MinRowHeightGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get {
                // The registered info must match the view's name.
                return MinRowHeightGridView.MinRowHeightName;
            }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new MinRowHeightGridView(grid);
        }

        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo
          CreateViewInfo(BaseView view)
        {
            return new MinRowHeightGridViewInfo(view as MinRowHeightGridView);
        }

        public override DevExpress.XtraGrid.Views.Base.Handler.BaseViewHandler
          CreateHandler(BaseView view)
        {
            return
              new DevExpress.XtraGrid.Views.Grid.Handler.
                GridHandler(view as DevExpress.XtraGrid.Views.Grid.GridView);
        }
    }
}
