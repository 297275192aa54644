/*
 * Acts as the view model behind an order ticket. It watches an IOrderInfo, its legs and an
 * IOrderSettings, and turns each change into derived state: which prices are required, credit or
 * debit and the button colour, estimated price, cost, closing P/L, max reward and risk, a status
 * text, and whether trade and analyse are allowed. Attach must run before most members are used;
 * it swaps event handlers and replays key property changes with validation switched off. After
 * that, order and leg change handlers run recalculate, Validate, RebuildSpread and Subscribe in
 * varying orders. Market data arrives through the OrderMarketDataProvider's PriceTick event, which
 * writes quotes back into the order and can seed the limit and stop prices once, until the price
 * is pinned.
 */
using System;
using System.ComponentModel;
using AnalyzerInterface;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MarketDataEngine;

using OrderEntryControls.Properties;

namespace OrderEntryControls
{

    /// <summary>
    /// Fields hold state derived from the attached order, and most setters skip equal values, so
    /// PropertyChanged fires only on a real change.
    /// </summary>
    public class GeneratedProperty : NotifyPropertyChangeImpl, IGeneratedData, ISpreadProvider
    {
        /// <summary>
        /// While this is false, Validate still sets AllowAnalyze from the leg count but returns
        /// before any other check. Attach turns it off while it replays property changes.
        /// </summary>
        private bool _bEnableValidation = true;
        private bool _enableTrade;
        private bool _enableAnalyze;
        private string _legDesc = "";
        private bool _limitPriceRequired;
        private bool _stopPriceRequired;
        private bool _durationDateRequired;
        private CreditDebit _orderCreditOrDebit;
        private string _status = "";

        /// <summary>
        /// Chooses whether Mid or Ask feeds the market-order estimate, and which of the two ticks
        /// seeds the limit and stop prices.
        /// </summary>
        public bool UseMidPrice { get; set; }

        /// <summary>
        /// When null, Validate skips the per-leg open/close check entirely.
        /// </summary>
        public IPositionOpenCloseProvider PositionOpenCloseProvider { get; set; }

        public IInstrumentProvider InstrumentProvider { get; set; }

        /// <summary>
        /// Re-entry guard for leg_PropertyChanged; it is true only while one leg change is being
        /// handled.
        /// </summary>
        bool _disableUpdates;
        IOrderInfo _oinfo;
        IOrderSettings _osettings;
        /// <summary>
        /// Latest MaxReward and MaxRisk values from the market data feed, kept as raw objects and
        /// null until the first such tick. recalculate copies them into the order unless a roll or
        /// transfer takes its values from the closing P/L.
        /// </summary>
        private object _spreadMaxReward = null;
        private object _spreadMaxRisk = null;
        /// <summary>
        /// Stays DarkGray until SetCreditOrDebit first picks a buy, sell or transparent colour.
        /// </summary>
        private System.Drawing.Color _placeOrderColor = System.Drawing.Color.DarkGray;
        private bool _activationRuleDefined;

        /// <summary>
        /// Initialize a new viewmodel with the specified orderinfo and ordersettings
        /// </summary>

        public void Attach(IOrderInfo oi, IOrderSettings os)
        {
            // Unhook from the previously attached order, its current legs and its settings, so a
            // second Attach does not leave handlers firing into this view model twice.
            if (_oinfo != null)
            {
                _oinfo.PropertyChanged -= _oinfo_PropertyChanged;
                foreach (var l in _oinfo.Legs)
                {
                    l.PropertyChanged -= leg_PropertyChanged;
                }
            }

            if (_osettings != null)
            {
                _osettings.PropertyChanged -= _osettings_PropertyChanged;
            }

            // OrderMarketDataProvider must be assigned before Attach, because it is cleared here
            // and subscribed below. Clearing drops the old order's subscription.
            OrderMarketDataProvider.Clear();
            
            _oinfo = oi;
            _osettings = os;
            
            _oinfo.PropertyChanged += _oinfo_PropertyChanged;
            foreach (var l in _oinfo.Legs)
            {
                l.PropertyChanged += leg_PropertyChanged;
            }

            _osettings.PropertyChanged += _osettings_PropertyChanged;

            // Validation and the order's own notifications are both off while the handlers replay
            // with RecalculateAndValidate false. This sets the derived flags (required prices,
            // duration date, activation rule, credit or debit) from the new order without
            // intermediate recalculation, validation or spread rebuilds.
            _bEnableValidation = false;

            _oinfo.NotificationsOff = true;
            OnOrderPropertyChanged("OrderType", false);
            OnOrderPropertyChanged("LimitPrice", false);
            OnOrderPropertyChanged("StopPrice", false);
            OnOrderPropertyChanged("Mid", false);
            OnOrderPropertyChanged("Duration", false);
            OnOrderPropertyChanged("ActivationCondition", false);
            _oinfo.NotificationsOff = false;
            
            _bEnableValidation = true;

            // With the flags in place, one full pass runs. Estimates come first, then Validate,
            // which reads LimitPriceRequired and StopPriceRequired. The spread is built before
            // Subscribe so the subscription receives the current spread.
            recalculate();
            Validate();
            RebuildSpread();
            // A price that is already pinned stays pinned, and an unpinned order stays unpinned,
            // so the next Mid or Ask tick can seed its limit and stop prices.
            Subscribe(!_oinfo.PricePinned, _spread);
        }

