using System;
using System.ComponentModel;
using AnalyzerInterface;
using OrderEntryControls;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Make
    {
        public static readonly DateTime Expiration = new DateTime(2027, 1, 15);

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

    /// <summary>An ISynchronizeInvoke that always asks to be invoked and counts the calls.</summary>
    class RecordingSynchronize : ISynchronizeInvoke
    {
        public int Invokes;
        public bool InvokeRequired { get { return true; } }
        public IAsyncResult BeginInvoke(Delegate method, object[] args) { throw new NotSupportedException(); }
        public object EndInvoke(IAsyncResult result) { throw new NotSupportedException(); }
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
        public static void Answer<T>(Action trigger, Action<T> answer) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            bool answered = false;
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null || answered) return;
                answered = true;
                timer.Stop();
                answer(form);
            };
            timer.Start();
            try { trigger(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (!answered) throw new InvalidOperationException(typeof(T).Name + " was not shown");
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
