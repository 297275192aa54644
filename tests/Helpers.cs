/*
 * Shared fixtures for the UI tests. Make builds option legs on one fixed expiry. RecordingFeed and
 * RecordingSynchronize record what the code under test sends them. Modal drives WinForms and
 * DevExpress controls from test code: Answer depends on a timer that ticks only while the trigger
 * pumps messages, and Click, Choose and Field reach controls through reflection rather than real
 * input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using AnalyzerInterface;
using Host;
using MarketDataEngine;
using OrderEntryControls;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Make
    {
        /// <summary>
        /// Every leg made here uses this one expiry, so descriptions in the tests read "Jan 15,
        /// 27".
        /// </summary>
        public static readonly DateTime Expiration = new DateTime(2027, 1, 15);

        /// <summary>
        /// The symbol joins the first letter of the option type's name to the strike, giving "IBM
        /// C150" for a 150 call. The side follows the sign of the quantity, so zero gives Sell.
        /// </summary>
        public static OrderLegInfo Option(double strike, int quantity, OptionType type = OptionType.Call)
        {
            return new OrderLegInfo
            {
                Symbol = "IBM " + type.ToString()[0] + strike, UnderlyingSymbol = "IBM", InstrType = InstrumentType.Option,
                OptionType = type, StrikePrice = strike, ExpirationDate = Expiration, ExpiryType = ExpiryType.Monthly,
                ContractSize = 100, Quantity = quantity, Side = quantity > 0 ? Side.Buy : Side.Sell,
                OpenClose = PositionOpenClose.Open, IsRollTarget = true,
            };
        }
    }

    /// <summary>The host's feed, recording the spread prices that the ticket hands it.</summary>
    class RecordingFeed : MarketDataFeed, IOrderMarketDataProvider
    {
        public readonly List<double> SpreadPrices = new List<double>();

        /// <summary>
        /// `new` hides the base method rather than overriding it, so a call made through a
        /// MarketDataFeed reference skips the list.
        /// </summary>
        public new void UpdateSpreadPrice(double price)
        {
            SpreadPrices.Add(price);
            // Forwarding after recording keeps the feed's own handling of the price.
            base.UpdateSpreadPrice(price);
        }
    }

    /// <summary>An ISynchronizeInvoke that always asks to be invoked and counts the calls.</summary>
    class RecordingSynchronize : ISynchronizeInvoke
    {
        public int Invokes;
        /// <summary>
        /// Always true, so code that checks it routes every notification through Invoke, where the
        /// calls are counted.
        /// </summary>
        public bool InvokeRequired { get { return true; } }
        public IAsyncResult BeginInvoke(Delegate method, object[] args) { throw new NotSupportedException(); }
        public object EndInvoke(IAsyncResult result) { throw new NotSupportedException(); }
        /// <summary>
        /// Runs the delegate synchronously on the calling thread and returns its result. The
        /// asynchronous pair above throws, so any use of it fails the test.
        /// </summary>
        public object Invoke(Delegate method, object[] args)
        {
            Invokes++;
            return method.DynamicInvoke(args);
        }
    }
}

namespace Tests
{
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>Answers a modal form: when a form of type T opens, hands it to the answer.</summary>
    static class Modal
    {
        /// <summary>
        /// Runs trigger while a 50 ms timer looks for the first visible T that passes the optional
        /// filter. Tick runs only while trigger pumps messages, for example inside a modal
        /// ShowDialog. If answer throws, the form is closed so that trigger can return, and the
        /// exception is then rethrown wrapped. If no form ever appeared, Answer throws too.
        /// </summary>
        public static void Answer<T>(Action trigger, Action<T> answer, Func<T, bool> which = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            bool answered = false;
            Exception failure = null;
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                // The flag blocks a second answer when another tick arrives, for example while
                // answer itself pumps messages.
                if (form == null || answered) return;
                answered = true;
                timer.Stop();
                try { answer(form); }
                catch (Exception ex)
                {
                    failure = ex;
                    form.Close();
                }
            };
            timer.Start();
            // The timer is stopped and disposed even when trigger throws, so no stray tick reaches
            // a later test.
            try { trigger(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) throw new InvalidOperationException("answering " + typeof(T).Name + " failed", failure);
            if (!answered) throw new InvalidOperationException(typeof(T).Name + " was not shown");
        }

        /// <summary>Clicks a grid cell as the mouse does.</summary>
        public static void Click(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle, string fieldName, MouseButtons button = MouseButtons.Left)
        {
            var bounds = view.GridControl.GetCellBounds(view, rowHandle, view.Columns[fieldName]);
            var e = new MouseEventArgs(button, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
            // Calls the grid control's protected OnMouseDown at the centre of the cell, so the
            // grid reacts as it would to a real click.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view.GridControl, new object[] { e });
        }

        /// <summary>Clicks a grid cell and picks a choice of its drop-down editor by its text.</summary>
        public static void Choose(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle, string fieldName, string text)
        {
            Click(view, rowHandle, fieldName);
            var combo = (ComboBox)view.ActiveEditor;
            // A text that is not in the list makes IndexOf return -1, and that clears the
            // selection.
            combo.SelectedIndex = combo.Items.IndexOf(text);
        }

        /// <summary>A control of a form by its field name.</summary>
        public static TC Field<TC>(object owner, string name)
        {
            var type = owner.GetType();
            while (type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) == null) type = type.BaseType;
            return (TC)type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }
    }
}
