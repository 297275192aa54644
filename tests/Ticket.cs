/*
 * Builds a shown order ticket for tests. The constructor fills the control's data model with
 * accounts, routes, durations and order types. It loads quotes and instruments into test services,
 * hands those services to the model, and then gives the model a two-leg IBM order. Tests read the
 * model through Model and Generated, reach private controls through Get, and dispose the ticket to
 * close its window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalyzerInterface;
using Host;
using OrderEntryControls;

namespace Tests
{
    /// <summary>
    /// The order ticket as a host sets it up: settings, the three host services, and a vertical call
    /// spread on IBM, in a shown window.
    /// </summary>
    class Ticket : IDisposable
    {
        public readonly Form Form = new Form { Width = 700, Height = 320 };
        public readonly SpreadOrderControl Control = new SpreadOrderControl { Dock = DockStyle.Fill };
        public readonly RecordingFeed Feed = new RecordingFeed();
        public readonly InstrumentStore Instruments = new InstrumentStore();
        public readonly PositionStore Positions = new PositionStore();
        public OrderInfo Order;

        public Ticket(Action<OrderInfo> setup = null)
        {
            Form.Controls.Add(Control);
            // Model reads the control's view model on each access; TicketTests checks that the
            // account and order-type lookups use these same lists.
            var settings = Model.OrderSettings;
            settings.Accounts.Add(new AccountData { Account = "U1", Alias = "Main" });
            settings.Accounts.Add(new AccountData { Account = "U2", Alias = "IRA" });
            settings.Accounts.Add(new AccountData { Account = "Send to All Accounts" });
            settings.Routes.Add("SMART");
            settings.Durations.Add(new DurationTag("DAY", "Day"));
            settings.Durations.Add(new DurationTag("GTD", "GTD"));
            foreach (var type in new[] { "MKT", "LMT", "STP", "STL" })
                settings.OrderTypes.Add(new OrderTypeTag(type, type));

            // Quotes are keyed by the symbol text of the three strikes used by AllTargetOptions
            // and the legs.
            Feed.SetQuote("IBM C150", new Quote { Bid = 6.1, Ask = 6.3, Last = 6.2, Delta = 0.55, Theta = -0.04 });
            Feed.SetQuote("IBM C160", new Quote { Bid = 2.03, Ask = 2.2, Last = 2.1, Delta = 0.3, Theta = -0.03 });
            Feed.SetQuote("IBM C170", new Quote { Bid = 0.6, Ask = 0.7, Last = 0.65, Delta = 0.1, Theta = -0.01 });
            Instruments.Add("IBM", 155, 109, 0.01);
            Instruments.Add("MSFT", 410, 109, 0.01);

            // The three providers are set before OrderInfo is assigned below, so the model already
            // holds them when it receives the order.
            Model.GeneratedInfo.OrderMarketDataProvider = Feed;
            Model.GeneratedInfo.InstrumentProvider = Instruments;
            Model.GeneratedInfo.PositionOpenCloseProvider = Positions;

            Order = new OrderInfo
            {
                UnderlyingSymbol = "IBM", OrderType = "LMT", Route = "SMART", Duration = "DAY", Account = "U1",
                QuantityMultiplier = 1, BigPoint = 100, MinMove = 0.01,
                AllTargetOptions = new[] { 150, 160, 170 }.Select(k => Make.Option(k, 1)).ToList(),
            };
            // The legs differ only in strike and in the sign of the second argument: 150 with 1,
            // 160 with -1.
            Order.Legs.Add(Make.Option(150, 1));
            Order.Legs.Add(Make.Option(160, -1));
            // setup runs on the finished order before the model receives it, so a test can change
            // any field first; null skips it.
            if (setup != null) setup(Order);
            Model.OrderInfo = Order;
            // DoEvents handles the messages queued by Show before the constructor returns, so
            // tests inspect the controls after that processing.
            Form.Show();
            Application.DoEvents();
        }

        public IOrderControlDataModel Model { get { return Control.ViewModel.DataModel; } }
        /// <summary>
        /// The cast throws InvalidCastException if GeneratedInfo is not a GeneratedProperty.
        /// </summary>
        public GeneratedProperty Generated { get { return (GeneratedProperty)Model.GeneratedInfo; } }

        /// <summary>A control or component of the ticket by its field name.</summary>
        public T Get<T>(string name)
        {
            // Only non-public instance fields of SpreadOrderControl are searched. An unknown name
            // makes GetField return null, and the call then throws NullReferenceException; a wrong
            // T throws InvalidCastException.
            return (T)typeof(SpreadOrderControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Control);
        }

        public void Dispose()
        {
            // Closes the window, then releases the form together with the controls it holds.
            Form.Close();
            Form.Dispose();
        }
    }
}
