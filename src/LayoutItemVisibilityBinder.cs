using System.Windows.Forms;

namespace OrderEntryControls
{
    /// <summary>
    /// Binder that takes a boolean property and set to/from a visibility bool
    /// </summary>
    public class LayoutItemVisibilityBinder : Binding
    {
        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="propertyName">PropertyName to bind to</param>
        /// <param name="dataSource">datasource</param>
        /// <param name="dataMember">Member to be bound</param>
        public LayoutItemVisibilityBinder(string propertyName, object dataSource, string dataMember)
            : base(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnPropertyChanged)
        {
        }

        /// <summary>
        /// Changes the bool to visibility
        /// </summary>
        /// <param name="cevent">event args</param>
        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // The unboxing cast throws if the bound value is null or not a bool. Only Format is
            // overridden, so a control-to-source write would push a LayoutVisibility value back
            // into the bool member.
            if ((bool)cevent.Value)
                cevent.Value = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            else
                cevent.Value = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }
    }
}
