/*
 * Drives the legs grid of a Ticket cell by cell through Modal.Click and Modal.Choose, then checks
 * the order's legs and the generated status. Covered: side and quantity tracking each other,
 * strike, type and expiration finding a target option, and which cells may be edited.
 */
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using OrderEntryControls;
using Xunit;

namespace Tests
{
    /// <summary>Editing the legs in the grid.</summary>
    public class LegTests
    {
        [Fact]
        public void SideAndQuantityFollowEachOther()
        {
            using (var t = new Ticket())
            {
                var legs = t.Get<SeparatorGridView>("LegsView");
                Modal.Choose(legs, 0, "Side", "Sell");
                // Leg 0 starts as a buy of 1, so choosing Sell flips its quantity to -1.
                Assert.Equal(-1, t.Order.Legs[0].Quantity);

                Modal.Click(legs, 1, "Quantity");
                ((NumericUpDown)legs.ActiveEditor).Value = 3;
                // Typing a positive quantity into the sell leg turns its side to Buy.
                Assert.Equal(Side.Buy, t.Order.Legs[1].Side);
                Assert.Equal(3, t.Order.Legs[1].Quantity);
            }
        }

        [Fact]
        public void ChoosingStrikeOrExpirationFindsTheOptionOrMarksTheStrike()
        {
            using (var t = new Ticket())
            {
                var legs = t.Get<SeparatorGridView>("LegsView");
                Modal.Click(legs, 1, "StrikePrice");
                // The editor offers the strikes as strings.
                Assert.Equal(new[] { "150", "160", "170" }, ((ComboBox)legs.ActiveEditor).Items.Cast<string>());
                Modal.Choose(legs, 1, "StrikePrice", "170");
                Assert.Equal("IBM C170", t.Order.Legs[1].Symbol);
                Modal.Choose(legs, 1, "OptionType", "Put");
                // No Put exists at 170, so the leg loses its symbol and trading is blocked.
                // Choosing Call again finds IBM C170 and lifts the block.
                Assert.Null(t.Order.Legs[1].Symbol);
                Assert.Equal("Invalid Strike Price", t.Generated.Status);
                Assert.False(t.Generated.AllowTrade);
                Modal.Choose(legs, 1, "OptionType", "Call");
                Assert.True(t.Generated.AllowTrade);

                var later = Make.Option(150, 1);
                later.ExpirationDate = new System.DateTime(2027, 2, 19);
                // A new list is assigned, so the change goes through the property's setter.
                t.Order.AllTargetOptions = t.Order.AllTargetOptions.Concat(new[] { later }).ToList();
                t.Order.Legs[1].StrikePrice = 165;
                Assert.Null(t.Order.Legs[1].Symbol);
                // The Feb 19, 27 expiry is added only at the 150 strike, so keeping 165 still
                // matches no option and the fault stays.
                Modal.Choose(legs, 1, "ExpirationDate", "Feb 19, 27");
                Assert.Equal(later.ExpirationDate, t.Order.Legs[1].ExpirationDate);
                Assert.Equal("Invalid Strike Price", t.Generated.Status);
                Assert.False(t.Generated.AllowTrade);
                // Editing the quantity alone does not clear the strike fault.
                t.Order.Legs[1].Quantity = -2;
                Assert.Equal("Invalid Strike Price", t.Generated.Status);
                Assert.False(t.Generated.AllowTrade);
            }
        }

        [Fact]
        public void EditingIsAllowedOnlyWhereTheModelSaysAndDeleteRaisesTheEvent()
        {
            using (var t = new Ticket(o => o.Legs[0].IsRollTarget = false))
            {
                var legs = t.Get<SeparatorGridView>("LegsView");
                Modal.Click(legs, 0, "StrikePrice");
                // With IsRollTarget false on leg 0, neither the strike cell nor the underlying
                // cell opens an editor.
                Assert.Null(legs.ActiveEditor);
                Modal.Click(legs, 0, "UnderlyingSymbol");
                Assert.Null(legs.ActiveEditor);

                IOrderLegInfo deleted = null;
                t.Model.DeleteOrderLeg += (s, leg) => deleted = leg;
                Modal.Click(legs, 1, "Delete");
                Assert.Same(t.Order.Legs[1], deleted);

                t.Order.PositionAction = PositionActionType.NewPosition;
                // Under NewPosition, leg 1's quantity cell no longer opens an editor.
                Modal.Click(legs, 1, "Quantity");
                Assert.Null(legs.ActiveEditor);
            }
        }
    }
}
