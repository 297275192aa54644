// Stand-ins for the host program's instrument store and positions: each answers from what its
// caller gave it.
using System;
using System.Collections.Generic;
using AnalyzerInterface;

namespace Host
{
    public class Instrument : IInstrument
    {
        public short? BaseCode { get; set; }
        public double? Last { get; set; }
        public double? MinMove { get; set; }
    }

    public class InstrumentStore : IInstrumentProvider
    {
        private readonly Dictionary<string, Instrument> _instruments = new Dictionary<string, Instrument>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> _loaded = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public void Add(string symbol, double last, short baseCode, double minMove)
        {
            _instruments[symbol] = new Instrument { Last = last, BaseCode = baseCode, MinMove = minMove };
        }

        public bool IsLoaded(string symbol)
        {
            return _loaded.Contains(symbol);
        }

        public void LoadInstruments(IEnumerable<string> symbols)
        {
            foreach (var symbol in symbols)
                if (_instruments.ContainsKey(symbol)) _loaded.Add(symbol);
        }

        public IInstrument GetInstrument(string symbol)
        {
            Instrument instrument;
            return symbol != null && _instruments.TryGetValue(symbol, out instrument) ? instrument : null;
        }
    }

    public class PositionStore : IPositionOpenCloseProvider
    {
        private readonly Dictionary<string, int> _positions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Sets the signed position an account holds in a symbol.</summary>
        public void SetPosition(string account, string symbol, int quantity)
        {
            _positions[account + "|" + symbol] = quantity;
        }

        /// <summary>Close where the side reduces a held position, else Open; an error where the close is larger than the position.</summary>
        public PositionOpenClose GetInstrumentOpenClose(string symbol, string account, int quantity, Side side, out string error)
        {
            error = null;
            int held;
            _positions.TryGetValue(account + "|" + symbol, out held);
            if (held == 0 || Math.Sign(held) == Enums.Sign(side))
                return PositionOpenClose.Open;
            if (quantity > Math.Abs(held))
                error = string.Format("the position is {0}, {1} cannot be closed", Math.Abs(held), quantity);
            return PositionOpenClose.Close;
        }
    }
}
