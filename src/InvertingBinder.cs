/*
 * Binds a control property to the opposite of a bool source member, so a source value of true
 * displays as false and false displays as true.
 */
using System.Windows.Forms;

namespace OrderEntryControls
{
	public class InvertingBinder : Binding
	{
		public InvertingBinder ( string propertyName , object dataSource , string dataMember )
			: base (
			propertyName ,
			dataSource ,
			dataMember ,
			false ,
			DataSourceUpdateMode.OnPropertyChanged )
		{
		}

		protected override void OnFormat ( ConvertEventArgs cevent )
		{
			cevent.Value = !( bool )cevent.Value;
		}
	}
}
