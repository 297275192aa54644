/*
 * Describes one leg of an order: instrument, symbol, expiry, strike, option type, side, quantity
 * and open/close intent, with change notifications. GetPropertyError provides per-field validation
 * for editors that use the DevExpress IDXDataErrorInfo interface. It combines errors stored
 * through SetPropertyError with built-in checks for missing option fields and open/close
 * mismatches. Clone copies the leg's data fields into a new leg.
 */
using System;
using System.ComponentModel;

using AnalyzerInterface;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;

namespace OrderEntryControls
{
    public class OrderLegInfo : NotifyPropertyChangeImpl, IOrderLegInfo, IDXDataErrorInfo
    {
        private PositionOpenClose _openclose = PositionOpenClose.Undefined;
        /// <summary>
        /// Holds the open/close value the leg should have; Undefined means that value is unknown.
        /// </summary>
        private PositionOpenClose _correctopenclose = PositionOpenClose.Undefined;
        
        private string _symbol;
        private string _usymbol;
        private DateTime? _expirationDate;
        private DateTime? _endTradingLocalTime;
        private double? _strikePrice;
        private OptionType? _otype;
        private Side _side;
        private int _qty;
        private InstrumentType _instrument;
        private ExpiryType? _exptype;
        private bool _isRollTarget;
		private int _contractSize;

        public void SetPropertyError(string PropertyName, string error)
        {
            // The indexer overwrites any earlier error for the same property, so only the latest
            // message is kept.
            _errorMap[PropertyName] = error;
        }

        public void ClearPropertyErrors()
        {
            _errorMap.Clear();
        }


        /// <summary>
        /// Keyed by property name. GetPropertyError consults it only when the leg is an option.
        /// </summary>
        private Dictionary<string, string> _errorMap = new Dictionary<string, string>();

        /// <summary>
        /// For options, a stored error for the property wins: it is reported as Critical and ends
        /// the check. Otherwise, a missing strike, expiration or option type is reported as
        /// Critical. The open/close checks apply to every instrument. An Undefined OpenClose is
        /// Critical. A known CorrectOpenClose that differs from OpenClose gives a Warning naming
        /// the correct value. An unknown CorrectOpenClose gives a Warning naming the symbol and
        /// chosen value. Example: OpenClose Open with CorrectOpenClose Close yields the
        /// CorrectOpenCloseIs warning.
        /// </summary>
        public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if( IsOption)
            {
                string error;
                if( _errorMap.TryGetValue(propertyName, out error))
                {
                    info.ErrorText = error;
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    return;
                }

                if (propertyName == "StrikePrice")
                {
                    if (!this.StrikePrice.HasValue)
                    {
                        info.ErrorText = Properties.Resources.StrikeEmpty;
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    }
                }

                if (propertyName == "ExpirationDate")
                {
                    if (!this.ExpirationDate.HasValue)
                    {
                        info.ErrorText = Properties.Resources.ExpirationEmpty;
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    }
                }

                if (propertyName == "OptionType")
                {
                    if (!this.OptionType.HasValue)
                    {
                        info.ErrorText = Properties.Resources.TypeEmpty;
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    }
                }
            }

            if (propertyName == "OpenClose" || propertyName == "CorrectOpenClose")
            {
                if(_openclose == PositionOpenClose.Undefined)
                {
                    info.ErrorText = Properties.Resources.OpenCloseUndefined;
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                }
                else if (_correctopenclose != PositionOpenClose.Undefined && OpenClose != CorrectOpenClose)
                {
                    info.ErrorText = string.Format(Properties.Resources.CorrectOpenCloseIs, CorrectOpenClose);
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                }
                else if (_correctopenclose == PositionOpenClose.Undefined)
                {
                    info.ErrorText = string.Format(Properties.Resources.OpenCloseIncorrect, Symbol, OpenClose);
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                }
            }
        }


        public void GetError(ErrorInfo info)
        {
        }

        public IOrderInfo OrderInfo
        {
            get;
            set;
        }

		/// <summary>
		/// Assigns the fields directly, bypassing the setters, so the copy raises no notifications.
		/// OrderInfo, RollSource and stored property errors are not carried over; the copy starts
		/// with an empty error map.
		/// </summary>
		public IOrderLegInfo Clone()
		{
			OrderLegInfo leg = new OrderLegInfo();
			leg._symbol = this._symbol;
			leg._usymbol = this._usymbol;
			leg._expirationDate = this._expirationDate;
			leg._endTradingLocalTime = this._endTradingLocalTime;
			leg._strikePrice = this._strikePrice;
			leg._otype = this._otype;
			leg._side = this._side;
			leg._qty = this._qty;
			leg._instrument = this._instrument;
			leg._openclose = this._openclose; 
			leg._exptype = this._exptype;
			leg._isRollTarget = this._isRollTarget; 
			leg._contractSize = this._contractSize; 
			leg._correctopenclose = this._correctopenclose; 
			return leg;
		}
        #region Properties

