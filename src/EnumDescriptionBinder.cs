using System.Windows.Forms;
using AnalyzerInterface;

namespace OrderEntryControls
{
    /// <summary>
    /// Binder for just getting enum description, not the enums names.
    /// </summary>
    public class EnumDescriptionBinder : Binding
    {
        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="propertyName">PropertyName to bind to</param>
        /// <param name="dataSource">datasource</param>
        /// <param name="dataMember">Member to be bound</param>
        public EnumDescriptionBinder(string propertyName, object dataSource, string dataMember)
            : base(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnPropertyChanged)
        {
        }

        /// <summary>
        /// Identifies what the description is for a value
        /// </summary>
        /// <param name="cevent"></param>
        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // A null value passes through unchanged. Any other value must be an enum, or the cast
            // throws.
            if (cevent.Value != null)
                cevent.Value = Enums.GetDescription((System.Enum) cevent.Value);
        }
    }
}
