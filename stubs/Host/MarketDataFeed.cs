// Stand-in for the host program's market-data feed: quotes are what its caller sets; the ticks it
// sends for an order are computed from the order's legs.
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;
using MarketDataEngine;

namespace Host
{
    public class Quote
    {
        public double Bid { get; set; }
        public double Ask { get; set; }
        public double Last { get; set; }
        public double Delta { get; set; }
        public double Theta { get; set; }
    }

    public class MarketDataFeed : IOrderMarketDataProvider
    {
        private readonly Dictionary<string, Quote> _quotes = new Dictionary<string, Quote>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, HandlerBase> _indicators = new Dictionary<string, HandlerBase>();
        private IOrderInfo _order;
        private double? _spreadPrice;

        public event OnPriceTick PriceTick;

        /// <summary>Sets a symbol's quote; a subscribed order gets its ticks again.</summary>
        public void SetQuote(string symbol, Quote quote)
        {
            _quotes[symbol] = quote;
            RefreshData();
        }

        public void SetIndicator(string name, HandlerBase indicator)
        {
            _indicators[name] = indicator;
        }

        public HandlerBase GetIndicator(string name)
        {
            HandlerBase indicator;
            return _indicators.TryGetValue(name, out indicator) ? indicator : null;
        }

        public void Clear()
        {
            _order = null;
        }

        public void Subscribe(IOrderInfo orderInfo, ISpread spread)
        {
            if (_order != orderInfo) _spreadPrice = null;
            _order = orderInfo;
            RefreshData();
        }

        public void UpdateSpreadPrice(double price)
        {
            _spreadPrice = price;
            SendPayoff();
        }

        /// <summary>
        /// A spread of the order's legs (none while an option leg lacks its expiration, strike or
        /// type), named by its shape: one leg is Single, two option legs of
        /// one type and expiration on opposite sides are a Vertical, anything else is Custom.
        /// </summary>
        public ISpread CreateSpread(IOrderInfo orderInfo, bool invert)
        {
            var legs = orderInfo.Legs.ToList();
            if (legs.Count == 0 || legs.Any(l => l.IsOption && (!l.ExpirationDate.HasValue || !l.StrikePrice.HasValue || !l.OptionType.HasValue)))
                return null;

            string name = "Custom";
            if (legs.Count == 1)
                name = "Single";
            else if (legs.Count == 2 && legs.All(l => l.IsOption) && legs[0].OptionType == legs[1].OptionType
                     && legs[0].ExpirationDate == legs[1].ExpirationDate && Math.Sign(legs[0].Quantity) == -Math.Sign(legs[1].Quantity))
                name = "Vertical";
            var spread = new Spread(name, legs[0].Side == Side.Sell ? Side.Sell : Side.Buy, legs);
            if (!invert) return spread;
            var inverted = new Spread(spread);
            inverted.Invert();
            return inverted;
        }

        /// <summary>Sends the subscribed order's net prices, greeks and payoff.</summary>
        public void RefreshData()
        {
            if (_order == null || PriceTick == null) return;
            var legs = _order.Legs.Where(l => l.Symbol != null && _quotes.ContainsKey(l.Symbol)).ToList();
            if (legs.Count == 0 || legs.Count != _order.Legs.Count) return;
            int units = Math.Max(1, OrderInfoHelper.QtyOfUnits(_order));

            double bid = 0, ask = 0, last = 0, delta = 0, theta = 0;
            foreach (var leg in legs)
            {
                var q = _quotes[leg.Symbol];
                bid += leg.Quantity * (leg.Quantity > 0 ? q.Bid : q.Ask);
                ask += leg.Quantity * (leg.Quantity > 0 ? q.Ask : q.Bid);
                last += leg.Quantity * q.Last;
                delta += leg.Quantity * q.Delta;
                theta += leg.Quantity * q.Theta;
            }
            PriceTick("Bid", bid / units);
            PriceTick("Ask", ask / units);
            PriceTick("Mid", (bid + ask) / 2 / units);
            PriceTick("Last", last / units);
            PriceTick("Delta", delta);
            PriceTick("Theta", theta);
            SendPayoff();
        }

        /// <summary>
        /// Max reward and risk of the spread at expiration, for the order's size, at the spread
        /// price (the mid until UpdateSpreadPrice gives one). A payoff that keeps growing past the
        /// highest strike is "Unlimited".
        /// </summary>
        private void SendPayoff()
        {
            if (_order == null || PriceTick == null || _order.Legs.Count == 0) return;
            if (_order.Legs.Any(l => l.IsOption && !l.StrikePrice.HasValue)) return;
            int units = Math.Max(1, OrderInfoHelper.QtyOfUnits(_order));
            double price = (_spreadPrice ?? _order.Mid) * units;
            double size = _order.BigPoint * Math.Max(1, _order.QuantityMultiplier);

            Func<double, double> payoff = s => _order.Legs.Sum(l => l.Quantity * Value(l, s)) - price;
            var points = new List<double> { 0 };
            points.AddRange(_order.Legs.Where(l => l.StrikePrice.HasValue).Select(l => l.StrikePrice.Value));
            double slope = _order.Legs.Where(l => !l.IsOption || l.OptionType == OptionType.Call).Sum(l => l.Quantity);
            double max = points.Max(payoff), min = points.Min(payoff);

            PriceTick("MaxReward", slope > 0 ? (object)"Unlimited" : Math.Max(0, max) * size);
            PriceTick("MaxRisk", slope < 0 ? (object)"Unlimited" : Math.Max(0, -min) * size);
        }

        private static double Value(IOrderLegInfo leg, double underlying)
        {
            if (!leg.IsOption) return underlying;
            double strike = leg.StrikePrice.Value;
            return leg.OptionType == OptionType.Put ? Math.Max(0, strike - underlying) : Math.Max(0, underlying - strike);
        }
    }
}
