using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;

namespace MarketDataEngine
{
    public delegate void OnPriceTick(string field, object value);

    /// <summary>
    /// The host's market-data feed for the order ticket.
    /// </summary>
    public interface IOrderMarketDataProvider
    {
        event OnPriceTick PriceTick;

        void Clear();
        void Subscribe(IOrderInfo orderInfo, ISpread spread);
        ISpread CreateSpread(IOrderInfo orderInfo, bool invert);
        void UpdateSpreadPrice(double price);
        HandlerBase GetIndicator(string name);
        void RefreshData();
    }

    /// <summary>
    /// A spread built from order legs. The copy holds clones of the legs, so inverting it leaves
    /// the order's own legs alone.
    /// </summary>
    public class Spread : ISpread
    {
        private readonly List<IOrderLegInfo> _legs;

        public Spread(string name, Side side, IEnumerable<IOrderLegInfo> legs)
        {
            Name = name;
            Side = side;
            _legs = legs.ToList();
        }

        public Spread(ISpread spread)
            : this(spread.Name, spread.Side, spread.Legs.Select(l => l.Clone()))
        {
        }

        public Side Side { get; private set; }
        public string Name { get; private set; }

        public IList<IOrderLegInfo> Legs
        {
            get { return _legs; }
        }

        /// <summary>
        /// The legs with their signed quantities, e.g. "+1 IBM Jan 15, 27 150 Call / -1 IBM ...".
        /// </summary>
        public string GetDescription()
        {
            return string.Join(" / ", _legs.Select(l => string.Format("{0:+0;-0;0} {1}", l.Quantity, l.Description)));
        }

        public void Invert()
        {
            Side = Side.OppositeSide();
            foreach (var leg in _legs)
            {
                leg.Side = leg.Side.OppositeSide();
                leg.Quantity = -leg.Quantity;
            }
        }
    }
}
