/*
 * Edits a price-based activation condition for an order, kept as a string such as
 * IBM>=50(STT)&MSFT<30(STT). Setting ActivationCondition parses that string into a bindable list
 * of grid rows, one per clause, and each row also holds the joiner that links it to the next
 * clause. AddPriceRuleItem and DeletePriceRuleItem edit the list, and OkClicked serializes it back
 * into the string. Instrument lookups go through InstrumentProvider, which must be assigned before
 * parsing or adding rows. Failures are reported through the OnError event rather than thrown.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;

using AnalyzerInterface;

namespace OrderEntryControls.ActivationRulesControl
{
    /// <summary>
    /// One clause of the condition, shown as a grid row; the constructor defaults the operator to
    /// GreaterEqual and the trigger to STT, and the parser or the grid overwrites them.
    /// </summary>
    internal class ActivationRulesGridItem
    {
        internal ActivationRulesGridItem(string symbol, double price, short baseCode, double priceInc)
        {
            this.Symbol = symbol;
            this.RelOperator = RelationalOperator.GreaterEqual;
            this.Price = price;

            this.Trigger = TriggerType.STT;

            this.BaseCode = baseCode;
            this.PriceInc = priceInc;         
        }

        public string Symbol
        {
            get;
            set;
        }

        public RelationalOperator RelOperator
        {
            get;
            set;
        }

        public double Price
        {
            get;
            set;
        }                

        public TriggerType Trigger
        {
            get;
            set;
        }

        /// <summary>
        /// Joiner written after this clause; null on the last row, so no trailing &amp; or | is
        /// produced.
        /// </summary>
        public ConditionalOperator? Conditional
        {
            get;
            set;
        }

        public Int16 BaseCode
        {
            get;
            set;
        }

        public double PriceInc
        {
            get;
            set;
        }
    }

    public class ActivationRulesDataModel : NotifyPropertyChangeImpl, IActivationRulesDataModel
    {
        #region Public Methods

        public ActivationRulesDataModel()
        {

        }

        public IInstrumentProvider InstrumentProvider { get; set; }
        
        public ISymbolSearchControl SymbolSearchControl{get;set;}

        public DateTime ActivationTime { get; set; }
        public DateTime ActivationEndTime { get; set; }
        public bool ActivationTimeSet { get; set; }
        public bool ActivationEndTimeSet { get; set; }

        /// <summary>
        /// Setting this only refreshes the rows and does not re-serialize them; the getter returns
        /// whatever was last assigned here or by OkClicked.
        /// </summary>
        public string ActivationCondition
        {
            get
            {
                return _actRule;
            }
            set
            {
                _actRule = value;
                // The list is cleared first, so the parsed items replace any earlier ones.
                _lstItems.Clear();
                ParseActivationConditionString(value);
            }
        }

        public event OnErrorDelegate OnError;

        /// <summary>
        /// Commits the edited rows. The result is null when ActivationConditionSet is false, when
        /// there are no rows, or when building fails.
        /// </summary>
        public void OkClicked()
        {
            _actRule = BuildConditionString();
        }        

        internal BindingList<ActivationRulesGridItem> LstItems
        {
            get
            {
                return _lstItems;
            }
        }
        /// <summary>
        /// Changing this flag re-evaluates AddEnabled, because rules can be added only while a
        /// condition is being set.
        /// </summary>
        public bool ActivationConditionSet {
            get
            {
                return _activationConditionSet;
            }
            set
            {
                if (_activationConditionSet == value)
                    return;

                _activationConditionSet = value;
                SetAddEnabled();
                RaisePropertyChanged("ActivationConditionSet");
            }
	    }

        /// <summary>
        /// Whatever value is assigned, SetAddEnabled runs inside the setter and resets the field to
        /// the computed value, so the property always ends up reflecting the flag and symbol. The
        /// nested call stops because the second assignment finds the value unchanged.
        /// </summary>
        public bool AddEnabled
        {
            get
            {
                return _addEnabled;
            }
            set
            {
                if (_addEnabled == value)
                    return;

                _addEnabled = value;
                SetAddEnabled();
                RaisePropertyChanged("AddEnabled");
            }
        }

        public string Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                if (_symbol == value)
                    return;

                _symbol = value;
                SetAddEnabled();
                RaisePropertyChanged("Symbol");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Example: ActivationConditionSet true with Symbol "IBM" gives true; an empty symbol gives
        /// false.
        /// </summary>
        private void SetAddEnabled()
        {
            AddEnabled = ActivationConditionSet && !string.IsNullOrEmpty(_symbol);
        }

        private void ParseActivationConditionString(string ar)
        {
            if (string.IsNullOrEmpty(ar))
                return;

            try
            {
                // Starts at -1 so that adding each clause length plus one separator lands exactly
                // on the separator character that follows the clause in ar.
                int offset = -1;
                // Splits the whole string into clauses on both joiners; which joiner was used is
                // recovered later through offset.
                string[] arr = ar.Split(new char[] {'&', '|'});

                foreach (string s in arr)
                {
                    // parsing expression TICKER(OPERATOR)PRICE(PARENTHESIS) , example IBM>=50(STT)
                    string[] conditionElements = s.Split(new string[] { "<=", ">=", ">", "<", "(", ")"}, StringSplitOptions.RemoveEmptyEntries);
                    // For IBM>=50(STT), splitting on the operators and parentheses with empty
                    // entries removed gives IBM, 50 and STT. A clause with fewer parts throws, and
                    // the catch block handles it.
                    string ticker = conditionElements[0];
                    string price = conditionElements[1];
                    string parenth = conditionElements[2];

                    if(!InstrumentProvider.IsLoaded(ticker))
                        InstrumentProvider.LoadInstruments(new string[]{ ticker });

                    IInstrument instrument = InstrumentProvider.GetInstrument(ticker);
                    // Fallback values used when the provider returns no instrument for the ticker.
                    double increment = 0.01;
                    short baseCode = 109;

                    if (instrument != null)
                    {
                        increment = MathHelper.GetMinimalPriceIncrement(instrument);
                        baseCode = instrument.BaseCode.Value;
                    }

                    int symbolLen = ticker.Length;

                    // The operator is the text between the ticker and the last occurrence of the
                    // price text. For IBM>=50(STT), the index is 5 and the operator is
                    // Substring(3, 2), which gives >=.
                    int lastOperatorIndex = s.LastIndexOf(price); 
                    string op = s.Substring(symbolLen, lastOperatorIndex - symbolLen);

                    ActivationRulesGridItem item = new ActivationRulesGridItem(ticker, double.Parse(price), baseCode, increment);
                    
                    item.Trigger = (TriggerType)Enum.Parse(typeof(TriggerType), parenth);
                    item.RelOperator = Enums.ParseEnumByDesription<RelationalOperator>(op);

                    // Example for IBM>=50(STT)&MSFT<30(STT): the first clause has length 12, so
                    // offset becomes 12, and ar[12] is '&'. The second clause moves offset to 25,
                    // which equals ar.Length, so the last row keeps a null Conditional.
                    offset += s.Length + 1;

                    if (offset < ar.Length)
                    {
                        if (ar[offset] == '|')
                            item.Conditional = ConditionalOperator.or;
                        else if (ar[offset] == '&')
                            item.Conditional = ConditionalOperator.and;
                    }

                    _lstItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Any failure discards every row parsed so far, so the grid never shows a partial
                // condition.
                _lstItems.Clear();
                OnError(this, string.Format("Exception reading activation rules: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored. After a removal, the new last row loses its joiner so
        /// that the built string does not end in &amp; or |.
        /// </summary>
        public void DeletePriceRuleItem(int index)
        {
            if (index >= 0 && index < _lstItems.Count)
            {
                _lstItems.RemoveAt(index);
                if (_lstItems.Count > 0)
                {
                    _lstItems.Last().Conditional = null;
            }
        }
        }

        /// <summary>
        /// Looks up the trimmed symbol before checking the limit of four rules, so a lookup error
        /// is reported even when the list is full.
        /// </summary>
        public void AddPriceRuleItem(string symbol)
        {
            symbol = symbol.Trim();
            IInstrument ins = null;
            
            try
            {
                ins = InstrumentProvider.GetInstrument(symbol);
            }
            catch (Exception exc)
            {
                OnError(this, exc.Message);
                return;
            }
            
            if (ins == null)
            {
                OnError(this, string.Format("Can't find symbol:\"{0}\"", symbol));
                return;
            }
            
            if (_lstItems.Count >= 4)
            {
                OnError(this, "Number of rules must be 4 or less");
                return;
            }
            
            // The previous last row is linked to the new row with "and"; the user can change the
            // joiner in the grid.
            if (_lstItems.Count > 0)
                _lstItems.Last().Conditional = ConditionalOperator.and;

            var inc = MathHelper.GetMinimalPriceIncrement(ins);
            // The new rule starts at the instrument's last price, using its base code and minimal
            // price increment.
            ActivationRulesGridItem item = new ActivationRulesGridItem(symbol, ins.Last.Value, 
                                                            ins.BaseCode.Value, inc);
            _lstItems.Add(item);

        }

        /// <summary>
        /// Produces the same clause format that ParseActivationConditionString reads, so the string
        /// can be parsed back.
        /// </summary>
        string BuildConditionString()
        {
            if (ActivationConditionSet == false || _lstItems.Count == 0)
                return null;

            try
            {
                StringBuilder resStr = new StringBuilder();
                foreach (ActivationRulesGridItem item in _lstItems)
                {
                    // The operator is written as its enum description, the same text the parser
                    // maps back with ParseEnumByDesription. Example: IBM, GreaterEqual, 50, STT
                    // and "and" give IBM>=50(STT)&.
                    resStr.AppendFormat("{0}{1}{2}({3})", item.Symbol, Enums.GetDescription(item.RelOperator), item.Price, item.Trigger.ToString());

                    if (item.Conditional.HasValue)
                    {
                        if (item.Conditional.Value == ConditionalOperator.and)
                            resStr.Append('&');
                        else if (item.Conditional.Value == ConditionalOperator.or)
                            resStr.Append('|');
                    }
                }
                return resStr.ToString();
            }
            catch (Exception ex)
            {
                OnError(this, string.Format("Exception building condition: {0}", ex.Message));
                return null;
            }
        }

        #endregion

        #region Private Members

        private string _actRule;
        private bool _activationConditionSet;
        private bool _addEnabled;
        /// <summary>
        /// Exposed through LstItems for grid binding; ActivationCondition clears and refills this
        /// list in place instead of replacing it.
        /// </summary>
        private BindingList<ActivationRulesGridItem> _lstItems = new BindingList<ActivationRulesGridItem>();
        private string _symbol = "";        

        #endregion
    }
}
