/*
 * Declares the delegates for the order model's events, the arguments a validate handler receives,
 * an account entry for the account list, and display tags. A display tag pairs a code with its
 * display text, and a static table lets that text be found again from the code alone.
 */
using System.Collections.Generic;
using System.Drawing;

namespace AnalyzerInterface
{
    public delegate void OnPlaceOrder(object sender, IOrderInfo orderInfo, bool batch);
    public delegate void OnClearOrder(object sender, IOrderInfo orderInfo);
    public delegate void OnValidateOrder(object sender, OnValidateEventArgs e);
    public delegate void OnAnalyzeOrder(object sender, ISpread spread);
    public delegate void OnDeleteOrderLeg(object sender, IOrderLegInfo leg);
    public delegate void OnSpreadChange(object sender, ISpread spread);
    public delegate void OnErrorDelegate(object sender, string error);

    /// <summary>
    /// A validate handler receives the order and can set Cancel.
    /// </summary>
    public class OnValidateEventArgs
    {
        public IOrderInfo OrderInfo { get; set; }
        public bool Cancel { get; set; }
    }

    public class AccountData
    {
        public string Account { get; set; }
        public string Alias { get; set; }
        public bool ShowAlias { get; set; }
    }

    /// <summary>
    /// A tag and its display text. Each tag made is remembered per kind, so GetDisplay finds its
    /// text.
    /// </summary>
    public class DisplayTag<T>
    {
        /// <summary>
        /// A static field in a generic class is separate for each constructed type.
        /// DisplayTag&lt;DurationTag&gt; and DisplayTag&lt;OrderTypeTag&gt; therefore keep separate
        /// tables, and the lock guards each one. Constructing a second tag with the same code
        /// replaces the earlier text.
        /// </summary>
        private static readonly Dictionary<string, string> _displays = new Dictionary<string, string>();

        protected DisplayTag(string tag, string display)
        {
            Tag = tag;
            Display = display;
            lock (_displays) _displays[tag] = display;
        }

        public string Tag { get; private set; }
        public string Display { get; private set; }

        public static string GetDisplay(string tag)
        {
            string display;
            lock (_displays)
                return tag != null && _displays.TryGetValue(tag, out display) ? display : tag;
        }
    }

    public class DurationTag : DisplayTag<DurationTag>
    {
        public DurationTag(string tag, string display) : base(tag, display)
        {
        }
    }

    public class OrderTypeTag : DisplayTag<OrderTypeTag>
    {
        public OrderTypeTag(string tag, string display) : base(tag, display)
        {
        }
    }

    /// <summary>
    /// An indicator of the market-data feed, with the caption a column header shows for it.
    /// </summary>
    public class HandlerBase
    {
        public string Caption { get; set; }
        public bool UseCaptionForeColor { get; set; }
        public Color CaptionForeColor { get; set; }
    }
}
