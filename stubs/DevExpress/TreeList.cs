// Stand-in for the DevExpress tree list: nodes added with AppendNode, drawn one line each and
// indented by level; CustomDrawNodeCell is raised for each cell and Handled stops the default text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum LineStyle { None, Percent50, Dark, Light, Wide, Large, Solid }

    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; }
    public class TreeListOptionsPrint { public bool UsePrintStyles { get; set; } }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeListColumn
    {
        public int VisibleIndex { get; set; } = -1;
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn Add()
        {
            var column = new TreeListColumn();
            Add(column);
            return column;
        }
    }

    public class TreeListViewInfo
    {
        private readonly TreeList _tree;

        public TreeListViewInfo(TreeList tree) { _tree = tree; }

        /// <summary>The width the widest node text needs, with its indent.</summary>
        public int CalcColumnTotalWidth()
        {
            int width = 0;
            using (var g = _tree.CreateGraphics())
                foreach (var node in _tree.VisibleNodes())
                    width = Math.Max(width, _tree.Indent(node) + (int)g.MeasureString(node.GetDisplayText(0), _tree.Font).Width);
            return width;
        }
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, string cellText, GraphicsCache cache, AppearanceObject appearance, Rectangle bounds)
        {
            Node = node;
            CellText = cellText;
            Cache = cache;
            Appearance = appearance;
            Bounds = bounds;
        }

        public TreeListNode Node { get; private set; }
        public string CellText { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class TreeList : Control, System.ComponentModel.ISupportInitialize
    {
        public TreeList()
        {
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
            Nodes = new TreeListNodes(this, null);
            ViewInfo = new TreeListViewInfo(this);
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListNodes Nodes { get; private set; }
        public TreeListViewInfo ViewInfo { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        /// <summary>
        /// TreeLineStyle and the Options settings are only stored here: no tree lines, column
        /// headers, indicator or focus frame are drawn, unlike in the real control.
        /// </summary>
        public LineStyle TreeLineStyle { get; set; }
        /// <summary>
        /// This value is read-only and tied to the font here, while the real TreeList lets
        /// RowHeight be set.
        /// </summary>
        public int RowHeight { get { return Font.Height + 4; } }

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public TreeListNode AppendNode(object[] values, TreeListNode parent)
        {
            var node = new TreeListNode(this, parent, values);
            (parent == null ? Nodes : parent.Nodes).Add(node);
            Invalidate();
            return node;
        }

        public void ExpandAll()
        {
            foreach (var node in AllNodes(Nodes)) node.Expanded = true;
            Invalidate();
        }

        internal int Indent(TreeListNode node) { return 4 + node.Level * 18; }

        internal IEnumerable<TreeListNode> VisibleNodes()
        {
            var stack = new Stack<IEnumerator<TreeListNode>>();
            stack.Push(Nodes.GetEnumerator());
            while (stack.Count > 0)
            {
                var e = stack.Peek();
                if (!e.MoveNext()) { stack.Pop(); continue; }
                yield return e.Current;
                if (e.Current.Expanded) stack.Push(e.Current.Nodes.GetEnumerator());
            }
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (var node in nodes)
            {
                yield return node;
                foreach (var child in AllNodes(node.Nodes)) yield return child;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var cache = new GraphicsCache(e.Graphics);
            int y = 2;
            foreach (var node in VisibleNodes())
            {
                int x = Indent(node);
                var bounds = new Rectangle(x, y, Math.Max(0, Width - x), RowHeight);
                var appearance = new AppearanceObject { Font = Font, ForeColor = ForeColor };
                // Only column 0's text is drawn, and the event is raised once for each visible
                // node whatever Columns holds; the real TreeList raises CustomDrawNodeCell for
                // each visible column's cell.
                var args = new CustomDrawNodeCellEventArgs(node, node.GetDisplayText(0), cache, appearance, bounds);
                if (CustomDrawNodeCell != null) CustomDrawNodeCell(this, args);
                if (!args.Handled)
                    using (var brush = new SolidBrush(appearance.ForeColor))
                        cache.DrawString(args.CellText, appearance.Font, brush, bounds, appearance.GetStringFormat());
                y += RowHeight;
            }
        }

        /// <summary>
        /// Both methods do nothing here; in the real TreeList, BeginInit and EndInit hold back
        /// layout and painting until initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly object[] _values;

        internal TreeListNode(TreeList tree, TreeListNode parent, object[] values)
        {
            TreeList = tree;
            ParentNode = parent;
            _values = values;
            Nodes = new TreeListNodes(tree, this);
        }

        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public object Tag { get; set; }
        public bool Expanded { get; set; }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public object GetValue(int columnIndex) { return columnIndex < _values.Length ? _values[columnIndex] : null; }

        public string GetDisplayText(int columnIndex) { return Convert.ToString(GetValue(columnIndex)); }
    }

    public class TreeListNodes : List<TreeListNode>
    {
        private readonly TreeList _tree;

        internal TreeListNodes(TreeList tree, TreeListNode parent)
        {
            _tree = tree;
            ParentNode = parent;
        }

        public TreeListNode ParentNode { get; private set; }

        public new void Clear()
        {
            base.Clear();
            _tree.Invalidate();
        }
    }
}
