// Stand-in for the DevExpress grid view and its view info: rows, focus, cell values, events, and the
// row heights and separators that the project's view infos compute.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject { BackColor = SystemColors.ControlLight };
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior { public CacheRowValuesMode CacheValuesOnRowUpdating { get; set; } }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class GridOptionsDetail { public bool ShowDetailTabs { get; set; } = true; }

    public class GridOptionsView
    {
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool AllowHtmlDrawHeaders { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
    }

    public class RowCellStyleEventArgs : RowCellEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) : base(rowHandle, column)
        {
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class MasterRowCanExpandEventArgs : EventArgs
    {
        /// <summary>
        /// The relation index is dropped, unlike DevExpress, whose args expose it as RelationIndex.
        /// </summary>
        public MasterRowCanExpandEventArgs(int rowHandle, int relationIndex, bool allow)
        {
            RowHandle = rowHandle;
            Allow = allow;
        }

        public int RowHandle { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);

    public class CustomRowCellEditEventArgs : RowCellEventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) : base(rowHandle, column)
        {
            RepositoryItem = item;
        }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>
    /// A grid view. The main view's rows are the grid's data source; a level-template view's rows are
    /// the relation property of row 0 of the main view.
    /// </summary>
    public class GridView : BaseView
    {
        private readonly HashSet<int> _expanded = new HashSet<int>();
        private int _focusedRowHandle;

        public GridView() : this(null) { }

        public GridView(GridControl grid)
        {
            GridControl = grid;
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; private set; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridColumn FocusedColumn { get; set; }

        /// <summary>The in-place editor open in a cell, or null.</summary>
        public Control ActiveEditor { get; internal set; }

        protected override string ViewName { get { return "GridView"; } }

        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CancelEventHandler ShowingEditor;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event MasterRowCanExpandEventHandler MasterRowCollapsing;

        /// <summary>The rows this view shows.</summary>
        public IList DataRows
        {
            // Detail rows always come from row 0 of the main view, and the level template itself
            // shows them, unlike DevExpress, which fills a clone of the template for each expanded
            // master row.
            get
            {
                if (GridControl == null) return null;
                if (GridControl.MainView == this) return GridControl.DataSource as IList;
                var level = GridControl.LevelTree.Nodes.FirstOrDefault(n => n.LevelTemplate == this);
                var master = GridControl.MainView as GridView;
                if (level == null || master == null || !master.GetMasterRowExpanded(0)) return null;
                var row = master.GetRow(0);
                if (row == null) return null;
                var pd = TypeDescriptor.GetProperties(row).Find(level.RelationName, false);
                return pd == null ? null : pd.GetValue(row) as IList;
            }
        }

        public int RowCount { get { var rows = DataRows; return rows == null ? 0 : rows.Count; } }

        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            // Stores the handle with no range check and raises no FocusedRowChanged, unlike
            // DevExpress.
            set { _focusedRowHandle = value; }
        }

        public object GetRow(int rowHandle)
        {
            var rows = DataRows;
            return rows != null && rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        /// <summary>
        /// Visible index and row handle are the same here, since the stub applies no sorting or
        /// grouping. In DevExpress they differ once rows are sorted or grouped.
        /// </summary>
        public int GetVisibleRowHandle(int rowVisibleIndex) { return rowVisibleIndex; }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            var pd = TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
            return pd == null ? null : pd.GetValue(row);
        }

        /// <summary>Writes the value into the row's property, converting it to the property's type.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null) return;
            var pd = TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
            if (pd == null || pd.IsReadOnly) return;
            // DevExpress raises CellValueChanged after setting a value. This stub only repaints,
            // and it skips missing or read-only properties without any signal.
            pd.SetValue(row, ConvertTo(value, pd.PropertyType));
            if (GridControl != null) GridControl.Invalidate();
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum) return Enum.ToObject(target, value is string ? Enum.Parse(target, (string)value) : value);
            return Convert.ChangeType(value, target);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            var value = GetRowCellValue(rowHandle, column);
            var e = new CustomColumnDisplayTextEventArgs(column, value, column.DisplayFormat.GetDisplayText(value), rowHandle);
            if (CustomColumnDisplayText != null) CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        public bool GetMasterRowExpanded(int rowHandle) { return _expanded.Contains(rowHandle); }

        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            // Only collapsing raises an event here. DevExpress also raises MasterRowExpanding,
            // MasterRowExpanded and MasterRowCollapsed, which this stub lacks.
            if (!expand && _expanded.Contains(rowHandle) && MasterRowCollapsing != null)
            {
                var e = new MasterRowCanExpandEventArgs(rowHandle, 0, true);
                MasterRowCollapsing(this, e);
                if (!e.Allow) return;
            }
            if (expand) _expanded.Add(rowHandle); else _expanded.Remove(rowHandle);
            if (GridControl != null) GridControl.Invalidate();
        }

        public void CollapseAllDetails()
        {
            _expanded.Clear();
            if (GridControl != null) GridControl.Invalidate();
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            // No hit testing is done: the row handle is always -1 and the column null, unlike
            // DevExpress, which reports the row, column and area under the point.
            return new GridHitInfo { HitPoint = pt, View = this, RowHandle = -1 };
        }

        internal AppearanceObject RaiseRowCellStyle(int rowHandle, GridColumn column)
        {
            var app = new AppearanceObject { BackColor = GridControl != null ? GridControl.BackColor : SystemColors.Window, ForeColor = SystemColors.WindowText, Font = Appearance.Row.Font };
            app.TextOptions.HAlignment = column.AppearanceCell.Options.UseTextOptions ? column.AppearanceCell.TextOptions.HAlignment : Appearance.Row.TextOptions.HAlignment;
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, app));
            return app;
        }

        internal bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, e);
            return !e.Cancel;
        }

        internal RepositoryItem RaiseCustomRowCellEdit(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            if (CustomRowCellEdit != null) CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal void RaiseCellValueChanging(int rowHandle, GridColumn column, object value)
        {
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal bool RaiseCustomDrawEmptyForeground(Graphics g, Rectangle bounds)
        {
            var e = new CustomDrawEventArgs(g, bounds, Appearance.Empty);
            if (CustomDrawEmptyForeground != null) CustomDrawEmptyForeground(this, e);
            return CustomDrawEmptyForeground != null;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public Point HitPoint { get; set; }
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public BaseView View { get; set; }
    }

    public class GridRow
    {
        public int RowHandle { get; set; }
    }

    public class GridDataRowInfo
    {
        public int RowHandle { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class GridColumnInfoArgs
    {
        public GridColumn Column { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class GridCellInfo
    {
        public int RowHandle;
        public GridColumn Column;
        public Rectangle Bounds;
        public Rectangle CellValueRect;
    }

    public class GraphicsInfo
    {
        public GraphicsInfo(Graphics graphics)
        {
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
        }

        public Graphics Graphics { get; private set; }
        public GraphicsCache Cache { get; private set; }
    }

    public class GridViewRects
    {
        public Rectangle ColumnPanel { get; set; }
        public Rectangle GroupPanel { get; set; }
        public Rectangle Footer { get; set; }
    }

    /// <summary>Measures the view: header, row heights from CalcMinRowHeight and the gap after each row from GetRowSeparatorHeight.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        private static readonly Bitmap MeasureBitmap = new Bitmap(1, 1);

        public GridViewInfo(GridView view) : base(view)
        {
            View = view;
            GInfo = new GraphicsInfo(Graphics.FromImage(MeasureBitmap));
            ViewRects = new GridViewRects();
            if (view != null && view.OptionsView.ShowColumnHeaders)
                ViewRects.ColumnPanel = new Rectangle(0, 0, 0, HeaderHeight);
        }

        public GridView View { get; private set; }
        public GraphicsInfo GInfo { get; private set; }
        public GridViewRects ViewRects { get; private set; }
        public GridViewAppearances PaintAppearance { get { return View.Appearance; } }
        public int HeaderHeight { get { return View.Appearance.HeaderPanel.Font.Height + 6; } }

        protected int CellValueVIndent { get { return 0; } }

        protected virtual int CalcMinRowHeight()
        {
            return View.Appearance.Row.Font.Height + 4;
        }

        protected virtual int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
        {
            return 0;
        }

        /// <summary>
        /// The graphics, row handle and level are ignored, so every row gets the height from
        /// CalcMinRowHeight. DevExpress can measure row content, for example with RowAutoHeight.
        /// </summary>
        public int CalcRowHeight(Graphics graphics, int rowHandle, int min, int level)
        {
            return Math.Max(min, CalcMinRowHeight());
        }

        public int RowSeparatorHeight(int rowHandle) { return GetRowSeparatorHeight(rowHandle, false); }

        protected virtual GridCellInfo CalcRowCellDrawInfoCore(GridDataRowInfo ri, GridColumnInfoArgs ci, GridCellInfo cell,
            GridColumnInfoArgs nextColumn, bool calcEditInfo, GridRow nextRow, bool allowCache)
        {
            cell.RowHandle = ri.RowHandle;
            cell.Column = ci.Column;
            cell.Bounds = new Rectangle(ci.Bounds.X, ri.Bounds.Y, ci.Bounds.Width, ri.Bounds.Height);
            cell.CellValueRect = Rectangle.Inflate(cell.Bounds, -2, 0);
            return cell;
        }

        public GridCellInfo CalcRowCellDrawInfo(GridDataRowInfo ri, GridColumnInfoArgs ci)
        {
            return CalcRowCellDrawInfoCore(ri, ci, new GridCellInfo(), null, true, null, false);
        }

        /// <summary>
        /// Empty body, so no in-place editor view info is built for cells, unlike DevExpress.
        /// </summary>
        protected void CreateCellEditViewInfo(GridCellInfo cell, bool update) { }

        /// <summary>The height of the header, the rows with their separators, and the expanded detail of row 0.</summary>
        public int CalcRealViewHeight(Rectangle bounds, bool full)
        {
            int height = View.OptionsView.ShowColumnHeaders ? HeaderHeight : 0;
            for (int i = 0; i < View.RowCount; i++)
            {
                height += CalcRowHeight(GInfo.Graphics, i, 0, 0) + RowSeparatorHeight(i);
                var detail = DetailView(i);
                if (detail != null)
                    height += ((GridViewInfo)detail.GetViewInfo()).CalcRealViewHeight(bounds, full);
            }
            return Math.Min(height, bounds.Height);
        }

        internal GridView DetailView(int rowHandle)
        {
            // Only row 0 of the main view and the first level node can have a detail here, whereas
            // DevExpress supports any master row and any level.
            if (View.GridControl == null || View.GridControl.MainView != View || rowHandle != 0 || !View.GetMasterRowExpanded(0)) return null;
            var level = View.GridControl.LevelTree.Nodes.FirstOrDefault();
            return level == null ? null : level.LevelTemplate as GridView;
        }
    }
}
