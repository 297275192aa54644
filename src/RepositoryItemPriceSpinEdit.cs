/*
 * A spin editor for prices whose formats, mask, limits and text parsing all come from an
 * IPriceFormatter. The repository item registers the editor under CustomEditName and applies the
 * formatter's settings whenever Formatter is set. The editor raises OnUpdateIncrement with the
 * price it is moving to. It accepts typed text only when the formatter parses it and the result
 * already sits on the Increment grid. Numbers assigned to EditValue are snapped to that grid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using AnalyzerInterface;

namespace OrderEntryControls
{
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("RegisterPriceSpinEdit")]
    public class RepositoryItemPriceSpinEdit : RepositoryItemSpinEdit
    {
        public const string CustomEditName = "PriceSpinEdit";
        private IPriceFormatter _formatter;

        static RepositoryItemPriceSpinEdit()
        {
            // Registering here makes the class info exist before the type is first used.
            RegisterPriceSpinEdit();
        }

        public RepositoryItemPriceSpinEdit() : base() { }

        public override string EditorTypeName {
            get { return CustomEditName; }
        }

        public static void RegisterPriceSpinEdit()
        {
            Image img = null;
            // Maps CustomEditName to PriceSpinEdit, this repository item, the spin view info and a
            // button edit painter, with no toolbox image.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName,
                typeof(PriceSpinEdit), typeof(RepositoryItemPriceSpinEdit),
                typeof(BaseSpinEditViewInfo), new ButtonEditPainter(), true, img));
        }

        public override void Assign(RepositoryItem item)
        {
            // The update bracket applies the copied settings as one change. The early return for a
            // non-price source still reaches EndUpdate through finally. From a price source only
            // the formatter reference is copied, and configure is not run again.
            BeginUpdate();
            try {
                base.Assign(item);
                RepositoryItemPriceSpinEdit source = item as RepositoryItemPriceSpinEdit;
                if (source == null) {
                    return;
                }
                _formatter = source._formatter;
            } finally {
                EndUpdate();
            }
        }

        [Browsable(false)]
        public IPriceFormatter Formatter
        {
            set {
                // Null is ignored, so the current formatter stays in place.
                if (value == null) {
                    return;
                }
                checkFormatter(value);
                _formatter = value;
                configure();
            }
            get { return _formatter; }
        }

        private void checkFormatter(IPriceFormatter pf)
        {
            // Both interfaces are required because the custom branch of configure hands the
            // formatter to the formats as their IFormatProvider. A formatter lacking either one
            // throws.
            if (!(pf is IFormatProvider)) {
                throw new Exception(
                  "Formatter must implement IFormatProvider interface");
            }
            if (!(pf is ICustomFormatter)) {
                throw new Exception(
                  "Formatter must implement ICustomFormatter interface");
            }
        }

        private void configure()
        {
            BeginUpdate();
            try {
                // Decimal prices use numeric formats and a numeric mask built from FormatString.
                if (_formatter.IsDecimal()) {
                    EditFormat.FormatType = FormatType.Numeric;
                    EditFormat.FormatString = _formatter.FormatString;
                    DisplayFormat.FormatType = FormatType.Numeric;
                    DisplayFormat.FormatString = _formatter.FormatString;

                    Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    EditMask = _formatter.FormatString;
                    Mask.BeepOnError = true;
                    Mask.UseMaskAsDisplayFormat = false;
                } else {
                    // Other prices are formatted by the formatter itself and get no mask. Typed
                    // text is then checked only by ParsePrice in OnMaskBox_ValueChanging.
                    EditFormat.FormatType = FormatType.Custom;
                    EditFormat.Format = _formatter as IFormatProvider;
                    EditFormat.FormatString = _formatter.FormatString;
                    DisplayFormat.FormatType = FormatType.Custom;
                    DisplayFormat.Format = _formatter as IFormatProvider;
                    DisplayFormat.FormatString = _formatter.FormatString;
                    
                    Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
                    Mask.BeepOnError = true;
                    Mask.UseMaskAsDisplayFormat = false;
                }
                // Limits come from the formatter in both branches.
                MinValue = _formatter.MinValue;
                MaxValue = _formatter.MaxValue;
            } finally {
                // Ends the update and applies the change notification once, so editors using this
                // item show the new settings.
                EndUpdate();
            }
        }
    }

    [System.ComponentModel.ToolboxItem(true)]
    public class PriceSpinEdit : SpinEdit
    {
        /// <summary>
        /// Receives a price: the stepped value on spin up, the current value on spin down, or a
        /// parsed typed price.
        /// </summary>
        public delegate void UpdateIncrementDelegate(Object sender,
          double newValue);

        [DXCategory("Events")]
        public event UpdateIncrementDelegate OnUpdateIncrement;

        static PriceSpinEdit()
        {
            RepositoryItemPriceSpinEdit.RegisterPriceSpinEdit();
        }

        public PriceSpinEdit() : base() { }

        [DesignerSerializationVisibility(
            DesignerSerializationVisibility.Content)]
        public new RepositoryItemPriceSpinEdit Properties {
            get { return base.Properties as RepositoryItemPriceSpinEdit; }
        }

        /// <summary>
        /// Must equal CustomEditName so that the registered entry, and with it
        /// RepositoryItemPriceSpinEdit, backs Properties.
        /// </summary>
        public override string EditorTypeName
        {
            get {
                return RepositoryItemPriceSpinEdit.CustomEditName;
            }
        }

        protected override void OnSpin(SpinEventArgs e)
        {
            // fire incremented value if necessary
            double newValue = 0;
            // The event fires before base.OnSpin changes Value. With Value 10.50 and Increment
            // 0.25, spin up reports 10.75, while spin down reports 10.50 unchanged.
            if (e.IsSpinUp) {
                newValue = Convert.ToDouble(Value + Properties.Increment);
            } else {
                newValue = Convert.ToDouble(Value);
            }
            if (OnUpdateIncrement != null) {
                OnUpdateIncrement(this, newValue);
            }
            base.OnSpin(e);
        }

        protected override void OnMaskBox_ValueChanging(object sender,
          ChangingEventArgs e)
        {
            // assume raw text input (NewValue is string): must parse price to
            // double, (and if one increment, fire event; increment may change) &
            // adjust for increment
            IPriceFormatter pf = Properties.Formatter;
            // Typed input cannot be parsed without a formatter, so an unassigned formatter throws.
            if (pf == null) {
                throw new Exception("Formatter property must be assigned");
            }
            if (e.NewValue is string) {
                double parsedPrice;
                e.Cancel = !pf.ParsePrice(e.NewValue as string, out parsedPrice);
                if (!e.Cancel) {
                    // Listeners run before Increment is read, so the check below uses whatever
                    // increment is in place after they return.
                    if (OnUpdateIncrement != null) {
                        OnUpdateIncrement(this, parsedPrice);
                    }
                    double incr = Convert.ToDouble(Properties.Increment);
                    double adjPrice =
                      MathHelper.AdjustPriceToIncrement(parsedPrice, incr);
                    // The exact comparison refuses any price that AdjustPriceToIncrement would
                    // move.
                    e.Cancel = (parsedPrice != adjPrice);
                }
                if (!e.Cancel) {
                    // An accepted edit is passed on with the parsed number in place of the text.
                    base.OnMaskBox_ValueChanging(sender,
                      new ChangingEventArgs(e.OldValue, parsedPrice, false));
                }
            } else {
                base.OnMaskBox_ValueChanging(sender, e);
            }
        }

        [Browsable(false)]
        public override object EditValue
        {
            get { return base.EditValue; }
            set {
                // Null leaves the previous value unchanged.
                if (value == null) {
                    return;
                }
                // Decimals and doubles are snapped in decimal; a NaN double is dropped.
                if (value is decimal || value is double) {
                    if (value is double && Double.IsNaN((double)value)) {
                        return;
                    }
                    base.EditValue = MathHelper.AdjustPriceToIncrement(
                        Convert.ToDecimal(value), Properties.Increment);
                } else {
                    double price;
                    // A string is stored only if the formatter parses it, and is not snapped. Any
                    // other type, such as an int, is ignored.
                    if ((value is string) && Properties.Formatter
                        .ParsePrice(value.ToString(), out price)) {
                        base.EditValue = Convert.ToDecimal(price);
                    }
                }
            }
        }
    }
}
