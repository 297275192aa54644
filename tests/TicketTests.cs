/*
 * Checks that the order ticket shows the host's order and lists and that it follows later changes.
 * Each test builds a Ticket, reads private controls through Get, and asserts on their data
 * sources, captions, visibility and enabled state. The first test checks the starting state, then
 * edits the order in place and checks the controls again without any further call to the control.
 */
using System;
using System.ComponentModel;
using System.Linq;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using OrderEntryControls;
using Xunit;

namespace Tests
{
    /// <summary>The ticket shows the order handed in by the host.</summary>
    public class TicketTests
    {
        [Fact]
        public void ShowsTheOrderItsListsAndItsState()
        {
            using (var t = new Ticket())
            {
                Assert.Equal(1, t.Get<SeparatorGridView>("SpreadsView").RowCount);
                Assert.Equal(2, t.Get<SeparatorGridView>("LegsView").RowCount);
                // The expected row height is the rounded height of the text "Gq" in the row font
                // plus the view's RowHeightPad, compared with what the view info computes for row
                // 0.
                var legsInfo = (GridViewInfo)t.Get<SeparatorGridView>("LegsView").GetViewInfo();
                var rowText = legsInfo.GInfo.Graphics.MeasureString("Gq", legsInfo.PaintAppearance.Row.Font, int.MaxValue);
                Assert.Equal(Convert.ToInt32(rowText.Height) + t.Get<SeparatorGridView>("LegsView").RowHeightPad, legsInfo.CalcRowHeight(legsInfo.GInfo.Graphics, 0, 0, 0));
                // SpreadName must equal the name the feed builds for the same order, with false as
                // the second argument.
                Assert.Equal(t.Feed.CreateSpread(t.Order, false).Name, t.Order.SpreadName);
                Assert.Same(t.Model.OrderSettings.Accounts, t.Get<LookUpEdit>("_accountsCtl").Properties.DataSource);
                Assert.Same(t.Model.OrderSettings.OrderTypes, t.Get<LookUpEdit>("_orderTypesCtl").Properties.DataSource);
                // The duration code DAY shows as its display text Day, from the tag Ticket added.
                Assert.Equal("Day", t.Get<LookUpEdit>("_durationsCtl").Text);
                Assert.True(t.Get<SimpleButton>("placeOrder").Enabled);
                // The starting two-leg order shows as DEBIT in the buy color, and the date item
                // stays hidden for a DAY order.
                Assert.Equal("DEBIT", t.Get<LayoutControlItem>("layoutControlItemPlaceOrder").Text);
                Assert.Equal(Constants.BuyColor, t.Get<LayoutControlItem>("layoutControlItemPlaceOrder").AppearanceItemCaption.ForeColor);
                Assert.Equal(LayoutVisibility.Never, t.Get<LayoutControlItem>("layoutControlItemDurationDate").Visibility);
                int height = t.Control.GetPreferredHeight();
                // Adding a 170 leg to the live order grows the preferred height, and clearing a
                // leg's strike turns the spread name into a question mark.
                t.Order.Legs.Add(Make.Option(170, 1));
                Assert.True(t.Control.GetPreferredHeight() > height);
                t.Order.Legs[1].StrikePrice = null;
                Assert.Equal("?", t.Order.SpreadName);

                // GTD reveals the date item, and multiplier 3 appears in the quantity caption. X9,
                // which is not among the accounts Ticket added, produces a status message and
                // disables placing the order.
                t.Order.Duration = "GTD";
                t.Order.QuantityMultiplier = 3;
                t.Order.Account = "X9";
                Assert.Equal(LayoutVisibility.Always, t.Get<LayoutControlItem>("layoutControlItemDurationDate").Visibility);
                Assert.Equal("Quantity x 3", t.Get<GridColumn>("colQuantity1").Caption);
                Assert.Equal("The Account \"X9\" is not valid for this trade.", t.Get<LabelControl>("lblStatus").Text);
                Assert.False(t.Get<SimpleButton>("placeOrder").Enabled);
            }
        }

        [Fact]
        public void AnAccountAskingForItsAliasShowsAliases()
        {
            using (var t = new Ticket())
            {
                // The account list is replaced by one whose only entry sets ShowAlias, so the
                // lookup switches its display member to Alias and shows Main for the current
                // account U1.
                t.Model.OrderSettings.Accounts = new BindingList<AccountData> { new AccountData { Account = "U1", Alias = "Main", ShowAlias = true } };
                Assert.Equal("Alias", t.Get<LookUpEdit>("_accountsCtl").Properties.DisplayMember);
                Assert.Equal("Main", t.Get<LookUpEdit>("_accountsCtl").Text);
            }
        }
    }
}
