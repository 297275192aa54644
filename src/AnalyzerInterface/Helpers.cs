/*
 * Static helpers shared by the order code. They provide display constants, price rounding to a
 * tick that depends on the order and the price level, and decimal price formatters that format and
 * parse with a credit mark for negative values. The file also adds colour mixing, a test for
 * option instrument types, the count of spread units in an order's legs, and an index search over
 * IList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace AnalyzerInterface
{
    public static class Constants
    {
        public const string ExpirationFormat = "MMM dd, yy";
        /// <summary>
        /// These are mutable static fields rather than constants, so a change made to any of them
        /// applies to the whole process.
        /// </summary>
        public static bool ShowRoute = true;
        public static bool AdvanceOptionEnabledEquities = true;
        public static bool AdvanceOptionEnabledOptions = true;
        public static readonly Color BuyColor = Color.FromArgb(11, 125, 8);
        public static readonly Color SellColor = Color.FromArgb(192, 0, 0);
    }

    public static class MathHelper
    {
        /// <summary>
        /// The nearest multiple of the increment, worked in decimal so that 1.23 stays 1.23.
        /// </summary>
        public static decimal AdjustPriceToIncrement(decimal price, decimal increment)
        {
            // A zero or negative increment leaves the price unchanged.
            if (increment <= 0)
                return price;
            // The price is divided by the increment, rounded, and multiplied back. For 1.237 at
            // 0.05: 24.74 rounds to 25, giving 1.25. At a midpoint, 1.225 gives 24.5, which rounds
            // away from zero to 25 and so to 1.25, and -1.225 gives -1.25.
            return Math.Round(price / increment, MidpointRounding.AwayFromZero) * increment;
        }

        public static double AdjustPriceToIncrement(double price, double increment)
        {
            // NaN and infinities are returned before the decimal conversion, because converting
            // them to decimal throws OverflowException.
            if (increment <= 0 || double.IsNaN(price) || double.IsInfinity(price))
                return price;
            return (double)AdjustPriceToIncrement((decimal)price, (decimal)increment);
        }

        public static double AdjustPriceToIncrement(this double price, IOrderInfo oi)
        {
            return AdjustPriceToIncrement(price, GetPriceIncrement(price, oi));
        }

        /// <summary>
        /// The tick at a price level: the order's minimal move, and for option orders priced at 3.00
        /// or more the next wider tick (a penny tick becomes 0.05, a nickel tick 0.10), never below the minimal move.
        /// </summary>
        public static double GetPriceIncrement(double price, IOrderInfo oi)
        {
            // With no order, or a MinMove that is not positive, the tick is 0.01. The check uses
            // Math.Abs, so a credit price of -3.20 widens the tick just as 3.20 does. A MinMove of
            // 0.25 is kept, since Max(0.25, 0.10) is 0.25.
            double tick = oi != null && oi.MinMove > 0 ? oi.MinMove : 0.01;
            if (oi != null && Math.Abs(price) >= 3.0 && oi.Legs.Any(l => l.IsOption))
                tick = Math.Max(tick, tick < 0.05 ? 0.05 : 0.10);
            return tick;
        }

        public static double GetMinimalPriceIncrement(IInstrument instrument)
        {
            return instrument.MinMove.HasValue && instrument.MinMove.Value > 0 ? instrument.MinMove.Value : 0.01;
        }
    }

    /// <summary>
    /// A decimal price format. Negative prices of the CR format read "1.25 (CR)", and parsing takes
    /// that form back to -1.25.
    /// </summary>
    public class PriceFormatter : IPriceFormatter, IFormatProvider, ICustomFormatter
    {
        internal const string CreditMark = "(CR)";

        public PriceFormatter(string formatString)
        {
            FormatString = formatString;
            MinValue = -1000000m;
            MaxValue = 1000000m;
        }

        public string FormatString { get; private set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        public string FormatPrice(double price)
        {
            return price.ToString(FormatString, CultureInfo.CurrentCulture);
        }

        public bool ParsePrice(string text, out double price)
        {
            price = 0;
            if (text == null)
                return false;

            text = text.Trim();
            // For "1.25 (CR)", the mark is removed, "1.25" is parsed, and the result is -1.25.
            // Because Abs is applied first, "-1.25 (CR)" also gives -1.25, and text without the
            // mark keeps its own sign.
            bool credit = text.EndsWith(CreditMark);
            if (credit)
                text = text.Substring(0, text.Length - CreditMark.Length).Trim();

            // NumberStyles.Number accepts a sign, thousands separators and a decimal point.
            // Parsing in the current culture matches FormatPrice, so "1,234.50" reads back as
            // 1234.5 in a culture that uses a comma for thousands.
            if (!double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out price))
                return false;
            if (credit)
                price = -Math.Abs(price);
            return true;
        }

        public bool IsDecimal()
        {
            return true;
        }

        /// <summary>
        /// Returning itself for ICustomFormatter means that string.Format with this provider sends
        /// each argument to Format below.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
                return "";
            // Strings and dates are excluded, and every other IConvertible is turned into a double
            // and formatted with FormatString. The format argument is not used.
            if (arg is IConvertible && !(arg is string) && !(arg is DateTime))
                return FormatPrice(Convert.ToDouble(arg));
            return arg.ToString();
        }
    }

    public static class FormattersFactory
    {
        public static IPriceFormatter GetPriceFormatterCR()
        {
            // The first section formats zero and positive values, and the second formats negatives
            // without a sign but with the mark. So 1234.5 gives "1,234.50", -1.25 gives "1.25
            // (CR)", and 0 gives "0.00".
            return new PriceFormatter("#,0.00;#,0.00 " + PriceFormatter.CreditMark);
        }

        public static IPriceFormatter GetPriceFormatterCR(short baseCode)
        {
            return GetPriceFormatterCR();
        }

        public static IPriceFormatter GetPriceFormatterPlusMinus()
        {
            // Both signs are written explicitly: 1.5 gives "+1.50", -1.5 gives "-1.50", and zero
            // uses the first section, giving "+0.00".
            return new PriceFormatter("+#,0.00;-#,0.00");
        }

        public static IPriceFormatter GetPriceFormatterMinus(short baseCode = 0)
        {
            return new PriceFormatter("#,0.00");
        }

        public static IPriceFormatter GetPriceFormatterMinusMinus(short baseCode = 0)
        {
            // The leading minus is a literal in the pattern, so a positive 1.5 is shown as
            // "-1.50".
            return new PriceFormatter("-#,0.00");
        }
    }

    public static class ColorHelper
    {
        /// <summary>
        /// Darkens a colour by the factor: 0 keeps it, 1 gives black.
        /// </summary>
        public static Color Shade(Color color, float factor)
        {
            // The target black keeps the original alpha, so only the colour channels darken. For
            // (200, 100, 50) at factor 0.5, the result is (100, 50, 25).
            return Lerp(color, Color.FromArgb(color.A, Color.Black), factor);
        }

        public static Color Lerp(Color from, Color to, float amount)
        {
            // Each channel moves the given fraction of the way to the target. Math.Round rounds a
            // midpoint to the even number, so 25 toward 0 at 0.5 gives 12. The amount should stay
            // between 0 and 1, because Color.FromArgb throws for channels outside 0 to 255.
            Func<int, int, int> mix = (a, b) => (int)Math.Round(a + (b - a) * amount);
            return Color.FromArgb(mix(from.A, to.A), mix(from.R, to.R), mix(from.G, to.G), mix(from.B, to.B));
        }
    }

    public static class InstrumentHelper
    {
        public static bool IsOption(InstrumentType type)
        {
            // Equity, Future and CASH are the only types not counted as options.
            return type == InstrumentType.Option || type == InstrumentType.IndexOption
                || type == InstrumentType.FutureOption || type == InstrumentType.LEAP;
        }
    }

    public static class OrderInfoHelper
    {
        /// <summary>
        /// Units of the spread in the legs: the greatest common divisor of the leg quantities, so
        /// legs of 2 and -2 are two units of a one-by-one spread.
        /// </summary>
        public static int QtyOfUnits(IOrderInfo oi)
        {
            // This folds Euclid's algorithm over the absolute quantities. For legs of 2 and -4,
            // the first leg gives 2 (gcd with 0), and the second gives gcd(4, 2) = 2, so there are
            // two units. An order with no legs, or with all quantities zero, gives 0.
            int units = 0;
            foreach (var leg in oi.Legs)
            {
                int a = Math.Abs(leg.Quantity);
                int b = units;
                while (b != 0)
                {
                    int t = a % b;
                    a = b;
                    b = t;
                }
                units = a;
            }
            return units;
        }
    }

    public static class ListExtensions
    {
        /// <summary>
        /// Returns the index of the first element that matches, or -1 when none does or the list is
        /// empty.
        /// </summary>
        public static int FindIndex<T>(this IList<T> list, Predicate<T> match)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (match(list[i]))
                    return i;
            }
            return -1;
        }
    }
}
