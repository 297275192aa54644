/*
 * Exercises the ticket's buttons and menus end to end. Covered: placing an order through the
 * confirmation dialog or directly, the confirmation rows and bar title for each position action,
 * sending to every account, and the spread grid's menus that analyze or invert the order. Each
 * test records what the ticket raised by handling the model's events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using OrderEntryControls;
using Xunit;

namespace Tests
{
    /// <summary>Placing the order, and the order actions and analysis.</summary>
    public class OrderTests
    {
        [Fact]
        public void PlaceOrderConfirmsThenPlacesAndDoNotShowTurnsConfirmationsOff()
        {
            using (var t = new Ticket())
            {
                var placed = new List<bool>();
                t.Model.PlaceOrder += (s, o, batch) => placed.Add(batch);
                t.Model.OrderSettings.ShowConfirmation = true;
                List<string> rows = null;
                // The click opens ConfirmDialog modally, so the dialog is read and answered from
                // Modal.Answer's timer before the click returns.
                Modal.Answer<ConfirmDialog>(() => t.Get<SimpleButton>("placeOrder").PerformClick(), dialog =>
                {
                    var tree = Modal.Field<TreeList>(dialog, "treeList1");
                    // Flattens each top-level node followed by its children into display texts.
                    // rows[0] is the summary line and rows[1] and rows[2] are the legs.
                    rows = tree.Nodes.SelectMany(n => new[] { n }.Concat(n.Nodes)).Select(n => n.GetDisplayText(0)).ToList();
                    Assert.True((bool)tree.Nodes[0].Nodes[0].Tag);
                    // Checking this box turns ShowConfirmation off in the settings.
                    Modal.Field<CheckEdit>(dialog, "chShowNextTime").Checked = true;
                    Modal.Field<SimpleButton>(dialog, "OKButton").PerformClick();
                });
                Assert.Equal("+1 IBM Jan 15, 27 150 Call / -1 IBM Jan 15, 27 160 Call @ 4.25 LMT", rows[0]);
                Assert.Equal("Buy2Open 1 IBM Jan 15, 27 150 Call", rows[1]);
                Assert.Equal("Sell2Open 1 IBM Jan 15, 27 160 Call", rows[2]);
                Assert.Contains("Account : U1", rows);
                // 425.00 is the 4.25 limit times the 100 contract size for one spread.
                Assert.Contains("Estimated Cost : 425.00", rows);
                // One placement, with the batch flag false for a single account.
                Assert.Equal(new[] { false }, placed);
                Assert.False(t.Model.OrderSettings.ShowConfirmation);
            }
        }

        [Fact]
        public void ConfirmationRowsFollowThePositionAction()
        {
            using (var t = new Ticket(o => o.AdvancedOptions = "AON=1"))
            {
                var model = (OrderControlDataModel)t.Model;
                // Re-read on every call, because the rows depend on the current PositionAction.
                var names = new System.Func<IEnumerable<string>>(() => model.GenerateConfirmMessgae.Select(r => r.Name));
                Assert.Contains("Reward", names());
                Assert.Contains("Advanced", names());
                Assert.DoesNotContain("Estimated closing P&L", names());
                Assert.Equal("Send " + t.Order.SpreadDescription + " @ 4.25 LMT", model.BarTitle);

                // Close swaps the Reward row for the closing P&L row. Roll shows both the P&L and
                // Risk.
                t.Order.PositionAction = PositionActionType.Close;
                Assert.Contains("Estimated closing P&L", names());
                Assert.DoesNotContain("Reward", names());
                Assert.StartsWith("Close ", model.BarTitle);

                t.Order.PositionAction = PositionActionType.Roll;
                Assert.Contains("Estimated closing P&L", names());
                Assert.Contains("Risk", names());
                Assert.StartsWith("Roll ", model.BarTitle);
            }
        }

        [Fact]
        public void SendToAllAccountsPlacesOncePerAccountAndValidateCanCancel()
        {
            using (var t = new Ticket(o => o.Account = "Send to All Accounts"))
            {
                var placed = new List<string>();
                t.Model.PlaceOrder += (s, o, batch) => placed.Add(o.Account + ":" + batch);
                t.Get<SimpleButton>("placeOrder").PerformClick();
                // One placement per account, with batch true for U1 and false for the final U2.
                // The order's account is restored afterwards.
                Assert.Equal(new[] { "U1:True", "U2:False" }, placed);
                Assert.Equal("Send to All Accounts", t.Order.Account);

                placed.Clear();
                t.Order.Account = "U1";
                // Setting Cancel in ValidateOrder stops the placement.
                t.Model.ValidateOrder += (s, e) => e.Cancel = true;
                t.Get<SimpleButton>("placeOrder").PerformClick();
                Assert.Empty(placed);
            }
        }

        [Fact]
        public void MenuActionsInvertTheOrderAndAnalyzeTheSpreadOrItsOpposite()
        {
            using (var t = new Ticket())
            {
                var analyzed = new List<ISpread>();
                t.Model.AnalyzeOrder += (s, spread) => analyzed.Add(spread);
                var spreads = t.Get<SeparatorGridView>("SpreadsView");

                // Shown holds the last menu opened, so a new reference proves that the click
                // opened a menu.
                var before = DXPopupMenu.Shown;
                Modal.Click(spreads, 0, "SpreadName", MouseButtons.Right);
                Assert.NotSame(before, DXPopupMenu.Shown);
                before = DXPopupMenu.Shown;
                var items = DXPopupMenu.Shown.Items.OfType<ToolStripMenuItem>().ToList();
                Assert.Equal(new[] { "Create Opposite Order", "Analyze Trade", "Analyze Opposite Trade" }, items.Select(i => i.Text));
                items[1].PerformClick();
                items[2].PerformClick();
                t.Get<SimpleButton>("btnAnalyze").PerformClick();
                // Analyze Trade, Analyze Opposite Trade and the Analyze button each raise
                // AnalyzeOrder once.
                Assert.Equal(3, analyzed.Count);
                Assert.Equal(Side.Buy, analyzed[0].Side);
                Assert.Equal(Side.Sell, analyzed[1].Side);
                // The opposite spread has its side and leg quantities flipped, while the order's
                // own first leg keeps quantity 1.
                Assert.Equal(-1, analyzed[1].Legs[0].Quantity);
                Assert.Equal(1, t.Order.Legs[0].Quantity);

                Modal.Click(spreads, 0, "Action");
                Assert.NotSame(before, DXPopupMenu.Shown);
                DXPopupMenu.Shown.Items.OfType<ToolStripMenuItem>().First().PerformClick();
                // The first item of the Action cell's menu inverts the order itself, swapping both
                // legs' quantities and sides.
                Assert.Equal(new[] { -1, 1 }, t.Order.Legs.Select(l => l.Quantity).ToArray());
                Assert.Equal(new[] { Side.Sell, Side.Buy }, t.Order.Legs.Select(l => l.Side).ToArray());
            }
        }
    }
}
