/*
 * A DevExpress confirmation dialog for an exercise order: it shows the order's details as a tree
 * of text rows and lets the user pick how many contracts to use. InitForm must run first, because
 * it stores the order that every row builder reads, subscribes to the order's PropertyChanged and
 * binds the spin editor to QuantityMultiplier. SetData then turns the rows from
 * GenerateConfirmMessgae into tree nodes, recursing into child rows and widening the form to fit
 * the measured text. When the order reports a QuantityMultiplier change, the tree is rebuilt. OK
 * raises PlaceOrder, and closing the form removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using OrderEntryControls.Properties;
using System.Text;
using System.Data;
using OXDoc;

namespace OrderEntryControls
{
    public class ExerciseConfirmDialog : XtraForm
    {
        #region protected members
        #endregion  // protected members

        #region private members

        /// <summary>
        /// The order being confirmed. The row builders dereference it without a null check, so it
        /// must be set before SetData runs.
        /// </summary>
        IOrderInfo _orderInfo;

        private IContainer components;
        private SimpleButton OKButton;
        private SimpleButton hideButton;
        private LabelControl labelControl1;
        private TreeList treeList1;
        private LabelControl labelControl2;
        private SpinEdit numberOfContracts;
        private LabelControl lblAvailableContracts;

        #endregion private members


        #region public events

        /// <summary>
        /// Of the four events, only PlaceOrder is raised in this class, from OKButton_Click.
        /// </summary>
        public event OnPlaceOrder PlaceOrder;

        public event OnPriceChange PriceChanged;

        public event OnClearOrder ClearOrder;

        public event OnActivationRule ActivationRule;


        #endregion  // public events


        /// <summary>
        /// AppendNode passes a one-value array, so the tree needs exactly one visible column.
        /// Headers stay hidden because ShowColumns is false.
        /// </summary>
        public ExerciseConfirmDialog()
        {
            InitializeComponent();
            treeList1.Columns.Add();
            treeList1.Columns[0].VisibleIndex = 0;
        }

        public IOrderInfo OrderInfo
        {
            // Unlike InitForm, this only swaps the reference: it neither subscribes to
            // PropertyChanged nor rebinds the spin editor.
            set
            {
                if (_orderInfo != value)
                {
                    _orderInfo = value;
                }
            }
            get { return _orderInfo; }
        }

        /// <summary>
        /// Formats the price part from OrderType. STL gives "stop/limit type", MKT gives the type
        /// name alone, and any other type gives an empty string.
        /// </summary>
        private string PriceString
        {
            get
            {
                string priceString = "";

                string priceTypeString = OrderTypeTag.GetDisplay(_orderInfo.OrderType);

                switch (_orderInfo.OrderType)
                {
                    case "MKT":
                        priceString = priceTypeString;
                        break;
                    case "LMT":
                        priceString =
                            String.Format("{0} {1}",
                                          FormattersFactory.GetPriceFormatterCR(_orderInfo.BaseCode)
                                                           .FormatPrice(_orderInfo.LimitPrice), priceTypeString);
                        break;
                    case "STP":
                        priceString =
                            String.Format("{0} {1}",
                                          FormattersFactory.GetPriceFormatterCR(_orderInfo.BaseCode)
                                                           .FormatPrice(_orderInfo.StopPrice), priceTypeString);
                        break;
                    case "STL":
                        priceString =
                            String.Format("{0}/{1} {2}",
                                          FormattersFactory.GetPriceFormatterCR(_orderInfo.BaseCode)
                                                           .FormatPrice(_orderInfo.StopPrice),
                                          FormattersFactory.GetPriceFormatterCR(_orderInfo.BaseCode)
                                                           .FormatPrice(_orderInfo.LimitPrice), priceTypeString);
                        break;
                }
                return priceString;
            }
        }

        /// <summary>
        /// Each read builds a new list of top-level rows in a fixed order: description (bold),
        /// order type (always Exercise), duration, advanced options only when present and not
        /// exercising, then account.
        /// </summary>
        private List<RowInformtion> GenerateConfirmMessgae
        {
            get
            {
                List<RowInformtion> result = new List<RowInformtion>();

                RowInformtion descriptionRow = new RowInformtion();

                bool isExercising = _orderInfo.IsExercising;

                descriptionRow.Name = _orderInfo.OrderDescription;
                descriptionRow.Bold = true;
                // Leg rows become bold children of the description row only for non-exercise
                // orders.
                if (_orderInfo.Legs != null && !isExercising)
                {
                    foreach (var legRow in _orderInfo.Legs.Select(LegConfirm))
                    {
                        // Child is created only when there is a leg, so a description row without
                        // legs keeps a null Child and SetData does not recurse into it.
                        if (descriptionRow.Child == null)
                        {
                            descriptionRow.Child = new List<RowInformtion>();
                        }
                        legRow.Bold = true;
                        descriptionRow.Child.Add(legRow);
                    }
                }

                result.Add(descriptionRow);

                RowInformtion orderTypeRowInfo = new RowInformtion
                {
                    Name = Resources.OrderType,
                    Desc = Resources.Exercise
                };
                result.Add(orderTypeRowInfo);

                RowInformtion durationRowInfo = new RowInformtion
                {
                    Name = Resources.Duration,
                    Desc = FormatDuration()
                };
                result.Add(durationRowInfo);

                string advOptDescr = AdvancedOrderOptionsHelper.GetAdvancedOptionsShortDesc(_orderInfo);
                if (!string.IsNullOrEmpty(advOptDescr) && !isExercising)
                {
                    RowInformtion advOptRowInfo = new RowInformtion
                    {
                        Name = Resources.Advanced,
                        Desc = advOptDescr
                    };
                    result.Add(advOptRowInfo);
                }

                RowInformtion acRowInfo = new RowInformtion
                {
                    Name = Resources.Account,
                    Desc = AccountStringToShow(_orderInfo.Account)
                };
                result.Add(acRowInfo);

                return result;
            }
        }

        /// <summary>
        /// Starts from a generic text built from side, the To resource, open/close, the signed
        /// quantity and the description. Buy or Sell combined with Open or Close replaces it with a
        /// combined resource and the absolute quantity. For example, Sell/Close with quantity -3
        /// becomes "Sell2Close 3 description".
        /// </summary>
        private RowInformtion LegConfirm(IOrderLegInfo leg)
        {
            RowInformtion row = new RowInformtion
            {
                Name = string.Format("{0} {1} {2} {3} {4}",
                                     Enums.GetDescription(leg.Side),
                                     Resources.To,
                                     Enums.GetDescription(leg.OpenClose),
                                     leg.Quantity,
                                     leg.Description),
            };

            switch (leg.Side)
            {
                case Side.Buy:
                    if (leg.OpenClose == PositionOpenClose.Open)
                    {
                        row.Name = string.Format("{0} {1} {2}", Resources.Buy2Open,
                                                Math.Abs(leg.Quantity), leg.Description);
                    }
                    else
                        if (leg.OpenClose == PositionOpenClose.Close)
                        {
                            row.Name = string.Format("{0} {1} {2}", Resources.Buy2Close,
                                                    Math.Abs(leg.Quantity), leg.Description);
                        }
                    break;
                case Side.Sell:
                    if (leg.OpenClose == PositionOpenClose.Open)
                    {
                        row.Name = string.Format("{0} {1} {2}", Resources.Sell2Open,
                                                Math.Abs(leg.Quantity), leg.Description);
                    }
                    else
                        if (leg.OpenClose == PositionOpenClose.Close)
                        {
                            row.Name = string.Format("{0} {1} {2}", Resources.Sell2Close,
                                                    Math.Abs(leg.Quantity), leg.Description);
                        }
                    break;
            }
            return row;
        }

        private string AccountStringToShow(string accountId)
        {
            // Shows the order's account exactly as stored.
            return OrderInfo.Account;
        }

        private string FormatDuration()
        {
            // Only GTD and GDP durations carry a date, which is appended as two-digit
            // month/day/year after a dash.
            if (_orderInfo.Duration == "GTD" ||
                _orderInfo.Duration == "GDP")
            {
                return string.Format("{0} - {1}",
                                     DurationTag.GetDisplay(_orderInfo.Duration),
                                     _orderInfo.DurationDate.ToString("MM/dd/yy"));
            }
            return DurationTag.GetDisplay(_orderInfo.Duration);
        }

        private void BindControls()
        {
            // Clearing first lets InitForm run again without adding a second EditValue binding,
            // which WinForms rejects. OnPropertyChanged writes each spin change to the order at
            // once.
            numberOfContracts.DataBindings.Clear();
            numberOfContracts.DataBindings.Add("EditValue", _orderInfo,"QuantityMultiplier", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        #region public functions

        public void InitForm(IOrderInfo oi)
        {
            _orderInfo = oi;
            // Removed again in FormClosing. Calling InitForm twice without closing would subscribe
            // twice.
            _orderInfo.PropertyChanged += _orderInfo_PropertyChanged;
            BindControls();
            // Set only once, from the multiplier at init time. Later quantity changes do not
            // update it.
            lblAvailableContracts.Text = string.Format(Resources.OfAvailableContracts, oi.QuantityMultiplier);
        }

        public void SetData()
        {
            SetData(GenerateConfirmMessgae,null, false);
        }

        void _orderInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only quantity changes trigger a rebuild of the whole tree.
            if (e.PropertyName == "QuantityMultiplier")
            {
                SetData();
            }
        }

        #endregion // public functions

        /// <summary>
        /// Recursive tree filler. The top call (inside false) clears the tree, expands it and
        /// widens the form. Nested calls (inside true) only add child nodes and return the width
        /// they need. The level is found by walking up the parent chain.
        /// </summary>
        private int SetData(List<RowInformtion> ri, TreeListNode parent, bool inside)
        {
            int treeWidth = 0;
            var gr = CreateGraphics();
            // Every row is measured in bold so the width covers rows that are drawn bold.
            var bold = new Font(Font, FontStyle.Bold);
            var level = 0;
            var p = parent;
            if (!inside)
            {
                treeList1.Nodes.Clear();
            }
            while (p != null)
            {
                level++;
                p = p.ParentNode;
            }
            foreach (var row in ri)
            {
                var msg = row.Name;

                if (!string.IsNullOrEmpty(row.Desc))
                {
                    msg += " : " + row.Desc;
                }

                var len = gr.MeasureString(msg, bold);

                // Allows 10 px of indent per level. A level-1 row whose text measures 200 px needs
                // 220.
                treeWidth = Math.Max(treeWidth, (int)(len.Width + (level + 1) * 10));

                var node = treeList1.AppendNode(new object[]
                {
                    msg
                }, parent);
                // The bold flag is read back by TreeList1CustomDrawNodeCell.
                node.Tag = row.Bold;

                if (row.Child != null)
                {
                    treeWidth = Math.Max(treeWidth, SetData(row.Child, node, true));
                }
            }
            bold.Dispose();
            gr.Dispose();
            if (inside)
            {
                return treeWidth;
            }
            treeList1.ViewInfo.CalcColumnTotalWidth();
            treeList1.ExpandAll();
            // Counts top-level nodes plus their direct children; deeper nodes are not counted.
            // More than 11 rows adds room for a vertical scrollbar.
            if (treeList1.Nodes.Count + treeList1.Nodes.Cast<TreeListNode>().Where(node => node.Nodes != null).Sum(node => node.Nodes.Count) > 11)
            {
                treeWidth += SystemInformation.VerticalScrollBarWidth;
            }

            // The form only grows, never shrinks: a needed width of 400 against a 350-px tree
            // widens the form by 50.
            var inc = treeWidth - treeList1.Width;

            if (inc > 0)
                Width += inc;
            return treeWidth;
        }

        /// <summary>
        /// Draws in bold when Tag is null or true; any other Tag keeps default drawing. Setting
        /// Handled stops the default paint from drawing over the bold text.
        /// </summary>
        void TreeList1CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                if (!(e.Node.Tag is bool) || !(bool)e.Node.Tag)
                {
                    return;
                }
            }
            e.Cache.DrawString(e.CellText, e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold),
                    e.Cache.GetSolidBrush(e.Appearance.ForeColor), e.Bounds, e.Appearance.GetStringFormat());
            e.Handled = true;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Nothing happens without a subscriber, and the dialog is not closed here.
            if (PlaceOrder != null)
            {
                PlaceOrder(sender, _orderInfo, false);
            }
        }

        private void ExerciseConfirmDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching stops the order from keeping this form alive and from calling SetData on a
            // closed form.
            _orderInfo.PropertyChanged -= _orderInfo_PropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed dialog layout: Enter triggers OK through AcceptButton, hideButton closes with
        /// Cancel, and the spin editor takes integers from 1 to 1,000,000.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExerciseConfirmDialog));
            treeList1 = new TreeList();
            OKButton = new SimpleButton();
            hideButton = new SimpleButton();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            numberOfContracts = new SpinEdit();
            lblAvailableContracts = new LabelControl();
            ((ISupportInitialize)treeList1).BeginInit();
            ((ISupportInitialize)numberOfContracts.Properties).BeginInit();
            SuspendLayout();
            //
            // treeList1
            //
            resources.ApplyResources(treeList1, "treeList1");
            treeList1.Name = "treeList1";
            treeList1.OptionsBehavior.Editable = false;
            treeList1.OptionsPrint.UsePrintStyles = true;
            treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList1.OptionsSelection.EnableAppearanceFocusedRow = false;
            treeList1.OptionsView.ShowColumns = false;
            treeList1.OptionsView.ShowFocusedFrame = false;
            treeList1.OptionsView.ShowHorzLines = false;
            treeList1.OptionsView.ShowIndicator = false;
            treeList1.OptionsView.ShowVertLines = false;
            treeList1.TabStop = false;
            treeList1.TreeLineStyle = LineStyle.Percent50;
            treeList1.CustomDrawNodeCell += TreeList1CustomDrawNodeCell;
            //
            // OKButton
            //
            resources.ApplyResources(OKButton, "OKButton");
            OKButton.Name = "OKButton";
            OKButton.Click += OKButton_Click;
            //
            // hideButton
            //
            resources.ApplyResources(hideButton, "hideButton");
            hideButton.DialogResult = DialogResult.Cancel;
            hideButton.Name = "hideButton";
            //
            // labelControl1
            //
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            //
            // labelControl2
            //
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            //
            // numberOfContracts
            //
            resources.ApplyResources(numberOfContracts, "numberOfContracts");
            numberOfContracts.Name = "numberOfContracts";
            numberOfContracts.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton()
            });
            numberOfContracts.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            numberOfContracts.Properties.IsFloatValue = false;
            numberOfContracts.Properties.Mask.EditMask = resources.GetString("numberOfContracts.Properties.Mask.EditMask");
            numberOfContracts.Properties.MaxValue = new decimal(1000000);
            numberOfContracts.Properties.MinValue = new decimal(1);
            //
            // lblAvailableContracts
            //
            resources.ApplyResources(lblAvailableContracts, "lblAvailableContracts");
            lblAvailableContracts.Name = "lblAvailableContracts";
            //
            // ExerciseConfirmDialog
            //
            AcceptButton = OKButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblAvailableContracts);
            Controls.Add(numberOfContracts);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(hideButton);
            Controls.Add(OKButton);
            Controls.Add(treeList1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExerciseConfirmDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosing += ExerciseConfirmDialog_FormClosing;
            ((ISupportInitialize)treeList1).EndInit();
            ((ISupportInitialize)numberOfContracts.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// Holds only a nested delegate type with the same shape as PropertyChangedEventHandler; the
    /// class has no other members.
    /// </summary>
    public class LegPropertyChangedHandler
    {
        public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
    }
}
