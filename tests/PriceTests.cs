/*
 * Checks how the ticket's prices are set: the bid/mid/ask buttons per order type, typed values,
 * stepping and rounding in PriceSpinEdit, a formatter handed to an editor, feed ticks seeding and
 * recalculating the order, and the beta-weighting caption on the Delta column. A second class
 * covers clearing the ticket and settings changes.
 */
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Host;
using OrderEntryControls;
using Xunit;

namespace Tests
{
    /// <summary>Prices set from the buttons and the spin boxes, and from the feed's ticks.</summary>
    public class PriceTests
    {
        /// <summary>
        /// Each row names a button, an order type, and the limit and stop it should leave. LMT
        /// fills only the limit, STP only the stop, STL both from the mid, and MKT neither.
        /// </summary>
        [Theory]
        [InlineData("_askCtl", "LMT", 4.25, 0)]
        [InlineData("_askCtl", "STP", 0, 4.25)]
        [InlineData("_midCtl", "STL", 4.1, 4.1)]
        [InlineData("_askCtl", "MKT", 0, 0)]
        public void PriceButtonsSetThePricesOfTheOrderType(string button, string orderType, double limit, double stop)
        {
            using (var t = new Ticket(o => o.OrderType = orderType))
            {
                // Both prices are zeroed first, so any non-zero value must come from the click.
                t.Order.LimitPrice = 0;
                t.Order.StopPrice = 0;
                t.Get<SimpleButton>(button).PerformClick();
                Assert.Equal(limit, t.Order.LimitPrice);
                Assert.Equal(stop, t.Order.StopPrice);
            }
        }

        [Fact]
        public void TypedPricesOffTheIncrementAreRefusedAndSpinStepsByTheLevelIncrement()
        {
            using (var t = new Ticket())
            {
                var limit = t.Get<PriceSpinEdit>("_limitPriceCtl");
                t.Order.LimitPrice = 4.0;
                limit.MaskBox.Text = "4.27";
                limit.CommitText();
                // 4.27 is off the price increment, so the commit is refused, the value stays 4.0
                // and the text is rewritten as 4.00.
                Assert.Equal(4.0, t.Order.LimitPrice);
                Assert.Equal("4.00", limit.MaskBox.Text);
                limit.MaskBox.Text = "4.30";
                limit.CommitText();
                Assert.Equal(4.3, t.Order.LimitPrice);

                // The up button is found by its text inside the spin box's button panel.
                var up = limit.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single(b => b.Text == "\u25B2");
                up.PerformClick();
                // One step up from 4.30 gives 4.35.
                Assert.Equal(4.35, t.Order.LimitPrice);
                t.Order.LimitPrice = 2.99;
                up.PerformClick();
                // From 2.99 the step lands on 3.05, not 3.04, so the result sits on the 0.05 grid
                // rather than being the price plus the step.
                Assert.Equal(3.05, t.Order.LimitPrice);

                limit.EditValue = 3.12;
                // An assigned value is rounded to the increment and stored as a decimal, so 3.12
                // becomes 3.10m.
                Assert.Equal(3.10m, limit.EditValue);

                t.Order.MinMove = 0.25;
                t.Order.LimitPrice = 4.0;
                up.PerformClick();
                // A MinMove of 0.25 makes the step 0.25, taking 4.0 to 4.25.
                Assert.Equal(4.25, t.Order.LimitPrice);
            }
        }

        [Fact]
        public void AFormatterHandedToAnEditorReformatsItsText()
        {
            var edit = new PriceSpinEdit();
            edit.Properties.Increment = 0.01m;
            edit.EditValue = -2.5m;
            edit.Properties.Formatter = FormattersFactory.GetPriceFormatterCR();
            // A formatter set after the value reformats the text already shown, so -2.5 reads as
            // 2.50 with a CR suffix.
            Assert.Equal("2.50 (CR)", edit.Text);
        }

