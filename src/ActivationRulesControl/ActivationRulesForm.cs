/*
 * A fixed-size dialog that edits an ActivationRulesDataModel. The model holds a grid of price-rule
 * rows, plus optional start and end times. The constructor fills the grid's enum drop-downs, and
 * OnLoad binds the editors and the grid to the model. The Add, Delete and OK buttons each hand
 * their work to a model method, and any error the model raises is shown in a warning box owned by
 * the form. OK calls the model's OkClicked before closing with DialogResult.OK. Cancel only
 * closes, with DialogResult.Cancel, and does not call OkClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace OrderEntryControls.ActivationRulesControl
{
    /// <summary>
    /// Edits an order's activation rules: price-trigger rows, start and end times. The model is the
    /// form's own; the caller fills it before ShowDialog and reads it back after OK.
    /// </summary>
    public class ActivationRulesForm : XtraForm
    {
        /// <summary>
        /// The model is created with the form and never replaced. Code outside the form reaches it
        /// through Model.
        /// </summary>
        private readonly ActivationRulesDataModel _model = new ActivationRulesDataModel();

        private GridControl gridRules;
        private GridView viewRules;
        private GridColumn colSymbol;
        private GridColumn colOperator;
        private GridColumn colPrice;
        private GridColumn colTrigger;
        private GridColumn colConditional;
        /// <summary>
        /// These repository items are editors shared by the grid columns that list them as
        /// ColumnEdit.
        /// </summary>
        private RepositoryItemImageComboBox ri_cbOperator;
        private RepositoryItemImageComboBox ri_cbTrigger;
        private RepositoryItemImageComboBox ri_cbConditional;
        private RepositoryItemSpinEdit ri_spinPrice;
        private CheckEdit chkCondition;
        private TextEdit txtSymbol;
        private SimpleButton btnAdd;
        private SimpleButton btnDelete;
        private CheckEdit chkStartTime;
        private DateEdit dateStartTime;
        private CheckEdit chkEndTime;
        private DateEdit dateEndTime;
        private SimpleButton OKButton;
        private SimpleButton hideButton;

        public ActivationRulesForm()
        {
            // InitializeComponent must run first, because the combo-box repository items it
            // creates are filled just below.
            InitializeComponent();
            _model.OnError += Model_OnError;
            // Each combo item carries the enum value itself as its edit value. Operators and
            // triggers show their description text, while conditionals show the member name.
            foreach (RelationalOperator op in Enum.GetValues(typeof(RelationalOperator)))
                ri_cbOperator.Items.Add(new ImageComboBoxItem(op.GetDescription(), op));
            foreach (TriggerType trigger in Enum.GetValues(typeof(TriggerType)))
                ri_cbTrigger.Items.Add(new ImageComboBoxItem(trigger.GetDescription(), trigger));
            foreach (ConditionalOperator conditional in Enum.GetValues(typeof(ConditionalOperator)))
                ri_cbConditional.Items.Add(new ImageComboBoxItem(conditional.ToString(), conditional));
        }

        public ActivationRulesDataModel Model
        {
            get { return _model; }
        }

        /// <summary>
        /// Bindings are made on load, after the caller has filled the model.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With DataSourceUpdateMode.OnPropertyChanged, each edit reaches the model as soon as
            // the control's property changes, not when the control loses focus.
            chkCondition.DataBindings.Add("Checked", _model, "ActivationConditionSet", false, DataSourceUpdateMode.OnPropertyChanged);
            txtSymbol.DataBindings.Add("EditValue", _model, "Symbol", false, DataSourceUpdateMode.OnPropertyChanged);
            // The model decides when adding is allowed; the button only follows AddEnabled.
            btnAdd.DataBindings.Add("Enabled", _model, "AddEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            chkStartTime.DataBindings.Add("Checked", _model, "ActivationTimeSet", false, DataSourceUpdateMode.OnPropertyChanged);
            dateStartTime.DataBindings.Add("DateTime", _model, "ActivationTime", false, DataSourceUpdateMode.OnPropertyChanged);
            chkEndTime.DataBindings.Add("Checked", _model, "ActivationEndTimeSet", false, DataSourceUpdateMode.OnPropertyChanged);
            dateEndTime.DataBindings.Add("DateTime", _model, "ActivationEndTime", false, DataSourceUpdateMode.OnPropertyChanged);
            // The grid shows the model's own list, so rows the model adds or deletes appear here.
            gridRules.DataSource = _model.LstItems;
        }

        private void Model_OnError(object sender, string error)
        {
            MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The text box is bound to the model's Symbol, so the new rule uses whatever symbol
            // was last typed.
            _model.AddPriceRuleItem(_model.Symbol);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The focused grid row handle is passed to the model as the row to delete.
            _model.DeletePriceRuleItem(viewRules.FocusedRowHandle);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The model finishes its work before the dialog result is set, so its state is final
            // by the time ShowDialog returns OK.
            _model.OkClicked();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The symbol of a rule is fixed once added, and the last rule has no joining operator to
        /// change. A rule's price steps by its instrument's increment.
        /// </summary>
        private void viewRules_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Editing is refused when the focused row has no rule object behind it. Otherwise the
            // spin editor's step is set to that row's PriceInc, converted to decimal because the
            // spin editor works in decimal.
            var item = viewRules.GetRow(viewRules.FocusedRowHandle) as ActivationRulesGridItem;
            if (item == null || viewRules.FocusedColumn == colSymbol ||
                (viewRules.FocusedColumn == colConditional && !item.Conditional.HasValue))
                e.Cancel = true;
            else
                ri_spinPrice.Increment = (decimal)item.PriceInc;
        }

        private void viewRules_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Enum cells show description text. A member with no description attribute falls back
            // to its name through GetDescription.
            if (e.Value is Enum)
                e.DisplayText = ((Enum)e.Value).GetDescription();
        }

        private void viewRules_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Writing the value while it is still changing lets the model see each change before
            // the cell editor closes.
            viewRules.SetRowCellValue(e.RowHandle, e.Column, e.Value);
        }

        /// <summary>
        /// AcceptButton makes Enter act as OK, and CancelButton together with hideButton's
        /// DialogResult makes Esc close the dialog as Cancel. The date editors display minutes in
        /// 24-hour form. The price spin editor starts with a 0.01 step until a row's own increment
        /// replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            gridRules = new GridControl();
            viewRules = new GridView();
            colSymbol = new GridColumn();
            colOperator = new GridColumn();
            colPrice = new GridColumn();
            colTrigger = new GridColumn();
            colConditional = new GridColumn();
            ri_cbOperator = new RepositoryItemImageComboBox();
            ri_cbTrigger = new RepositoryItemImageComboBox();
            ri_cbConditional = new RepositoryItemImageComboBox();
            ri_spinPrice = new RepositoryItemSpinEdit();
            chkCondition = new CheckEdit();
            txtSymbol = new TextEdit();
            btnAdd = new SimpleButton();
            btnDelete = new SimpleButton();
            chkStartTime = new CheckEdit();
            dateStartTime = new DateEdit();
            chkEndTime = new CheckEdit();
            dateEndTime = new DateEdit();
            OKButton = new SimpleButton();
            hideButton = new SimpleButton();
            SuspendLayout();
            //
            // chkCondition
            //
            chkCondition.Location = new Point(12, 12);
            chkCondition.Name = "chkCondition";
            chkCondition.Properties.Caption = "Price condition";
            chkCondition.Size = new Size(120, 19);
            //
            // txtSymbol
            //
            txtSymbol.Location = new Point(140, 11);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.Size = new Size(100, 20);
            //
            // btnAdd
            //
            btnAdd.Location = new Point(246, 10);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(60, 22);
            btnAdd.Text = Properties.Resources.Add;
            btnAdd.Click += btnAdd_Click;
            //
            // btnDelete
            //
            btnDelete.Location = new Point(312, 10);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(60, 22);
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;
            //
            // gridRules
            //
            gridRules.Location = new Point(12, 40);
            gridRules.MainView = viewRules;
            gridRules.Name = "gridRules";
            gridRules.RepositoryItems.AddRange(new RepositoryItem[] { ri_cbOperator, ri_cbTrigger, ri_cbConditional, ri_spinPrice });
            gridRules.Size = new Size(420, 130);
            gridRules.ViewCollection.AddRange(new BaseView[] { viewRules });
            //
            // viewRules
            //
            viewRules.Columns.AddRange(new GridColumn[] { colSymbol, colOperator, colPrice, colTrigger, colConditional });
            viewRules.GridControl = gridRules;
            viewRules.Name = "viewRules";
            viewRules.OptionsView.ShowGroupPanel = false;
            viewRules.OptionsView.ShowIndicator = false;
            viewRules.ShowingEditor += viewRules_ShowingEditor;
            viewRules.CustomColumnDisplayText += viewRules_CustomColumnDisplayText;
            viewRules.CellValueChanging += viewRules_CellValueChanging;
            //
            // columns
            //
            colSymbol.Caption = Properties.Resources.Symbol;
            colSymbol.FieldName = "Symbol";
            colSymbol.Name = "colSymbol";
            colSymbol.VisibleIndex = 0;
            colOperator.Caption = " ";
            colOperator.ColumnEdit = ri_cbOperator;
            colOperator.FieldName = "RelOperator";
            colOperator.Name = "colOperator";
            colOperator.VisibleIndex = 1;
            colOperator.Width = 40;
            colPrice.Caption = "Price";
            colPrice.ColumnEdit = ri_spinPrice;
            colPrice.FieldName = "Price";
            colPrice.Name = "colPrice";
            colPrice.VisibleIndex = 2;
            colTrigger.Caption = "Trigger";
            colTrigger.ColumnEdit = ri_cbTrigger;
            colTrigger.FieldName = "Trigger";
            colTrigger.Name = "colTrigger";
            colTrigger.VisibleIndex = 3;
            colTrigger.Width = 150;
            colConditional.Caption = " ";
            colConditional.ColumnEdit = ri_cbConditional;
            colConditional.FieldName = "Conditional";
            colConditional.Name = "colConditional";
            colConditional.VisibleIndex = 4;
            colConditional.Width = 40;
            ri_spinPrice.Increment = 0.01m;
            ri_spinPrice.Name = "ri_spinPrice";
            ri_cbOperator.Name = "ri_cbOperator";
            ri_cbTrigger.Name = "ri_cbTrigger";
            ri_cbConditional.Name = "ri_cbConditional";
            //
            // start and end time
            //
            chkStartTime.Location = new Point(12, 180);
            chkStartTime.Name = "chkStartTime";
            chkStartTime.Properties.Caption = "Start time";
            chkStartTime.Size = new Size(100, 19);
            dateStartTime.Location = new Point(120, 179);
            dateStartTime.Name = "dateStartTime";
            dateStartTime.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            dateStartTime.Properties.DisplayFormat.FormatString = "MM/dd/yyyy HH:mm";
            dateStartTime.Size = new Size(150, 20);
            chkEndTime.Location = new Point(12, 206);
            chkEndTime.Name = "chkEndTime";
            chkEndTime.Properties.Caption = "End time";
            chkEndTime.Size = new Size(100, 19);
            dateEndTime.Location = new Point(120, 205);
            dateEndTime.Name = "dateEndTime";
            dateEndTime.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            dateEndTime.Properties.DisplayFormat.FormatString = "MM/dd/yyyy HH:mm";
            dateEndTime.Size = new Size(150, 20);
            //
            // OKButton, hideButton
            //
            OKButton.Location = new Point(276, 240);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 23);
            OKButton.Text = "OK";
            OKButton.Click += OKButton_Click;
            hideButton.DialogResult = DialogResult.Cancel;
            hideButton.Location = new Point(357, 240);
            hideButton.Name = "hideButton";
            hideButton.Size = new Size(75, 23);
            hideButton.Text = Properties.Resources.cancel;
            //
            // ActivationRulesForm
            //
            AcceptButton = OKButton;
            CancelButton = hideButton;
            ClientSize = new Size(444, 275);
            Controls.Add(chkCondition);
            Controls.Add(txtSymbol);
            Controls.Add(btnAdd);
            Controls.Add(btnDelete);
            Controls.Add(gridRules);
            Controls.Add(chkStartTime);
            Controls.Add(dateStartTime);
            Controls.Add(chkEndTime);
            Controls.Add(dateEndTime);
            Controls.Add(OKButton);
            Controls.Add(hideButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActivationRulesForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Properties.Resources.ActivationRule;
            ResumeLayout(false);
        }
    }
}
