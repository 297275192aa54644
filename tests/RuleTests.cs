/*
 * Tests GeneratedProperty directly on orders built here, without a ticket. Covered: validation
 * messages and the trade and analyze flags, the spread price sent to the feed, credit or debit,
 * the cost, reward and risk estimates, and the open/close check against positions. Order builds a
 * valid baseline, and Attach wires it to settings and a RecordingFeed. Edits made after Attach are
 * re-evaluated.
 */
using System;
using System.Linq;
using AnalyzerInterface;
using Host;
using OrderEntryControls;
using Xunit;

namespace Tests
{
    /// <summary>The rules the ticket's jobs rest on: validation, credit or debit, the estimates, open or close.</summary>
    public class RuleTests
    {
        /// <summary>
        /// The baseline sets every required field, a 2.0 limit, BigPoint 100 and target options at
        /// strikes 150 and 160.
        /// </summary>
        private static OrderInfo Order(params OrderLegInfo[] legs)
        {
            var order = new OrderInfo
            {
                UnderlyingSymbol = "IBM", OrderType = "LMT", Route = "SMART", Duration = "DAY", Account = "U1",
                QuantityMultiplier = 1, BigPoint = 100, MinMove = 0.01, LimitPrice = 2.0,
                AllTargetOptions = new[] { Make.Option(150, 1), Make.Option(160, 1) },
            };
            foreach (var leg in legs) order.Legs.Add(leg);
            return order;
        }

        /// <summary>
        /// U1 is the only known account, so any other account fails validation.
        /// </summary>
        private static GeneratedProperty Attach(OrderInfo order, IPositionOpenCloseProvider positions = null)
        {
            var settings = new OrderSettings();
            settings.Accounts.Add(new AccountData { Account = "U1" });
            var generated = new GeneratedProperty { OrderMarketDataProvider = new RecordingFeed(), PositionOpenCloseProvider = positions };
            generated.Attach(order, settings);
            return generated;
        }

        /// <summary>
        /// Each row breaks the baseline in one way and gives the single status expected. The
        /// U9-with-no-route row shows that the route check comes before the account check. The two
        /// zero-price rows first drop the second leg, leaving a single leg.
        /// </summary>
        public static TheoryData<Action<OrderInfo>, string> Faults = new TheoryData<Action<OrderInfo>, string>
        {
            { o => o.UnderlyingSymbol = null, "Please enter a symbol in the Underlying field above." },
            { o => o.OrderType = "", "Please select Order Type from the drop-down menu." },
            { o => o.Route = null, "Please select order Route from the drop-down menu." },
            { o => { o.Account = "U9"; o.Route = null; }, "Please select order Route from the drop-down menu." },
            { o => o.Duration = null, "Please select order Duration." },
            { o => o.Account = null, "Please select an Account from the drop-down menu." },
            { o => o.Account = "U9", "The Account \"U9\" is not valid for this trade." },
            { o => o.QuantityMultiplier = 0, "Order quantity must be greater than zero." },
            { o => { o.Duration = "GTD"; o.DurationDate = DateTime.Today.AddDays(-1); }, "Please enter Duration date." },
            { o => { o.Legs.RemoveAt(1); o.LimitPrice = 0; }, "Limit price cannot be 0." },
            { o => { o.Legs.RemoveAt(1); o.OrderType = "STP"; }, "Stop price cannot be 0." },
            { o => o.Legs[0].Quantity = 0, "Please check Quantity/≈Quantity for the leg with symbol IBM C150." },
            { o => o.Legs[0].StrikePrice = null, "Strike can't be empty." },
            { o => o.Legs[0].OptionType = OptionType.Undefined, "Please select option type from the drop-down menu." },
            { o => o.Legs[1].Symbol = o.Legs[0].Symbol, "Each leg must have unique symbol." },
            { o => o.Legs[1].ContractSize = 10, "Can't trade spreads with different Shares per Contract size." },
        };

        [Theory]
        [MemberData(nameof(Faults))]
        public void ValidateStopsAtTheFirstFault(Action<OrderInfo> fault, string status)
        {
            var order = Order(Make.Option(150, 1), Make.Option(160, -1));
            fault(order);
            var generated = Attach(order);
            // Only the first fault is reported, and a faulty order may still be analyzed.
            Assert.Equal(status, generated.Status);
            Assert.False(generated.AllowTrade);
            Assert.True(generated.AllowAnalyze);
        }

        [Fact]
        public void AValidOrderMayTradeAndAnEmptyOneMayNotAnalyze()
        {
            var generated = Attach(Order(Make.Option(150, 1), Make.Option(160, -1)));
            Assert.True(generated.AllowTrade);
            // A valid order's status is a single space, not an empty string.
            Assert.Equal(" ", generated.Status);

            generated = Attach(Order());
            Assert.False(generated.AllowTrade);
            // An order with no legs may neither trade nor be analyzed.
            Assert.False(generated.AllowAnalyze);
        }

        [Fact]
        public void TheSpreadPriceFollowsTheLimitOrTheStopByOrderType()
        {
            var order = Order(Make.Option(150, 1), Make.Option(160, -1));
            var feed = (RecordingFeed)Attach(order).OrderMarketDataProvider;
            order.LimitPrice = 2.5;
            order.OrderType = "STP";
            order.StopPrice = 3.0;
            order.LimitPrice = 2.0;
            // 2.0 is sent on Attach, 2.5 when the limit changes under LMT, and 3.0 when the stop
            // changes under STP. Switching the type and changing the limit under STP send nothing.
            Assert.Equal(new[] { 2.0, 2.5, 3.0 }, feed.SpreadPrices);
        }

