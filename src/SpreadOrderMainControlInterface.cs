/*
 * Declares price and activation-rule delegates and an internal interface for a spread order
 * control. The interface has binding methods, display toggles, a write-only symbol setter and four
 * events.
 */
using AnalyzerInterface;
using System.Windows.Forms;
using System.Drawing;

namespace OrderEntryControls
{
    public delegate void OnPriceChange(object sender, double value);
    /// <summary>
    /// Handlers receive only the sender, with no value.
    /// </summary>
    public delegate void OnActivationRule(object sender);
    interface ISpreadOrderControlInterface
    {
        void BindOrderSettings();
        void BindOrderInfo();
        void SetPlaceOrderColor(Color color);
        void ShowAlias(bool bShow);
        void ShowQuantityMultiplier(bool bShow);
        /// <summary>
        /// This property is write-only, so callers can set it but cannot read it back through the
        /// interface.
        /// </summary>
        string BetaWeightingSymbol
        {
            set;
        }

        event OnPriceChange PriceChanged;
        event OnPlaceOrder PlaceOrder;
        event OnClearOrder ClearOrder;
        event OnActivationRule ActivationRule;
    }
}
