/*
 * Checks that each binder turns a source property into a control property, and follows later
 * changes to that source. Bind gives each control a fresh BindingContext and one binding, so the
 * first value is pushed at once. Each test asserts the starting state, then sets source properties
 * and asserts again with no explicit refresh. The sources are either an OrderInfo or the local
 * Flag, which names its changed property "Value".
 */
using System.ComponentModel;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using OrderEntryControls;
using Xunit;

namespace Tests
{
    /// <summary>Each binder formats its bound value as its code says, and follows changes.</summary>
    public class BinderTests
    {
        /// <summary>
        /// A minimal bound source that raises PropertyChanged named "Value" on every set, even when
        /// the value is unchanged.
        /// </summary>
        private class Flag : INotifyPropertyChanged
        {
            private bool _value;
            public event PropertyChangedEventHandler PropertyChanged;
            public bool Value
            {
                get { return _value; }
                set { _value = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value")); }
            }
        }

        /// <summary>
        /// The control is given its own BindingContext before the binding is added, so the binding
        /// can activate without a parent form; the control is returned so the tests can keep it.
        /// </summary>
        private static T Bind<T>(T component, Binding binding) where T : IBindableComponent
        {
            component.BindingContext = new BindingContext();
            component.DataBindings.Add(binding);
            return component;
        }

        [Fact]
        public void PositionActionBindersEnableByAction()
        {
            var order = new OrderInfo { PositionAction = PositionActionType.Close };
            var duration = Bind(new SimpleButton(), new DurationEnabledBinder("Enabled", order, "PositionAction"));
            var route = Bind(new SimpleButton(), new RouteEnabledBinder("Enabled", order, "PositionAction"));
            var account = Bind(new SimpleButton(), new AccountEnabledBinder("Enabled", order, "PositionAction"));
            // The button starts disabled so the assertion below shows the binder itself enabling
            // it for Close, while the three other binders disable their buttons.
            var routeDuration = Bind(new SimpleButton { Enabled = false }, new RouteDurationEnabledBinder("Enabled", order, "PositionAction"));
            Assert.False(duration.Enabled);
            Assert.False(route.Enabled);
            Assert.False(account.Enabled);
            Assert.True(routeDuration.Enabled);

            // With the action changed to UserCloseOnlyImplemented, duration and route turn on and
            // the route-duration button turns off. No assertion is made here on the account
            // button.
            order.PositionAction = PositionActionType.UserCloseOnlyImplemented;
            Assert.True(duration.Enabled);
            Assert.True(route.Enabled);
            Assert.False(routeDuration.Enabled);

            // Only the account button is checked for OrderEntryDisabled.
            order.PositionAction = PositionActionType.OrderEntryDisabled;
            Assert.True(account.Enabled);
        }

        [Fact]
        public void RouteIsDisabledByACashLeg()
        {
            // With the action set to Open, the CASH leg alone must be what leaves the route button
            // disabled.
            var order = new OrderInfo { PositionAction = PositionActionType.Open };
            order.Legs.Add(new OrderLegInfo { InstrType = InstrumentType.CASH });
            var route = Bind(new SimpleButton(), new RouteEnabledBinder("Enabled", order, "PositionAction"));
            Assert.False(route.Enabled);
        }

        [Fact]
        public void TextBindersShowDescriptionsAndFormattedPrices()
        {
            // BuyClose should read "Buy to Close". A bid of -1.25 should read "1.25 (CR)", without
            // the sign and with the credit mark.
            var order = new OrderInfo { SpreadSide = Side.BuyClose, Bid = -1.25 };
            var side = Bind(new LabelControl(), new EnumDescriptionBinder("Text", order, "SpreadSide"));
            var bid = Bind(new LabelControl(), new CustomFormatterBinder("Text", order, "Bid", (System.IFormatProvider)FormattersFactory.GetPriceFormatterCR()));
            Assert.Equal("Buy to Close", side.Text);
            Assert.Equal("1.25 (CR)", bid.Text);

            // A positive bid drops the mark and keeps two decimals, so 2.5 shows as "2.50".
            order.Bid = 2.5;
            Assert.Equal("2.50", bid.Text);
        }

        [Fact]
        public void FlagBindersMapBoolsStringsAndIndexes()
        {
            var flag = new Flag { Value = true };
            // An empty Route should leave the button disabled, and a QuantityMultiplier of 2
            // matches the radio value 2.
            var order = new OrderInfo { Route = "", QuantityMultiplier = 2 };
            var layout = Bind(new LayoutControlItem { Visibility = LayoutVisibility.Never }, new LayoutItemVisibilityBinder("Visibility", flag, "Value"));
            var date = Bind(new LayoutControlItem { Visibility = LayoutVisibility.Never }, new DurationDateVisibilityBinder("Visibility", flag, "Value"));
            var inverted = Bind(new CheckEdit { Checked = true }, new InvertingBinder("Checked", flag, "Value"));
            var hasRoute = Bind(new SimpleButton(), new IsStringEmptyBinder("Enabled", order, "Route"));
            // The last argument is the value that checks the box: it is checked only while
            // QuantityMultiplier equals 2.
            var radio = Bind(new CheckEdit(), new RadioGroupBinder("Checked", order, "QuantityMultiplier", 2));
            Assert.Equal(LayoutVisibility.Always, layout.Visibility);
            Assert.Equal(LayoutVisibility.Always, date.Visibility);
            Assert.False(inverted.Checked);
            Assert.False(hasRoute.Enabled);
            Assert.True(radio.Checked);

            // All three sources change before the second group of asserts, so each binder has to
            // follow its own change notification.
            flag.Value = false;
            order.Route = "SMART";
            order.QuantityMultiplier = 3;
            Assert.Equal(LayoutVisibility.Never, layout.Visibility);
            Assert.Equal(LayoutVisibility.Never, date.Visibility);
            Assert.True(inverted.Checked);
            Assert.True(hasRoute.Enabled);
            Assert.False(radio.Checked);
        }
    }
}