        [Fact]
        public void TicksAreRoundedSeedThePricesOnceAndRecalculateTheEstimates()
        {
            // Mid starts at 0, so the mid checked below must come from the ticks.
            using (var t = new Ticket(o => { o.Mid = 0; }))
            {
                var sent = new System.Collections.Generic.Dictionary<string, object>();
                t.Feed.PriceTick += (field, value) => sent[field] = value;
                t.Feed.RefreshData();
                Assert.Equal(4.25, t.Order.Ask);
                Assert.Equal(3.9, t.Order.Bid);
                Assert.Equal(4.1, t.Order.Mid);
                Assert.Equal(4.25, t.Order.LimitPrice);
                Assert.Equal(4.25, t.Order.StopPrice);
                // The first ticks seed both the limit and the stop from the ask and pin the price.
                Assert.True(t.Order.PricePinned);
                Assert.Equal(sent["Delta"], t.Order.Delta);
                Assert.Equal(sent["MaxReward"], t.Order.EstimatedMaxReward);
                Assert.Equal(sent["MaxRisk"], t.Order.EstimatedMaxRisk);
                Assert.Equal("4.25", t.Get<SimpleButton>("_askCtl").Text);

                t.Feed.SetQuote("IBM C150", new Quote { Bid = 7.1, Ask = 7.3, Last = 7.2, Delta = 0.6, Theta = -0.05 });
                Assert.Equal(5.25, t.Order.Ask);
                // A later quote moves the ask from 4.25 to 5.25 but leaves the seeded limit alone.
                Assert.Equal(4.25, t.Order.LimitPrice);

                var reward = sent["MaxReward"];
                t.Order.QuantityMultiplier = 2;
                Assert.Equal(4.25, t.Order.EstimatedPrice);
                // Doubling the multiplier keeps the unit price at 4.25, and the cost is 4.25 × 100
                // × 2 = 850. The reward is recomputed and sent again.
                Assert.Equal(850.0, t.Order.EstimatedCost);
                Assert.NotEqual(reward, sent["MaxReward"]);
                Assert.Equal(sent["MaxReward"], t.Order.EstimatedMaxReward);

                t.Model.OrderInfo = t.Order;
                // With the legs flipped to sell C150 and buy C160, the refreshed mid is -5.1, a
                // credit, so the button reads 5.10 (CR).
                t.Order.Legs[0].Quantity = -1;
                t.Order.Legs[1].Quantity = 1;
                t.Feed.RefreshData();
                Assert.Equal(-5.1, t.Order.Mid);
                Assert.Equal("5.10 (CR)", t.Get<SimpleButton>("_midCtl").Text);
            }
        }

        [Fact]
        public void BetaWeightingPutsTheIndicatorCaptionOnTheDeltaHeader()
        {
            using (var t = new Ticket())
            {
                t.Feed.SetIndicator("Delta", new HandlerBase { Caption = "SPY Delta", UseCaptionForeColor = true, CaptionForeColor = System.Drawing.Color.Red });
                t.Control.BetaWeightingSymbol = "SPY";
                // The indicator's caption and fore colour reach the column header as colour
                // markup.
                Assert.Equal("<color=Red>SPY Delta</color>", t.Get<GridColumn>("colDelta").Caption);
            }
        }
    }

    /// <summary>Clearing the ticket and the host changing the settings.</summary>
    public class ClearAndSettingsTests
    {
        [Fact]
        public void CancelRaisesClearOrderAndClearEmptiesTheOrder()
        {
            using (var t = new Ticket())
            {
                IOrderInfo cleared = null;
                // The handler clears the model itself, so the test sees both the event and the
                // ticket after Clear.
                t.Model.ClearOrder += (s, o) => { cleared = o; t.Model.Clear(); };
                t.Get<SimpleButton>("cancel").PerformClick();
                Assert.Same(t.Order, cleared);
                Assert.Empty(t.Order.Legs);
                Assert.Equal(0, t.Order.QuantityMultiplier);
                Assert.Equal(0, t.Order.LimitPrice);
                Assert.Equal(0, t.Order.StopPrice);
                // With no legs and zero quantity, the place button is disabled and the spreads
                // grid is empty.
                Assert.False(t.Get<SimpleButton>("placeOrder").Enabled);
                Assert.Equal(0, t.Get<SeparatorGridView>("SpreadsView").RowCount);
            }
        }

        [Fact]
        public void SettingsChangesRebindTheListsAndRevalidate()
        {
            using (var t = new Ticket())
            {
                var settings = t.Model.OrderSettings;
                settings.Routes = new System.ComponentModel.BindingList<string> { "SMART", "ISE" };
                settings.QuantityIncrement = 5;
                // Replacing the lists and the increment rebinds the controls to the new objects.
                Assert.Same(settings.Routes, t.Get<LookUpEdit>("_routesCtl").Properties.DataSource);
                Assert.Equal(5m, t.Get<SpinEdit>("_qtyCtl").Properties.Increment);

                settings.ShowAlias = true;
                // ShowAlias switches the account box between the account's alias and its code.
                Assert.Equal("Main", t.Get<LookUpEdit>("_accountsCtl").Text);
                settings.ShowAlias = false;
                Assert.Equal("U1", t.Get<LookUpEdit>("_accountsCtl").Text);

                settings.Accounts = new System.ComponentModel.BindingList<AccountData> { new AccountData { Account = "U2" } };
                Assert.Same(settings.Accounts, t.Get<LookUpEdit>("_accountsCtl").Properties.DataSource);
                // The new account list lacks U1, so revalidation rejects the current account.
                Assert.Equal("The Account \"U1\" is not valid for this trade.", t.Generated.Status);
            }
        }
    }
}
