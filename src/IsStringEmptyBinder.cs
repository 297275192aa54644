using System.Windows.Forms;

namespace OrderEntryControls
{
    /// <summary>
    /// Determines if a string has a value
    /// </summary>
    public class IsStringEmptyBinder : Binding
    {
        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="propertyName">PropertyName to bind to</param>
        /// <param name="dataSource">datasource</param>
        /// <param name="dataMember">Member to be bound</param>
        public IsStringEmptyBinder(string propertyName, object dataSource, string dataMember) :
            base(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnPropertyChanged)
        {
        }

        /// <summary>
        /// ToString pushes the string to a bool
        /// </summary>
        /// <param name="cevent">event args</param>
        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // Null and "" both give false, so the control is enabled or shown only for non-empty
            // text. A non-string value makes the cast throw.
            cevent.Value = !string.IsNullOrEmpty((string) cevent.Value);
        }
    }
}
