/*
 * Formats a double source value through the ICustomFormatter its format provider supplies.
 */
using System;
using System.Windows.Forms;

namespace OrderEntryControls
{
    public class CustomFormatterBinder : Binding
    {
        public CustomFormatterBinder(string propertyName, object dataSource, string dataMember,IFormatProvider pf) :
            base(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnPropertyChanged,null,null,pf)
        {

        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // Without a provider or custom formatter, the value is left as it is.
            if (this.FormatInfo==null)
            {
                return;
            }

            var f = this.FormatInfo.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
            if (f == null)
            {
                return;
            }
            // The unboxing cast needs a boxed double; other numeric types throw.
            cevent.Value = f.Format(null, (double)cevent.Value, this.FormatInfo); 

        }
    }
}