        [Fact]
        public void CreditOrDebitFollowsASingleLegsSideAndASpreadsNetPrice()
        {
            Assert.Equal(CreditDebit.Credit, Attach(Order(Make.Option(150, -1))).OrderCreditOrDebit);
            // A single leg is a credit when sold and a debit when bought.
            Assert.Equal(CreditDebit.Debit, Attach(Order(Make.Option(150, 1))).OrderCreditOrDebit);

            var order = Order(Make.Option(150, 1), Make.Option(160, -1));
            var generated = Attach(order);
            Assert.Equal(CreditDebit.Debit, generated.OrderCreditOrDebit);
            order.LimitPrice = -1;
            // For a spread, the sign of the limit decides: positive is a debit, negative is a
            // credit with the sell colour on the button, and zero is even.
            Assert.Equal(CreditDebit.Credit, generated.OrderCreditOrDebit);
            Assert.Equal(Constants.SellColor, generated.PlaceOrderColor);
            order.LimitPrice = 0;
            Assert.Equal(CreditDebit.Even, generated.OrderCreditOrDebit);
        }

        [Fact]
        public void EstimatesScaleByUnitsAndSignASingleSell()
        {
            var order = Order(Make.Option(150, 2), Make.Option(160, -2));
            Attach(order);
            Assert.Equal(4.0, order.EstimatedPrice);
            // Legs of 2 and -2 count as two units: 2.0 × 2 = 4.0, and 4.0 × BigPoint 100 = 400.
            Assert.Equal(400.0, order.EstimatedCost);

            order = Order(Make.Option(150, -1));
            order.RealPositionCost = -3.0;
            Attach(order);
            // A single sell makes the cost negative: -2.0 × 100 = -200. With a real position cost
            // of -3.0, the closing P&L is 500.
            Assert.Equal(-200.0, order.EstimatedCost);
            Assert.Equal(500.0, order.EstimatedClosingPL);
        }

        [Fact]
        public void RollRewardAndRiskComeFromTheClosingPL()
        {
            var order = Order(Make.Option(150, 1));
            order.PositionAction = PositionActionType.Roll;
            order.RealPositionCost = -3.0;
            Attach(order);
            Assert.Equal(100.0, order.EstimatedMaxReward);
            // For a roll, reward and risk come from the closing P&L, so only one of them is
            // non-zero here.
            Assert.Equal(0.0, order.EstimatedMaxRisk);

            order.RealPositionCost = 1.0;
            order.LimitPrice = 2.05;
            Assert.Equal(0.0, order.EstimatedMaxReward);
            // 305 equals 3.05 × BigPoint 100, and comparing to six places absorbs floating error
            // in the sum of 1.0 and 2.05.
            Assert.Equal(305.0, (double)order.EstimatedMaxRisk, 6);
        }

        [Fact]
        public void OpenOrCloseIsCheckedAgainstThePositions()
        {
            var positions = new PositionStore();
            positions.SetPosition("U1", "IBM C150", 2);
            var order = Order(Make.Option(150, -3));
            order.PositionAction = PositionActionType.Close;
            order.Legs[0].OpenClose = PositionOpenClose.Close;
            var generated = Attach(order, positions);
            // The account holds 2 of IBM C150, so the leg's Close is confirmed. Selling 3 passes
            // with a BBO warning, and trading stays allowed.
            Assert.Equal(PositionOpenClose.Close, order.Legs[0].CorrectOpenClose);
            Assert.Equal("Order may be rejected as this price is out of the current BBO price range.", generated.Status);
            Assert.True(generated.AllowTrade);

            order.Legs[0].Quantity = -2;
            order.Legs[0].OpenClose = PositionOpenClose.Unknown;
            Assert.Equal("Order may be rejected as this price is out of the current bid-ask price range.", generated.Status);
            // An Unknown open/close with a matching quantity blocks trading under a different
            // message.
            Assert.False(generated.AllowTrade);

            order.Legs[0].OpenClose = PositionOpenClose.Close;
            Assert.True(generated.AllowTrade);
            // Marking the leg Close clears the status back to a single space.
            Assert.Equal(" ", generated.Status);

            order = Order(Make.Option(150, -3), Make.Option(160, 0));
            order.PositionAction = PositionActionType.Close;
            order.Legs[0].OpenClose = PositionOpenClose.Close;
            generated = Attach(order, positions);
            // A zero-quantity leg is reported even though the other leg passes the position check.
            Assert.Equal("Please check Quantity/≈Quantity for the leg with symbol IBM C160.", generated.Status);
            Assert.False(generated.AllowTrade);
        }

        [Fact]
        public void ARollWithALegWithoutSymbolAndNoTargetsStaysBlocked()
        {
            var order = Order(Make.Option(150, 1));
            order.PositionAction = PositionActionType.Roll;
            order.AllTargetOptions = new OrderLegInfo[0];
            order.Legs[0].Symbol = null;
            var generated = Attach(order);
            // With no symbol and no targets, the roll is blocked with this message, and a later
            // price change does not lift the block.
            Assert.Equal("You can't open a roll order without positions to close.", generated.Status);
            Assert.False(generated.AllowTrade);
            order.LimitPrice = 2.5;
            Assert.False(generated.AllowTrade);
        }
    }
}
