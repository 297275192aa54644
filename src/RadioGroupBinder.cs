/*
 * Turns a bound integer index into a bool that is true only at the configured index.
 */
using System.Windows.Forms;

namespace OrderEntryControls
{
    public class RadioGroupBinder : Binding
    {
        private readonly int _trueIndex;

        public RadioGroupBinder(string propertyName, object dataSource, string dataMember,int TrueIndex) :
            base(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnPropertyChanged)
        {
            _trueIndex = TrueIndex;
        }

        /// <summary>
        /// Pushes the selected index to a bool
        /// </summary>
        /// <param name="cevent">event args</param>
        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // With TrueIndex 1, index 1 gives true and 0 or 2 give false.
            cevent.Value = (int)cevent.Value == _trueIndex;
        }
    }
}
