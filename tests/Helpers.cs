using System;
using System.ComponentModel;
using AnalyzerInterface;
using OrderEntryControls;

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
