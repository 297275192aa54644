/*
 * Defines the enums that describe orders and legs, together with an attribute that gives a member
 * its display text. That text is either fixed or read by key from a resource class. GetDescription
 * reads the attribute, falling back to the member's name, and ParseEnumByDesription maps the text
 * back to a member. Sign reduces every buying or selling Side to +1 or -1, and OppositeSide swaps
 * each Side with its counterpart.
 */
using System;
using System.Reflection;

namespace AnalyzerInterface
{
    /// <summary>
    /// Side of an order or leg. Buy and Sell are +1 and -1, so a quantity's sign casts to its side.
    /// </summary>
    public enum Side
    {
        /// <summary>
        /// Only Sell, Undefined and Buy have values of -1, 0 and 1. The members after Buy count on
        /// from it, so BuyClose is 2, SellOpen 3, BuyToCover 4, SellShort 5, Combo 6, Long 7 and
        /// Short 8. Casting a sign therefore only ever yields Sell, Undefined or Buy.
        /// </summary>
        [CustomDescription("Sell")]
        Sell = -1,
        [CustomDescription("Undefined")]
        Undefined = 0,
        [CustomDescription("Buy")]
        Buy = 1,
        [CustomDescription("Buy to Close")]
        BuyClose,
        [CustomDescription("Sell to Open")]
        SellOpen,
        [CustomDescription("Buy to Cover")]
        BuyToCover,
        [CustomDescription("Sell Short")]
        SellShort,
        /// <summary>
        /// Combo, Long and Short have no description attribute, so GetDescription returns their
        /// names.
        /// </summary>
        Combo,
        Long,
        Short,
    }

    public enum PositionActionType
    {
        Open,
        Close,
        Roll,
        NewPosition,
        Replace,
        ManualEntries,
        Exercise,
        TransferPosition,
        ClosingPosition,
        PartialClosingPosition,
        OrderEntryDisabled,
        UserCloseUnadjusted,
        UserCloseAdjusted,
        UserCloseOnlyImplemented,
    }

    public enum PositionOpenClose
    {
        Undefined,
        Unknown,
        Open,
        Close,
    }

    public enum OptionType
    {
        Undefined,
        Call,
        Put,
    }

    public enum ExpiryType
    {
        /// <summary>
        /// This text is not given directly; "Monthly" is the key of a property on the resource
        /// class.
        /// </summary>
        [CustomDescription(typeof(OrderEntryControls.Properties.Resources), "Monthly")]
        Monthly,
    }

    public enum InstrumentType
    {
        Equity,
        Future,
        FutureOption,
        Option,
        IndexOption,
        LEAP,
        CASH,
    }

    public enum CreditDebit
    {
        [CustomDescription(typeof(OrderEntryControls.Properties.Resources), "CREDIT")]
        Credit,
        [CustomDescription(typeof(OrderEntryControls.Properties.Resources), "DEBIT")]
        Debit,
        [CustomDescription("EVEN")]
        Even,
    }

    /// <summary>
    /// The text shown for an enum member: given as is, or read from a resource class by key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CustomDescriptionAttribute : Attribute
    {
        private readonly string _description;
        private readonly Type _resourceType;

        public CustomDescriptionAttribute(string description)
        {
            _description = description;
        }

        public CustomDescriptionAttribute(Type resourceType, string key)
        {
            _resourceType = resourceType;
            // When a resource type is given, _description holds the resource key, not the display
            // text.
            _description = key;
        }

        public string Description
        {
            get
            {
                if (_resourceType == null)
                    return _description;

                // The key is looked up as a static property. NonPublic is included so that
                // internal resource properties are found as well. If no property has that name,
                // the key itself is returned.
                PropertyInfo pi = _resourceType.GetProperty(_description, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                return pi == null ? _description : (string)pi.GetValue(null, null);
            }
        }
    }

    public static class Enums
    {
        public static string GetDescription(this Enum value)
        {
            // A value that is not a named member, such as (Side)42, has no field to look up, so
            // its number text is returned.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi == null)
                return value.ToString();

            var attr = (CustomDescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(CustomDescriptionAttribute));
            return attr == null ? value.ToString() : attr.Description;
        }

        /// <summary>
        /// The member whose description is the given text; throws when none has it.
        /// </summary>
        public static T ParseEnumByDesription<T>(string description) where T : struct
        {
            // The match is an exact, case-sensitive string comparison. If two members share a
            // description, the first one in Enum.GetValues order wins.
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                if (value.GetDescription() == description)
                    return (T)(object)value;
            }
            throw new ArgumentException(string.Format("\"{0}\" is not a description of {1}", description, typeof(T).Name));
        }

        /// <summary>
        /// Undefined and Combo fall to the default and count as 0.
        /// </summary>
        public static int Sign(Side side)
        {
            switch (side)
            {
                case Side.Buy:
                case Side.BuyClose:
                case Side.BuyToCover:
                case Side.Long:
                    return 1;
                case Side.Sell:
                case Side.SellOpen:
                case Side.SellShort:
                case Side.Short:
                    return -1;
                default:
                    return 0;
            }
        }

        public static Side OppositeSide(this Side side)
        {
            switch (side)
            {
                case Side.Buy: return Side.Sell;
                case Side.Sell: return Side.Buy;
                case Side.BuyClose: return Side.SellOpen;
                case Side.SellOpen: return Side.BuyClose;
                case Side.BuyToCover: return Side.SellShort;
                case Side.SellShort: return Side.BuyToCover;
                case Side.Long: return Side.Short;
                case Side.Short: return Side.Long;
                // Undefined and Combo have no counterpart, so they are returned unchanged.
                default: return side;
            }
        }
    }
}
