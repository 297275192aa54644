/*
 * Binds a layout item's visibility to a bool source member, so the item is shown when the value is
 * true and hidden when it is false.
 */
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace OrderEntryControls
{
	public class DurationDateVisibilityBinder : Binding
	{
		public DurationDateVisibilityBinder ( string propertyName , object dataSource , string dataMember )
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
			// The bound source value must be a non-null bool, or this cast throws.
			if ( ( bool )cevent.Value )
				cevent.Value = LayoutVisibility.Always;
			else
				cevent.Value = LayoutVisibility.Never;
		}
	}
}
