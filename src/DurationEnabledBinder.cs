using System.Windows.Forms;
using AnalyzerInterface;

namespace OrderEntryControls
{
    /// <summary>
    /// Determines if duration is visbile
    /// </summary>
    public class DurationEnabledBinder : Binding
    {
        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="propertyName">PropertyName to bind to</param>
        /// <param name="dataSource">datasource</param>
        /// <param name="dataMember">Member to be bound</param>
        public DurationEnabledBinder(string propertyName, object dataSource, string dataMember) :
            base(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnPropertyChanged)
        {
        }

        /// <summary>
        /// ToString pushes the posaction to visibility
        /// </summary>
        /// <param name="cevent">event args</param>
        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // Only Close disables duration, and every other action enables it. A null or non-enum
            // value makes the cast throw.
            if ((PositionActionType) cevent.Value == PositionActionType.Close)
                cevent.Value = false;
            else
                cevent.Value = true;
        }
    }
}
