/*
 * The grid view the registrator creates, found by MinRowHeightName.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

namespace OrderEntryControls
{
    public class MinRowHeightGridView : GridView
    {
        /// <summary>
        /// Must equal the registrator's ViewName.
        /// </summary>
        public const string MinRowHeightName = "MinRowHeightGridView";
        private int pad = 4;

        /// <summary>
        /// Added to the measured text height when the view info computes minimum row height;
        /// defaults to 4.
        /// </summary>
        public int RowHeightPad
        {
            get { return pad; }
            set { pad = value; }
        }

        public MinRowHeightGridView(GridControl grid) : base (grid) {}
        public MinRowHeightGridView() {}
        protected override string ViewName {
            get {
                return MinRowHeightName;
            }
        }
    }
}
