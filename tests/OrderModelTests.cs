/*
 * Tests OrderInfo and OrderLegInfo without a ticket. Covered: property notifications and how
 * Synchronize and NotificationsOff gate them, CopyTo, the order and leg descriptions, and the
 * error texts and levels that legs report through GetPropertyError.
 */
using System.Collections.Generic;
using AnalyzerInterface;
using DevExpress.XtraEditors.DXErrorProvider;
using OrderEntryControls;
using Xunit;

namespace Tests
{
    /// <summary>The order model's notifications, copy, descriptions and leg errors.</summary>
    public class OrderModelTests
    {
        [Fact]
        public void ChangesAreRaisedThroughSynchronizeAndSilencedByNotificationsOff()
        {
            IOrderInfo order = new OrderInfo();
            var sync = new RecordingSynchronize();
            var raised = new List<string>();
            order.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            order.Synchronize = sync;

            order.Bid = 1.5;
            // Setting the same value again raises nothing, so one Bid event and one Invoke are
            // counted.
            order.Bid = 1.5;
            Assert.Equal(new[] { "Bid" }, raised);
            Assert.Equal(1, sync.Invokes);

            order.NotificationsOff = true;
            order.Ask = 2;
            // With notifications off the Ask change adds no event, and raised still holds only
            // Bid.
            Assert.Single(raised);

            var leg = Make.Option(150, 1);
            leg.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            leg.InstrType = InstrumentType.Equity;
            // The leg raises its own events independently of the order's switch. Its handler
            // appends after the earlier Bid entry, so its first event sits at index 1.
            Assert.Equal("InstrType", raised[1]);
        }

        [Fact]
        public void CopyToCopiesValuesSharesLegsAndRaisesOnlyTheListReset()
        {
            var source = new OrderInfo { Bid = 1, LimitPrice = 1.25, Account = "U1", QuantityMultiplier = 3, PositionAction = PositionActionType.Roll };
            source.Legs.Add(Make.Option(150, 1));
            IOrderInfo target = new OrderInfo();
            var raised = new List<string>();
            var resets = 0;
            target.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            target.Legs.ListChanged += (s, e) => resets++;

            // Values are copied without per-property events. The legs list is refilled with the
            // source's leg objects and reports a single ListChanged.
            source.CopyTo(target);

            Assert.Empty(raised);
            Assert.Equal(1, resets);
            Assert.Equal(1.25, target.LimitPrice);
            Assert.Equal("U1", target.Account);
            Assert.Equal(PositionActionType.Roll, target.PositionAction);
            // It is the same instance, so a leg edited through one order changes in the other.
            Assert.Same(source.Legs[0], target.Legs[0]);
        }

        [Fact]
        public void OrderDescriptionFollowsActionAndExercise()
        {
            var order = new OrderInfo { QuantityMultiplier = 2, SpreadDescription = "+1 IBM" };
            // Before any action is set, the description is the multiplier followed by the spread
            // description. Roll, Close and Replace add an upper-case prefix.
            Assert.Equal("2 +1 IBM", order.OrderDescription);
            order.PositionAction = PositionActionType.Roll;
            Assert.Equal("ROLL 2 +1 IBM", order.OrderDescription);
            order.PositionAction = PositionActionType.Close;
            Assert.Equal("CLOSE 2 +1 IBM", order.OrderDescription);
            order.PositionAction = PositionActionType.Replace;
            Assert.Equal("REPLACE 2 +1 IBM", order.OrderDescription);

            order.Legs.Add(Make.Option(150, -1, OptionType.Put));
            var raised = new List<string>();
            order.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // EXO=1 switches to an exercise text built from the leg's expiry, strike, short side
            // and put type, and raises OrderDescription. The expected date uses ToShortDateString,
            // so it follows the current culture just as the model does.
            order.AdvancedOptions = "EXO=1";
            Assert.Contains("OrderDescription", raised);
            Assert.Equal($"Exercise 2 {Make.Expiration.ToShortDateString()} 150 Short Put(s)", order.OrderDescription);
        }

        [Fact]
        public void LegDescriptionNamesTheOptionOrTheUnderlying()
        {
            Assert.Equal("IBM Jan 15, 27 150 Call", Make.Option(150, 1).Description);
            // An equity leg is described by its underlying alone.
            Assert.Equal("IBM", new OrderLegInfo { UnderlyingSymbol = "IBM", InstrType = InstrumentType.Equity }.Description);
        }

        [Fact]
        public void PropertyErrorsOfAnOptionLeg()
        {
            var leg = Make.Option(150, 1);
            leg.SetPropertyError("StrikePrice", "Invalid Strike Price");
            var info = new ErrorInfo();
            leg.GetPropertyError("StrikePrice", info);
            Assert.Equal("Invalid Strike Price", info.ErrorText);
            // An error set on a leg is reported as Critical.
            Assert.Equal(ErrorType.Critical, info.ErrorType);

            leg.ClearPropertyErrors();
            info = new ErrorInfo();
            leg.GetPropertyError("StrikePrice", info);
            // After ClearPropertyErrors the text comes back null.
            Assert.Null(info.ErrorText);

            leg.StrikePrice = null;
            leg.InstrType = InstrumentType.Equity;
            info = new ErrorInfo();
            leg.GetPropertyError("StrikePrice", info);
            // An equity leg with no strike reports no strike error.
            Assert.Null(info.ErrorText);
        }

        [Fact]
        public void OpenCloseErrorsOfALeg()
        {
            var leg = Make.Option(150, 1);
            leg.OpenClose = PositionOpenClose.Undefined;
            var info = new ErrorInfo();
            leg.GetPropertyError("OpenClose", info);
            // An undefined open/close is a critical error.
            Assert.Equal(ErrorType.Critical, info.ErrorType);

            leg.OpenClose = PositionOpenClose.Open;
            leg.CorrectOpenClose = PositionOpenClose.Close;
            info = new ErrorInfo();
            leg.GetPropertyError("OpenClose", info);
            // When CorrectOpenClose differs from OpenClose, the leg only warns, and it names the
            // expected value in quotes.
            Assert.Equal(ErrorType.Warning, info.ErrorType);
            Assert.Contains("\"Close\"", info.ErrorText);

            leg.CorrectOpenClose = PositionOpenClose.Undefined;
            info = new ErrorInfo();
            leg.GetPropertyError("CorrectOpenClose", info);
            // An undefined CorrectOpenClose is itself reported as a warning.
            Assert.Equal(ErrorType.Warning, info.ErrorType);
        }
    }
}
