// Stand-in for the DevExpress grid: a WinForms control that shows the main view's rows and, under
// row 0, the rows of its level relation through the level-template view. Views are made and given
// their view infos through the registrators that the control registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : List<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { base.AddRange(nodes); }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { base.AddRange(items); }
    }

    public class ViewRepositoryCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) { base.AddRange(views); }
    }

    public partial class GridControl : Control, ISupportInitialize
    {
        private readonly InfoCollection _availableViews = new InfoCollection();
        private BaseView _mainView;
        private object _dataSource;
        private int _updateLock;

        public GridControl()
        {
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
            RegisterAvailableViewsCore(_availableViews);
            UserLookAndFeel.Default.StyleChanged += (s, e) => UpdateViewStyles();
        }

        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public BaseView FocusedView { get; set; }

        public event EventHandler DataSourceChanged;

        public BaseView MainView
        {
            get
            {
                if (_mainView == null) MainView = CreateDefaultView();
                return _mainView;
            }
            set
            {
                _mainView = value;
                if (value != null) value.GridControl = this;
                Invalidate();
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                var old = _dataSource as IBindingList;
                if (old != null) old.ListChanged -= OnListChanged;
                _dataSource = value;
                var list = _dataSource as IBindingList;
                if (list != null) list.ListChanged += OnListChanged;
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
                Invalidate();
            }
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
        }

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        public BaseView CreateView(string name)
        {
            var view = FindRegistrator(name).CreateView(this);
            view.GridControl = this;
            return view;
        }

        /// <summary>The registrator whose ViewName is the view's, the last registered one winning.</summary>
        internal BaseInfoRegistrator FindRegistrator(string viewName)
        {
            return _availableViews.LastOrDefault(r => r.ViewName == viewName) ?? _availableViews.First();
        }

        protected virtual void UpdateViewStyles()
        {
            Invalidate();
        }

        /// <summary>
        /// The lock count is kept but nothing reads it, and EndUpdate repaints at every call, even
        /// while still nested; DevExpress waits for the outermost EndUpdate before refreshing.
        /// </summary>
        public void BeginUpdate() { _updateLock++; }

        public void EndUpdate()
        {
            if (_updateLock > 0) _updateLock--;
            Invalidate();
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        private void OnListChanged(object sender, ListChangedEventArgs e) { Invalidate(); }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    public class BaseInfoRegistrator
    {
        public virtual string ViewName { get { return "BaseView"; } }
        public virtual BaseView CreateView(GridControl grid) { return new GridView(grid); }
        public virtual BaseViewInfo CreateViewInfo(BaseView view) { return new GridViewInfo(view as GridView); }
        public virtual BaseViewHandler CreateHandler(BaseView view) { return new GridHandler(view as GridView); }
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }
    }

    public class InfoCollection : List<BaseInfoRegistrator> { }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public DefaultBoolean AllowFilterModeChanging { get; set; }
        public DefaultBoolean FilterBySortField { get; set; }
    }

    public class GridColumn
    {
        private int _visibleIndex = -1;
        private string _caption;

        public string Caption { get { return _caption; } set { _caption = value; Refresh(); } }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public FixedStyle Fixed { get; set; }
        public string ToolTip { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridView View { get; internal set; }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                // Showing a column sets VisibleIndex to int.MaxValue and leaves it there.
                // DevExpress renumbers the visible columns, so a third shown column would read 2
                // there and int.MaxValue here.
                VisibleIndex = value ? int.MaxValue : -1;
            }
        }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set { _visibleIndex = value; Refresh(); }
        }

        private void Refresh()
        {
            if (View != null && View.GridControl != null) View.GridControl.Invalidate();
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView _view;

        public GridColumnCollection(GridView view) { _view = view; }

        public GridColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }

        /// <summary>
        /// Only AddRange sets each column's View. A column added through the inherited Add keeps a
        /// null View, so its Caption or VisibleIndex changes never repaint the grid, unlike
        /// DevExpress, whose Add attaches the column to the view.
        /// </summary>
        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns)
            {
                c.View = _view;
                Add(c);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _grid;

        public GridControl GridControl
        {
            get { return _grid; }
            set { _grid = value; }
        }

        public string Name { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public BaseView SourceView { get; internal set; }
        public DataController DataController { get; } = new DataController();

        protected virtual string ViewName { get { return "BaseView"; } }

        public event MouseEventHandler MouseDown;

        protected internal void RaiseMouseDown(MouseEventArgs e)
        {
            if (MouseDown != null) MouseDown(this, e);
        }

        public BaseViewInfo GetViewInfo()
        {
            // Each call builds a new view info from the registrator, while DevExpress returns the
            // view's own, already calculated view info.
            return GridControl.FindRegistrator(ViewName).CreateViewInfo(this);
        }

        /// <summary>
        /// Both are empty here; in DevExpress they bracket an initialization, holding updates until
        /// EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int rowHandle)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            RowHandle = rowHandle;
        }

        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int RowHandle { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>Names a cell: its row and column.</summary>
    public class RowCellEventArgs : EventArgs
    {
        public RowCellEventArgs(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }

    public class CellValueChangedEventArgs : RowCellEventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) : base(rowHandle, column)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance)
        {
            Graphics = graphics;
            Bounds = bounds;
            Appearance = appearance;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo
    {
        /// <summary>
        /// The view argument is dropped, where DevExpress keeps it as the view info's View.
        /// </summary>
        public BaseViewInfo(BaseView view) { }
    }
}

namespace DevExpress.XtraGrid.Views.Base.Handler
{
    public class BaseViewHandler
    {
        public BaseViewHandler(BaseView view) { View = view; }
        public BaseView View { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    public class GridHandler : BaseViewHandler
    {
        public GridHandler(GridView view) : base(view) { }
    }
}
