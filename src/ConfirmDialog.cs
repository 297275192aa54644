/*
 * Lists nested rows in a tree on a confirmation form, drawing bold rows with a custom cell
 * handler. SetData fills the tree recursively, measures each row's bold text plus its indent, and
 * widens the form to fit; DoNotShowNextTime returns the check box state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace OrderEntryControls {
    public partial class ConfirmDialog : XtraForm {

        public ConfirmDialog() {
            InitializeComponent();
            // The designer adds no columns, so one visible column holds each node's text.
            treeList1.Columns.Add();
            treeList1.Columns[0].VisibleIndex = 0;
        }

        public bool DoNotShowNextTime {
            get { return chShowNextTime.Checked; }
        }

        /// <summary>
        /// Returns the widest row; recursive calls pass inside true so only the outer call expands
        /// the tree and resizes the form.
        /// </summary>
        public int SetData(List<RowInformtion> ri, TreeListNode parent, bool inside) {
            var width = 0;
            var g = CreateGraphics();
            var bold = new Font(this.Font, FontStyle.Bold);
            // Counts parent and its ancestors, so top-level rows with a null parent get depth 0.
            var depth = 0;
            TreeListNode tn = parent;
            while (tn != null) {
                depth++;
                tn = tn.ParentNode;
            }

            foreach (var r in ri) {
                var desc = r.Name;
                if (!string.IsNullOrEmpty(r.Desc)) {
                    desc = desc + " : " + r.Desc;
                }
                var n = g.MeasureString(desc,bold);
                // Each level adds 10 pixels of indent: a 120-pixel text at depth 1 gives 120 +
                // 2*10 = 140.
                width = Math.Max(width, (int) (n.Width + (depth + 1)*10));

                var tln = treeList1.AppendNode(new object[] {desc}, parent);
                tln.Tag = r.Bold;

                if (r.Child != null) {
                    width = Math.Max(width, SetData(r.Child, tln, true));
                }
            } 
            bold.Dispose();
            g.Dispose();
            if (inside) {
                return width;
            }
            treeList1.ViewInfo.CalcColumnTotalWidth();
            treeList1.ExpandAll();

            // Counts top-level nodes and their direct children only; more than 11 adds scrollbar
            // width.
            var nodes = treeList1.Nodes.Count +
                        treeList1.Nodes.Cast<TreeListNode>().Where((node) => node.Nodes != null).Select((node) => node.Nodes.Count).Sum();
            
            if (nodes>11) {
                width += SystemInformation.VerticalScrollBarWidth;
            }
            var delta = width - treeList1.Width;
            if (delta>0) {
                Width += delta;
            }
            return width;
        }

        private void TreeList1CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
            // Only a Tag other than true keeps default drawing; a true or null Tag is drawn bold.
            if (e.Node.Tag != null)
            {
                if (!(e.Node.Tag is bool && (bool)e.Node.Tag))
                {
                    return;
                }
            }
            e.Cache.DrawString(e.CellText, e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold), e.Cache.GetSolidBrush(e.Appearance.ForeColor), e.Bounds, e.Appearance.GetStringFormat());
            e.Handled = true;
        }
    }
}
