/*
 * A grid control whose default view is the separator view. It finds that view by name through a
 * registrator added to its available views, and raises events just before and after its view
 * styles are updated.
 */
using System;

namespace OrderEntryControls
{
    public class SeparatorGridControl : MinRowHeightGridControl
    {
        protected override void RegisterAvailableViewsCore(DevExpress.XtraGrid.Registrator.InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new SeparatorGridInfoRegistrator());
        }

        protected override DevExpress.XtraGrid.Views.Base.BaseView CreateDefaultView()
        {
            // This name must match SeparatorGridInfoRegistrator.ViewName, which the override above
            // registers.
            return this.CreateView("SeparatorGridView");
        }

        public delegate void UpdateViewStylesDelegate(object sender, EventArgs e);
        public event UpdateViewStylesDelegate OnBeforeUpdateViewStyles;
        public event UpdateViewStylesDelegate OnAfterUpdateViewStyles;

        protected override void UpdateViewStyles()
        {
            // The null checks skip raising an event when no handler is subscribed.
            if (OnBeforeUpdateViewStyles != null)
                OnBeforeUpdateViewStyles(this, EventArgs.Empty);
            base.UpdateViewStyles();

            if (OnAfterUpdateViewStyles != null)
                OnAfterUpdateViewStyles(this, EventArgs.Empty);

        }
    }
}
