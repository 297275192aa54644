/*
 * A DevExpress user control for composing a multi-leg spread order. A master grid row shows the
 * single order, and a detail level bound to its "Legs" relation shows one row per leg; the
 * controls below the grid edit quantity multiplier, order type, limit and stop prices, route,
 * duration, date and account. The constructor builds the controls, wires grid events, calls the
 * view model's Init with this control, and applies formats. The host then calls BindOrderSettings
 * and BindOrderInfo, which bind the editors to ViewModel.DataModel.OrderSettings, OrderInfo and
 * GeneratedInfo. Whether a cell can be edited is asked of the DataModel both when a cell is drawn
 * and when its editor opens, and button clicks are passed to the host as events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Utils;
using OrderEntryControls.Properties;
using FormatType = DevExpress.Utils.FormatType;

namespace OrderEntryControls
{
    /// <summary>
    /// Implements ISpreadOrderControlInterface over one OrderControlViewModel that lives as long as
    /// the control and is exposed through ViewModel.
    /// </summary>
    public class SpreadOrderControl : XtraUserControl, ISpreadOrderControlInterface
    {
        /// <summary>
        /// Created by the field initializer, so it already exists when the constructor body calls
        /// Init(this); being readonly, ViewModel returns this same instance every time.
        /// </summary>
        private readonly OrderControlViewModel _viewModel = new OrderControlViewModel();

        /// <summary>
        /// Captured in the constructor after InitializeComponent, so it holds the designer caption;
        /// the quantity handler always rebuilds from it, so repeated changes never stack suffixes
        /// such as "x 2 x 3".
        /// </summary>
        private string DefaultLegColumnQuantityCaption;
        /// <summary>
        /// Write-only and hidden from the designer's property grid; assigning it refreshes the
        /// Delta column caption and the market data through SetBetaSymbol.
        /// </summary>
        [Browsable(false)]
        public string BetaWeightingSymbol
        {
            set
            {                
                SetBetaSymbol( value );
            }
        }
        /// <summary>
        /// Runs from the constructor and again at the end of BindOrderInfo, so the price columns
        /// pick up whatever PriceFormatterStop GeneratedInfo holds at that moment; it dereferences
        /// ViewModel.DataModel.GeneratedInfo, which must therefore be set.
        /// </summary>
        private void SetFormats()
        {
            colExpirationDate.DisplayFormat.FormatString = Constants.ExpirationFormat;
            ri_lkpExpiration.DisplayFormat.FormatString = Constants.ExpirationFormat;
            // Looks up the popup column by its field name; the designer defines a lookup column
            // named "ExpirationDate", so the indexer finds it.
            ri_lkpExpiration.Columns["ExpirationDate"].FormatString = Constants.ExpirationFormat;
            _qtyCtl.Properties.Mask.EditMask = "N00";
            IPriceFormatter priceFormatterStop = ViewModel.DataModel.GeneratedInfo.PriceFormatterStop;
            // FormatType.Custom makes the grid format through the Format provider with this
            // FormatString; the designer's numeric format strings for these columns are replaced
            // here. If a formatter does not implement IFormatProvider, the "as" cast leaves Format
            // null.
            colEstimatedPrice.DisplayFormat.FormatType = FormatType.Custom;
            colEstimatedPrice.DisplayFormat.Format = priceFormatterStop as IFormatProvider;
            colEstimatedPrice.DisplayFormat.FormatString = priceFormatterStop.FormatString;
            colEstimatedCost.DisplayFormat.FormatType = FormatType.Custom;
            colEstimatedCost.DisplayFormat.Format = priceFormatterStop as IFormatProvider;
            colEstimatedCost.DisplayFormat.FormatString = priceFormatterStop.FormatString;

            // Closing P/L, max reward and max risk each get their own formatter from the factory,
            // replacing the designer strings "+#,0.00;-#,0.00", "#,0.00" and "-#,0.00".
            IPriceFormatter priceFormatter = FormattersFactory.GetPriceFormatterPlusMinus();
            colEstimatedClosingPL.DisplayFormat.FormatType = FormatType.Custom;
            colEstimatedClosingPL.DisplayFormat.Format = priceFormatter as IFormatProvider;
            colEstimatedClosingPL.DisplayFormat.FormatString = priceFormatter.FormatString;

              // Reusing the local variable is harmless, because each column already holds its own
              // reference to the formatter that was assigned to it.
              priceFormatter = FormattersFactory.GetPriceFormatterMinus();
            colMaxReward.DisplayFormat.FormatType = FormatType.Custom;
            colMaxReward.DisplayFormat.Format = priceFormatter as IFormatProvider;
            colMaxReward.DisplayFormat.FormatString = priceFormatter.FormatString;
            priceFormatter = FormattersFactory.GetPriceFormatterMinusMinus();
            colMaxRisk.DisplayFormat.FormatType = FormatType.Custom;
            colMaxRisk.DisplayFormat.Format = priceFormatter as IFormatProvider;
            colMaxRisk.DisplayFormat.FormatString = priceFormatter.FormatString;
        }
        /// <summary>
        /// Order matters: InitializeComponent creates every control the later lines touch, and
        /// SetFormats runs after _viewModel.Init(this) because it reads
        /// ViewModel.DataModel.GeneratedInfo.
        /// </summary>
        public SpreadOrderControl()
        {
            InitializeComponent();
            gridControl1.DataSourceChanged += gridControl1_DataSourceChanged;
            gridControl1.OnAfterUpdateViewStyles += GridControl1_OnAfterUpdateViewStyles;
            // Recomputes the leg separator colour from its current value with a factor of 0.5,
            // once at construction.
            LegsView.Appearance.RowSeparator.BackColor = ColorHelper.Shade( LegsView.Appearance.RowSeparator.BackColor, 0.5f ); 
            // Builds a bold copy of the existing caption font; the same is done for the status
            // label on the next line.
            layoutControlItemPlaceOrder.AppearanceItemCaption.Font = new Font( layoutControlItemPlaceOrder.AppearanceItemCaption.Font, FontStyle.Bold );
            lblStatus.Appearance.Font = new Font( lblStatus.Appearance.Font, FontStyle.Bold );           
            _viewModel.Init(this);
            SetFormats();
            _orderTypesCtl.Properties.ShowHeader = false;
            _accountsCtl.Properties.ShowHeader = false;
            _durationsCtl.Properties.ShowHeader = false;
            // The minimum is fixed to the moment of construction and is not refreshed later.
            _durationDateCtl.Properties.MinValue = DateTime.Now;
            _routesCtl.Properties.ShowHeader = false;
            // Editability is enforced at two points on both views: CustomRowCellEdit swaps the
            // drawn editor, and ShowingEditor stops an editor from opening. Both views also share
            // one right-click handler.
            SpreadsView.CustomRowCellEdit += SpreadsView_CustomRowCellEdit;
            SpreadsView.ShowingEditor += new CancelEventHandler(SpreadsView_ShowingEditor);
            SpreadsView.RowCellStyle += new RowCellStyleEventHandler( SpreadsView_RowCellStyle );
            SpreadsView.MouseDown += View_MouseDown;
            SpreadsView.CustomDrawEmptyForeground += new CustomDrawEventHandler( SpreadsView_CustomDrawEmptyForeground );
            LegsView.CustomRowCellEdit += LegsView_CustomRowCellEdit;
            LegsView.ShowingEditor += new CancelEventHandler(LegsView_ShowingEditor);
            LegsView.RowCellStyle += new RowCellStyleEventHandler( LegsView_RowCellStyle );
            LegsView.CellValueChanging += new CellValueChangedEventHandler(LegsView_CellValueChanging);
            LegsView.MouseDown += View_MouseDown;
            // Each combo item shows the enum's description text and stores the enum value itself,
            // so a bound enum field selects the matching item.
            ri_cbPutCall.Items.Add( new ImageComboBoxItem( Enums.GetDescription( OptionType.Call ), OptionType.Call ) );
            ri_cbPutCall.Items.Add( new ImageComboBoxItem( Enums.GetDescription( OptionType.Put ), OptionType.Put ) );
            ri_cbOpenClose.Items.Add( new ImageComboBoxItem( Enums.GetDescription( PositionOpenClose.Open ), PositionOpenClose.Open ) );
            ri_cbOpenClose.Items.Add( new ImageComboBoxItem( Enums.GetDescription( PositionOpenClose.Close ), PositionOpenClose.Close ) );
            ri_cbSide.Items.Add( new ImageComboBoxItem( Enums.GetDescription( Side.Buy ), Side.Buy ) );
            ri_cbSide.Items.Add( new ImageComboBoxItem( Enums.GetDescription( Side.Sell ), Side.Sell ) );
            ri_lkpExpiration.CustomDisplayText += ri_lkpExpiration_CustomDisplayText;
            ri_beDelete.ButtonClick += Ri_beDelete_ButtonClick;            
            LegsView.CustomColumnDisplayText += LegsView_CustomColumnDisplayText;
            gridControl1.BindingContextChanged += gridControl1_BindingContextChanged;
            ri_orderAction.ButtonClick += ri_orderAction_ButtonClick;
            LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
            // Refusing every collapse, together with not collapsing details on a data reset, keeps
            // the legs detail open.
            SpreadsView.MasterRowCollapsing += SpreadsView_MasterRowCollapsing;
            SpreadsView.DataController.CollapseDetailRowsOnReset = false;
            // Read only after InitializeComponent has set the caption from Resources.Quantity.
            DefaultLegColumnQuantityCaption = colQuantity1.Caption;
            _qtyCtl.Properties.ValueChanged += _qtyCtl_ValueChanged;

            // Both price spinners share one handler, which recomputes the step size for whichever
            // spinner raised it.
            _limitPriceCtl.OnUpdateIncrement += OnUpdateIncrement;
            _stopPriceCtl.OnUpdateIncrement += OnUpdateIncrement;            
        }

        /// <summary>
        /// Takes the "Delta" indicator from the market data provider. When its caption is non-empty
        /// it becomes the Delta header, wrapped in a colour tag when UseCaptionForeColor is set;
        /// SpreadsView has AllowHtmlDrawHeaders on, so the tag renders. For example,
        /// Color.FromArgb(0,128,255) becomes "&lt;color=#0080FF&gt;Delta&lt;/color&gt;", and a
        /// named colour such as Red becomes "&lt;color=Red&gt;...". RefreshData runs whether or not
        /// the indicator was found.
        /// </summary>
        private void SetBetaSymbol( string symbol )
        {
            HandlerBase indicator = ViewModel.DataModel.GeneratedInfo.OrderMarketDataProvider.GetIndicator( "Delta" );
            if(indicator != null )
            {
                string caption = indicator.Caption;
                if( !string.IsNullOrEmpty( caption ) )
                {
                    if( indicator.UseCaptionForeColor )
                    {
                        colDelta.Caption = string.Format( "<color={0}>{1}</color>", ColorTranslator.ToHtml( indicator.CaptionForeColor ), indicator.Caption );
                    }
                    else
                    {
                        colDelta.Caption = caption;
                    }
                }
            }
            ViewModel.DataModel.GeneratedInfo.OrderMarketDataProvider.RefreshData();
            
        }

        private void _qtyCtl_ValueChanged( object sender, EventArgs e )
        {
            // decimal.ToInt32 truncates toward zero; the spinner range of 1 to 1,000,000,000 fits
            // in an int, so no overflow.
            int val = decimal.ToInt32( ( sender as SpinEdit ).Value );
            // For example, with a default caption "Qty" and a value of 3 the header becomes "Qty x
            // 3"; a value of 1 restores plain "Qty".
            if( val > 1 )
            {
                colQuantity1.Caption = string.Format( "{0} x {1}", DefaultLegColumnQuantityCaption, val );
            }
            else
            {
                colQuantity1.Caption = DefaultLegColumnQuantityCaption;
            }
        }

        /// <summary>
        /// Uses the grid's FocusedView instead of the LegsView field, because a clicked detail row
        /// lives in a clone of the LegsView template, not in the template itself.
        /// </summary>
        private void Ri_beDelete_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            GridView focusedView = gridControl1.FocusedView as GridView;

            if( focusedView == null ) return;

            DeleteLegRow( focusedView, focusedView.FocusedRowHandle );
        }
        /// <summary>
        /// Reads the row at the view's focused handle; if that row is not a leg (for example, the
        /// master order row), nothing is deleted.
        /// </summary>
        private void DeleteLegRow( GridView view, int RowHandle )
        {
            IOrderLegInfo leg = ( view.GetRow( view.FocusedRowHandle ) ) as IOrderLegInfo;
            if( leg == null ) return;

            ViewModel.DataModel.DeleteLegRow( leg );
        }

        /// <summary>
        /// Always refuses, so the order row's legs can never be collapsed by the user.
        /// </summary>
        private void SpreadsView_MasterRowCollapsing( object sender, MasterRowCanExpandEventArgs e )
        {
            e.Allow = false;
        }
        /// <summary>
        /// Painted when SpreadsView has no rows, which happens when BindOrderInfo sets a null data
        /// source for an order without legs. The font is 4 points larger and the brush uses alpha
        /// 127 of 255 (about half-transparent); all three GDI objects are created per paint and
        /// disposed at the end.
        /// </summary>
        void SpreadsView_CustomDrawEmptyForeground( object sender, CustomDrawEventArgs e )
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            Font f = new Font( e.Appearance.Font.FontFamily, e.Appearance.Font.Size + 4 );
            Brush br = new SolidBrush( Color.FromArgb( 127, e.Appearance.ForeColor ) );
            e.Graphics.DrawString( "No options selected. Click on the Options tab to select strikes to trade.", f, br, new RectangleF( e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height ), sf );
            sf.Dispose(); f.Dispose(); br.Dispose();
        }

        private void View_MouseDown( object sender, MouseEventArgs e )
        {
            GridView view = sender as GridView;
            if( e.Button == MouseButtons.Right )
            {
                // Only the right button opens the menu, at the position reported by the hit test.
                GridHitInfo hit = view.CalcHitInfo( new Point( e.X, e.Y ) );

                ShowOrderActionMenu( hit.HitPoint );
            }
        }
        private void ri_orderAction_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            // ri_orderAction is defined with a single button, so index 0 is the only one that
            // shows the menu.
            if( e.Button.Index == 0 )
            {
                ButtonEdit edit = sender as ButtonEdit;
                // Gets the pressed button's bounds, then maps its bottom-left corner, inset by one
                // pixel, from editor to screen to grid coordinates. For example, bounds with Left
                // 2 and Bottom 20 give (3, 19) in editor coordinates, so the menu opens just under
                // the button.
                EditorButtonObjectInfoArgs arg = ( ( edit.GetViewInfo() as ButtonEditViewInfo ).ButtonInfoByButton( e.Button ) );

                Point pt = new Point( arg.Bounds.Left + 1, arg.Bounds.Bottom - 1 );
                pt = edit.PointToScreen( pt );
                pt = gridControl1.PointToClient( pt );

                ShowOrderActionMenu( pt );
            }
        }
        private void ShowOrderActionMenu( Point pt )
        {
            // Builds a fresh menu on every call, whose item clicks go to
            // DataModel.OnActionMenuClick, and shows it through the shared menu manager with this
            // control as owner.
            OrderControlActionMenu menu = new OrderControlActionMenu( new EventHandler( ViewModel.DataModel.OnActionMenuClick ) );
            menu.CreateItems();
            menu.Show( GlobalMenuManager.MenuManager, this, pt );
        }
        /// <summary>
        /// This handler and the next two re-expand row 0, the only order row, after binding, style
        /// and data-source changes, so the legs detail stays open.
        /// </summary>
        private void gridControl1_BindingContextChanged( object sender, EventArgs e )
        {
            SpreadsView.SetMasterRowExpanded( 0, true );
        }
        private void GridControl1_OnAfterUpdateViewStyles( object sender, EventArgs e )
        {
            SpreadsView.SetMasterRowExpanded( 0, true );
        }
        private void gridControl1_DataSourceChanged( object sender, EventArgs e )
        {
            SpreadsView.SetMasterRowExpanded( 0, true );
        }
        private void LookAndFeel_StyleChanged( object sender, EventArgs e )
        {
            // Collapses every detail first and then reopens row 0, so the detail is shown again
            // under the new look and feel.
            SpreadsView.CollapseAllDetails();
            SpreadsView.SetMasterRowExpanded( 0, true );
        }
        private void LegsView_CustomColumnDisplayText( object sender, CustomColumnDisplayTextEventArgs e )
        {
            // Leg cells holding an enum show its description, matching the text of the combo items
            // added in the constructor.
            if( e.Value != null && e.Value is Enum )
            {
                e.DisplayText = Enums.GetDescription( ( Enum )e.Value );
            }
        }
        /// <summary>
        /// Writes each change into the row while the editor is still open, instead of on closing,
        /// so the bound leg sees edits immediately.
        /// </summary>
        private void LegsView_CellValueChanging( object sender, CellValueChangedEventArgs e )
        {
            ( sender as GridView ).SetRowCellValue( e.RowHandle, e.Column, e.Value );
        }
        private void ri_lkpExpiration_CustomDisplayText( object sender, CustomDisplayTextEventArgs e )
        {
            // A null value keeps the lookup's NullText, which is an empty string.
            if( e.Value == null ) return;

            // Casts the value to DateTime, so a value of any other type throws
            // InvalidCastException; the format is the one SetFormats assigned.
            e.DisplayText = ( ( DateTime )e.Value ).ToString( ri_lkpExpiration.DisplayFormat.FormatString );
        }
        private void LegsView_RowCellStyle( object sender, RowCellStyleEventArgs e )
        {
            GridView view = sender as GridView;
            if( view == null ) return;
            IOrderLegInfo leg = ( view.GetRow( e.RowHandle ) ) as IOrderLegInfo;
            if( leg == null ) return;

            // Only the Side column is tinted. Buy and BuyToCover blend toward BuyColor, Sell and
            // SellShort toward SellColor, each with a factor of 0.5; any other side keeps the
            // default back colour.
            if( e.Column.FieldName == colAction.FieldName )
            {
                switch( leg.Side )
                {
                    case Side.Buy:
                    case Side.BuyToCover:
                        e.Appearance.BackColor = ColorHelper.Lerp( e.Appearance.BackColor, Constants.BuyColor, 0.5f );
                        break;
                    case Side.Sell:
                    case Side.SellShort:
                        e.Appearance.BackColor = ColorHelper.Lerp( e.Appearance.BackColor, Constants.SellColor, 0.5f );
                        break;
                }
            }
        }
        private void SpreadsView_RowCellStyle( object sender, RowCellStyleEventArgs e )
        {
            GridView view = sender as GridView;
            if( view == null ) return;
            IOrderInfo order = ( view.GetRow( e.RowHandle ) ) as IOrderInfo;
            if( order == null ) return;

            // Tints the spread name and description cells from the order's SpreadSide, with the
            // same factor of 0.5 used for the legs.
            if( e.Column.FieldName == colSpreadDescription.FieldName || e.Column.FieldName == colSpreadName.FieldName )
            {
                switch( order.SpreadSide )
                {
                    case Side.Buy:
                    case Side.BuyToCover:
                        e.Appearance.BackColor = ColorHelper.Lerp( e.Appearance.BackColor, Constants.BuyColor, 0.5f );
                        break;
                    case Side.Sell:
                    case Side.SellShort:
                        e.Appearance.BackColor = ColorHelper.Lerp( e.Appearance.BackColor, Constants.SellColor, 0.5f );
                        break;
                }
            }
        }


        /// <summary>
        /// Runs just before a leg editor opens. ri_lkpExpiration and ri_cbStrike are shared by
        /// every leg row, so the choices for the focused leg are loaded here; the strike list is
        /// cleared first so choices from other legs do not pile up.
        /// </summary>
        private void LegsView_ShowingEditor( object sender, CancelEventArgs e )
        {
            GridView view = sender as GridView;
            IOrderLegInfo leg = ( view.GetRow( view.FocusedRowHandle ) ) as IOrderLegInfo;

            if( leg == null ) return;

            string field = view.FocusedColumn.FieldName;

            // Matches the check in LegsView_CustomRowCellEdit, so a cell drawn as blank also
            // refuses to open an editor.
            if( !ViewModel.DataModel.CanEditLegValue( leg, field ) )
            {
                e.Cancel = true;
                return;
            }

            switch( field )
            {
                case "ExpirationDate":
                    IEnumerable<object> choices = ViewModel.DataModel.GetLegValueChoices( leg, field );
                    ri_lkpExpiration.DataSource = choices;
                    break;
                case "StrikePrice":
                    IEnumerable<object> strikeChoices = ViewModel.DataModel.GetLegValueChoices( leg, field );
                    ri_cbStrike.Items.Clear();
                    ri_cbStrike.Items.AddRange( strikeChoices.ToArray() );
                    break;
            }
        }
        private void SpreadsView_ShowingEditor( object sender, CancelEventArgs e )
        {
            GridView view = sender as GridView;
            string field = view.FocusedColumn.FieldName;

            // Order-level editability depends on the column's field name only, not on the row.
            if( !ViewModel.DataModel.CanEditOrderValue( field ) )
            {
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Swaps in the read-only blank text editor for cells the model forbids, so they draw as
        /// plain text instead of the column's combo, spin or lookup editor.
        /// </summary>
        private void LegsView_CustomRowCellEdit( object sender, CustomRowCellEditEventArgs e )
        {
            GridView view = sender as GridView;
            IOrderLegInfo leg = ( view.GetRow( e.RowHandle ) ) as IOrderLegInfo;
            if( leg == null ) return;

            string field = e.Column.FieldName;

            if( !ViewModel.DataModel.CanEditLegValue( leg, field ) )
            {
                e.RepositoryItem = ri_BlankEditor;
            }
        }
        private void SpreadsView_CustomRowCellEdit( object sender, CustomRowCellEditEventArgs e )
        {
            string field = e.Column.FieldName;

            if( !ViewModel.DataModel.CanEditOrderValue( field ) )
            {
                e.RepositoryItem = ri_BlankEditor;
            }
        }

        /// <summary>
        /// Exposes the field through its interface type; it is never null, because the field is
        /// readonly and initialised.
        /// </summary>
        public IOrderControlViewModel ViewModel
        {
            get { return _viewModel; }
        }        

        /// <summary>
        /// Returns when OrderSettings is null. DropDownRows equals each list's count, so every
        /// entry shows without scrolling; durations and order types display "Display" and store
        /// "Tag", while accounts keep the designer's "Account" members, which ShowAlias switches.
        /// </summary>
        public void BindOrderSettings()
        {
            if (ViewModel.DataModel.OrderSettings == null)
                return;

            _accountsCtl.Properties.DataSource = ViewModel.DataModel.OrderSettings.Accounts;
            _durationsCtl.Properties.DataSource = ViewModel.DataModel.OrderSettings.Durations;
            _durationsCtl.Properties.DisplayMember = "Display";
            _durationsCtl.Properties.ValueMember = "Tag";
            _durationsCtl.Properties.DropDownRows = ViewModel.DataModel.OrderSettings.Durations.Count;
            _orderTypesCtl.Properties.DataSource = ViewModel.DataModel.OrderSettings.OrderTypes;
            _orderTypesCtl.Properties.DisplayMember = "Display";
            _orderTypesCtl.Properties.ValueMember = "Tag";
            _orderTypesCtl.Properties.DropDownRows = ViewModel.DataModel.OrderSettings.OrderTypes.Count;
            _routesCtl.Properties.DataSource = ViewModel.DataModel.OrderSettings.Routes;
            _routesCtl.Properties.DropDownRows = ViewModel.DataModel.OrderSettings.Routes.Count;
            _qtyCtl.Properties.Increment = ViewModel.DataModel.OrderSettings.QuantityIncrement;
        }

        /// <summary>
        /// Returns when OrderInfo is null. Steps run in order: clear bindings, set formatters and
        /// increments, add bindings, set the separator, set the data source, apply formats.
        /// Clearing first lets the method be called again for a new order, because WinForms throws
        /// ArgumentException when a second binding targets a property that is already bound.
        /// </summary>
        public void BindOrderInfo()
        {
            if (ViewModel.DataModel.OrderInfo == null)
                return;
            _limitPriceCtl.DataBindings.Clear();
            _bidCtl.DataBindings.Clear();
            _askCtl.DataBindings.Clear();
            _midCtl.DataBindings.Clear();
            _stopPriceCtl.DataBindings.Clear();
            _qtyCtl.DataBindings.Clear();
            _orderTypesCtl.DataBindings.Clear();
            _accountsCtl.DataBindings.Clear();
            _durationsCtl.DataBindings.Clear();
            _durationDateCtl.DataBindings.Clear();
            _routesCtl.DataBindings.Clear();
            layoutControlItemDurationDate.DataBindings.Clear();
            layoutControlItemPlaceOrder.DataBindings.Clear();
            lblStatus.DataBindings.Clear();
            placeOrder.DataBindings.Clear();
            _chkActivationRule.DataBindings.Clear();
            btnActivationRule.DataBindings.Clear();
            layoutControlItemChkActivationRules.DataBindings.Clear();
            layoutControlItemBtnActivationRules.DataBindings.Clear();
            layoutControlItemRoutes.DataBindings.Clear();
            btnAnalyze.DataBindings.Clear();

            // The bid, ask and mid buttons format with the limit formatter, while the stop spinner
            // has its own stop formatter.
            IPriceFormatter priceFormatterLimit = ViewModel.DataModel.GeneratedInfo.PriceFormatterLimit;
            IFormatProvider priceFormatProviderLimit = priceFormatterLimit as IFormatProvider;
            IPriceFormatter priceFormatterStop = ViewModel.DataModel.GeneratedInfo.PriceFormatterStop;
            _limitPriceCtl.Properties.Formatter = priceFormatterLimit;
            // The initial step size comes from the current price; OnUpdateIncrement recomputes it
            // as the value changes.
            _limitPriceCtl.Properties.Increment = Convert.ToDecimal(MathHelper.GetPriceIncrement( ViewModel.DataModel.OrderInfo.LimitPrice, ViewModel.DataModel.OrderInfo) );
            _stopPriceCtl.Properties.Formatter = priceFormatterStop;
            _stopPriceCtl.Properties.Increment = Convert.ToDecimal( MathHelper.GetPriceIncrement( ViewModel.DataModel.OrderInfo.StopPrice, ViewModel.DataModel.OrderInfo) );


            _bidCtl.DataBindings.Add( new CustomFormatterBinder("Text", ViewModel.DataModel.OrderInfo, "Bid", priceFormatProviderLimit)  );
            _askCtl.DataBindings.Add( new CustomFormatterBinder( "Text", ViewModel.DataModel.OrderInfo, "Ask", priceFormatProviderLimit ) );
            _midCtl.DataBindings.Add( new CustomFormatterBinder( "Text", ViewModel.DataModel.OrderInfo, "Mid", priceFormatProviderLimit ) );
            // OnPropertyChanged pushes each value change into OrderInfo at once, rather than
            // waiting for validation when focus leaves.
            _limitPriceCtl.DataBindings.Add( "EditValue", ViewModel.DataModel.OrderInfo, "LimitPrice", true, DataSourceUpdateMode.OnPropertyChanged );
            _stopPriceCtl.DataBindings.Add( "EditValue", ViewModel.DataModel.OrderInfo, "StopPrice", true, DataSourceUpdateMode.OnPropertyChanged );
            _qtyCtl.DataBindings.Add( "EditValue", ViewModel.DataModel.OrderInfo, "QuantityMultiplier", false, DataSourceUpdateMode.OnPropertyChanged );
            // Enabled states are bound to GeneratedInfo flags, so the data model decides which
            // inputs can be changed.
            _qtyCtl.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "CanChangeQuantityMultiplier", false, DataSourceUpdateMode.OnPropertyChanged );
            _orderTypesCtl.DataBindings.Add( "EditValue", ViewModel.DataModel.OrderInfo, "OrderType", false, DataSourceUpdateMode.OnPropertyChanged );
            _orderTypesCtl.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "CanChangeOrderType", false, DataSourceUpdateMode.OnPropertyChanged );
            _accountsCtl.DataBindings.Add( "EditValue", ViewModel.DataModel.OrderInfo, "Account", false, DataSourceUpdateMode.OnPropertyChanged );
            _accountsCtl.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "CanChangeAccount", false, DataSourceUpdateMode.OnPropertyChanged );

            // Route and duration availability come from OrderInfo.PositionAction through custom
            // binder types rather than from a plain boolean property.
            _routesCtl.DataBindings.Add( new RouteEnabledBinder("Enabled", ViewModel.DataModel.OrderInfo, "PositionAction"));
            _durationsCtl.DataBindings.Add (new DurationEnabledBinder("Enabled", ViewModel.DataModel.OrderInfo, "PositionAction") );

            _durationsCtl.DataBindings.Add( "EditValue", ViewModel.DataModel.OrderInfo, "Duration", false, DataSourceUpdateMode.OnPropertyChanged );

            _durationDateCtl.DataBindings.Add( "DateTime", ViewModel.DataModel.OrderInfo, "DurationDate", false, DataSourceUpdateMode.OnPropertyChanged );
            _routesCtl.DataBindings.Add( "EditValue", ViewModel.DataModel.OrderInfo, "Route", false, DataSourceUpdateMode.OnPropertyChanged );

            _limitPriceCtl.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "LimitPriceRequired", false, DataSourceUpdateMode.OnPropertyChanged );
            _stopPriceCtl.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "StopPriceRequired", false, DataSourceUpdateMode.OnPropertyChanged );

            // These two use the short Add overload, so Enabled follows AllowTrade and AllowAnalyze
            // with default formatting and update settings.
            placeOrder.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "AllowTrade" );
            btnAnalyze.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "AllowAnalyze" );
            _chkActivationRule.DataBindings.Add( "Checked", ViewModel.DataModel.GeneratedInfo, "ActivationRuleDefined", false, DataSourceUpdateMode.OnPropertyChanged );
            _chkActivationRule.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "CanChangeActivationRule", false, DataSourceUpdateMode.OnPropertyChanged );

            btnActivationRule.DataBindings.Add( "Enabled", ViewModel.DataModel.GeneratedInfo, "CanChangeActivationRule", false, DataSourceUpdateMode.OnPropertyChanged );
            // Visibility on a layout item is a LayoutVisibility, not a bool, so these flags go
            // through a custom visibility binder.
            layoutControlItemDurationDate.DataBindings.Add( new LayoutItemVisibilityBinder("Visibility", ViewModel.DataModel.GeneratedInfo, "DurationDateRequired" ));
            // The caption above the place-order button shows the description of
            // OrderCreditOrDebit, replacing the designer's Resources.CREDIT text.
            layoutControlItemPlaceOrder.DataBindings.Add( new EnumDescriptionBinder( "Text", ViewModel.DataModel.GeneratedInfo, "OrderCreditOrDebit" ));
            lblStatus.DataBindings.Add( "Text", ViewModel.DataModel.GeneratedInfo, "Status", false, DataSourceUpdateMode.OnPropertyChanged );
            layoutControlItemChkActivationRules.DataBindings.Add( new LayoutItemVisibilityBinder("Visibility", ViewModel.DataModel.GeneratedInfo, "ShowAdvanced"));
            layoutControlItemBtnActivationRules.DataBindings.Add( new LayoutItemVisibilityBinder("Visibility", ViewModel.DataModel.GeneratedInfo, "ShowAdvanced"));
            layoutControlItemRoutes.DataBindings.Add( new LayoutItemVisibilityBinder("Visibility", ViewModel.DataModel.GeneratedInfo, "ShowRoutes"));

            // Set before the data source so the leg rows are drawn with the current separator.
            SetRowSeparator( LegsView );

            // With legs, the grid gets a new one-item list holding the order, which becomes master
            // row 0 with its legs under the "Legs" relation; without legs, the grid is emptied and
            // the empty-view message is drawn.
            if( _viewModel.DataModel.OrderInfo.Legs.Count > 0 )
                gridControl1.DataSource = new BindingList<IOrderInfo> { _viewModel.DataModel.OrderInfo };
            else
                gridControl1.DataSource = null;            

            // Runs again so the price columns use the GeneratedInfo formatter that goes with this
            // order.
            SetFormats();
        }

        /// <summary>
        /// A VisibleIndex of -1 hides a column. ClosingPosition shows closing P/L, max reward and
        /// max risk at positions 1 to 3; PartialClosingPosition shows only closing P/L; any other
        /// action hides closing P/L and shows reward and risk at positions 1 and 2.
        /// </summary>
        private void SetColumnVisibility()
        {
            if( _viewModel.DataModel.OrderInfo.PositionAction == PositionActionType.ClosingPosition )
            {
                colEstimatedClosingPL.VisibleIndex = 1;
                colMaxReward.VisibleIndex = 2;
                colMaxRisk.VisibleIndex = 3;
            }
            else if( _viewModel.DataModel.OrderInfo.PositionAction == PositionActionType.PartialClosingPosition )
            {
                colEstimatedClosingPL.VisibleIndex = 1;
                colMaxReward.VisibleIndex = -1;
                colMaxRisk.VisibleIndex = -1;
            }
            else
            {
                colEstimatedClosingPL.VisibleIndex = -1;
                colMaxReward.VisibleIndex = 1;
                colMaxRisk.VisibleIndex = 2;
            }
        }

        /// <summary>
        /// Only ClosingPosition gets a separator, placed after half of the legs using integer
        /// division: 4 legs give 4/2-1 = 1, 5 legs give 1, and 1 leg gives -1. Every other action
        /// removes the separator.
        /// </summary>
        private void SetRowSeparator( SeparatorGridView view )
        {
            if( view == null ) return;

            if( ViewModel.DataModel.OrderInfo == null ) return;

            if( ViewModel.DataModel.OrderInfo.PositionAction == PositionActionType.ClosingPosition )
            {
                int idx = ( ViewModel.DataModel.OrderInfo.Legs.Count ) / 2 - 1;
                view.Separator = new RowSeparatorInfo( 8, idx );
                return;
            }
            view.Separator = null;
        }
        /// <summary>
        /// Measures the grid in an unbounded rectangle between BeginUpdate and EndUpdate. An empty
        /// grid gets two font heights added for the empty message; then the bottom group, the
        /// quantity item and 10 pixels are added. For example, with a view height of 120 and the
        /// designer heights 63 and 37, the result is 230.
        /// </summary>
        public int GetPreferredHeight()
        {
            GridViewInfo viewInfo = SpreadsView.GetViewInfo() as GridViewInfo;

            this.gridControl1.BeginUpdate();
            int viewHeight = viewInfo.CalcRealViewHeight( new Rectangle( 0, 0, int.MaxValue, int.MaxValue ), true );

            gridControl1.EndUpdate();
            if( SpreadsView.RowCount == 0 )
            {
                viewHeight += SpreadsView.Appearance.Row.FontHeight * 2;
            }
            viewHeight += layoutControlGroup2.Height;
            viewHeight += layoutControlItemQty.Height;
            return viewHeight + 10;
        }
        /// <summary>
        /// Adds rowNumber row heights, each from a CalcRowHeight call with the same arguments, plus
        /// the group panel, the column panel (only when headers are shown) and the footer. For
        /// example, 3 rows of 20 plus a 20-pixel header give 80 when the group panel and footer are
        /// zero.
        /// </summary>
        private static int CalcBestGridHeight( GridView view, int rowNumber )
        {
            GridViewInfo viewInfo = view.GetViewInfo() as GridViewInfo;
            int retVal = 0;
            for( int i = 0; i < rowNumber; i++ )
            {
                view.GetVisibleRowHandle( i );
                retVal += viewInfo.CalcRowHeight( viewInfo.GInfo.Graphics, 0, 0, 0 );
            }
            int columnPanelHeight = ( view.OptionsView.ShowColumnHeaders ) ? viewInfo.ViewRects.ColumnPanel.Height : 0;

            return retVal + viewInfo.ViewRects.GroupPanel.Height
            + columnPanelHeight
            + viewInfo.ViewRects.Footer.Height;
        }
        /// <summary>
        /// Colours the caption above the place-order button, the text that BindOrderInfo binds to
        /// OrderCreditOrDebit.
        /// </summary>
        public void SetPlaceOrderColor( Color color )
        {
            layoutControlItemPlaceOrder.AppearanceItemCaption.ForeColor = color;
        }

        /// <summary>
        /// Changes only the displayed member; ValueMember stays "Account", so the bound
        /// OrderInfo.Account value does not change.
        /// </summary>
        public void ShowAlias( bool bShow )
        {
            _accountsCtl.Properties.DisplayMember = ( bShow ) ? "Alias" : "Account";
        }

        public void ShowQuantityMultiplier( bool bShow )
        {
            // Never removes the quantity item from the layout entirely, not just its editor.
            layoutControlItemQty.Visibility = bShow ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        #region UI Events

        /// <summary>
        /// The control raises these events for its host and does no pricing, placing or clearing
        /// itself.
        /// </summary>
        public event OnPriceChange PriceChanged;
        public event OnPlaceOrder PlaceOrder;
        public event OnClearOrder ClearOrder;
        public event OnActivationRule ActivationRule;

        private void BidCtlClick(object sender, EventArgs e)
        {
            // The bid, mid and ask handlers raise PriceChanged only when there is a subscriber,
            // OrderInfo is set and it has at least one leg.
            if (PriceChanged != null && ViewModel != null &&
                ViewModel.DataModel.OrderInfo != null)
            {
                if( ViewModel.DataModel.OrderInfo.Legs.Count <= 0) return;

                PriceChanged(this, ViewModel.DataModel.OrderInfo.Bid);
            }
        }

        private void MidCtlClick(object sender, EventArgs e)
        {
            if (PriceChanged != null && ViewModel != null &&
                ViewModel.DataModel.OrderInfo != null)
            {
                if( ViewModel.DataModel.OrderInfo.Legs.Count <= 0) return;

                PriceChanged(this, ViewModel.DataModel.OrderInfo.Mid);
            }
        }

        private void AskCtlClick(object sender, EventArgs e)
        {
            if (PriceChanged != null && ViewModel != null &&
               ViewModel.DataModel.OrderInfo != null)
            {
                if( ViewModel.DataModel.OrderInfo.Legs.Count <= 0) return;
                PriceChanged(this, ViewModel.DataModel.OrderInfo.Ask);
            }
        }

        private void PlaceOrderClick(object sender, EventArgs e)
        {
            // Raises PlaceOrder with the current OrderInfo and false as the third argument, under
            // the same subscriber, order and leg checks as the price buttons.
            if (PlaceOrder != null &&
               ViewModel != null &&
               ViewModel.DataModel.OrderInfo != null)
            {
                if( ViewModel.DataModel.OrderInfo.Legs.Count <= 0 ) return;

                PlaceOrder( this, ViewModel.DataModel.OrderInfo, false );
            }
        }


        private void CancelClick(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one checks only for a subscriber, so ClearOrder
            // receives OrderInfo even when it is null or has no legs.
            if (ClearOrder != null)
            {
                ClearOrder(this, ViewModel.DataModel.OrderInfo);
            }
        }

        private void btnActivationRule_Click( object sender, EventArgs e )
        {
            // Raised with the sender only; the handler reads the rule's details elsewhere.
            if( ActivationRule != null && ViewModel.DataModel.OrderInfo != null )
            {
                ActivationRule( this );
            }
        }

        private void OnUpdateIncrement( object sender, double newValue )
        {
            SpinEdit se = sender as SpinEdit;
            // Convert.ToDecimal(double) throws OverflowException for NaN, infinities or values
            // beyond the decimal range.
            double increment = MathHelper.GetPriceIncrement( newValue, ViewModel.DataModel.OrderInfo );
            se.Properties.Increment = Convert.ToDecimal( increment );
        }

        private void btnAnalyze_Click( object sender, EventArgs e )
        {
            // Enabled only when GeneratedInfo.AllowAnalyze is bound true.
            ViewModel.DataModel.Analyze();
        }

#endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton _askCtl;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton _midCtl;
        private DevExpress.XtraEditors.SimpleButton _bidCtl;
        private DevExpress.XtraEditors.LookUpEdit _accountsCtl;
        private DevExpress.XtraEditors.LookUpEdit _durationsCtl;
        private DevExpress.XtraEditors.LookUpEdit _routesCtl;
        private PriceSpinEdit _stopPriceCtl;
        private PriceSpinEdit _limitPriceCtl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRoutes;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStopPrice;
        private DevExpress.XtraEditors.LookUpEdit _orderTypesCtl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton cancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.SpinEdit _qtyCtl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemQty;
        private DevExpress.XtraEditors.SimpleButton placeOrder;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPlaceOrder;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private SeparatorGridControl gridControl1;
        private SeparatorGridView SpreadsView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private SeparatorGridView LegsView;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colExpirationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colStrikePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPutOrCall;
        private DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity1;
        private DevExpress.XtraGrid.Columns.GridColumn colSpreadDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colIsClosing;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxReward;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxRisk;
        private DevExpress.XtraGrid.Columns.GridColumn colOpenClose;
        private DevExpress.XtraGrid.Columns.GridColumn colSpreadName;
        private DevExpress.XtraEditors.DateEdit _durationDateCtl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDurationDate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colTerm;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ri_cbOpenClose;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedCost;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ri_lkpExpiration;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ri_cbStrike;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ri_cbPutCall;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ri_BlankEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedClosingPL;
        private DevExpress.XtraEditors.CheckEdit _chkActivationRule;
        private DevExpress.XtraEditors.SimpleButton btnActivationRule;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnActivationRules;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraGrid.Columns.GridColumn action;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_orderAction;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ri_cbSide;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemChkActivationRules;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraGrid.Columns.GridColumn colDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_beDelete;
        private DevExpress.XtraEditors.SimpleButton btnAnalyze;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit ri_spinQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDelta;
        private DevExpress.XtraGrid.Columns.GridColumn colTheta;

        /// <summary>
        /// Disposes the components container, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds a master-detail grid with SpreadsView as the main view and LegsView as the
        /// template for the "Legs" relation, and registers every repository item with the grid. It
        /// lays the inputs out in layoutControl1, where the bid item starts hidden. Each
        /// component's setup sits between BeginInit and EndInit. Formats set here are partly
        /// overridden later by SetFormats.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.LegsView = new SeparatorGridView();
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_cbSide = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colOpenClose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_cbOpenClose = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colQuantity1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_spinQty = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpirationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_lkpExpiration = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStrikePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_cbStrike = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colPutOrCall = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_cbPutCall = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_beDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridControl1 = new SeparatorGridControl();
            this.SpreadsView = new SeparatorGridView();
            this.colSpreadName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpreadDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsClosing = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedClosingPL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTheta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxReward = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxRisk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.action = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_orderAction = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ri_BlankEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._askCtl = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this._chkActivationRule = new DevExpress.XtraEditors.CheckEdit();
            this.btnActivationRule = new DevExpress.XtraEditors.SimpleButton();
            this._qtyCtl = new DevExpress.XtraEditors.SpinEdit();
            this._durationDateCtl = new DevExpress.XtraEditors.DateEdit();
            this.placeOrder = new DevExpress.XtraEditors.SimpleButton();
            this._orderTypesCtl = new DevExpress.XtraEditors.LookUpEdit();
            this._accountsCtl = new DevExpress.XtraEditors.LookUpEdit();
            this._durationsCtl = new DevExpress.XtraEditors.LookUpEdit();
            this._stopPriceCtl = new PriceSpinEdit();
            this._routesCtl = new DevExpress.XtraEditors.LookUpEdit();
            this._limitPriceCtl = new PriceSpinEdit();
            this._midCtl = new DevExpress.XtraEditors.SimpleButton();
            this._bidCtl = new DevExpress.XtraEditors.SimpleButton();
            this.cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnalyze = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRoutes = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPlaceOrder = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemBtnActivationRules = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemChkActivationRules = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemQty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStopPrice = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDurationDate = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.LegsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbOpenClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_lkpExpiration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbStrike)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbPutCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_beDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpreadsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_orderAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_BlankEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkActivationRule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._qtyCtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._durationDateCtl.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._durationDateCtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._orderTypesCtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._accountsCtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._durationsCtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._stopPriceCtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._routesCtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._limitPriceCtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRoutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPlaceOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnActivationRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemChkActivationRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStopPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDurationDate)).BeginInit();
            this.SuspendLayout();
            // 
            // LegsView
            // 
            this.LegsView.Appearance.Row.Options.UseTextOptions = true;
            this.LegsView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LegsView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LegsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAction,
            this.colOpenClose,
            this.colQuantity1,
            this.colSymbol,
            this.colExpirationDate,
            this.colStrikePrice,
            this.colPutOrCall,
            this.colTerm,
            this.colDelete});
            this.LegsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.LegsView.GridControl = this.gridControl1;
            this.LegsView.Name = "LegsView";
            this.LegsView.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.LegsView.OptionsCustomization.AllowColumnMoving = false;
            this.LegsView.OptionsCustomization.AllowColumnResizing = false;
            this.LegsView.OptionsCustomization.AllowFilter = false;
            this.LegsView.OptionsCustomization.AllowGroup = false;
            this.LegsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.LegsView.OptionsCustomization.AllowSort = false;
            this.LegsView.OptionsMenu.EnableColumnMenu = false;
            this.LegsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.LegsView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.LegsView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.LegsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.LegsView.OptionsView.ShowGroupPanel = false;
            this.LegsView.OptionsView.ShowIndicator = false;
            this.LegsView.RowHeightPad = 2;
            this.LegsView.Separator = null;
            // 
            // colAction
            // 
            this.colAction.Caption = Resources.Side;
            this.colAction.ColumnEdit = this.ri_cbSide;
            this.colAction.FieldName = "Side";
            this.colAction.Name = "colAction";
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 0;
            // 
            // ri_cbSide
            // 
            this.ri_cbSide.AutoHeight = false;
            this.ri_cbSide.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbSide.Name = "ri_cbSide";
            // 
            // colOpenClose
            // 
            this.colOpenClose.Caption = Resources.OpenClose;
            this.colOpenClose.ColumnEdit = this.ri_cbOpenClose;
            this.colOpenClose.FieldName = "OpenClose";
            this.colOpenClose.Name = "colOpenClose";
            this.colOpenClose.Visible = true;
            this.colOpenClose.VisibleIndex = 1;
            // 
            // ri_cbOpenClose
            // 
            this.ri_cbOpenClose.AutoHeight = false;
            this.ri_cbOpenClose.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbOpenClose.Name = "ri_cbOpenClose";
            // 
            // colQuantity1
            // 
            this.colQuantity1.Caption = Resources.Quantity;
            this.colQuantity1.ColumnEdit = this.ri_spinQty;
            this.colQuantity1.FieldName = "Quantity";
            this.colQuantity1.Name = "colQuantity1";
            this.colQuantity1.Visible = true;
            this.colQuantity1.VisibleIndex = 2;
            // 
            // ri_spinQty
            // 
            this.ri_spinQty.AutoHeight = false;
            this.ri_spinQty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_spinQty.IsFloatValue = false;
            this.ri_spinQty.Mask.EditMask = "N00";
            this.ri_spinQty.Name = "ri_spinQty";
            // 
            // colSymbol
            // 
            this.colSymbol.Caption = Resources.Symbol;
            this.colSymbol.FieldName = "UnderlyingSymbol";
            this.colSymbol.Name = "colSymbol";
            this.colSymbol.Visible = true;
            this.colSymbol.VisibleIndex = 3;
            // 
            // colExpirationDate
            // 
            this.colExpirationDate.Caption = Resources.Expiration;
            this.colExpirationDate.ColumnEdit = this.ri_lkpExpiration;
            this.colExpirationDate.DisplayFormat.FormatString = "MMM dd, yy";
            this.colExpirationDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colExpirationDate.FieldName = "ExpirationDate";
            this.colExpirationDate.Name = "colExpirationDate";
            this.colExpirationDate.Visible = true;
            this.colExpirationDate.VisibleIndex = 4;
            // 
            // ri_lkpExpiration
            // 
            this.ri_lkpExpiration.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.ri_lkpExpiration.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_lkpExpiration.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ExpirationDate", "Expiration", 5, DevExpress.Utils.FormatType.DateTime, "MMM dd, yy", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ExpiryTypeString", 5, "ExpiryType")});
            this.ri_lkpExpiration.DisplayFormat.FormatString = "MMM dd, yy";
            this.ri_lkpExpiration.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ri_lkpExpiration.DisplayMember = "ExpirationDate";
            this.ri_lkpExpiration.Name = "ri_lkpExpiration";
            this.ri_lkpExpiration.NullText = "";
            this.ri_lkpExpiration.PopupFormMinSize = new System.Drawing.Size(130, 0);
            this.ri_lkpExpiration.ShowFooter = false;
            this.ri_lkpExpiration.ShowHeader = false;
            this.ri_lkpExpiration.ValueMember = "ExpirationDate";
            // 
            // colStrikePrice
            // 
            this.colStrikePrice.Caption = Resources.Strike;
            this.colStrikePrice.ColumnEdit = this.ri_cbStrike;
            this.colStrikePrice.FieldName = "StrikePrice";
            this.colStrikePrice.Name = "colStrikePrice";
            this.colStrikePrice.Visible = true;
            this.colStrikePrice.VisibleIndex = 5;
            // 
            // ri_cbStrike
            // 
            this.ri_cbStrike.AutoHeight = false;
            this.ri_cbStrike.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbStrike.Name = "ri_cbStrike";
            this.ri_cbStrike.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colPutOrCall
            // 
            this.colPutOrCall.Caption = Resources.Type;
            this.colPutOrCall.ColumnEdit = this.ri_cbPutCall;
            this.colPutOrCall.FieldName = "OptionType";
            this.colPutOrCall.Name = "colPutOrCall";
            this.colPutOrCall.Visible = true;
            this.colPutOrCall.VisibleIndex = 6;
            // 
            // ri_cbPutCall
            // 
            this.ri_cbPutCall.AutoHeight = false;
            this.ri_cbPutCall.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbPutCall.Name = "ri_cbPutCall";
            // 
            // colTerm
            // 
            this.colTerm.Caption = Resources.Term;
            this.colTerm.FieldName = "ExpiryType";
            this.colTerm.Name = "colTerm";
            this.colTerm.Width = 87;
            // 
            // colDelete
            // 
            this.colDelete.ColumnEdit = this.ri_beDelete;
            this.colDelete.FieldName = "Delete";
            this.colDelete.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colDelete.MaxWidth = 23;
            this.colDelete.MinWidth = 23;
            this.colDelete.Name = "colDelete";
            this.colDelete.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDelete.OptionsColumn.AllowIncrementalSearch = false;
            this.colDelete.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colDelete.OptionsColumn.AllowMove = false;
            this.colDelete.OptionsColumn.AllowShowHide = false;
            this.colDelete.OptionsColumn.AllowSize = false;
            this.colDelete.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDelete.OptionsColumn.FixedWidth = true;
            this.colDelete.OptionsColumn.ShowCaption = false;
            this.colDelete.OptionsColumn.ShowInCustomizationForm = false;
            this.colDelete.OptionsColumn.ShowInExpressionEditor = false;
            this.colDelete.OptionsFilter.AllowAutoFilter = false;
            this.colDelete.OptionsFilter.AllowFilter = false;
            this.colDelete.Visible = true;
            this.colDelete.VisibleIndex = 7;
            this.colDelete.Width = 23;
            // 
            // ri_beDelete
            // 
            this.ri_beDelete.AutoHeight = false;
            this.ri_beDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Resources.Delete, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.ri_beDelete.Name = "ri_beDelete";
            this.ri_beDelete.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // gridControl1
            // 
            gridLevelNode1.LevelTemplate = this.LegsView;
            gridLevelNode1.RelationName = "Legs";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.Location = new System.Drawing.Point(1, 1);
            this.gridControl1.MainView = this.SpreadsView;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(0);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_cbOpenClose,
            this.ri_lkpExpiration,
            this.ri_cbPutCall,
            this.ri_cbStrike,
            this.ri_BlankEditor,
            this.ri_orderAction,
            this.ri_cbSide,
            this.ri_beDelete,
            this.ri_spinQty});
            this.gridControl1.Size = new System.Drawing.Size(672, 181);
            this.gridControl1.TabIndex = 31;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SpreadsView,
            this.LegsView});
            // 
            // SpreadsView
            // 
            this.SpreadsView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SpreadsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSpreadName,
            this.colSpreadDescription,
            this.colIsClosing,
            this.colEstimatedClosingPL,
            this.colDelta,
            this.colTheta,
            this.colMaxReward,
            this.colMaxRisk,
            this.colEstimatedPrice,
            this.colEstimatedCost,
            this.action});
            this.SpreadsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.SpreadsView.GridControl = this.gridControl1;
            this.SpreadsView.Name = "SpreadsView";
            this.SpreadsView.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.SpreadsView.OptionsCustomization.AllowColumnMoving = false;
            this.SpreadsView.OptionsCustomization.AllowFilter = false;
            this.SpreadsView.OptionsCustomization.AllowGroup = false;
            this.SpreadsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.SpreadsView.OptionsCustomization.AllowSort = false;
            this.SpreadsView.OptionsDetail.ShowDetailTabs = false;
            this.SpreadsView.OptionsMenu.EnableColumnMenu = false;
            this.SpreadsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SpreadsView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.SpreadsView.OptionsView.AllowHtmlDrawHeaders = true;
            this.SpreadsView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.SpreadsView.OptionsView.ShowDetailButtons = false;
            this.SpreadsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.SpreadsView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.SpreadsView.OptionsView.ShowGroupPanel = false;
            this.SpreadsView.OptionsView.ShowIndicator = false;
            this.SpreadsView.RowHeightPad = 2;
            this.SpreadsView.Separator = null;
            // 
            // colSpreadName
            // 
            this.colSpreadName.Caption = "Spread";
            this.colSpreadName.FieldName = "SpreadName";
            this.colSpreadName.Name = "colSpreadName";
            this.colSpreadName.Visible = true;
            this.colSpreadName.VisibleIndex = 0;
            this.colSpreadName.Width = 287;
            // 
            // colSpreadDescription
            // 
            this.colSpreadDescription.Caption = Resources.Description;
            this.colSpreadDescription.FieldName = "OrderDescription";
            this.colSpreadDescription.Name = "colSpreadDescription";
            this.colSpreadDescription.Width = 274;
            // 
            // colIsClosing
            // 
            this.colIsClosing.FieldName = "IsClosing";
            this.colIsClosing.Name = "colIsClosing";
            this.colIsClosing.OptionsColumn.ReadOnly = true;
            this.colIsClosing.Width = 97;
            // 
            // colEstimatedClosingPL
            // 
            this.colEstimatedClosingPL.AppearanceCell.Options.UseTextOptions = true;
            this.colEstimatedClosingPL.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEstimatedClosingPL.AppearanceHeader.Options.UseTextOptions = true;
            this.colEstimatedClosingPL.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEstimatedClosingPL.Caption = Resources.EstClosingPL;
            this.colEstimatedClosingPL.DisplayFormat.FormatString = "+#,0.00;-#,0.00";
            this.colEstimatedClosingPL.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colEstimatedClosingPL.FieldName = "EstimatedClosingPL";
            this.colEstimatedClosingPL.Name = "colEstimatedClosingPL";
            this.colEstimatedClosingPL.ToolTip = Resources.EstimatedClosingPL;
            this.colEstimatedClosingPL.Width = 42;
            // 
            // colDelta
            // 
            this.colDelta.AppearanceCell.Options.UseTextOptions = true;
            this.colDelta.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDelta.AppearanceHeader.Options.UseTextOptions = true;
            this.colDelta.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDelta.Caption = "Delta";
            this.colDelta.FieldName = "Delta";
            this.colDelta.Name = "colDelta";
            this.colDelta.OptionsColumn.AllowSize = false;
            this.colDelta.ToolTip = "Delta";
            this.colDelta.Visible = true;
            this.colDelta.VisibleIndex = 1;
            this.colDelta.Width = 42;
            // 
            // colTheta
            // 
            this.colTheta.AppearanceCell.Options.UseTextOptions = true;
            this.colTheta.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTheta.AppearanceHeader.Options.UseTextOptions = true;
            this.colTheta.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTheta.Caption = "Theta";
            this.colTheta.FieldName = "Theta";
            this.colTheta.Name = "colTheta";
            this.colTheta.OptionsColumn.AllowSize = false;
            this.colTheta.ToolTip = "Theta";
            this.colTheta.Visible = true;
            this.colTheta.VisibleIndex = 2;
            this.colTheta.Width = 42;
            // 
            // colMaxReward
            // 
            this.colMaxReward.AppearanceCell.Options.UseTextOptions = true;
            this.colMaxReward.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMaxReward.AppearanceHeader.Options.UseTextOptions = true;
            this.colMaxReward.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMaxReward.Caption = "Max Profit";
            this.colMaxReward.DisplayFormat.FormatString = "#,0.00";
            this.colMaxReward.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMaxReward.FieldName = "EstimatedMaxReward";
            this.colMaxReward.Name = "colMaxReward";
            this.colMaxReward.OptionsColumn.AllowSize = false;
            this.colMaxReward.ToolTip = "Estimated Max Reward";
            this.colMaxReward.Visible = true;
            this.colMaxReward.VisibleIndex = 3;
            this.colMaxReward.Width = 42;
            // 
            // colMaxRisk
            // 
            this.colMaxRisk.AppearanceCell.Options.UseTextOptions = true;
            this.colMaxRisk.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMaxRisk.AppearanceHeader.Options.UseTextOptions = true;
            this.colMaxRisk.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMaxRisk.Caption = "Max Loss";
            this.colMaxRisk.DisplayFormat.FormatString = "-#,0.00";
            this.colMaxRisk.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMaxRisk.FieldName = "EstimatedMaxRisk";
            this.colMaxRisk.Name = "colMaxRisk";
            this.colMaxRisk.OptionsColumn.AllowSize = false;
            this.colMaxRisk.ToolTip = "Estimated Max Risk";
            this.colMaxRisk.Visible = true;
            this.colMaxRisk.VisibleIndex = 4;
            this.colMaxRisk.Width = 42;
            // 
            // colEstimatedPrice
            // 
            this.colEstimatedPrice.AppearanceCell.Options.UseTextOptions = true;
            this.colEstimatedPrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEstimatedPrice.Caption = Resources.EstPrice;
            this.colEstimatedPrice.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            this.colEstimatedPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colEstimatedPrice.FieldName = "EstimatedPrice";
            this.colEstimatedPrice.Name = "colEstimatedPrice";
            this.colEstimatedPrice.ToolTip = Resources.EstimatedPrice;
            this.colEstimatedPrice.Width = 70;
            // 
            // colEstimatedCost
            // 
            this.colEstimatedCost.AppearanceCell.Options.UseTextOptions = true;
            this.colEstimatedCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEstimatedCost.Caption = Resources.EstCost;
            this.colEstimatedCost.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            this.colEstimatedCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colEstimatedCost.FieldName = "EstimatedCost";
            this.colEstimatedCost.Name = "colEstimatedCost";
            this.colEstimatedCost.ToolTip = Resources.EstimatedTotalTradeCost;
            this.colEstimatedCost.Width = 78;
            // 
            // action
            // 
            this.action.ColumnEdit = this.ri_orderAction;
            this.action.FieldName = "Action";
            this.action.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.action.MaxWidth = 23;
            this.action.MinWidth = 23;
            this.action.Name = "action";
            this.action.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.action.OptionsColumn.AllowIncrementalSearch = false;
            this.action.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.action.OptionsColumn.AllowMove = false;
            this.action.OptionsColumn.AllowShowHide = false;
            this.action.OptionsColumn.AllowSize = false;
            this.action.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.action.OptionsColumn.FixedWidth = true;
            this.action.OptionsColumn.ReadOnly = true;
            this.action.OptionsColumn.ShowCaption = false;
            this.action.OptionsColumn.ShowInCustomizationForm = false;
            this.action.OptionsColumn.ShowInExpressionEditor = false;
            this.action.OptionsColumn.TabStop = false;
            this.action.OptionsFilter.AllowAutoFilter = false;
            this.action.OptionsFilter.AllowFilter = false;
            this.action.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.action.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.action.Visible = true;
            this.action.VisibleIndex = 5;
            this.action.Width = 23;
            // 
            // ri_orderAction
            // 
            this.ri_orderAction.AutoHeight = false;
            this.ri_orderAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_orderAction.Name = "ri_orderAction";
            this.ri_orderAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ri_BlankEditor
            // 
            this.ri_BlankEditor.AutoHeight = false;
            this.ri_BlankEditor.Name = "ri_BlankEditor";
            this.ri_BlankEditor.ReadOnly = true;
            // 
            // _askCtl
            // 
            this._askCtl.Location = new System.Drawing.Point(17, 240);
            this._askCtl.MaximumSize = new System.Drawing.Size(72, 0);
            this._askCtl.Name = "_askCtl";
            this._askCtl.Size = new System.Drawing.Size(54, 22);
            this._askCtl.TabIndex = 15;
            this._askCtl.Text = "0.00";
            this._askCtl.Click += new System.EventHandler(this.AskCtlClick);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.lblStatus);
            this.layoutControl1.Controls.Add(this._chkActivationRule);
            this.layoutControl1.Controls.Add(this.btnActivationRule);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this._qtyCtl);
            this.layoutControl1.Controls.Add(this._durationDateCtl);
            this.layoutControl1.Controls.Add(this.placeOrder);
            this.layoutControl1.Controls.Add(this._orderTypesCtl);
            this.layoutControl1.Controls.Add(this._accountsCtl);
            this.layoutControl1.Controls.Add(this._durationsCtl);
            this.layoutControl1.Controls.Add(this._stopPriceCtl);
            this.layoutControl1.Controls.Add(this._routesCtl);
            this.layoutControl1.Controls.Add(this._limitPriceCtl);
            this.layoutControl1.Controls.Add(this._askCtl);
            this.layoutControl1.Controls.Add(this._midCtl);
            this.layoutControl1.Controls.Add(this._bidCtl);
            this.layoutControl1.Controls.Add(this.cancel);
            this.layoutControl1.Controls.Add(this.btnAnalyze);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.ForeColor = System.Drawing.Color.Transparent;
            this.layoutControl1.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8});
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(744, 307, 527, 572);
            this.layoutControl1.OptionsView.AutoSizeInLayoutControl = DevExpress.XtraLayout.AutoSizeModes.AutoSize;
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(674, 283);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Appearance.Options.UseForeColor = true;
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblStatus.Location = new System.Drawing.Point(9, 266);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(656, 13);
            this.lblStatus.TabIndex = 36;
            // 
            // _chkActivationRule
            // 
            this._chkActivationRule.Location = new System.Drawing.Point(170, 242);
            this._chkActivationRule.MaximumSize = new System.Drawing.Size(95, 0);
            this._chkActivationRule.Name = "_chkActivationRule";
            this._chkActivationRule.Properties.Caption = Resources.ActivationRule;
            this._chkActivationRule.Size = new System.Drawing.Size(94, 19);
            this._chkActivationRule.TabIndex = 35;
            // 
            // btnActivationRule
            // 
            this.btnActivationRule.Enabled = false;
            this.btnActivationRule.Location = new System.Drawing.Point(268, 240);
            this.btnActivationRule.MaximumSize = new System.Drawing.Size(22, 0);
            this.btnActivationRule.Name = "btnActivationRule";
            this.btnActivationRule.Size = new System.Drawing.Size(21, 22);
            this.btnActivationRule.TabIndex = 34;
            this.btnActivationRule.Text = "...";
            this.btnActivationRule.Click += new System.EventHandler(this.btnActivationRule_Click);
            // 
            // _qtyCtl
            // 
            this._qtyCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._qtyCtl.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._qtyCtl.Location = new System.Drawing.Point(3, 197);
            this._qtyCtl.Name = "_qtyCtl";
            this._qtyCtl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._qtyCtl.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._qtyCtl.Properties.IsFloatValue = false;
            this._qtyCtl.Properties.Mask.EditMask = "N00";
            this._qtyCtl.Properties.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._qtyCtl.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._qtyCtl.Size = new System.Drawing.Size(87, 20);
            this._qtyCtl.TabIndex = 27;
            // 
            // _durationDateCtl
            // 
            this._durationDateCtl.EditValue = null;
            this._durationDateCtl.Location = new System.Drawing.Point(429, 197);
            this._durationDateCtl.Name = "_durationDateCtl";
            this._durationDateCtl.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._durationDateCtl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._durationDateCtl.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._durationDateCtl.Properties.ShowToday = false;
            this._durationDateCtl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._durationDateCtl.Size = new System.Drawing.Size(63, 20);
            this._durationDateCtl.TabIndex = 32;
            // 
            // placeOrder
            // 
            this.placeOrder.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(125)))), ((int)(((byte)(8)))));
            this.placeOrder.Appearance.ForeColor = System.Drawing.Color.White;
            this.placeOrder.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.placeOrder.Appearance.Options.UseBackColor = true;
            this.placeOrder.Appearance.Options.UseForeColor = true;
            this.placeOrder.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.placeOrder.AppearanceDisabled.Options.UseForeColor = true;
            this.placeOrder.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(165)))), ((int)(((byte)(108)))));
            this.placeOrder.AppearanceHovered.Options.UseBackColor = true;
            this.placeOrder.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.placeOrder.Enabled = false;
            this.placeOrder.Location = new System.Drawing.Point(539, 240);
            this.placeOrder.Name = "placeOrder";
            this.placeOrder.Size = new System.Drawing.Size(90, 20);
            this.placeOrder.TabIndex = 25;
            this.placeOrder.Text = "Place Order";
            this.placeOrder.Click += new System.EventHandler(this.PlaceOrderClick);
            // 
            // _orderTypesCtl
            // 
            this._orderTypesCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._orderTypesCtl.CausesValidation = false;
            this._orderTypesCtl.Location = new System.Drawing.Point(94, 197);
            this._orderTypesCtl.Name = "_orderTypesCtl";
            this._orderTypesCtl.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this._orderTypesCtl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._orderTypesCtl.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.False)});
            this._orderTypesCtl.Properties.DropDownRows = 4;
            this._orderTypesCtl.Properties.NullText = "";
            this._orderTypesCtl.Properties.PopupSizeable = false;
            this._orderTypesCtl.Properties.ShowFooter = false;
            this._orderTypesCtl.Size = new System.Drawing.Size(68, 20);
            this._orderTypesCtl.TabIndex = 22;
            // 
            // _accountsCtl
            // 
            this._accountsCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._accountsCtl.CausesValidation = false;
            this._accountsCtl.Location = new System.Drawing.Point(496, 197);
            this._accountsCtl.Name = "_accountsCtl";
            this._accountsCtl.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this._accountsCtl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._accountsCtl.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Account", 30, "Account"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Alias", 30, "Alias")});
            this._accountsCtl.Properties.DisplayMember = "Account";
            this._accountsCtl.Properties.DropDownRows = 4;
            this._accountsCtl.Properties.NullText = "";
            this._accountsCtl.Properties.PopupSizeable = false;
            this._accountsCtl.Properties.ShowFooter = false;
            this._accountsCtl.Properties.ValueMember = "Account";
            this._accountsCtl.Size = new System.Drawing.Size(175, 20);
            this._accountsCtl.TabIndex = 21;
            // 
            // _durationsCtl
            // 
            this._durationsCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._durationsCtl.CausesValidation = false;
            this._durationsCtl.Location = new System.Drawing.Point(364, 197);
            this._durationsCtl.Name = "_durationsCtl";
            this._durationsCtl.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this._durationsCtl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._durationsCtl.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Name1")});
            this._durationsCtl.Properties.NullText = "";
            this._durationsCtl.Properties.PopupSizeable = false;
            this._durationsCtl.Properties.ShowFooter = false;
            this._durationsCtl.Size = new System.Drawing.Size(61, 20);
            this._durationsCtl.TabIndex = 20;
            // 
            // _stopPriceCtl
            // 
            this._stopPriceCtl.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._stopPriceCtl.Enabled = false;
            this._stopPriceCtl.Location = new System.Drawing.Point(232, 197);
            this._stopPriceCtl.Name = "_stopPriceCtl";
            this._stopPriceCtl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._stopPriceCtl.Properties.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            this._stopPriceCtl.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._stopPriceCtl.Properties.EditFormat.FormatString = "#,0.00;#,0.00 (CR)";
            this._stopPriceCtl.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._stopPriceCtl.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._stopPriceCtl.Properties.Formatter = null;
            this._stopPriceCtl.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._stopPriceCtl.Properties.Mask.BeepOnError = true;
            this._stopPriceCtl.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this._stopPriceCtl.Size = new System.Drawing.Size(61, 20);
            this._stopPriceCtl.TabIndex = 6;
            // 
            // _routesCtl
            // 
            this._routesCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._routesCtl.CausesValidation = false;
            this._routesCtl.Location = new System.Drawing.Point(297, 197);
            this._routesCtl.Name = "_routesCtl";
            this._routesCtl.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this._routesCtl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._routesCtl.Properties.DropDownRows = 8;
            this._routesCtl.Properties.NullText = "";
            this._routesCtl.Properties.PopupSizeable = false;
            this._routesCtl.Properties.ShowFooter = false;
            this._routesCtl.Size = new System.Drawing.Size(63, 20);
            this._routesCtl.TabIndex = 19;
            // 
            // _limitPriceCtl
            // 
            this._limitPriceCtl.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._limitPriceCtl.Enabled = false;
            this._limitPriceCtl.Location = new System.Drawing.Point(166, 197);
            this._limitPriceCtl.Name = "_limitPriceCtl";
            this._limitPriceCtl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._limitPriceCtl.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this._limitPriceCtl.Properties.Formatter = null;
            this._limitPriceCtl.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._limitPriceCtl.Properties.Mask.BeepOnError = true;
            this._limitPriceCtl.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this._limitPriceCtl.Size = new System.Drawing.Size(62, 20);
            this._limitPriceCtl.TabIndex = 5;
            // 
            // _midCtl
            // 
            this._midCtl.Location = new System.Drawing.Point(75, 240);
            this._midCtl.MaximumSize = new System.Drawing.Size(72, 0);
            this._midCtl.Name = "_midCtl";
            this._midCtl.Size = new System.Drawing.Size(72, 22);
            this._midCtl.TabIndex = 14;
            this._midCtl.Text = "0.00";
            this._midCtl.Click += new System.EventHandler(this.MidCtlClick);
            // 
            // _bidCtl
            // 
            this._bidCtl.AutoWidthInLayoutControl = true;
            this._bidCtl.Location = new System.Drawing.Point(231, 168);
            this._bidCtl.Name = "_bidCtl";
            this._bidCtl.Size = new System.Drawing.Size(39, 22);
            this._bidCtl.TabIndex = 13;
            this._bidCtl.Text = "10.00";
            this._bidCtl.Click += new System.EventHandler(this.BidCtlClick);
            // 
            // cancel
            // 
            this.cancel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.cancel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.cancel.Image = Resources.Hide;
            this.cancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cancel.Location = new System.Drawing.Point(633, 240);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(27, 22);
            this.cancel.TabIndex = 26;
            this.cancel.ToolTip = "Hide";
            this.cancel.Click += new System.EventHandler(this.CancelClick);
            // 
            // btnAnalyze
            // 
            this.btnAnalyze.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.btnAnalyze.Enabled = false;
            this.btnAnalyze.Location = new System.Drawing.Point(444, 240);
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Size = new System.Drawing.Size(91, 22);
            this.btnAnalyze.TabIndex = 37;
            this.btnAnalyze.Text = "Analyze";
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this._bidCtl;
            this.layoutControlItem8.CustomizationFormText = "Bid";
            this.layoutControlItem8.Location = new System.Drawing.Point(228, 152);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(43, 39);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(43, 39);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.Text = Resources.Bid;
            this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(14, 13);
            this.layoutControlItem8.TextToControlDistance = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Vertical;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRoutes,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlGroup2,
            this.layoutControlItemGrid,
            this.layoutControlItemQty,
            this.layoutControlItemStopPrice,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItemDurationDate});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(674, 283);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemRoutes
            // 
            this.layoutControlItemRoutes.Control = this._routesCtl;
            this.layoutControlItemRoutes.CustomizationFormText = Resources.Route;
            this.layoutControlItemRoutes.Location = new System.Drawing.Point(294, 181);
            this.layoutControlItemRoutes.Name = "layoutControlItemRoutes";
            this.layoutControlItemRoutes.Size = new System.Drawing.Size(67, 37);
            this.layoutControlItemRoutes.Text = Resources.Route;
            this.layoutControlItemRoutes.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemRoutes.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemRoutes.TextSize = new System.Drawing.Size(29, 13);
            this.layoutControlItemRoutes.TextToControlDistance = 0;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this._orderTypesCtl;
            this.layoutControlItem3.CustomizationFormText = Resources.OrderType;
            this.layoutControlItem3.ImageToTextDistance = 0;
            this.layoutControlItem3.Location = new System.Drawing.Point(91, 181);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(72, 37);
            this.layoutControlItem3.Text = Resources.OrderType;
            this.layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(55, 13);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TrimClientAreaToControl = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this._limitPriceCtl;
            this.layoutControlItem4.CustomizationFormText = Resources.LimitPrice;
            this.layoutControlItem4.Location = new System.Drawing.Point(163, 181);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(66, 37);
            this.layoutControlItem4.Text = Resources.LimitPrice;
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(44, 13);
            this.layoutControlItem4.TextToControlDistance = 0;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPlaceOrder,
            this.emptySpaceItem2,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.emptySpaceItem4,
            this.emptySpaceItem3,
            this.emptySpaceItem6,
            this.layoutControlGroup3,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem9});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 218);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(672, 63);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItemPlaceOrder
            // 
            this.layoutControlItemPlaceOrder.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemPlaceOrder.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlItemPlaceOrder.Control = this.placeOrder;
            this.layoutControlItemPlaceOrder.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemPlaceOrder.CustomizationFormText = "layoutControlItemPlaceOrder";
            this.layoutControlItemPlaceOrder.Location = new System.Drawing.Point(535, 0);
            this.layoutControlItemPlaceOrder.Name = "layoutControlItemPlaceOrder";
            this.layoutControlItemPlaceOrder.Size = new System.Drawing.Size(94, 44);
            this.layoutControlItemPlaceOrder.Text = Resources.CREDIT;
            this.layoutControlItemPlaceOrder.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPlaceOrder.TextSize = new System.Drawing.Size(37, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem2.Size = new System.Drawing.Size(13, 44);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this._askCtl;
            this.layoutControlItem1.CustomizationFormText = "Natural";
            this.layoutControlItem1.Location = new System.Drawing.Point(13, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(58, 44);
            this.layoutControlItem1.Text = Resources.Natural;
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(37, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this._midCtl;
            this.layoutControlItem2.CustomizationFormText = "Mid";
            this.layoutControlItem2.Location = new System.Drawing.Point(71, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(76, 44);
            this.layoutControlItem2.Text = Resources.Mid;
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(37, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(289, 18);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(151, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(147, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(293, 18);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(147, 18);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(19, 26);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(660, 0);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(10, 44);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemBtnActivationRules,
            this.layoutControlItemChkActivationRules});
            this.layoutControlGroup3.Location = new System.Drawing.Point(166, 18);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(123, 26);
            this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItemBtnActivationRules
            // 
            this.layoutControlItemBtnActivationRules.Control = this.btnActivationRule;
            this.layoutControlItemBtnActivationRules.CustomizationFormText = "layoutControlItemBtnActivationRules";
            this.layoutControlItemBtnActivationRules.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItemBtnActivationRules.Name = "layoutControlItemBtnActivationRules";
            this.layoutControlItemBtnActivationRules.Size = new System.Drawing.Size(25, 26);
            this.layoutControlItemBtnActivationRules.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBtnActivationRules.TextVisible = false;
            // 
            // layoutControlItemChkActivationRules
            // 
            this.layoutControlItemChkActivationRules.Control = this._chkActivationRule;
            this.layoutControlItemChkActivationRules.CustomizationFormText = "layoutControlItemChkActivationRules";
            this.layoutControlItemChkActivationRules.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemChkActivationRules.Name = "layoutControlItemChkActivationRules";
            this.layoutControlItemChkActivationRules.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 0);
            this.layoutControlItemChkActivationRules.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItemChkActivationRules.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemChkActivationRules.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.lblStatus;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 44);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(670, 17);
            this.layoutControlItem5.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.btnAnalyze;
            this.layoutControlItem6.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(440, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(95, 44);
            this.layoutControlItem6.Text = " ";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(37, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.cancel;
            this.layoutControlItem9.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(629, 0);
            this.layoutControlItem9.MaxSize = new System.Drawing.Size(31, 0);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(31, 44);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(31, 44);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.Text = " ";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(37, 13);
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.gridControl1;
            this.layoutControlItemGrid.CustomizationFormText = "layoutControlItemGrid";
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGrid.MinSize = new System.Drawing.Size(100, 20);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemGrid.Size = new System.Drawing.Size(672, 181);
            this.layoutControlItemGrid.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItemQty
            // 
            this.layoutControlItemQty.Control = this._qtyCtl;
            this.layoutControlItemQty.CustomizationFormText = "Quantity Multiplier";
            this.layoutControlItemQty.Location = new System.Drawing.Point(0, 181);
            this.layoutControlItemQty.Name = "layoutControlItemQty";
            this.layoutControlItemQty.Size = new System.Drawing.Size(91, 37);
            this.layoutControlItemQty.Text = "Quantity Multiplier";
            this.layoutControlItemQty.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemQty.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemQty.TextSize = new System.Drawing.Size(87, 13);
            this.layoutControlItemQty.TextToControlDistance = 0;
            // 
            // layoutControlItemStopPrice
            // 
            this.layoutControlItemStopPrice.Control = this._stopPriceCtl;
            this.layoutControlItemStopPrice.CustomizationFormText = "Stop Price";
            this.layoutControlItemStopPrice.Location = new System.Drawing.Point(229, 181);
            this.layoutControlItemStopPrice.Name = "layoutControlItemStopPrice";
            this.layoutControlItemStopPrice.Size = new System.Drawing.Size(65, 37);
            this.layoutControlItemStopPrice.Text = Resources.StopPrice;
            this.layoutControlItemStopPrice.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemStopPrice.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemStopPrice.TextSize = new System.Drawing.Size(48, 13);
            this.layoutControlItemStopPrice.TextToControlDistance = 0;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this._durationsCtl;
            this.layoutControlItem11.CustomizationFormText = "Duration";
            this.layoutControlItem11.Location = new System.Drawing.Point(361, 181);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(65, 37);
            this.layoutControlItem11.Text = Resources.Duration;
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(41, 13);
            this.layoutControlItem11.TextToControlDistance = 0;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this._accountsCtl;
            this.layoutControlItem12.CustomizationFormText = "Account Number";
            this.layoutControlItem12.Location = new System.Drawing.Point(493, 181);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(179, 37);
            this.layoutControlItem12.Text = Resources.AccountNumber;
            this.layoutControlItem12.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(79, 13);
            this.layoutControlItem12.TextToControlDistance = 0;
            // 
            // layoutControlItemDurationDate
            // 
            this.layoutControlItemDurationDate.Control = this._durationDateCtl;
            this.layoutControlItemDurationDate.CustomizationFormText = "Date";
            this.layoutControlItemDurationDate.Location = new System.Drawing.Point(426, 181);
            this.layoutControlItemDurationDate.MinSize = new System.Drawing.Size(54, 37);
            this.layoutControlItemDurationDate.Name = "layoutControlItemDurationDate";
            this.layoutControlItemDurationDate.Size = new System.Drawing.Size(67, 37);
            this.layoutControlItemDurationDate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemDurationDate.Tag = "";
            this.layoutControlItemDurationDate.Text = Resources.Date;
            this.layoutControlItemDurationDate.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemDurationDate.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDurationDate.TextSize = new System.Drawing.Size(23, 13);
            this.layoutControlItemDurationDate.TextToControlDistance = 0;
            // 
            // SpreadOrderControl
            // 
            this.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "SpreadOrderControl";
            this.Size = new System.Drawing.Size(674, 283);
            ((System.ComponentModel.ISupportInitialize)(this.LegsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbOpenClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_lkpExpiration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbStrike)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbPutCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_beDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpreadsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_orderAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_BlankEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chkActivationRule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._qtyCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._durationDateCtl.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._durationDateCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._orderTypesCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._accountsCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._durationsCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._stopPriceCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._routesCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._limitPriceCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRoutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPlaceOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnActivationRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemChkActivationRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStopPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDurationDate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
