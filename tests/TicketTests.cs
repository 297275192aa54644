using System;
using System.ComponentModel;
using System.Linq;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using OrderEntryControls;
using Xunit;

namespace Tests
{
    /// <summary>J1: the ticket shows the order handed in by the host.</summary>
    public class TicketTests
    {
        [Fact]
        public void ShowsTheOrderItsListsAndItsState()
        {
            using (var t = new Ticket())
            {
                Assert.Equal(1, t.Get<SeparatorGridView>("SpreadsView").RowCount);
                Assert.Equal(2, t.Get<SeparatorGridView>("LegsView").RowCount);
                Assert.Equal("Vertical", t.Order.SpreadName);
                Assert.Equal(3, t.Get<LookUpEdit>("_accountsCtl").Items.Count);
                Assert.Equal(4, t.Get<LookUpEdit>("_orderTypesCtl").Items.Count);
                Assert.Equal("Day", t.Get<LookUpEdit>("_durationsCtl").Text);
                Assert.True(t.Get<SimpleButton>("placeOrder").Enabled);
                Assert.Equal("DEBIT", t.Get<LayoutControlItem>("layoutControlItemPlaceOrder").Text);
                Assert.Equal(Constants.BuyColor, t.Get<LayoutControlItem>("layoutControlItemPlaceOrder").AppearanceItemCaption.ForeColor);
                Assert.Equal(LayoutVisibility.Never, t.Get<LayoutControlItem>("layoutControlItemDurationDate").Visibility);
                Assert.True(t.Control.GetPreferredHeight() > t.Get<LayoutControlGroup>("layoutControlGroup2").Height);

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
                t.Model.OrderSettings.Accounts = new BindingList<AccountData> { new AccountData { Account = "U1", Alias = "Main", ShowAlias = true } };
                Assert.Equal("Alias", t.Get<LookUpEdit>("_accountsCtl").Properties.DisplayMember);
                Assert.Equal("Main", t.Get<LookUpEdit>("_accountsCtl").Text);
            }
        }

        [Fact]
        public void CreditOrderShowsCreditInSellColour()
        {
            using (var t = new Ticket(o => { o.Legs[0].Quantity = -1; o.Legs[1].Quantity = 1; }))
            {
                t.Order.LimitPrice = -4.0;
                Assert.Equal("CREDIT", t.Get<LayoutControlItem>("layoutControlItemPlaceOrder").Text);
                Assert.Equal(Constants.SellColor, t.Get<LayoutControlItem>("layoutControlItemPlaceOrder").AppearanceItemCaption.ForeColor);
            }
        }
    }
}
