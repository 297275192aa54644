/*
 * Connects a spread order control to the order data model. The constructor creates the model,
 * which subscribes to this class's internal events. Init then stores the control, subscribes to
 * settings and generated-data change notifications, binds both to the control, and relays the
 * control's price, place, clear and activation-rule events. Control events are re-raised with this
 * view model as sender, and change notifications come back as rebinding calls on the control.
 */
using AnalyzerInterface;
using OrderEntryControls.ActivationRulesControl;
using System;
using System.ComponentModel;
using System.Linq;

namespace OrderEntryControls
    {
    public class OrderControlViewModel : IOrderControlViewModel
        {
        /// <summary>
        /// Set by Init. Every binding method reaches the control through this field.
        /// </summary>
        private ISpreadOrderControlInterface _spreadOrderControl;
        private readonly OrderControlDataModel _model;

        public IOrderControlDataModel DataModel { get { return _model; } }

        public OrderControlViewModel()
            {
            _model = new OrderControlDataModel(this);
            }

        /// <summary>
        /// With a null control nothing is subscribed or bound, so no control requests ever reach
        /// the model. Change handlers are attached before the first binding.
        /// </summary>
        internal void Init(ISpreadOrderControlInterface spreadOrderControl)
            {
            _spreadOrderControl = spreadOrderControl;
            if (_spreadOrderControl == null) return;

            // Order Settings Data Model
            _model.OrderSettings.PropertyChanged += OrderSettingsPropertyChanged;
            // Spread Data Model
            _model.GeneratedInfo.PropertyChanged += GeneratedInfoPropertyChanged;

            BindOrderSettings();
            BindSpreadData();

            _spreadOrderControl.ShowAlias(_model.OrderSettings.Accounts.Where(m => m.ShowAlias).Any());
            _spreadOrderControl.PriceChanged += SpreadOrderControlPriceChanged;
            _spreadOrderControl.PlaceOrder += PlaceOrder;
            _spreadOrderControl.ClearOrder += ClearOrder;
            _spreadOrderControl.ActivationRule += _spreadOrderControl_ActivationRule;
            }

        /// <summary>
        /// Opens the activation rules dialog, seeded from the order. Each "Set" flag is true when
        /// the matching order field is non-null, and an unset time defaults to now. On OK, each
        /// time is copied only when its flag is set and cleared otherwise, while the condition is
        /// copied as is. The dialog is disposed on every exit.
        /// </summary>
        void _spreadOrderControl_ActivationRule(object sender)
            {
            if (DataModel.OrderInfo == null) return;

            var dlg = new ActivationRulesForm
                {
                    Model =
                        {
                        InstrumentProvider = DataModel.GeneratedInfo.InstrumentProvider,
                        SymbolSearchControl = DataModel.SymbolSearchControl,
                        ActivationTimeSet = DataModel.OrderInfo.ActivationTime != null,
                        ActivationTime =
                            DataModel.OrderInfo.ActivationTime != null ? DataModel.OrderInfo.ActivationTime.Value : DateTime.Now,
                        ActivationEndTimeSet = DataModel.OrderInfo.ActivationEndTime != null,
                        ActivationEndTime =
                            DataModel.OrderInfo.ActivationEndTime != null ? DataModel.OrderInfo.ActivationEndTime.Value : DateTime.Now,
                        ActivationConditionSet = DataModel.OrderInfo.ActivationCondition != null,
                        ActivationCondition = DataModel.OrderInfo.ActivationCondition
                        }
                };

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                if (dlg.Model.ActivationTimeSet)
                    DataModel.OrderInfo.ActivationTime = dlg.Model.ActivationTime;
                else
                    DataModel.OrderInfo.ActivationTime = null;

                if (dlg.Model.ActivationEndTimeSet)
                    DataModel.OrderInfo.ActivationEndTime = dlg.Model.ActivationEndTime;
                else
                    DataModel.OrderInfo.ActivationEndTime = null;

                DataModel.OrderInfo.ActivationCondition = dlg.Model.ActivationCondition;
                }
            dlg.Dispose();
            }

        /// <summary>
        /// Only PlaceOrderColor changes are pushed to the control.
        /// </summary>
        private void GeneratedInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
            var generatedInfo = sender as IGeneratedData;
            if (generatedInfo == null) return;

            switch (e.PropertyName)
                {
                case "PlaceOrderColor":
                    _spreadOrderControl.SetPlaceOrderColor(generatedInfo.PlaceOrderColor);
                    break;
                }
            }

        /// <summary>
        /// The control is cast to ISynchronizeInvoke for the settings, so the cast throws if the
        /// control does not implement it.
        /// </summary>
        internal void BindOrderSettings()
            {
            _model.OrderSettings.Synchronize = (ISynchronizeInvoke) _spreadOrderControl;
            _spreadOrderControl.BindOrderSettings();
            }

        /// <summary>
        /// An Accounts change rebinds and also recomputes whether any account uses an alias. A
        /// ShowAlias change applies the settings flag directly. The other listed properties only
        /// rebind.
        /// </summary>
        private void OrderSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
            switch (e.PropertyName)
                {
                case "Accounts":
                    _spreadOrderControl.BindOrderSettings();
                    _spreadOrderControl.ShowAlias(_model.OrderSettings.Accounts.Where(m => m.ShowAlias).Any());
                    break;
                case "Routes":
                case "Durations":
                case "QuantityIncrement":
                case "PriceInc":
                    _spreadOrderControl.BindOrderSettings();
                    break;
                case "ShowAlias":
                    _spreadOrderControl.ShowAlias(_model.OrderSettings.ShowAlias);
                    break;
                }
            }

        internal event OnPlaceOrder OnPlaceOrder;
        internal event OnClearOrder OnClearOrder;
        internal event OnSpreadControlPrice OnNewPrice;

        /// <summary>
        /// The relays re-raise control events with this view model as sender, and only when
        /// something is subscribed.
        /// </summary>
        private void ClearOrder(object sender, IOrderInfo orderInfo)
            {
            if (OnClearOrder != null)
                {
                OnClearOrder(this, orderInfo);
                }
            }

        private void PlaceOrder(object sender, IOrderInfo orderInfo, bool batch)
            {
            if (OnPlaceOrder != null)
                {
                OnPlaceOrder(this, orderInfo, batch);
                }
            }

        private void SpreadOrderControlPriceChanged(object sender, double value)
            {
            if (OnNewPrice != null)
                {
                OnNewPrice(this, value);
                }
            }

        /// <summary>
        /// Rebinds the order to the control, then gives the order and each leg the control as
        /// synchronizer. It does nothing when no order is set.
        /// </summary>
        internal void BindSpreadData()
            {
            if (_model.OrderInfo == null)
                return;
            _spreadOrderControl.BindOrderInfo();
            _model.OrderInfo.Synchronize = (ISynchronizeInvoke) _spreadOrderControl;
            if (_model.OrderInfo.Legs != null)
                {
                foreach (var li in _model.OrderInfo.Legs)
                    {
                    li.Synchronize = (ISynchronizeInvoke) _spreadOrderControl;
                    }
                }
            }
        }
    }
