/*
 * Holds the order being edited in an order-entry control and turns the view model's price, place
 * and clear requests into changes on that order and into public events. The constructor subscribes
 * to the view model's events. Assigning OrderInfo reattaches the generated data and asks the view
 * model to rebind the control. Placing an order runs activation-rule cleanup, validation
 * subscribers and an optional confirmation dialog, then raises PlaceOrder; choosing "Send to All
 * Accounts" raises one send for each real account. The confirmation rows, bar title, leg edit
 * rules and choice lists are all read from the current order and its generated data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.Utils.Menu;
using MarketDataEngine;
using OrderEntryControls.Properties;
using OXDoc;

namespace OrderEntryControls
    {
    public class OrderControlDataModel : IOrderControlDataModel
        {
        /// <summary>
        /// Current order. Assign it through the OrderInfo property so the generated data and the
        /// control binding follow the change.
        /// </summary>
        private IOrderInfo _orderInfo;
        private readonly OrderControlViewModel _viewModel;
        /// <summary>
        /// Created and owned here. Its Accounts list is used to expand "Send to All Accounts" and
        /// to look up display aliases, and its ShowConfirmation flag gates the confirmation dialog.
        /// </summary>
        private readonly IOrderSettings _orderSettings = new OrderSettings();
        /// <summary>
        /// Data derived from the current order: price formatters, spread, activation-rule flag and
        /// place-order colour. It is reattached on every OrderInfo assignment.
        /// </summary>
        private readonly GeneratedProperty _generatedInfo = new GeneratedProperty();

        /// <summary>
        /// The view model passes itself in. These subscriptions are the only path by which
        /// control-level price, place and clear requests reach this class.
        /// </summary>
        internal OrderControlDataModel(OrderControlViewModel vm)
            {
            vm.OnNewPrice += vm_OnNewPrice;
            vm.OnPlaceOrder += vm_OnPlaceOrder;
            vm.OnClearOrder += vm_OnClearOrder;

            _viewModel = vm;
            }

        public IOrderSettings OrderSettings { get { return _orderSettings; } }

        public IOrderInfo OrderInfo
            {
            get { return _orderInfo; }
            // Attaches the new order, which may be null, to the generated data together with the
            // current settings. It then has the view model rebind the control, and that rebind
            // returns early when the order is null.
            set
                {
                _orderInfo = value;
                _generatedInfo.Attach(value, _orderSettings);
                if (_viewModel != null) _viewModel.BindSpreadData();
                }
            }

        /// <summary>
        /// Resets the legs, multiplier and prices in place. It does nothing when no order is set.
        /// </summary>
        public void Clear()
            {
            if (OrderInfo == null) return;
            OrderInfo.Legs.Clear();
            OrderInfo.QuantityMultiplier = 0;
            OrderInfo.LimitPrice = 0;
            OrderInfo.StopPrice = 0;
            // This self-assignment runs the setter, so the generated data is reattached and the
            // control is rebound after the reset.
            OrderInfo = OrderInfo;
            }

        public IGeneratedData GeneratedInfo { get { return _generatedInfo; } }
        public ISymbolSearchControl SymbolSearchControl { get; set; }

        public event OnPlaceOrder PlaceOrder;
        public event OnClearOrder ClearOrder;
        public event OnValidateOrder ValidateOrder;
        public event OnAnalyzeOrder AnalyzeOrder;
        public event OnDeleteOrderLeg DeleteOrderLeg;

        /// <summary>
        /// Snaps the control's price to the order's price increment. It then writes the result to
        /// the field or fields the order type uses: STL sets stop and limit to the same value. MKT
        /// and any other type ignore the price.
        /// </summary>
        private void vm_OnNewPrice(object sender, double value)
            {
            if (OrderInfo == null) return;
            var price = MathHelper.AdjustPriceToIncrement(value, OrderInfo);

            switch (OrderInfo.OrderType)
                {
                case "LMT":
                    OrderInfo.LimitPrice = price;
                    break;
                case "STL":
                    OrderInfo.StopPrice = price;
                    OrderInfo.LimitPrice = price;
                    break;
                case "STP":
                    OrderInfo.StopPrice = price;
                    break;
                }
            }

        /// <summary>
        /// Only forwards the request with the order it came with. This model does not clear
        /// anything itself here.
        /// </summary>
        private void vm_OnClearOrder(object sender, IOrderInfo orderInfo)
            {
            if (ClearOrder != null) ClearOrder(this, orderInfo);
            }

        /// <summary>
        /// Used when no activation rule is defined, so stale time and condition values do not go
        /// out with the order. It needs OrderInfo to be set.
        /// </summary>
        private void ClearActivationRules()
            {
            OrderInfo.ActivationTime = null;
            OrderInfo.ActivationEndTime = null;
            OrderInfo.ActivationCondition = null;
            }

        /// <summary>
        /// The incoming batch flag is ignored and recomputed here. For the sentinel account, the
        /// same order object is mutated and sent once per real account. For example, with accounts
        /// A, B and C it is sent as A (batch true), B (true), then C (false), so only the last send
        /// ends the batch. Afterwards the sentinel is restored so the control keeps showing it.
        /// </summary>
        private void vm_OnPlaceOrder(object sender, IOrderInfo orderInfo, bool notused)
            {
            if (orderInfo.Account == "Send to All Accounts")
                {
                // Removes the sentinel entry itself. If no other accounts exist, no send happens
                // at all.
                var accounts = OrderSettings.Accounts.Where(ad => ad.Account != "Send to All Accounts").ToArray();

                for (int index = 0; index < accounts.Length; index++)
                    {
                    orderInfo.Account = accounts[index].Account;
                    bool batch = index < accounts.Length - 1;
                    RaisePlaceOrder(sender, orderInfo, batch);
                    }

                orderInfo.Account = "Send to All Accounts";
                }
            else
                RaisePlaceOrder(sender, orderInfo, false);
            }

        /// <summary>
        /// Runs three gates in order, and any of them can stop the send: validation subscribers may
        /// set Cancel, the confirmation dialog may be dismissed, and PlaceOrder is raised only if
        /// something is subscribed. The activation-rule cleanup acts on the model's OrderInfo, not
        /// on the orderInfo argument.
        /// </summary>
        private void RaisePlaceOrder(object sender, IOrderInfo orderInfo, bool batch)
            {
            if (!GeneratedInfo.ActivationRuleDefined) ClearActivationRules();

            // The arguments are always created, but they are filled and checked only when
            // validation subscribers exist.
            var e = new OnValidateEventArgs();

            if (ValidateOrder != null)
                {
                e.OrderInfo = orderInfo;

                ValidateOrder(sender, e);

                if (e.Cancel) return;
                }

            if (OrderSettings.ShowConfirmation)
                {
                var dialog = new ConfirmDialog();
                // The rows are built from the model's current order at the moment the dialog
                // opens.
                dialog.SetData(GenerateConfirmMessgae, null, false);

                if (dialog.ShowDialog() != DialogResult.OK)
                    {
                    dialog.Dispose();
                    return;
                    }

                // Ticking "do not show next time" turns confirmation off in the settings. During a
                // multi-account send, the later accounts then skip the dialog, because
                // ShowConfirmation is read again on each call.
                OrderSettings.ShowConfirmation = !dialog.DoNotShowNextTime;
                dialog.Dispose();
                }

            if (PlaceOrder != null)
                {
                Trace.WriteLine("Order control send an order.");
                PlaceOrder(sender, orderInfo, batch);
                }
            }

        /// <summary>
        /// Joins each leg's confirmation text with newlines, with no leading separator. It gives an
        /// empty string when there are no legs.
        /// </summary>
        private string LegsConfirm
            {
            get
                {
                string desc = "";

                if (_orderInfo.Legs != null)
                    {
                    foreach (var row in _orderInfo.Legs.Select(LegConfirm))
                        {
                        if (!string.IsNullOrEmpty(desc))
                            desc += Environment.NewLine;
                        desc += row.Name;
                        }
                    }

                return desc;
                }
            }

        /// <summary>
        /// Finds the settings entry for the account id and shows its alias when ShowAlias is set,
        /// otherwise the id. If several entries match, the first wins. It returns an empty string
        /// when the account is not in the settings.
        /// </summary>
        private string AccountStringToShow(string accountId)
            {
            var show = _orderSettings.Accounts
                .Where(m => m.Account == accountId)
                .Select(m => m.ShowAlias ? m.Alias : m.Account)
                .ToList();

            return show.Count() > 0 ? show.First() : "";
            }

        /// <summary>
        /// GTD and GDP append the order's duration date in MM/dd/yy form after the display name.
        /// Every other duration shows only its display name.
        /// </summary>
        private string FormatDuration()
            {
            if (_orderInfo.Duration == "GTD" || _orderInfo.Duration == "GDP")
                {
                return string.Format("{0} - {1}", DurationTag.GetDisplay(_orderInfo.Duration),
                    _orderInfo.DurationDate.ToString("MM/dd/yy"));
                }

            return DurationTag.GetDisplay(_orderInfo.Duration);
            }

        /// <summary>
        /// Builds the confirmation dialog rows in a fixed order. First comes a bold header "spread
        /// @ price" with one bold child for each leg. Then: route (only if Constants.ShowRoute),
        /// duration, advanced options (only if non-empty), account, and the P&amp;L or reward and
        /// risk rows, which depend on the position action. Estimated price and cost always come
        /// last.
        /// </summary>
        public List<RowInformtion> GenerateConfirmMessgae
            {
            get
                {
                List<RowInformtion> rows = new List<RowInformtion>();

                var spreadRow = new RowInformtion
                    {
                    Name = _orderInfo.SpreadDescription + " @ " + PriceString,
                    Bold = true
                    };

                if (_orderInfo.Legs != null)
                    {
                    foreach (var row in _orderInfo.Legs.Select(LegConfirm))
                        {
                        // The child list is created lazily, so a spread without legs keeps a null
                        // Child.
                        if (spreadRow.Child == null)
                            spreadRow.Child = new List<RowInformtion>();

                        row.Bold = true;

                        spreadRow.Child.Add(row);
                        }
                    }
                rows.Add(spreadRow);

                var route = new RowInformtion { Name = Properties.Resources.Route, Desc = _orderInfo.Route };
                if (Constants.ShowRoute)
                    {
                    rows.Add(route);
                    }

                var duration = new RowInformtion { Name = Properties.Resources.Duration, Desc = FormatDuration() };
                rows.Add(duration);

                var advancedOptions = AdvancedOrderOptionsHelper.GetAdvancedOptionsShortDesc(_orderInfo);
                if (!string.IsNullOrEmpty(advancedOptions))
                {
                    var advanced = new RowInformtion {Name = Properties.Resources.Advanced, Desc = advancedOptions};
                    rows.Add(advanced);
                }

                var account = new RowInformtion { Name = Properties.Resources.Account, Desc = AccountStringToShow(_orderInfo.Account) };
                rows.Add(account);

                bool showRewardAndRisk = false;
                bool showClosingPL = false;

                // Roll shows both closing P&L and reward/risk, Close shows only closing P&L, and
                // every other action shows only reward/risk. Each of these rows is still skipped
                // when its estimate is null.
                if (_viewModel.DataModel.OrderInfo.PositionAction == PositionActionType.Roll)
                    {
                    showRewardAndRisk = showClosingPL = true;
                    }
                else if (_viewModel.DataModel.OrderInfo.PositionAction == PositionActionType.Close)
                    {
                    showClosingPL = true;
                    }
                else
                    {
                    showRewardAndRisk = true;
                    }

                if (showClosingPL)
                    {
                    if (_orderInfo.EstimatedClosingPL != null)
                        {
                        var strvalue = FormattersFactory.GetPriceFormatterPlusMinus().FormatPrice(_orderInfo.EstimatedClosingPL.Value);

                        var closingPL = new RowInformtion { Name = Properties.Resources.EstimatedClosingPL, Desc = strvalue };
                        rows.Add(closingPL);
                        }
                    }

                if (showRewardAndRisk)
                    {
                    // The risk row is added only together with the reward row. Each value is
                    // formatted with the base code's price formatter when it is a double;
                    // otherwise it is shown through ToString.
                    if (_orderInfo.EstimatedMaxReward != null)
                        {
                        string strvalue = "";

                        if (_orderInfo.EstimatedMaxReward is double)
                            strvalue = FormattersFactory.GetPriceFormatterMinus(_orderInfo.BaseCode).FormatPrice((double) _orderInfo.EstimatedMaxReward);
                        else
                            strvalue = _orderInfo.EstimatedMaxReward.ToString();

                        var reward = new RowInformtion {Name = Properties.Resources.Reward, Desc = strvalue};
                        rows.Add(reward);

                        if (_orderInfo.EstimatedMaxRisk is double)
                            strvalue = FormattersFactory.GetPriceFormatterMinusMinus(_orderInfo.BaseCode).FormatPrice(
                                    (double) _orderInfo.EstimatedMaxRisk);
                        else
                            strvalue = _orderInfo.EstimatedMaxRisk.ToString();

                        var risk = new RowInformtion { Name = Properties.Resources.Risk, Desc = strvalue };
                        rows.Add(risk);
                        }
                    }

                var price = new RowInformtion
                    {
                    Name = Properties.Resources.EstimatedPrice,
                    Desc = FormattersFactory.GetPriceFormatterCR(_orderInfo.BaseCode).FormatPrice(_orderInfo.EstimatedPrice)
                    };
                rows.Add(price);

                var cost = new RowInformtion();
                cost.Name = Properties.Resources.EstimatedCost;
                cost.Desc = FormattersFactory.GetPriceFormatterCR(_orderInfo.BaseCode).FormatPrice(_orderInfo.EstimatedCost);
                rows.Add(cost);

                return rows;
                }
            }

        /// <summary>
        /// Builds the price part of titles. MKT shows only the order-type display. LMT and STP show
        /// their price and then the type. STL shows "stop - limit type". Any other order type gives
        /// an empty string, leaving the title ending in "@ ".
        /// </summary>
        private string PriceString
            {
            get
                {
                string pricestr = "";
                string ostr = OrderTypeTag.GetDisplay(_orderInfo.OrderType);
                switch (_orderInfo.OrderType)
                    {
                    case "MKT":
                        pricestr = ostr;
                        break;
                    case "LMT":
                        pricestr = string.Format("{0} {1}", GeneratedInfo.PriceFormatterLimit.FormatPrice(_orderInfo.LimitPrice), ostr);
                        break;
                    case "STP":
                        pricestr = string.Format("{0} {1}", GeneratedInfo.PriceFormatterStop.FormatPrice(_orderInfo.StopPrice), ostr);
                        break;
                    case "STL":
                        pricestr = string.Format("{0} - {1} {2}",
                            GeneratedInfo.PriceFormatterStop.FormatPrice(_orderInfo.StopPrice),
                            GeneratedInfo.PriceFormatterLimit.FormatPrice(_orderInfo.LimitPrice), ostr);
                        break;
                    }

                return pricestr;
                }
            }

        /// <summary>
        /// First builds a generic "side to open/close quantity description" text, then replaces it
        /// with a resource phrase for each buy/sell and open/close pair. The quantity shown is the
        /// absolute value of leg quantity times the order multiplier, so a leg of -2 with
        /// multiplier 3 shows 6.
        /// </summary>
        private RowInformtion LegConfirm(IOrderLegInfo leg)
            {
            var row = new RowInformtion();
            row.Name = string.Format("{0} {1} {2} {3} {4}", leg.Side.GetDescription(), Resources.To, leg.OpenClose.GetDescription(),
                Math.Abs(leg.Quantity*_orderInfo.QuantityMultiplier), leg.Description);

            switch (leg.Side)
                {
                case Side.Buy:
                    {
                    if (leg.OpenClose == PositionOpenClose.Open)
                        row.Name = string.Format("{0} {1} {2}", Resources.Buy2Open, Math.Abs(leg.Quantity*_orderInfo.QuantityMultiplier), leg.Description);
                    else if (leg.OpenClose == PositionOpenClose.Close)
                        row.Name = string.Format("{0} {1} {2}", Resources.Buy2Close, Math.Abs(leg.Quantity*_orderInfo.QuantityMultiplier), leg.Description);
                    }
                    break;
                case Side.Sell:
                    {
                    if (leg.OpenClose == PositionOpenClose.Open)
                        row.Name = string.Format("{0} {1} {2}", Resources.Sell2Open, Math.Abs(leg.Quantity*_orderInfo.QuantityMultiplier), leg.Description);
                    else if (leg.OpenClose == PositionOpenClose.Close)
                        row.Name = string.Format("{0} {1} {2}", Resources.Sell2Close, Math.Abs(leg.Quantity*_orderInfo.QuantityMultiplier), leg.Description);
                    }
                    break;
                }

            return row;
            }

        /// <summary>
        /// For new positions, quantity, delete and option attributes are locked. OpenClose is
        /// always editable. Side is editable only for option legs that are roll targets, whatever
        /// the position action. Unknown field names are never editable.
        /// </summary>
        public bool CanEditLegValue(IOrderLegInfo li, string FieldName)
            {
            switch (FieldName)
                {
                case "Quantity":
                    {
                    if (_orderInfo.PositionAction == PositionActionType.NewPosition) return false;
                    return true;
                    }
                case "Delete":
                    {
                        if (_orderInfo.PositionAction == PositionActionType.NewPosition) return false;
                        return true;
                    }
                case "OpenClose":
                    return true;
                case "ExpirationDate":
                case "StrikePrice":
                case "OptionType":
                    {
                    if (_orderInfo.PositionAction == PositionActionType.NewPosition) return false;
                        return li.IsRollTarget && li.IsOption;
                    }
                case "Side":
                    return li.IsRollTarget && li.IsOption;
                default:
                    return false;
                }
            }

        /// <summary>
        /// At order level only the "Action" field is editable.
        /// </summary>
        public bool CanEditOrderValue(string FieldName)
            {
            if (FieldName == "Action") return true;

            return false;
            }

        /// <summary>
        /// Supplies the drop-down choices for leg fields. Expiration choices are distinct anonymous
        /// objects of date, expiry type and its description, and Distinct works on them because
        /// anonymous types compare by value. Strike choices are limited to the leg's expiration
        /// when it has one, otherwise all strikes are listed. Missing target options or unknown
        /// fields give an empty list.
        /// </summary>
        public IEnumerable<Object> GetLegValueChoices(IOrderLegInfo li, string FieldName)
            {
            switch (FieldName)
                {
                case "OpenClose":
                    return new List<Object>
                        {
                            PositionOpenClose.Open,
                            PositionOpenClose.Close
                        };
                case "OptionType":
                    return new List<Object>
                        {
                            OptionType.Call,
                            OptionType.Put
                        };
                case "ExpirationDate":
                    if (OrderInfo.AllTargetOptions == null) return new List<Object>();
                    return
                        OrderInfo.AllTargetOptions.Select(
                            oli => new {ExpirationDate = oli.ExpirationDate.Value, ExpiryType = oli.ExpiryType.Value, ExpiryTypeString = oli.ExpiryType.Value.GetDescription()}).Distinct();

                case "StrikePrice":
                    if (OrderInfo.AllTargetOptions == null) return new List<Object>();
                    if (li != null) 
                        {
                        if (li.ExpirationDate != null) 
                            {
                            return
                                OrderInfo.AllTargetOptions.Where(
                                    oli => oli.ExpirationDate.Value == li.ExpirationDate.Value).Select(oli => (object) oli.StrikePrice.Value).Distinct();
                            }                        
                        }
                    return OrderInfo.AllTargetOptions.Select(oli => (object) oli.StrikePrice.Value).Distinct();
                default:
                    return new List<Object>();
                }
            }

        /// <summary>
        /// The prefix follows the position action: Roll, Close, or Send for anything else. It needs
        /// OrderInfo to be set.
        /// </summary>
        public string BarTitle
            {
            get
                {
                if (OrderInfo.PositionAction == PositionActionType.Roll)
                    return "Roll " + _orderInfo.SpreadDescription + " @ " + PriceString;
                else if (OrderInfo.PositionAction == PositionActionType.Close)
                    return "Close " + _orderInfo.SpreadDescription + " @ " + PriceString;
                else return "Send " + _orderInfo.SpreadDescription + " @ " + PriceString;
                }
            }

        /// <summary>
        /// Dispatches on the menu item's Tag and ignores senders that are not DXMenuItem. It also
        /// ignores clicks when no order is set. Both analyze actions do nothing if there are no
        /// subscribers or no spread. The opposite analysis builds a new Spread from the generated
        /// one and inverts that before raising the event.
        /// </summary>
        public void OnActionMenuClick(object sender, EventArgs e)
            {
            if (OrderInfo == null) return;
            var item = sender as DXMenuItem;
            if (item == null) return;

            switch ((OrderControlActionMenu.OrderControlAction) item.Tag)
                {
                case OrderControlActionMenu.OrderControlAction.CreateOppositeOrder:
                    _generatedInfo.InvertOrder();
                    break;

                case OrderControlActionMenu.OrderControlAction.AnalyzeTrade:
                    if (AnalyzeOrder != null)
                        {
                        var spread = _generatedInfo.Spread;
                        if (spread == null) return;
                        AnalyzeOrder(this, spread);
                        }
                    break;

                case OrderControlActionMenu.OrderControlAction.AnalyzeOppositeTrade:
                    if (AnalyzeOrder != null)
                        {
                        var spread = _generatedInfo.Spread;
                        if (spread == null) return;
                        spread = new Spread(spread);
                        spread.Invert();
                        AnalyzeOrder(this, spread);
                        }
                    break;
                }
            }

        /// <summary>
        /// Only raises the request. The leg is not removed here.
        /// </summary>
        public void DeleteLegRow(IOrderLegInfo li)
            {
            if (DeleteOrderLeg != null) 
                {
                DeleteOrderLeg(this, li);                
                }
            }

        /// <summary>
        /// Works like the AnalyzeTrade menu action. It is skipped when there is no order, no
        /// subscriber or no spread.
        /// </summary>
        public void Analyze()
            {
            if (OrderInfo != null && AnalyzeOrder != null)
                {
                var spread = _generatedInfo.Spread;
                if (spread == null) return;
                AnalyzeOrder(this, spread);
                }
            }
        }
}
