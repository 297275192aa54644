using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;

namespace OrderEntryControls
{
    /// <summary>
    /// Determines if route is visible
    /// </summary>
    public class RouteEnabledBinder : Binding
    {
        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="propertyName">PropertyName to bind to</param>
        /// <param name="dataSource">datasource</param>
        /// <param name="dataMember">Member to be bound</param>
        public RouteEnabledBinder(string propertyName, object dataSource, string dataMember) :
            base(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnPropertyChanged)
        {
        }

        /// <summary>
        /// ToString pushes the posaction to visibility
        /// </summary>
        /// <param name="cevent">event args</param>
        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // When the source is an order, any cash leg disables the route before the position
            // action is checked.
            if (DataSource is IOrderInfo)
            {
                // Legs must not be null here, or Any throws.
                if (((IOrderInfo) DataSource).Legs.Any(li => li.InstrType == InstrumentType.CASH))
                {
                    cevent.Value = false;
                    return;
                }
            }
            // As with duration, only Close disables the route.
            if ((PositionActionType) cevent.Value == PositionActionType.Close)
                cevent.Value = false;
            else
                cevent.Value = true;
        }
    }
}
