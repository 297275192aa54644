using System.Linq;
using AnalyzerInterface;

namespace OXDoc
{
    public static class AdvancedOrderOptionsHelper
    {
        /// <summary>
        /// The order's advanced options as "KEY=VALUE" pairs joined by commas; empty when there are
        /// none. Pairs may be written apart by ';', ',' or blanks.
        /// </summary>
        public static string GetAdvancedOptionsShortDesc(IOrderInfo orderInfo)
        {
            if (orderInfo == null || string.IsNullOrEmpty(orderInfo.AdvancedOptions))
                return "";

            var pairs = orderInfo.AdvancedOptions
                .Split(new[] { ';', ',', ' ', '\t', '\n' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Where(p => p.Contains('='));
            return string.Join(", ", pairs);
        }
    }
}
