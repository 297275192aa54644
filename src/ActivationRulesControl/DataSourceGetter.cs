/*
 * Defines three internal enums: comparison operators, trigger kinds and an and/or connector. The
 * first two tag every member with a CustomDescription attribute, either a literal symbol or a
 * resource key, while the connector has no attributes.
 */
using AnalyzerInterface;

namespace OrderEntryControls.ActivationRulesControl
{
    /// <summary>
    /// Each attribute holds the symbol as written, such as "&gt;=" for GreaterEqual. Values are
    /// implicit, so Greater is 0 and LessEqual is 3.
    /// </summary>
    enum RelationalOperator
    {
        [CustomDescription(">")]
        Greater,
        [CustomDescription(">=")]
        GreaterEqual,
        [CustomDescription("<")]
        Less,
        [CustomDescription("<=")]
        LessEqual,
    }

    /// <summary>
    /// Each attribute names Properties.Resources and a key, rather than a literal string. There are
    /// twelve members, with implicit values 0 to 11.
    /// </summary>
    enum TriggerType
    {
        [CustomDescription(typeof(Properties.Resources), "Stt")]
        STT,
        [CustomDescription(typeof(Properties.Resources), "Sttn")]
        STTN,
        [CustomDescription(typeof(Properties.Resources), "Sba")]
        SBA,
        [CustomDescription(typeof(Properties.Resources), "Sab")]
        SAB,
        [CustomDescription(typeof(Properties.Resources), "Dtt")]
        DTT,
        [CustomDescription(typeof(Properties.Resources), "Dttn")]
        DTTN,
        [CustomDescription(typeof(Properties.Resources), "Dba")]
        DBA,
        [CustomDescription(typeof(Properties.Resources), "Dab")]
        DAB,
        [CustomDescription(typeof(Properties.Resources), "Ttt")]
        TTT,
        [CustomDescription(typeof(Properties.Resources), "Tttn")]
        TTTN,
        [CustomDescription(typeof(Properties.Resources), "Tba")]
        TBA,
        [CustomDescription(typeof(Properties.Resources), "Tab")]
        TAB,
    }

    /// <summary>
    /// The members are lowercase, so and is 0 and or is 1.
    /// </summary>
    enum ConditionalOperator
    {
        and,
        or,
    }
}
