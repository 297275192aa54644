/*
 * Builds a window that hosts a SpreadOrderControl and feeds it sample data. It fills the ticket's
 * order settings with accounts, order types, routes and durations, then plugs a market-data feed,
 * an instrument store and a position store into the model's generated info. It attaches handlers
 * for all five model events, which write to the console, and only then assigns a two-leg call
 * spread as the model's order. A Windows Forms timer then shifts one leg's quote every two
 * seconds, so the ticket shows changing prices while the message loop runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using AnalyzerInterface;
using Host;
using OrderEntryControls;

namespace Example
{
    /// <summary>
    /// Plays the host: a window with the order ticket for a vertical call spread, fed by the host
    /// stand-ins, printing every event the ticket raises.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var form = new Form { Text = "Order ticket", ClientSize = new Size(680, 300) };
            var ticket = new SpreadOrderControl { Dock = DockStyle.Fill };
            form.Controls.Add(ticket);

            var settings = ticket.ViewModel.DataModel.OrderSettings;
            settings.Accounts.Add(new AccountData { Account = "U1001", Alias = "Main" });
            settings.Accounts.Add(new AccountData { Account = "U1002", Alias = "IRA" });
            settings.Accounts.Add(new AccountData { Account = "Send to All Accounts", Alias = "Send to All Accounts" });
            // The tag doubles as its display text. Constructing each OrderTypeTag also records it
            // in DisplayTag's static table, so GetDisplay("LMT") returns "LMT" afterwards.
            foreach (var type in new[] { "MKT", "LMT", "STP", "STL" })
                settings.OrderTypes.Add(new OrderTypeTag(type, type));
            // Handing in new lists rebinds the settings, which sizes the drop-downs to them.
            settings.Routes = new BindingList<string> { "SMART", "CBOE" };
            settings.Durations = new BindingList<DurationTag> { new DurationTag("DAY", "Day"), new DurationTag("GTC", "GTC"), new DurationTag("GTD", "GTD") };
            settings.ShowConfirmation = true;

            // All legs share this one expiration, 30 days after today, so the order is a vertical
            // spread.
            var expiration = DateTime.Today.AddDays(30);
            var feed = new MarketDataFeed();
            // The quote keys match the symbols Leg builds: "IBM C" + 150.0 gives "IBM C150".
            feed.SetQuote("IBM C150", new Quote { Bid = 6.10, Ask = 6.30, Last = 6.2, Delta = 0.55, Theta = -0.04 });
            feed.SetQuote("IBM C160", new Quote { Bid = 2.05, Ask = 2.20, Last = 2.1, Delta = 0.30, Theta = -0.03 });
            feed.SetQuote("IBM C170", new Quote { Bid = 0.60, Ask = 0.70, Last = 0.65, Delta = 0.12, Theta = -0.02 });
            var instruments = new InstrumentStore();
            instruments.Add("IBM", 155.0, 109, 0.01);
            instruments.Add("MSFT", 410.0, 109, 0.01);
            var positions = new PositionStore();
            // The position is held in U1001, the same account the order below uses.
            positions.SetPosition("U1001", "IBM C150", 2);

            var generated = ticket.ViewModel.DataModel.GeneratedInfo;
            generated.OrderMarketDataProvider = feed;
            generated.InstrumentProvider = instruments;
            generated.PositionOpenCloseProvider = positions;

            // AllTargetOptions holds three one-lot legs at the 150, 160 and 170 strikes. The live
            // legs are added separately below.
            var order = new OrderInfo
            {
                UnderlyingSymbol = "IBM", OrderType = "LMT", Route = "SMART", Duration = "DAY", Account = "U1001",
                QuantityMultiplier = 1, BigPoint = 100, MinMove = 0.01,
                AllTargetOptions = new[] { 150, 160, 170 }.Select(k => Leg(k, 1, expiration)).ToList(),
            };
            // Leg derives each side from the sign of the quantity. This leg gets +1, so it is a
            // Buy; the next gets -1 and is a Sell, making a one-by-one spread.
            order.Legs.Add(Leg(150, 1, expiration));
            order.Legs.Add(Leg(160, -1, expiration));

            var model = ticket.ViewModel.DataModel;
            model.PlaceOrder += (s, o, batch) => Console.WriteLine("PlaceOrder (batch {0}): {1}", batch, o);
            // The handler clears the model itself after logging the event.
            model.ClearOrder += (s, o) => { Console.WriteLine("ClearOrder"); model.Clear(); };
            model.AnalyzeOrder += (s, spread) => Console.WriteLine("AnalyzeOrder: {0} {1}", spread.Name, spread.GetDescription());
            // After the leg is removed from the list, the same order is assigned again. This sends
            // it back through the OrderInfo setter with its shorter leg list.
            model.DeleteOrderLeg += (s, leg) => { Console.WriteLine("DeleteOrderLeg: {0}", leg.Symbol); model.OrderInfo.Legs.Remove(leg); model.OrderInfo = model.OrderInfo; };
            model.ValidateOrder += (s, e) => Console.WriteLine("ValidateOrder: {0}", e.OrderInfo.OrderDescription);
            // The order is assigned only after every handler is attached.
            model.OrderInfo = order;

            // Timer here is the Windows Forms timer, so Tick runs on the UI thread, where the
            // ticket's bindings live.
            var timer = new Timer { Interval = 2000 };
            // The fixed seed makes each run produce the same sequence of price moves.
            var random = new Random(1);
            timer.Tick += (s, e) =>
            {
                // Next(3) yields 0, 1 or 2, which becomes -1, 0 or +1 and then -0.05, 0 or +0.05.
                // Each tick starts again from the base quote, so the moves never add up: the bid
                // is always 6.05, 6.10 or 6.15.
                double move = (random.Next(3) - 1) * 0.05;
                feed.SetQuote("IBM C150", new Quote { Bid = 6.10 + move, Ask = 6.30 + move, Last = 6.2 + move, Delta = 0.55, Theta = -0.04 });
            };
            timer.Start();
            Application.Run(form);
        }

        /// <summary>
        /// The side comes from the quantity's sign. Any quantity that is not positive, including 0,
        /// becomes a Sell.
        /// </summary>
        static OrderLegInfo Leg(double strike, int quantity, DateTime expiration)
        {
            return new OrderLegInfo
            {
                Symbol = "IBM C" + strike, UnderlyingSymbol = "IBM", InstrType = InstrumentType.Option, OptionType = OptionType.Call,
                StrikePrice = strike, ExpirationDate = expiration, ExpiryType = ExpiryType.Monthly, ContractSize = 100,
                Quantity = quantity, Side = quantity > 0 ? Side.Buy : Side.Sell, OpenClose = PositionOpenClose.Open,
                IsRollTarget = true,
            };
        }
    }
}