        /// <summary>
        /// Without an order or legs, a generic formatter with a floor of zero is returned.
        /// Otherwise the formatter follows the order's BaseCode, and only a single-leg order gets
        /// the zero floor; a multi-leg price is negative when it is a credit, as SetCreditOrDebit
        /// shows.
        /// </summary>
        public IPriceFormatter PriceFormatterLimit
        {
            get
            {
                if (_oinfo == null || _oinfo.Legs.Count == 0)
                {
                    IPriceFormatter pf = FormattersFactory.GetPriceFormatterCR();
                    pf.MinValue = 0.0m;
                    return pf;
                }

                IPriceFormatter f = FormattersFactory.GetPriceFormatterCR(_oinfo.BaseCode);
                if (_oinfo.Legs.Count == 1)
                {
                    f.MinValue = 0.0m;
                }
                return f;
            }
        }

        /// <summary>
        /// Built by the same rules as PriceFormatterLimit.
        /// </summary>
        public IPriceFormatter PriceFormatterStop
        {
            get
            {
                if (_oinfo == null || _oinfo.Legs.Count == 0)
                {
                    IPriceFormatter pf = FormattersFactory.GetPriceFormatterCR();
                    pf.MinValue = 0.0m;
                    return pf;
                }

                IPriceFormatter f = FormattersFactory.GetPriceFormatterCR(_oinfo.BaseCode);
                if (_oinfo.Legs.Count == 1)
                {
                    f.MinValue = 0.0m;
                }
                return f;
            }
        }

        /// <summary>
        /// Uses the equity switch only for a single equity leg; any other order, including every
        /// multi-leg order, uses the options switch.
        /// </summary>
        public bool ShowAdvanced
        {
            get
            {
                if (_oinfo == null) return false;

                if (_oinfo.IsSingleLeg && _oinfo.Legs[0].InstrType == InstrumentType.Equity)
                {
                    return Constants.AdvanceOptionEnabledEquities;
                }
                else
                {
                    return Constants.AdvanceOptionEnabledOptions;
                }
            }
        }


        public bool ShowRoutes
        {
            get { return Constants.ShowRoute; }
        }

        public CreditDebit OrderCreditOrDebit
        {
            get
            {
                return _orderCreditOrDebit;
            }
            set
            {
                if (value == _orderCreditOrDebit)
                    return;

                _orderCreditOrDebit = value;
                RaisePropertyChanged("OrderCreditOrDebit");
            }
        }

        public bool LimitPriceRequired
        {
            get
            {
                return _limitPriceRequired;
            }
            set
            {
                if (value == _limitPriceRequired)
                    return;

                _limitPriceRequired = value;
                RaisePropertyChanged("LimitPriceRequired");
            }
        }

        public bool StopPriceRequired
        {
            get
            {
                return _stopPriceRequired;
            }
            set
            {
                if (value == _stopPriceRequired)
                    return;

                _stopPriceRequired = value;
                RaisePropertyChanged("StopPriceRequired");
            }
        }

