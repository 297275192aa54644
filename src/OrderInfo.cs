/*
 * Holds the editable state of one order ticket: quotes, prices, routing, timing, estimates, legs
 * and links to related orders. Each property raises a change notification only when its value
 * actually changes. OrderDescription is computed from the action, quantity, spread text and the
 * first leg. Some setters therefore also raise "OrderDescription", so bound views refresh the
 * summary text. CopyTo pushes this state into another IOrderInfo in one batch, while Clone makes a
 * shallow copy of this instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using AnalyzerInterface;

namespace OrderEntryControls
{
    public class OrderInfo : NotifyPropertyChangeImpl, IOrderInfo
    {
        private string	_orderID;
        private Side 		_spreadSide;
        private double	_bid;
        private double	_ask;
        private double	_last;
        private double? _delta;
        private double? _theta;
        private double	_mid;
		private string	_usymbol;
		private double	_bigPointValue;
		private double	_limit;
		private double 	_minMove;
		private short		_baseCode;
		private double	_stop;
		private string	_route;
		private string	_duration;
        /// <summary>
        /// Starts at the construction time, so a new order has a valid date before any Duration is
        /// chosen.
        /// </summary>
        private DateTime _durationDate = DateTime.Now;
		private	string _account;
		private string _spreadName;
		private string _spreadDescription;
        private string _orderType;
		private BindingList<IOrderLegInfo> _legs = new BindingList<IOrderLegInfo>(); 
        private string _activationRule;
        private DateTime? _activationTime;
        private DateTime? _activationEndTime;
        private int	 _quantityMultiplier;
        /// <summary>
        /// New orders default to opening a position; Roll, Close and Replace change the prefix of
        /// OrderDescription.
        /// </summary>
        private PositionActionType _actionType = PositionActionType.Open;
		private double _estimatedPrice;
		private double _estimatedCost;
		private object _estimatedMaxReward;
		private object _estimatedMaxRisk;
        private double? _estimatedClosingPL;
        private string _advancedOptions;

        /// <summary>
        /// Links to related orders; the property setters change these without raising
        /// notifications.
        /// </summary>
        private IOrderInfo osoParent;
        private IEnumerable<IOrderInfo> osoChildren;
        private LinkedList<IOrderInfo> oco;
        private bool _pricePinned;

		#region Constructors
		public OrderInfo()
        {
        }
		#endregion Constructors

		/// <summary>
		/// Copies every scalar, estimate, activation and link value onto oi, then rebuilds oi's leg
		/// list from this order's legs. The target's NotificationsOff flag is on during the scalar
		/// assignments and is turned off again before the legs are rebuilt. The OCO, OSO and
		/// AllTargetOptions values are handed over as the same references, so both orders then
		/// point at the same collections.
		/// </summary>
		public void CopyTo(IOrderInfo oi)
		{
			oi.NotificationsOff = true;

			oi.OrderId = OrderId;			
			oi.SpreadSide = SpreadSide;
			oi.SpreadName = SpreadName;
			oi.SpreadDescription = SpreadDescription;
			oi.Bid = Bid;
			oi.Ask = Ask;
			oi.Mid = Mid;
			oi.Last = Last;
			oi.UnderlyingSymbol = UnderlyingSymbol;
			oi.BigPoint = BigPoint;
            oi.OrderType = OrderType;
			oi.LimitPrice = LimitPrice;
			oi.MinMove = MinMove;
			oi.BaseCode = BaseCode;
			oi.StopPrice = StopPrice;
			oi.Route = Route;
			oi.Duration = Duration;
            oi.DurationDate = DurationDate;

			oi.Account = Account;
			oi.QuantityMultiplier = QuantityMultiplier;
            oi.PositionAction = PositionAction;

			oi.EstimatedPrice = EstimatedPrice;
			oi.EstimatedCost = EstimatedCost;
			oi.EstimatedMaxReward = EstimatedMaxReward;
			oi.EstimatedMaxRisk = EstimatedMaxRisk;
            oi.EstimatedClosingPL = EstimatedClosingPL;
            oi.RealPositionCost = RealPositionCost;

            oi.ActivationCondition = ActivationCondition;
            oi.ActivationTime = ActivationTime;
            oi.ActivationEndTime = ActivationEndTime;
            oi.AdvancedOptions = AdvancedOptions;
            oi.AllTargetOptions = AllTargetOptions;
            // Uses base.Synchronize because this class implements the interface member explicitly.
            oi.Synchronize = base.Synchronize;

            oi.OCO = OCO;
            oi.OSOChildren = OSOChildren;
            oi.OSOParent = OSOParent;


            oi.PricePinned = PricePinned;

            oi.NotificationsOff = false;

			// Suppresses per-item ListChanged events while the list is cleared and refilled, so
			// bindings do not see a burst of intermediate states.
			oi.Legs.RaiseListChangedEvents = false;
			oi.Legs.Clear();
			foreach (IOrderLegInfo l in Legs)
			{
				// Adds the same leg objects, not copies, so editing a leg afterwards affects both
				// orders.
				oi.Legs.Add(l);
			}
			oi.Legs.RaiseListChangedEvents = true;
			// Raises a single Reset ListChanged event, so bound controls reload the finished list
			// once.
			oi.Legs.ResetBindings();
		}

		/// <summary>
		/// Whether the order has exactly one leg
		/// </summary>
		public bool IsSingleLeg
		{
			get
			{
				// Counts legs directly, so an empty order is not single-leg.
				return this._legs.Count == 1;
			}
		}

        /// <summary>
        /// Retrieves the OrderID
        /// </summary>
        public string OrderId
        {
            get { return _orderID; }

            set
            {
                // Each setter follows this pattern: it returns early when the value is unchanged,
                // so listeners are notified only of real changes.
                if (_orderID == value)
                    return;

                _orderID = value;
                RaisePropertyChanged("OrderId");
            }
        }

		public Side SpreadSide
		{
			get { return _spreadSide; }

			set
			{
				if (_spreadSide == value)
					return;

				_spreadSide = value;
				RaisePropertyChanged("SpreadSide");
			}
		}

		public PositionActionType PositionAction
		{
			get { return _actionType; }

			set
			{
				if (_actionType == value)
					return;

				_actionType = value;
				RaisePropertyChanged("PositionAction");
				// OrderDescription uses PositionAction to choose its prefix, so it is refreshed as
				// well.
				RaisePropertyChanged("OrderDescription");
			}
		}

		public double Bid
		{
			get { return _bid; }

			set
			{
				if (_bid == value)
					return;

				_bid = value;
				RaisePropertyChanged("Bid");
			}
		}

		public double Ask
		{
			get { return _ask; }

			set
			{
				if (_ask == value)
					return;

				_ask = value;
				RaisePropertyChanged("Ask");
			}
		}

		public double Last
		{
			get { return _last; }

			set
			{
				if (_last == value)
					return;

				_last = value;
				RaisePropertyChanged("Last");
			}
		}

		public double Mid
		{
			get { return _mid; }

			set
			{
				if (_mid == value)
					return;

				_mid = value;
				RaisePropertyChanged("Mid");
			}
		}

		public double BigPoint
		{
			get { return _bigPointValue; }

			set
			{
				if (_bigPointValue == value)
					return;

				_bigPointValue = value;
				RaisePropertyChanged("BigPoint");
			}
		}

		public string UnderlyingSymbol
		{
			get { return _usymbol; }

			set
			{
				if (_usymbol == value)
					return;

				_usymbol = value;
				RaisePropertyChanged("UnderlyingSymbol");
			}
		}

        public string OrderType
        {
            get { return _orderType; }

            set
            {
                if (_orderType == value)
                    return;

                _orderType = value;
                RaisePropertyChanged("OrderType");
            }
        }

		public double LimitPrice
		{
			get { return _limit; }

			set
			{
				if (_limit == value)
					return;

				_limit = value;
				RaisePropertyChanged("LimitPrice");
			}
		}

		public double StopPrice
		{
			get { return _stop; }

			set
			{
				if (_stop == value)
					return;

				_stop = value;
				RaisePropertyChanged("StopPrice");
			}
		}

		public double MinMove
		{
			get { return _minMove; }

			set
			{
				if (_minMove == value)
					return;

				_minMove = value;
				RaisePropertyChanged("MinMove");
			}
		}

		public short BaseCode
		{
			get { return _baseCode; }

			set
			{
				if (_baseCode == value)
					return;

				_baseCode = value;
				RaisePropertyChanged("BaseCode");
			}
		}

		public string Route
		{
			get { return _route; }

			set
			{
				if (_route == value)
					return;

				_route = value;
				RaisePropertyChanged("Route");
			}
		}

		public string Duration
		{
			get { return _duration; }

			set
			{
				if (_duration == value)
					return;

				_duration = value;
				RaisePropertyChanged("Duration");
			}
		}

        public DateTime DurationDate
        {
            get { return _durationDate; }

            set
            {
                if (_durationDate == value)
                    return;

                _durationDate = value;
                RaisePropertyChanged("DurationDate");
            }
        }

		public string SpreadName
		{
			get { return _spreadName; }

			set
			{
				if (_spreadName == value)
					return;

				_spreadName = value;
				RaisePropertyChanged("SpreadName");
			}
		}

		public string SpreadDescription
		{
            get { return _spreadDescription; }

			set
			{
				if (_spreadDescription == value)
					return;

                _spreadDescription = value;
				RaisePropertyChanged("SpreadDescription");
				// SpreadDescription is part of every non-exercise OrderDescription, so that text
				// is refreshed too.
				RaisePropertyChanged("OrderDescription");
			}
		}

		/// <summary>
		/// Computed on every read and has no backing field. It is refreshed only through the
		/// setters that raise "OrderDescription".
		/// </summary>
		public string OrderDescription
		{
			get
			{
                string orderDescr = "";
                // For an exercise, the summary uses the first leg only. With no legs, the result
                // stays the empty string.
                if (IsExercising)
                {
                    if (_legs.Count > 0)
                    {
                        // An absent expiration date contributes an empty segment rather than
                        // failing.
                        string expStr = _legs[0].ExpirationDate.HasValue ? _legs[0].ExpirationDate.Value.ToShortDateString() : "";
                        // Maps the leg's trade side to a holding side: Buy becomes Long, and any
                        // other side becomes Short.
                        Side exerciseSide = _legs[0].Side == Side.Buy ? Side.Long : Side.Short;
                        orderDescr = $"{Properties.Resources.Exercise} {QuantityMultiplier} {expStr} {_legs[0].StrikePrice} {exerciseSide} {_legs[0].OptionType}(s)";
                    }
                }
                else if (PositionAction == PositionActionType.Roll)
                    orderDescr = $"{Properties.Resources.ROLL} {QuantityMultiplier} {SpreadDescription}";
                else if (PositionAction == PositionActionType.Close)
                    orderDescr = $"{Properties.Resources.CLOSECAP} {QuantityMultiplier} {SpreadDescription}";
                else if (PositionAction == PositionActionType.Replace)
                    orderDescr = $"{Properties.Resources.REPLACE} {QuantityMultiplier} {SpreadDescription}";
                else
                    orderDescr = $"{QuantityMultiplier} {SpreadDescription}";

                return orderDescr;
			}
		}

		public string Account
		{
			get { return _account; }

			set
			{
				if (_account == value)
					return;

				_account = value;
				RaisePropertyChanged("Account");
			}
		}

		public int QuantityMultiplier
		{
			get { return _quantityMultiplier; }

			set
			{
				if (_quantityMultiplier == value)
					return;

				_quantityMultiplier = value;
				RaisePropertyChanged("QuantityMultiplier");
				// OrderDescription includes this quantity in every branch, so it is refreshed too.
				RaisePropertyChanged("OrderDescription");
			}
		}

		/// <summary>
		/// Replacing the list swaps the reference and raises no notification. Listeners attached to
		/// the old list are not moved.
		/// </summary>
		public BindingList<IOrderLegInfo> Legs
		{
			get { return _legs; }

			set
			{
				_legs = value;
			}
		}

        public IEnumerable<IOrderLegInfo> AllTargetOptions
        {
            get;
            set;
        }
		public double EstimatedPrice
		{
			get { return _estimatedPrice; }

			set
			{
				if (_estimatedPrice == value)
					return;

				_estimatedPrice = value;
				RaisePropertyChanged("EstimatedPrice");
			}
		}

		public double EstimatedCost
		{
			get { return _estimatedCost; }

			set
			{
				if (_estimatedCost == value)
					return;

				_estimatedCost = value;
				RaisePropertyChanged("EstimatedCost");
			}
		}

		public object EstimatedMaxReward
		{
			get { return _estimatedMaxReward; }

			set
			{
				// Object equality here compares references, so assigning a newly boxed value equal
				// to the old one still counts as a change.
				if (_estimatedMaxReward == value)
					return;

				_estimatedMaxReward = value;
				RaisePropertyChanged("EstimatedMaxReward");
			}
		}

		public object EstimatedMaxRisk
		{
			get { return _estimatedMaxRisk; }

			set
			{
				if (_estimatedMaxRisk == value)
					return;

				_estimatedMaxRisk = value;
				RaisePropertyChanged("EstimatedMaxRisk");
			}
		}

		public double? EstimatedClosingPL
		{
			get { return _estimatedClosingPL; }

			set
			{
				if (_estimatedClosingPL == value)
					return;

				_estimatedClosingPL = value;
				RaisePropertyChanged("EstimatedClosingPL");
			}
		}

        public double? Delta
        {
            get { return _delta; }

            set
            {
                if (_delta == value)
                    return;

                _delta = value;
                RaisePropertyChanged("Delta");
            }
        }

        public double? Theta
        {
            get { return _theta; }

            set
            {
                if (_theta == value)
                    return;

                _theta = value;
                RaisePropertyChanged("Theta");
            }
        }

		public double RealPositionCost
		{
			get;
			set;
		}

        public string ActivationCondition
        {
            get { return _activationRule; }

            set
            {
                if (_activationRule == value)
                    return;

                _activationRule = value;
                RaisePropertyChanged("ActivationCondition");
            }
        }

        public DateTime? ActivationTime
        {
            get { return _activationTime; }

            set
            {
                if (_activationTime == value)
                    return;

                _activationTime = value;
                RaisePropertyChanged("ActivationTime");
            }
        }

        public DateTime? ActivationEndTime
        {
            get { return _activationEndTime; }

            set
            {
                if (_activationEndTime == value)
                    return;

                _activationEndTime = value;
                RaisePropertyChanged("ActivationEndTime");
            }
        }

        public string AdvancedOptions
        {
            get { return _advancedOptions; }

            set
            {
                if (_advancedOptions == value)
                    return;

                _advancedOptions = value;
                RaisePropertyChanged("AdvancedOptions");
                // AdvancedOptions controls IsExercising, which switches OrderDescription to the
                // exercise form, so that text is refreshed too.
                RaisePropertyChanged("OrderDescription");
            }
        }

        public bool IsExercising
        {
            // Example: "A=2;EXO=1" counts as exercising, while null or "" do not.
            get { return !String.IsNullOrEmpty(AdvancedOptions) && AdvancedOptions.Contains("EXO=1"); }
        }

        #region IDispose
        /// <summary>
        /// Runs the shared Dispose(false/true) path and then suppresses the finalizer, so cleanup
        /// is not repeated at collection.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~OrderInfo()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
            }
        }
        #endregion

        /// <summary>
        /// Puts each leg's own ToString on its own line. With no legs, the result is "".
        /// </summary>
        public string LegsToString()
        {
            string str = "";
            foreach (IOrderLegInfo leg in Legs)
            {
                str += leg.ToString() + "\n";
            }
            return str;
        }

        /// <summary>
        /// Builds a multi-line diagnostic dump of the order and appends the leg listing at the end.
        /// </summary>
        public override string ToString()
        {
            return $@"
                Side:{SpreadSide}
                OrderDescription:{OrderDescription}
                Bid:{Bid}
                Ask:{Ask}
                Mid:{Mid}
                Last:{Last}
                BigPoint:{BigPoint}
                OrderType:{OrderType}
                LimitPrice:{LimitPrice}
                MinMove:{MinMove}
                BaseCode:{BaseCode}
                StopPrice:{StopPrice}
                Route:{Route}
                Duration:{Duration}
                DateTime DurationDate:{DurationDate}
                Account:{Account}
                IsSingleLeg:{IsSingleLeg}
                Action:{PositionAction}
                EstimatedPrice:{EstimatedPrice}
                EstimatedCost:{EstimatedCost}
                EstimatedMaxReward:{EstimatedMaxReward}
                EstimatedMaxRisk:{EstimatedMaxRisk}
                EstimatedClosingPL:{EstimatedClosingPL}
                RealPositionCost:{RealPositionCost},
                AdvancedOptions:{AdvancedOptions},
                ActivationCondition:{ActivationCondition},
                ActivationTime:{ActivationTime},
                ActivationEndTime:{ActivationEndTime},
                OrdrLegs:
                {LegsToString()}";
        }

        public LinkedList< IOrderInfo> OCO
        {
            get
            {
                return oco;
            }
            set
            {
                // Assigns only when the reference differs; unlike the scalar properties, this
                // setter raises no change event.
                if( oco != value)
                {
                    oco = value;
                }
            }
        }

        public IEnumerable<IOrderInfo> OSOChildren
        {
            get
            {
                return osoChildren;
            }
            set
            {
                if( osoChildren != value)
                {
                    osoChildren = value;
                }
            }
        }

        public IOrderInfo OSOParent
        {
            get
            {
                return osoParent;
            }
            set
            {
                if( osoParent != value)
                {
                    osoParent = value;
                }
            }
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly. The clone shares the same Legs list, leg
        /// objects and OCO/OSO references with this order.
        /// </summary>
        public IOrderInfo Clone()
        {
            return MemberwiseClone() as IOrderInfo;
        }

        public bool PricePinned
        {
            get
            {
                return _pricePinned;
            }
            set
            {
                // Raises PricePinned on every assignment, even when the value is unchanged.
                _pricePinned = value;
                RaisePropertyChanged("PricePinned");
            }
        }

        ISynchronizeInvoke IOrderInfo.Synchronize
        {
            get { return base.Synchronize; }
            set { base.Synchronize = value; }
        }

        /// <summary>
        /// Exposes the base class flag through the interface; CopyTo sets it on the target around
        /// its bulk assignments.
        /// </summary>
        bool IOrderInfo.NotificationsOff
        {
            get { return base.NotificationsOff; }
            set { base.NotificationsOff = value; }
        }
    }
}
