/*
 * Holds the choices an order entry form offers (accounts, durations, order types and routes) and
 * the defaults it starts from. It also stores quantity step and display flags. Every property
 * setter returns early on an unchanged value and otherwise raises a change notification with the
 * property's name. The list setters compare list references, so changing items inside a list does
 * not raise these property notifications.
 */
using System.ComponentModel;
using AnalyzerInterface;

namespace OrderEntryControls
{
    public class OrderSettings : NotifyPropertyChangeImpl, IOrderSettings
    {
        public OrderSettings()
        {

        }

        /// <summary>
        /// Starts as an empty list rather than null, so binding works before any accounts are
        /// loaded.
        /// </summary>
        BindingList<AccountData> _accounts = new BindingList<AccountData>();
        public BindingList<AccountData> Accounts
        {
            get { return _accounts; }

            set
            {
                if (_accounts == value)
                    return;

                _accounts = value;
                RaisePropertyChanged("Accounts");
            }
        }

        BindingList<DurationTag> _durations = new BindingList<DurationTag>();
        public BindingList<DurationTag> Durations
        {
            get { return _durations; }

            set
            {
                if (_durations == value)
                    return;

                _durations = value;
                RaisePropertyChanged("Durations");
            }
        }

        BindingList<OrderTypeTag> _orderTypes = new BindingList<OrderTypeTag>();
        public BindingList<OrderTypeTag> OrderTypes
        {
            get { return _orderTypes; }

            set
            {
                if (_orderTypes == value)
                    return;

                _orderTypes = value;
                RaisePropertyChanged("OrderTypes");
            }
        }

        /// <summary>
        /// Stores the default account name as text; the setter does not check it against Accounts.
        /// </summary>
        public string DefaultAccount
        {
            get { return _defaultAccount; }

            set
            {
                if (_defaultAccount == value)
                    return;

                _defaultAccount = value;
                RaisePropertyChanged("DefaultAccount");
            }
        }

        public string DefaultDuration
        {
            get { return _defaultDuration; }

            set
            {
                if (_defaultDuration == value)
                    return;

                _defaultDuration = value;
                RaisePropertyChanged("DefaultDuration");
            }
        }

        public string DefaultOrderType
        {
            get { return _defaultOrderType; }

            set
            {
                if (_defaultOrderType == value)
                    return;

                _defaultOrderType = value;
                RaisePropertyChanged("DefaultOrderType");
            }
        }

        public int DefaultQuantity
        {
            get { return _defaultQuantity; }

            set
            {
                if (_defaultQuantity == value)
                    return;

                _defaultQuantity = value;
                RaisePropertyChanged("DefaultQuantity");
            }
        }

        public bool ShowConfirmation
        {
            get { return _showConfirmation; }

            set
            {
                if (_showConfirmation == value)
                    return;

                _showConfirmation = value;
                RaisePropertyChanged("ShowConfirmation");
            }
        }

        public bool ShowAlias
        {
            get { return _showAlias; }

            set
            {
                if (value == _showAlias)
                    return;

                _showAlias = value;
                RaisePropertyChanged("ShowAlias");
            }
        }

        /// <summary>
        /// Starts at 1 through its field initializer; a new value is stored without any range
        /// check.
        /// </summary>
        public int QuantityIncrement
        {
            get { return _qtyInc; }
            set
            {
                if (value == _qtyInc)
                    return;
                _qtyInc = value;
                RaisePropertyChanged("QuantityIncrement");
            }
        }

        public string DefaultRoute
        {
            get { return _defaultRoute; }

            set
            {
                if (_defaultRoute == value)
                    return;

                _defaultRoute = value;
                RaisePropertyChanged("DefaultRoute");
            }
        }

        public BindingList<string> Routes
        {
            get { return _routes; }
            set
            {
                if (_routes == value)
                    return;

                _routes = value;
                RaisePropertyChanged("Routes");
            }
        }

        /// <summary>
        /// Forwards the interface member to the base class property, as the other order types do.
        /// </summary>
        ISynchronizeInvoke IOrderSettings.Synchronize
        {
            get { return base.Synchronize; }
            set { base.Synchronize = value; }
        }

        private string _defaultAccount;
        private string _defaultDuration;
        private string _defaultOrderType;
        private string _defaultRoute;
        private int _defaultQuantity;
        private bool _showConfirmation;
        private bool _showAlias;
        /// <summary>
        /// Like the other lists, starts empty rather than null.
        /// </summary>
        BindingList<string> _routes = new BindingList<string>();
        int _qtyInc = 1;
        double _priceInc = 0.01;
    }
}