        public string Symbol
        {
            get { return _symbol; }

            set
            {
                if (_symbol == value)
                    return;

                _symbol = value;
                RaisePropertyChanged("Symbol");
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

        public DateTime? ExpirationDate
        {
            get { return _expirationDate; }

            set
            {
                if (_expirationDate == value)
                    return;

                _expirationDate = value;
                RaisePropertyChanged("ExpirationDate");
            }
        }

        public DateTime? EndTradingLocalTime
        {
            get { return _endTradingLocalTime; }

            set
            {
                if (_endTradingLocalTime == value)
                    return;

                _endTradingLocalTime = value;
                RaisePropertyChanged("EndTradingLocalTime");
            }
        }

        public double? StrikePrice
        {
            get { return _strikePrice; }

            set
            {
                if (_strikePrice == value)
                    return;

                _strikePrice = value;
                RaisePropertyChanged("StrikePrice");
            }
        }

        public OptionType? OptionType
        {
            get { return _otype; }

            set
            {
                if (_otype == value)
                    return;

                _otype = value;
                RaisePropertyChanged("OptionType");
            }
        }

        public Side Side
        {
            get { return _side; }

            set
            {
                if (_side == value)
                    return;

                _side = value;
                RaisePropertyChanged("Side");
            }
        }

        public string Description
        {
            get
            {
                // Precondition: an option leg must have ExpirationDate, StrikePrice and OptionType
                // set, because Value on an empty nullable throws InvalidOperationException.
                if (IsOption)
                    return ($"{UnderlyingSymbol} {ExpirationDate.Value.ToString(Constants.ExpirationFormat)} {StrikePrice.Value} {OptionType.Value}");
                else
                    return UnderlyingSymbol;
            }
        }

        public InstrumentType InstrType
        {
            get { return _instrument; }

            set
            {
                if (_instrument == value)
                    return;

                _instrument = value;
                RaisePropertyChanged("InstrType");
            }
        }

        public int Quantity
        {
            get { return _qty; }

            set
            {
                if (_qty == value)
                    return;

                _qty = value;
                RaisePropertyChanged("Quantity");
            }
        }

		public bool IsOption
		{
			// Depends only on InstrType, so changing InstrType can change which validation rules
			// apply.
			get { return InstrumentHelper.IsOption(_instrument); }
		}

		public PositionOpenClose CorrectOpenClose
		{
			get { return _correctopenclose; }

			set
			{
				if (_correctopenclose == value)
					return;

				_correctopenclose = value;

				RaisePropertyChanged("CorrectOpenClose");
			}
		}

		public PositionOpenClose OpenClose
		{
			get { return _openclose; }

            set
            {
                if (_openclose == value)
                    return;

                _openclose = value;
                RaisePropertyChanged("OpenClose");
            }
        }

        public ExpiryType? ExpiryType
        {
            get { return _exptype; }

            set
            {
                if (_exptype == value)
                    return;

                _exptype = value;
                RaisePropertyChanged("ExpiryType");
            }
        }

        public bool IsRollTarget
        {
            get { return _isRollTarget; }

            set
            {
                if (_isRollTarget == value)
                    return;

                _isRollTarget = value;
                RaisePropertyChanged("IsRollTarget");
            }
        }

        #endregion Properties
		public int ContractSize
		{
			get { return _contractSize; }

			set
			{

				if (_contractSize == value)
					return;

				_contractSize = value;
				RaisePropertyChanged("ContractSize");
			}
		}

        public IOrderLegInfo RollSource
        {
            get;
            set;
        }

        public override string ToString()
        {
            // Builds a multi-line diagnostic dump; OrderInfo.LegsToString places one of these per
            // line.
            return $@"
                Symbol:{Symbol}
                Side:{Side}
                Quantity:{Quantity}
                ExpirationDate:{ExpirationDate}
                EndTradingLocalTime:{EndTradingLocalTime}
                StrikePrice:{StrikePrice}
                OptionType:{OptionType}";
        }


        /// <summary>
        /// Forwards the interface member to the base class property.
        /// </summary>
        ISynchronizeInvoke IOrderLegInfo.Synchronize
        {
            get { return base.Synchronize; }
            set { base.Synchronize = value; }
        }


    }
}
