using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace OrderEntryControls
{
    /// <summary>
    /// <para>Provides information on the 'SeparatorGridView'.</para>
    /// </summary>
    public class SeparatorGridViewInfoRegistrator : GridInfoRegistrator {
        /// <summary>
        /// <para>Gets the name of the view.</para>
        /// </summary>
        /// <value>A System.String value that represents the name of the view.</value>
        public override string ViewName { get { return "SeparatorGridView"; } }
        /// <summary>
        /// <para>Creates the View instance.</para>
        /// </summary>
        /// <param name="grid">A GridControl object that represents the View's owner.</param>
        /// <returns>A BaseView that is the newly created View.</returns>
        public override BaseView CreateView(GridControl grid) {
            // The grid calls this to create its view once the registrator's view name is chosen.
            return new SeparatorGridView(grid);
        }
        /// <summary>
        /// <para>Creates the ViewInfo instance.</para>
        /// </summary>
        /// <param name="view">A BaseView that represents the View.</param>
        /// <returns>A BaseViewInfo that is the newly created ViewInfo</returns>
        public override BaseViewInfo CreateViewInfo(BaseView view) {
            // The "as" cast gives null when the view is not a GridView, and the view info is then
            // built from null.
            return new SeparatorGridViewInfo(view as GridView);
        }
    }
}
