/*
 * Converts a PositionActionType value from the data source into a boolean for a bound control
 * property, such as whether it is enabled. AccountEnabledBinder yields true for three listed
 * actions and false otherwise. RouteDurationEnabledBinder yields false only for
 * UserCloseOnlyImplemented.
 */
using System.Windows.Forms;
using AnalyzerInterface;

namespace OrderEntryControls
{
    /// <summary> Supports Account.PositionAction to Account row enabled mapping
    /// </summary>
    public class AccountEnabledBinder:Binding
    {
        /// <summary>
        /// Passes OnPropertyChanged so the data source is updated as soon as the bound control
        /// property changes.
        /// </summary>
        public AccountEnabledBinder(string propertyName, object dataSource, string dataMember):base(propertyName, dataSource,dataMember, false, DataSourceUpdateMode.OnPropertyChanged)
        {}

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // The cast requires Value to hold a boxed PositionActionType; null or another type
            // throws.
            switch ((PositionActionType) cevent.Value)
            {
                // For example, UserCloseAdjusted falls through these labels to true, while any
                // unlisted action takes the default false.
                case PositionActionType.OrderEntryDisabled:
                case PositionActionType.UserCloseUnadjusted:
                case PositionActionType.UserCloseAdjusted:
                    cevent.Value = true;
                    break;
                default:
                    cevent.Value = false;
                    break;
            }
        }
    }
    /// <summary> Supports Account.PositionAction to DurationRoute enabled mapping
    /// </summary>
    public class RouteDurationEnabledBinder:Binding
    {
        public RouteDurationEnabledBinder(string propertyName, object dataSource, string dataMember):base(propertyName, dataSource,dataMember, false, DataSourceUpdateMode.OnPropertyChanged)
        {}

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // For example, UserCloseOnlyImplemented gives false, and every other action gives
            // true.
            if ((PositionActionType) cevent.Value == PositionActionType.UserCloseOnlyImplemented)
                cevent.Value = false;
            else
                cevent.Value = true;
        }
    }
}