        /// <summary>
        /// A closing market order has its type locked; every other attached order may change type.
        /// </summary>
        public bool CanChangeOrderType
        {
            get
            {
                if (_oinfo == null) return false;

                //close, market order
                if (_oinfo.PositionAction == PositionActionType.Close && _oinfo.OrderType == "MKT")
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Close, Roll and TransferPosition orders keep their quantity multiplier; any other action
        /// allows a change.
        /// </summary>
        public bool CanChangeQuantityMultiplier
        {
            get
            {
                if (_oinfo == null) return false;
                switch (_oinfo.PositionAction)
                {
                    case PositionActionType.Close:
                    case PositionActionType.Roll:
                    case PositionActionType.TransferPosition:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Only Open, ManualEntries and Exercise orders allow a different account.
        /// </summary>
        public bool CanChangeAccount
        {
            get
            {
                if (_oinfo == null) return false;
                switch (_oinfo.PositionAction)
                {
                    case PositionActionType.Open:
                    case PositionActionType.ManualEntries:
                    case PositionActionType.Exercise:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public bool DurationDateRequired
        {
            get
            {
                return _durationDateRequired;
            }
            set
            {
                if (value == _durationDateRequired)
                    return;

                _durationDateRequired = value;
                RaisePropertyChanged("DurationDateRequired");
            }
        }

        public System.Drawing.Color PlaceOrderColor
        {
            get { return _placeOrderColor; }
            set
            {
                if (_placeOrderColor == value)
                    return;

                _placeOrderColor = value;
                RaisePropertyChanged("PlaceOrderColor");
            }
        }

        public string LegsDesc
        {
            get
            {
                return _legDesc;
            }
            set
            {
                if (_legDesc == value)
                    return;

                _legDesc = value;
                RaisePropertyChanged("LegsDesc");
            }
        }

        /// <summary>
        /// The current status of the order
        /// </summary>

        public string Status
        {
            get
            {
                return _status;
            }
            // Written only from Validate and CheckRollExpirations.
            private set
            {
                if (_status == value)
                    return;

                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// Determines whether the TRADE button should be enabled. If false, means the order fails validation checks
        /// </summary>

        public bool AllowTrade
        {
            get
            {
                return _enableTrade;
            }
            set
            {
                if (_enableTrade == value)
                    return;

                _enableTrade = value;
                RaisePropertyChanged("AllowTrade");
            }
        }

        /// <summary>
        /// Determines whether the ANALYSER button should be enabled
        /// </summary>
        /// 
        public bool AllowAnalyze
        {
            get
            {
                return _enableAnalyze;
            }
            set
            {
                if (_enableAnalyze == value)
                    return;

                _enableAnalyze = value;
                RaisePropertyChanged("AllowAnalyze");
            }
        }

        //to trigger the precondition
        public bool ActivationRuleDefined
        {
            get { return _activationRuleDefined; }
            set
            {
                if (_activationRuleDefined == value)
                    return;

                _activationRuleDefined = value;
                RaisePropertyChanged("ActivationRuleDefined");
            }
        }

        /// <summary>
        /// Only closing orders lock the activation rule.
        /// </summary>
        public bool CanChangeActivationRule
        {
            get { return _oinfo.PositionAction != PositionActionType.Close; }
        }

        /// <summary>
        /// A rule counts as defined when either activation time is set or the condition text is
        /// non-empty.
        /// </summary>
        private bool CheckIfActivationRuleDefined()
        {
            if (_oinfo == null)
                return false;

            return (_oinfo.ActivationTime != null) ||
                    (_oinfo.ActivationEndTime != null) ||
                    (!string.IsNullOrEmpty(_oinfo.ActivationCondition));
        }
        

        /// <summary>
        /// Every order property change is routed to OnOrderPropertyChanged with recalculation and
        /// validation on.
        /// </summary>
        private void _oinfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnOrderPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Maps an order property name to its follow-up work. With RecalculateAndValidate false, as
        /// Attach uses it, only the derived flags and credit or debit are set, and recalculate,
        /// Validate, RebuildSpread and Subscribe are skipped. Names not listed are ignored.
        /// </summary>
        private void OnOrderPropertyChanged(string PropertyName, bool RecalculateAndValidate = true)
        {
            switch (PropertyName)
            {
                case "ActivationCondition":
                case "ActivationTime":
                case "ActivationEndTime":
                    ActivationRuleDefined = CheckIfActivationRuleDefined();
                    break;
                // The order type decides which prices are required and which price drives credit
                // or debit. LMT and STL use the limit price, MKT uses the mid, and STP uses the
                // stop price. A type not listed leaves the flags as they were.
                case "OrderType":
                    switch (_oinfo.OrderType)
                    {
                        case "LMT":
                            LimitPriceRequired = true;
                            StopPriceRequired = false;
                            SetCreditOrDebit(_oinfo.LimitPrice);
                            break;
                        case "STL":
                            LimitPriceRequired = true;
                            StopPriceRequired = true;
                            SetCreditOrDebit(_oinfo.LimitPrice);
                            break;
                        case "MKT":
                            LimitPriceRequired = false;
                            StopPriceRequired = false;
                            SetCreditOrDebit(_oinfo.Mid);
                            break;
                        case "STP":
                            LimitPriceRequired = false;
                            StopPriceRequired = true;
                            SetCreditOrDebit(_oinfo.StopPrice);
                            break;
                    }

                    if (!RecalculateAndValidate) break;

                    // The spread is rebuilt and resubscribed without resetting the pin, so prices
                    // already typed or seeded are kept. recalculate and Validate then use the new
                    // required flags.
                    RebuildSpread(); Subscribe(false, _spread);
                    recalculate();
                    Validate();

                    break;

                case "LimitPrice":
                    // Only LMT and STL orders let the limit price drive credit or debit and the
                    // spread's price. For other types, a limit price change still recalculates and
                    // revalidates.
                    if (!String.IsNullOrEmpty(_oinfo.OrderType))
                    {
                        if (_oinfo.OrderType == "LMT" || _oinfo.OrderType == "STL")
                        {
                            SetCreditOrDebit(_oinfo.LimitPrice);
                            OrderMarketDataProvider.UpdateSpreadPrice(_oinfo.LimitPrice);
                        }         
                    }
                    
                    if (!RecalculateAndValidate) break;

                    recalculate();
                    Validate();
                    RebuildSpread();
                    break;

                case "StopPrice":
                    // Only STP orders let the stop price drive credit or debit and the spread's
                    // price.
                    if (!String.IsNullOrEmpty(_oinfo.OrderType) && _oinfo.OrderType == "STP")
                    {
                        SetCreditOrDebit(_oinfo.StopPrice);
                        OrderMarketDataProvider.UpdateSpreadPrice(_oinfo.StopPrice);
                    }
                    
                    if (!RecalculateAndValidate) break;

                    recalculate();
                    Validate();
                    RebuildSpread();
                    break;

                // Quote changes affect credit or debit only for MKT orders, and nothing is
                // recalculated here.
                case "Ask":
                case "Mid":
                    if (!String.IsNullOrEmpty(_oinfo.OrderType) && _oinfo.OrderType == "MKT")
                    {
                        SetCreditOrDebit(_oinfo.Mid);
                    }
                    break;

                case "Duration":
                    // GTD and GDP need an expiry date, which Validate rejects if it falls before
                    // today.
                    switch (_oinfo.Duration)
                    {
                        case "GTD":
                        case "GDP":
                            DurationDateRequired = true;
                            break;
                        default:
                            DurationDateRequired = false;
                            break;
                    }

                    if (!RecalculateAndValidate) break;
                    Validate();
                    break;

                // A new multiplier changes cost and P/L, so estimates, validation and the spread
                // are redone while any pinned price is kept.
                case "QuantityMultiplier":
                    if (!RecalculateAndValidate) break;
                    recalculate();
                    Validate();    
                    RebuildSpread(); Subscribe(false, _spread);
                    break;

                // Validate checks the account against the settings' account list.
                case "Account":
                    Validate();
                    break;

                default:
                    break;
            }
        }

        private void leg_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Guard against re-entry. Setting leg.Quantity in the Side case raises a Quantity
            // change, and this flag stops that change from running a second pass. The flag is
            // reset in finally, even on an early return.
            if (_disableUpdates) return;
            try
            {
                _disableUpdates = true;
                // Changes from senders that are not order legs are ignored, and the finally block
                // still clears the guard.
                IOrderLegInfo leg = sender as IOrderLegInfo;
                if (leg == null) return;

                IOrderLegInfo opt = null;
                // Errors are cleared before an edit that looks the option up again. A missing
                // strike error is set again below if the option still cannot be found.
                if (e.PropertyName == "ExpirationDate" || e.PropertyName == "StrikePrice" || e.PropertyName == "OptionType")
                    leg.ClearPropertyErrors();
                switch (e.PropertyName)
                {
                    // Side follows the sign of the quantity: Math.Sign gives -1, 0 or 1, which is
                    // cast straight to Side, so the enum's numeric values decide the side. A new
                    // quantity resets the pin so the next matching tick reseeds limit and stop
                    // prices.
                    case "Quantity":
                        leg.Side = (Side)Math.Sign(leg.Quantity);
                        recalculate();
                        Validate();
                        RebuildSpread(); Subscribe(true, _spread);
                        break;

                    case "ExpirationDate":  
                        // A change of expiry, strike or option type that finds no option marks
                        // the strike as invalid and clears the symbol.
                        opt = findOption(leg);
                        // When an option is found, the leg takes its symbol, expiry type and
                        // contract size, and Subscribe(true) unpins the price so fresh quotes can
                        // seed it. When none is found, the cleared symbol leaves the leg without
                        // quotes, and Validate reports the strike error set here.
                        if (opt == null)
                        {
                            leg.SetPropertyError("StrikePrice", "Invalid Strike Price");
                            leg.Symbol = null;
                            leg.ExpiryType = null;
                            OrderMarketDataProvider.Clear();
                        }
                        else
                        {
                            leg.Symbol = opt.Symbol;
                            leg.ExpiryType = opt.ExpiryType;
                            leg.ContractSize = opt.ContractSize;
                            Subscribe(true);
                        }
                        recalculate();
                        Validate();
                        RebuildSpread();
                        break;

                    // Same lookup and outcome as the ExpirationDate case.
                    case "StrikePrice":
                    case "OptionType":
                        opt = findOption(leg);
                        if (opt == null)
                        {
                            leg.SetPropertyError("StrikePrice", "Invalid Strike Price");
                            leg.Symbol = null;
                            leg.ExpiryType = null;
                            OrderMarketDataProvider.Clear();
                        }
                        else
                        {
                            leg.Symbol = opt.Symbol;
                            leg.ExpiryType = opt.ExpiryType;
                            leg.ContractSize = opt.ContractSize;
                            Subscribe(true);
                        }

                        recalculate();
                        Validate();
                        RebuildSpread();
                        break;

                    case "Side":
                        // The quantity keeps its magnitude and takes its sign from the new side;
                        // for example, quantity 5 with Enums.Sign giving -1 becomes -5. The guard
                        // swallows the resulting Quantity change, so recalculate does not run on
                        // this path.
                        OrderMarketDataProvider.Clear();
                        leg.Quantity = Enums.Sign(leg.Side) * (Math.Abs(leg.Quantity));
                        RebuildSpread(); Subscribe(true, _spread);
                        Validate();
                        break;

                    // The open/close choice matters only to the open/close check in Validate.
                    case "OpenClose":
                        Validate();
                        break;
                }
            }
            finally
            {
                _disableUpdates = false;
            }
        }

        /// <summary>
        /// Returns null when the leg lacks an expiry, strike or option type, or when the order has
        /// no target options. Otherwise it returns the first target option matching all three
        /// values. The null checks must come first because the lambda reads .Value on the leg's
        /// fields.
        /// </summary>
        private IOrderLegInfo findOption(IOrderLegInfo oli)
        {
            if (oli.ExpirationDate == null || oli.StrikePrice == null || oli.OptionType == null) return null;
            if (_oinfo.AllTargetOptions.Count() == 0) return null;
            var matches = _oinfo.AllTargetOptions.Where(o => o.ExpirationDate.Value == oli.ExpirationDate.Value && o.StrikePrice.Value == oli.StrikePrice.Value && o.OptionType.Value == oli.OptionType.Value);
            return matches.Count() > 0 ? matches.First() : null;
        }

        /// <summary>
        /// Any settings change, such as a new account list, can change the verdict, so the order is
        /// revalidated.
        /// </summary>
        private void _osettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// A single leg takes credit or debit from its side alone: Buy and BuyClose give debit,
        /// Sell and SellOpen give credit, Combo and Undefined give even, and any other side leaves
        /// the value unchanged. Multi-leg orders use the sign of price: -0.35 gives Credit, 1.20
        /// gives Debit and 0 gives Even.
        /// </summary>
        private void SetCreditOrDebit(double price)
        {
            if (_oinfo.Legs.Count == 1)
            {
                switch (_oinfo.Legs[0].Side)
                {
                    case Side.Buy:
                    case Side.BuyClose:
                        OrderCreditOrDebit = CreditDebit.Debit;
                        break;
                    case Side.Sell:
                    case Side.SellOpen:
                        OrderCreditOrDebit = CreditDebit.Credit;
                        break;
                    case Side.Combo:
                    case Side.Undefined:
                        OrderCreditOrDebit = CreditDebit.Even;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                if (price > 0) OrderCreditOrDebit = CreditDebit.Debit;
                else if (price < 0) OrderCreditOrDebit = CreditDebit.Credit;
                else OrderCreditOrDebit = CreditDebit.Even;
            }

            // The button colour follows the result: the sell colour for credit, the buy colour for
            // debit, and transparent when even.
            if (OrderCreditOrDebit == CreditDebit.Credit) PlaceOrderColor = Constants.SellColor;
            else if (OrderCreditOrDebit == CreditDebit.Debit) PlaceOrderColor = Constants.BuyColor;
            else PlaceOrderColor = Color.Transparent;
        }

        /// <summary>
        /// Blocks trading only for a roll in which some leg has no symbol and the order has no
        /// target options at all. In every other case it leaves Status and AllowTrade untouched.
        /// </summary>
        private void CheckRollExpirations()
        {
            if (_oinfo.PositionAction == PositionActionType.Roll)
            {
                if (_oinfo.Legs.Any(li => string.IsNullOrEmpty(li.Symbol)))
                {
                    if (_oinfo.AllTargetOptions.Count() == 0)
                    {
                        Status = Resources.CantRoll;
                        AllowTrade = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, setting Status to its message
        /// and AllowTrade to false. The order is: order-level fields, account membership,
        /// multiplier, duration date, single-leg prices, per-leg checks, unique symbols, then equal
        /// contract sizes. With no order or no legs, both buttons are turned off and Status is left
        /// unchanged.
        /// </summary>
        private void Validate()
        {
            if (_oinfo == null || _oinfo.Legs.Count == 0)
            {
                AllowTrade = false;
                AllowAnalyze = false;
                return;
            }
            else
            {
                //if we are validating, switch on AllowAnalyze. don't wait until everything validates.
                AllowAnalyze = true;
            }

            // While Attach replays changes, only the AllowAnalyze update above takes effect.
            if (!_bEnableValidation)return;

            if (string.IsNullOrEmpty(_oinfo.UnderlyingSymbol))
            {
                Status = Resources.InvalidUnderlyingSymbol;
                AllowTrade = false;
                return;
            }

            if (string.IsNullOrEmpty(_oinfo.OrderType))
            {
                Status = Resources.InvalidOrderType;
                AllowTrade = false;
                return;
            }

            if (string.IsNullOrEmpty(_oinfo.Route))
            {
                Status = Resources.InvalidRoute;
                AllowTrade = false;
                return;
            }

            if (string.IsNullOrEmpty(_oinfo.Duration))
            {
                Status = Resources.InvalidDuration;
                AllowTrade = false;
                return;
            }

            if (string.IsNullOrEmpty(_oinfo.Account))
            {
                Status = Resources.InvalidAccount;
                AllowTrade = false;
                return;
            }
            else
            {
                // A non-empty account must also appear in the settings' account list, and the
                // failure message names the account.
                int accIndex = _osettings.Accounts.FindIndex(ad => { return ad.Account == _oinfo.Account; });
                if (accIndex == -1)
                {
                    Status = string.Format("The Account \"{0}\" is not valid for this trade.", _oinfo.Account);
                    AllowTrade = false;
                    return;
                }
            }

            // The multiplier scales every leg and must be positive.
            if (_oinfo.QuantityMultiplier <= 0)
            {
                Status = Resources.InvalidOrderQuantity;
                AllowTrade = false;
                return;
            }

            if (_oinfo.Duration == "GTD" || _oinfo.Duration == "GDP")
            {
                // Only the date parts are compared, so an expiry of today passes and one of
                // yesterday fails, whatever the time of day.
                if (_oinfo.DurationDate.Date < DateTime.Now.Date)
                {
                    Status = Resources.InvalidDurationDate;
                    AllowTrade = false;
                    return;
                }
            }
            // Zero limit or stop prices are rejected only on single-leg orders. A multi-leg price
            // may be zero, which SetCreditOrDebit treats as even.
            if (_oinfo.IsSingleLeg)
            {
                if (LimitPriceRequired && _oinfo.LimitPrice == 0)
                {
                    Status = Resources.LimitPricecannotbe0;
                    AllowTrade = false;
                    return;
                }
                if (StopPriceRequired && _oinfo.StopPrice == 0)
                {
                    Status = Resources.StopPricecannotbe0;
                    AllowTrade = false;
                    return;
                }
            }

            // An open or close mismatch on a leg whose open or close was chosen explicitly is only
            // a warning: the remaining checks still run.
            string warning = null;
            // Legs are checked in order, and the first failing leg's symbol is formatted into the
            // message.
            foreach (var l in _oinfo.Legs)
            {
                if (l.Quantity == 0)
                {
                    Status = string.Format(Resources.InvalidlegQuantity, l.Symbol);
                    AllowTrade = false;
                    return;
                }

                if (l.Side == Side.Undefined || l.Side == Side.Combo)
                {
                    Status = string.Format(Resources.InvalidlegSide, l.Symbol);
                    AllowTrade = false;
                    return;
                }

                // Only Equity, Future, FutureOption, Option, IndexOption and LEAP legs pass.
                if (l.InstrType != InstrumentType.Equity && l.InstrType != InstrumentType.Future && l.InstrType != InstrumentType.FutureOption
                    && l.InstrType != InstrumentType.Option && l.InstrType != InstrumentType.IndexOption && l.InstrType != InstrumentType.LEAP)
                {
                    Status = string.Format(Resources.InvalidlegInstrumentType, l.Symbol);
                    AllowTrade = false;
                    return;
                }

                // An option leg must carry no strike error, such as the one leg_PropertyChanged
                // sets when findOption fails. It also needs a positive strike and a defined option
                // type.
                if (InstrumentHelper.IsOption(l.InstrType))
                {
                    ErrorInfo spError = new ErrorInfo();
                    ((IDXDataErrorInfo)l).GetPropertyError("StrikePrice", spError);
                    if (!String.IsNullOrEmpty(spError.ErrorText))
                    {
                        Status = spError.ErrorText;
                        AllowTrade = false;
                        return;
                    }

                    if (l.StrikePrice == null || l.StrikePrice.Value <= 0)
                    {
                        Status = Resources.InvalidStrikePrice;
                        AllowTrade = false;
                        return;
                    }

                    if (l.OptionType == null || l.OptionType.Value == OptionType.Undefined)
                    {
                        Status = Resources.InvalidOptionType;
                        AllowTrade = false;
                        return;
                    }
                }

                // The open/close check runs only when a provider is set and the order is not an
                // Open. The provider receives the leg's absolute total quantity; for example, a
                // leg quantity of -3 with multiplier 2 asks about 6. Its answer is stored on the
                // leg as CorrectOpenClose.
                if (PositionOpenCloseProvider != null)
                {
                    if (_oinfo.PositionAction != PositionActionType.Open)
                    {
                        string err;
                        PositionOpenClose optype = PositionOpenCloseProvider.GetInstrumentOpenClose(l.Symbol, _oinfo.Account, Math.Abs(l.Quantity * _oinfo.QuantityMultiplier), l.Side, out err);
                        l.CorrectOpenClose = optype;
                        if (err != null)
                        {
                            Status = string.Format(Resources.Ordermayberejected1, l.Symbol, err);
                            // On a mismatch the trade is still allowed when the user chose open or
                            // close explicitly, but not when it was left Unknown. An explicit
                            // choice keeps the warning, and later legs and the symbol and contract
                            // checks still run.
                            if (l.OpenClose == PositionOpenClose.Unknown)
                            {
                                AllowTrade = false;
                                return;
                            }
                            warning = Status;
                        }
                        else if (optype != l.OpenClose)
                        {
                            Status = string.Format(Resources.Ordermayberejected2, l.Symbol, optype);
                            if (l.OpenClose == PositionOpenClose.Unknown)
                            {
                                AllowTrade = false;
                                return;
                            }
                            warning = Status;
                        }
                    }
                }

            }

            // Every leg needs its own symbol. Distinct folds null symbols together, so two legs
            // without a symbol also fail here.
            IEnumerable<string> symbols = _oinfo.Legs.Select(l => l.Symbol);
            if (symbols.Count() > symbols.Distinct().Count())
            {
                Status = Resources.Eachlegmusthaveuniquesymbol;
                AllowTrade = false;
                return;
            }

            // Only option legs are compared: differing contract sizes among them fail, and equity
            // legs are ignored.
            if (_oinfo.Legs.Where(l => InstrumentHelper.IsOption(l.InstrType)).Select(l => l.ContractSize).Distinct().Count() > 1)
            {
                Status = Resources.CannottradespreadswithdifferentSharesperContractsize;
                AllowTrade = false;
                return;
            }

            // On success the status is the last open or close warning, or else a single space,
            // not an empty string. A roll that can't be made still blocks the trade.
            Status = warning ?? " ";
            AllowTrade = true;
            // Runs after AllowTrade is set to true, so it can still withdraw it for a roll that
            // can't be made.
            CheckRollExpirations();
        }

        #region order calc

        /// <summary>
        /// The order of steps matters: cost reads the EstimatedPrice just stored, closing P/L reads
        /// that cost, and max reward and risk read the closing P/L.
        /// </summary>
        private void recalculate()
        {
            _oinfo.EstimatedPrice = calculateEstimatedPrice();
            _oinfo.EstimatedCost = calculateEstimatedCost();
            _oinfo.EstimatedClosingPL = calculateEstimatedClosingPL();
            _oinfo.EstimatedMaxReward = calculateEstimatedMaxReward();
            _oinfo.EstimatedMaxRisk = calculateEstimatedMaxRisk();
        }

        /// <summary>
        /// Picks the per-unit price by order type: MKT uses Mid or Ask according to UseMidPrice,
        /// LMT and STL use the limit, STP uses the stop, and any other type uses 0. The price is
        /// then multiplied by the unit count from OrderInfoHelper.QtyOfUnits.
        /// </summary>
        private double calculateEstimatedPrice()
        {
            double price = 0;
            switch (_oinfo.OrderType)
            {
                case "MKT":
                    price = UseMidPrice ? _oinfo.Mid : _oinfo.Ask;
                    break;
                case "LMT":
                    price = _oinfo.LimitPrice;
                    break;

                case "STP":
                    price = _oinfo.StopPrice;
                    break;

                case "STL":
                    price = _oinfo.LimitPrice;
                    break;

                default:
                    break;
            }

            return price * OrderInfoHelper.QtyOfUnits(_oinfo);
        }

        /// <summary>
        /// Cost is multiplier times estimated price times BigPoint, negated for a single selling
        /// leg. For example, multiplier 2, price 1.5 and BigPoint 100 give 300, or -300 for a
        /// single Sell leg. Multi-leg orders keep the sign of their price.
        /// </summary>
        private double calculateEstimatedCost()
        {
            double cost = _oinfo.QuantityMultiplier * _oinfo.EstimatedPrice * _oinfo.BigPoint;
            if (_oinfo.IsSingleLeg && _oinfo.Legs.Count > 0)
            {
                if (_oinfo.Legs[0].Side == Side.Sell || _oinfo.Legs[0].Side == Side.SellOpen)
                {
                    cost *= -1;
                }
            }

            return cost;
        }

        /// <summary>
        /// For rolls and transfers, the reward is the positive part of the closing P/L, or 0
        /// otherwise. Other actions, and rolls with no closing P/L, use the last MaxReward tick,
        /// which may still be null.
        /// </summary>
        private object calculateEstimatedMaxReward()
        {
            if (_oinfo.PositionAction == PositionActionType.Roll || _oinfo.PositionAction == PositionActionType.TransferPosition)
            {
                if (_oinfo.EstimatedClosingPL != null)
                {
                    return _oinfo.EstimatedClosingPL.Value > 0 ? _oinfo.EstimatedClosingPL.Value : 0;
                }
            }
            return _spreadMaxReward;
        }

        /// <summary>
        /// Mirrors max reward using the size of a negative closing P/L: -60 gives 60, and anything
        /// else gives 0.
        /// </summary>
        private object calculateEstimatedMaxRisk()
        {
            if (_oinfo.PositionAction == PositionActionType.Roll || _oinfo.PositionAction == PositionActionType.TransferPosition)
            {
                if (_oinfo.EstimatedClosingPL != null)
                {
                    return _oinfo.EstimatedClosingPL.Value < 0 ? Math.Abs(_oinfo.EstimatedClosingPL.Value) : 0;
                }
            }
            return _spreadMaxRisk;
        }

        /// <summary>
        /// Closing P/L is the negated sum of the position's cost, scaled by multiplier and
        /// BigPoint, and the new cost. For example, RealPositionCost 1.2, multiplier 2 and BigPoint
        /// 100 give 240; with a cost of -300 the result is -(240 - 300) = 60.
        /// </summary>
        private double calculateEstimatedClosingPL()
        {
            return -(_oinfo.RealPositionCost * _oinfo.QuantityMultiplier * _oinfo.BigPoint + _oinfo.EstimatedCost);
        }
        #endregion

        #region market data

        IOrderMarketDataProvider _mdProvider;

        public IOrderMarketDataProvider OrderMarketDataProvider
        {
            get
            {
                return _mdProvider;
            }
            // Swapping the provider moves the PriceTick handler from the old provider to the new
            // one, so only the current provider feeds this view model.
            set
            {
                if (_mdProvider != null)
                    _mdProvider.PriceTick -= _mdProvider_PriceTick;

                _mdProvider = value;
                _mdProvider.PriceTick += _mdProvider_PriceTick;
            }
        }

        /// <summary>
        /// Quotes are rounded to the order's price increment before they are stored. On an unpinned
        /// order, the first Mid tick (with UseMidPrice) or Ask tick (without it) is copied into
        /// both limit and stop prices and pins them, so later ticks no longer move them. MaxReward
        /// and MaxRisk ticks rerun recalculate; Delta and Theta are stored as given.
        /// </summary>
        void _mdProvider_PriceTick(string field, object val)
        {
            switch (field)
            {
                case "Mid":
                    _oinfo.Mid = ((double)val).AdjustPriceToIncrement(_oinfo);
                    if (!_oinfo.PricePinned && UseMidPrice)
                    {
                        _oinfo.LimitPrice = _oinfo.Mid;
                        _oinfo.StopPrice = _oinfo.Mid;
                        _oinfo.PricePinned = true;
                    }
                    break;

                case "Ask":
                    _oinfo.Ask = ((double)val).AdjustPriceToIncrement(_oinfo);
                    if (!_oinfo.PricePinned && !UseMidPrice)
                    {
                        _oinfo.LimitPrice = _oinfo.Ask;
                        _oinfo.StopPrice = _oinfo.Ask;
                        _oinfo.PricePinned = true;
                    }
                    break;

                case "Bid":
                    _oinfo.Bid = ((double)val).AdjustPriceToIncrement(_oinfo);
                    break;

                case "Last":
                    _oinfo.Last = ((double)val).AdjustPriceToIncrement(_oinfo);
                    break;

                case "MaxReward":
                    _spreadMaxReward = val;
                    recalculate();
                    break;

                case "MaxRisk":
                    _spreadMaxRisk = val;
                    recalculate();
                    break;

                case "Delta":
                    _oinfo.Delta = (double)val;
                    break;

                case "Theta":
                    _oinfo.Theta = (double)val;
                    break;
            }
        }

        /// <summary>
        /// Clears the provider's data, if a provider is set, without detaching from the order.
        /// </summary>
        public void StopDataUpdate()
        {
            if (_mdProvider != null) _mdProvider.Clear();
        }

        /// <summary>
        /// Resetting clears PricePinned so the next matching tick reseeds the limit and stop
        /// prices. The order and the optional spread are then handed to the provider.
        /// </summary>
        private void Subscribe(bool bResetPrice, ISpread spread = null)
        {
            if(bResetPrice)
                _oinfo.PricePinned = false;
            OrderMarketDataProvider.Subscribe(_oinfo, spread);
        }

        #endregion

        /// <summary>
        /// Asks the provider for a spread built from the order and writes its side, name and
        /// description back. When no spread results, the order shows placeholders and SpreadChanged
        /// is not raised.
        /// </summary>
        private void RebuildSpread()
        {
            _spread = OrderMarketDataProvider.CreateSpread(_oinfo, false);

            if (_spread == null)
            {
                _oinfo.SpreadSide = Side.Undefined;
                _oinfo.SpreadName = "?";
                _oinfo.SpreadDescription = "?";
            }
            else
            {
                _oinfo.SpreadSide = _spread.Side;
                _oinfo.SpreadName = _spread.Name;
                _oinfo.SpreadDescription = _spread.GetDescription();
                if (SpreadChanged != null)
                    SpreadChanged(this, _spread);
            }
        }

        /// <summary>
        /// Flips every leg's side. As each leg reports the change, the Side case in
        /// leg_PropertyChanged re-signs its quantity and revalidates.
        /// </summary>
        public void InvertOrder()
        {
            foreach (var l in _oinfo.Legs)
                l.Side = l.Side.OppositeSide();
        }

        /// <summary>
        /// Raised by RebuildSpread with each non-null spread.
        /// </summary>
        public event OnSpreadChange SpreadChanged;
        ISpread _spread = null;

        /// <summary>
        /// Created on first read when no spread has been built yet; RebuildSpread replaces it
        /// afterwards.
        /// </summary>
        public ISpread Spread
        {
            get
            {
                if (_spread == null) _spread = OrderMarketDataProvider.CreateSpread(_oinfo, false);
                return _spread;
            }
        }
    }
}
