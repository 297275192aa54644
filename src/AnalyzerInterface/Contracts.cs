/*
 * Defines the contracts that link the order ticket to its host. These cover the order and its
 * legs, the order settings, the data the ticket works out for itself, the ticket's data model with
 * its events and actions, and the providers the host supplies. Most of the data contracts extend
 * INotifyPropertyChanged so that bound controls track their changes, and several of them carry an
 * ISynchronizeInvoke. The host assigns the providers through IGeneratedData, and the ticket
 * reports its actions back through the events declared on IOrderControlDataModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using MarketDataEngine;

namespace AnalyzerInterface
{
    /// <summary>
    /// Covers the whole order: the spread's prices and greeks, its order parameters, its legs,
    /// estimates and activation rules, and links to other orders. OrderDescription, IsSingleLeg and
    /// IsExercising have no setter, so the implementer derives them.
    /// </summary>
    public interface IOrderInfo : INotifyPropertyChanged
    {
        string OrderId { get; set; }
        Side SpreadSide { get; set; }
        string SpreadName { get; set; }
        string SpreadDescription { get; set; }
        double Bid { get; set; }
        double Ask { get; set; }
        double Mid { get; set; }
        double Last { get; set; }
        /// <summary>
        /// Delta and Theta are nullable, so an order can carry no value for either greek.
        /// </summary>
        double? Delta { get; set; }
        double? Theta { get; set; }
        string UnderlyingSymbol { get; set; }
        double BigPoint { get; set; }
        string OrderType { get; set; }
        double LimitPrice { get; set; }
        double MinMove { get; set; }
        short BaseCode { get; set; }
        double StopPrice { get; set; }
        string Route { get; set; }
        string Duration { get; set; }
        DateTime DurationDate { get; set; }
        string Account { get; set; }
        int QuantityMultiplier { get; set; }
        PositionActionType PositionAction { get; set; }
        string OrderDescription { get; }
        bool IsSingleLeg { get; }
        bool IsExercising { get; }
        /// <summary>
        /// Legs is a BindingList, so adding or removing a leg raises ListChanged for anything bound
        /// to it.
        /// </summary>
        BindingList<IOrderLegInfo> Legs { get; set; }
        IEnumerable<IOrderLegInfo> AllTargetOptions { get; set; }
        double EstimatedPrice { get; set; }
        double EstimatedCost { get; set; }
        object EstimatedMaxReward { get; set; }
        object EstimatedMaxRisk { get; set; }
        double? EstimatedClosingPL { get; set; }
        double RealPositionCost { get; set; }
        string ActivationCondition { get; set; }
        DateTime? ActivationTime { get; set; }
        DateTime? ActivationEndTime { get; set; }
        string AdvancedOptions { get; set; }
        bool PricePinned { get; set; }
        LinkedList<IOrderInfo> OCO { get; set; }
        IEnumerable<IOrderInfo> OSOChildren { get; set; }
        IOrderInfo OSOParent { get; set; }
        ISynchronizeInvoke Synchronize { get; set; }
        bool NotificationsOff { get; set; }
    }

    /// <summary>
    /// A single leg of an order. Side and Quantity are set separately, and callers such as the
    /// sample keep the side consistent with the quantity's sign.
    /// </summary>
    public interface IOrderLegInfo : INotifyPropertyChanged
    {
        string Symbol { get; set; }
        string UnderlyingSymbol { get; set; }
        DateTime? ExpirationDate { get; set; }
        double? StrikePrice { get; set; }
        OptionType? OptionType { get; set; }
        Side Side { get; set; }
        string Description { get; }
        InstrumentType InstrType { get; set; }
        int Quantity { get; set; }
        /// <summary>
        /// IsOption is read-only. MathHelper.GetPriceIncrement uses it to widen the tick on orders
        /// that contain any option leg.
        /// </summary>
        bool IsOption { get; }
        PositionOpenClose CorrectOpenClose { get; set; }
        PositionOpenClose OpenClose { get; set; }
        ExpiryType? ExpiryType { get; set; }
        bool IsRollTarget { get; set; }
        int ContractSize { get; set; }
        IOrderLegInfo RollSource { get; set; }
        ISynchronizeInvoke Synchronize { get; set; }

        /// <summary>
        /// Errors are recorded per property, by name, and ClearPropertyErrors drops all of them at
        /// once.
        /// </summary>
        void SetPropertyError(string PropertyName, string error);
        void ClearPropertyErrors();
        IOrderLegInfo Clone();
    }

    /// <summary>
    /// Supplies the choice lists the ticket's drop-downs offer, plus display switches and the
    /// quantity step.
    /// </summary>
    public interface IOrderSettings : INotifyPropertyChanged
    {
        BindingList<AccountData> Accounts { get; set; }
        BindingList<DurationTag> Durations { get; set; }
        BindingList<OrderTypeTag> OrderTypes { get; set; }
        BindingList<string> Routes { get; set; }
        bool ShowConfirmation { get; set; }
        bool ShowAlias { get; set; }
        int QuantityIncrement { get; set; }
        ISynchronizeInvoke Synchronize { get; set; }
    }

    public interface ISpreadProvider
    {
        ISpread Spread { get; }
    }

    /// <summary>
    /// The host sets the three providers. The formatters, the order colour and
    /// ActivationRuleDefined have getters only, so the implementer works them out.
    /// </summary>
    public interface IGeneratedData : INotifyPropertyChanged
    {
        IOrderMarketDataProvider OrderMarketDataProvider { get; set; }
        IInstrumentProvider InstrumentProvider { get; set; }
        IPositionOpenCloseProvider PositionOpenCloseProvider { get; set; }
        bool UseMidPrice { get; set; }
        IPriceFormatter PriceFormatterLimit { get; }
        IPriceFormatter PriceFormatterStop { get; }
        Color PlaceOrderColor { get; }
        bool ActivationRuleDefined { get; }
    }

    /// <summary>
    /// The ticket's model. It holds the settings, the current order and the generated data, raises
    /// the five events to the host, and exposes the actions its controls invoke.
    /// </summary>
    public interface IOrderControlDataModel
    {
        IOrderSettings OrderSettings { get; }
        IOrderInfo OrderInfo { get; set; }
        IGeneratedData GeneratedInfo { get; }
        ISymbolSearchControl SymbolSearchControl { get; set; }

        event OnPlaceOrder PlaceOrder;
        event OnClearOrder ClearOrder;
        event OnValidateOrder ValidateOrder;
        event OnAnalyzeOrder AnalyzeOrder;
        event OnDeleteOrderLeg DeleteOrderLeg;

        void Clear();
        /// <summary>
        /// Edit permission and value choices are asked for by field name, as a string, per leg or
        /// for the order.
        /// </summary>
        bool CanEditLegValue(IOrderLegInfo li, string FieldName);
        bool CanEditOrderValue(string FieldName);
        IEnumerable<Object> GetLegValueChoices(IOrderLegInfo li, string FieldName);
        void OnActionMenuClick(object sender, EventArgs e);
        void DeleteLegRow(IOrderLegInfo li);
        void Analyze();
    }

    /// <summary>
    /// Implemented by the activation-rule model; its callers use the class itself.
    /// </summary>
    public interface IActivationRulesDataModel
    {
    }

    /// <summary>
    /// Every value is nullable. GetMinimalPriceIncrement falls back to 0.01 when MinMove is missing
    /// or not positive.
    /// </summary>
    public interface IInstrument
    {
        short? BaseCode { get; }
        double? Last { get; }
        double? MinMove { get; }
    }

    /// <summary>
    /// A caller can check IsLoaded before asking LoadInstruments to fetch symbols, and then read
    /// each one with GetInstrument.
    /// </summary>
    public interface IInstrumentProvider
    {
        bool IsLoaded(string symbol);
        void LoadInstruments(IEnumerable<string> symbols);
        IInstrument GetInstrument(string symbol);
    }

    /// <summary>
    /// Lets the host hand in its symbol search; the order ticket only passes it on.
    /// </summary>
    public interface ISymbolSearchControl
    {
    }

    public interface IPositionOpenCloseProvider
    {
        /// <summary>
        /// Returns whether the given trade opens or closes a position in the account, and reports
        /// any problem through the error out parameter.
        /// </summary>
        PositionOpenClose GetInstrumentOpenClose(string symbol, string account, int quantity, Side side, out string error);
    }

    /// <summary>
    /// Every formatter also implements IFormatProvider and ICustomFormatter.
    /// </summary>
    public interface IPriceFormatter
    {
        string FormatString { get; }
        /// <summary>
        /// MinValue and MaxValue bound the prices the formatter allows. PriceFormatter sets them to
        /// -1,000,000 and 1,000,000.
        /// </summary>
        decimal MinValue { get; set; }
        decimal MaxValue { get; set; }

        string FormatPrice(double price);
        /// <summary>
        /// Follows the try-parse pattern: it returns false on failure instead of throwing.
        /// </summary>
        bool ParsePrice(string text, out double price);
        bool IsDecimal();
    }

    /// <summary>
    /// A spread built from legs, with an overall side, a name and a description.
    /// </summary>
    public interface ISpread
    {
        Side Side { get; }
        string Name { get; }
        IList<IOrderLegInfo> Legs { get; }

        string GetDescription();
        void Invert();
    }
}
