// Stand-in for the DevExpress grid (drawing and in-place editing): headers and rows of the main view,
// the level-template view's rows under row 0 while it is expanded, row heights and separators from
// the view infos, and the in-place editor of a clicked cell.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        private class Cell
        {
            public GridView View;
            public int RowHandle;
            public GridColumn Column;
            public Rectangle Bounds;
            public Rectangle TextBounds;
        }

        private readonly List<Cell> _cells = new List<Cell>();
        private readonly List<Tuple<GridView, Rectangle>> _views = new List<Tuple<GridView, Rectangle>>();

        /// <summary>The bounds of a cell as last laid out; empty when it is not shown.</summary>
        public Rectangle GetCellBounds(GridView view, int rowHandle, GridColumn column)
        {
            Arrange();
            var cell = _cells.FirstOrDefault(c => c.View == view && c.RowHandle == rowHandle && c.Column == column);
            return cell == null ? Rectangle.Empty : cell.Bounds;
        }

        private static IEnumerable<GridColumn> VisibleColumns(GridView view)
        {
            return view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);
        }

        /// <summary>Column rectangles across the width: fixed-width columns keep their width, the others share the rest by width.</summary>
        private List<Tuple<GridColumn, int, int>> ColumnSpans(GridView view)
        {
            var columns = VisibleColumns(view).ToList();
            int fixedWidth = columns.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
            int flexible = Math.Max(1, columns.Where(c => !c.OptionsColumn.FixedWidth).Sum(c => c.Width));
            int room = Math.Max(0, ClientSize.Width - fixedWidth);
            var spans = new List<Tuple<GridColumn, int, int>>();
            int x = 0;
            foreach (var c in columns)
            {
                int w = c.OptionsColumn.FixedWidth ? c.Width : c.Width * room / flexible;
                spans.Add(Tuple.Create(c, x, w));
                x += w;
            }
            return spans;
        }

        private int Arrange()
        {
            _cells.Clear();
            _views.Clear();
            var main = MainView as GridView;
            return main == null ? 0 : ArrangeView(main, 0);
        }

        private int ArrangeView(GridView view, int top)
        {
            var info = (GridViewInfo)view.GetViewInfo();
            int y = top + (view.OptionsView.ShowColumnHeaders ? info.HeaderHeight : 0);
            var spans = ColumnSpans(view);
            for (int row = 0; row < view.RowCount; row++)
            {
                int height = info.CalcRowHeight(info.GInfo.Graphics, row, 0, 0);
                var rowInfo = new GridDataRowInfo { RowHandle = row, Bounds = new Rectangle(0, y, ClientSize.Width, height) };
                foreach (var span in spans)
                {
                    var cell = info.CalcRowCellDrawInfo(rowInfo, new GridColumnInfoArgs { Column = span.Item1, Bounds = new Rectangle(span.Item2, y, span.Item3, height) });
                    _cells.Add(new Cell { View = view, RowHandle = row, Column = span.Item1, Bounds = cell.Bounds, TextBounds = cell.CellValueRect });
                }
                y += height + info.RowSeparatorHeight(row);
                var detail = info.DetailView(row);
                if (detail != null) y = ArrangeView(detail, y);
            }
            _views.Add(Tuple.Create(view, new Rectangle(0, top, ClientSize.Width, y - top)));
            return y;
        }

        /// <summary>
        /// All drawing is done here from the laid-out cells: the stub draws no row indicator, group
        /// panel, focus rectangle, detail tabs or scroll bars, and rows past the client height are
        /// laid out but cannot be scrolled to, unlike DevExpress.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var main = MainView as GridView;
            if (main == null) return;
            int bottom = Arrange();
            foreach (var v in _views)
            {
                PaintHeaders(e.Graphics, v.Item1, v.Item2.Top);
                PaintSeparators(e.Graphics, v.Item1);
            }
            foreach (var cell in _cells) PaintCell(e.Graphics, cell);
            if (main.RowCount == 0)
                main.RaiseCustomDrawEmptyForeground(e.Graphics, new Rectangle(0, bottom, ClientSize.Width, Math.Max(0, ClientSize.Height - bottom)));
        }

        private void PaintHeaders(Graphics g, GridView view, int top)
        {
            if (!view.OptionsView.ShowColumnHeaders) return;
            var info = (GridViewInfo)view.GetViewInfo();
            foreach (var span in ColumnSpans(view))
            {
                var r = new Rectangle(span.Item2, top, span.Item3, info.HeaderHeight);
                g.FillRectangle(SystemBrushes.Control, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                if (!span.Item1.OptionsColumn.ShowCaption) continue;
                var caption = span.Item1.Caption ?? "";
                var color = SystemColors.ControlText;
                if (view.OptionsView.AllowHtmlDrawHeaders)
                {
                    // Only the first color tag is used and every other tag is stripped, unlike
                    // DevExpress HTML drawing, which also formats bold, italic and other tags.
                    var m = Regex.Match(caption, "<color=([^>]+)>");
                    if (m.Success) color = ColorTranslator.FromHtml(m.Groups[1].Value);
                    caption = Regex.Replace(caption, "<[^>]+>", "");
                }
                using (var brush = new SolidBrush(color))
                using (var sf = span.Item1.AppearanceHeader.GetStringFormat())
                    g.DrawString(caption, view.Appearance.HeaderPanel.Font, brush, r, sf);
            }
        }

        private void PaintSeparators(Graphics g, GridView view)
        {
            var info = (GridViewInfo)view.GetViewInfo();
            foreach (var row in _cells.Where(c => c.View == view).GroupBy(c => c.RowHandle))
            {
                int height = info.RowSeparatorHeight(row.Key);
                if (height <= 0) continue;
                using (var brush = new SolidBrush(view.Appearance.RowSeparator.BackColor))
                    g.FillRectangle(brush, 0, row.First().Bounds.Bottom, ClientSize.Width, height);
            }
        }

        private void PaintCell(Graphics g, Cell cell)
        {
            var appearance = cell.View.RaiseRowCellStyle(cell.RowHandle, cell.Column);
            using (var back = new SolidBrush(appearance.BackColor))
                g.FillRectangle(back, cell.Bounds);
            g.DrawRectangle(SystemPens.ControlLight, cell.Bounds.X, cell.Bounds.Y, cell.Bounds.Width - 1, cell.Bounds.Height - 1);
            var buttons = cell.Column.ColumnEdit as RepositoryItemButtonEdit;
            if (buttons != null && buttons.TextEditStyle == TextEditStyles.HideTextEditor && buttons.Buttons.Count > 0)
            {
                var b = buttons.Buttons[0];
                ControlPaint.DrawButton(g, Rectangle.Inflate(cell.Bounds, -1, -1), ButtonState.Normal);
                if (b.Image != null) g.DrawImage(b.Image, cell.Bounds.X + (cell.Bounds.Width - b.Image.Width) / 2, cell.Bounds.Y + (cell.Bounds.Height - b.Image.Height) / 2);
                else TextRenderer.DrawText(g, b.Caption, Font, cell.Bounds, SystemColors.ControlText);
                return;
            }
            using (var fore = new SolidBrush(appearance.ForeColor))
            using (var sf = appearance.GetStringFormat())
                g.DrawString(cell.View.GetRowCellDisplayText(cell.RowHandle, cell.Column), appearance.Font, fore, cell.TextBounds, sf);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            CloseEditor();
            Arrange();
            var cell = _cells.FirstOrDefault(c => c.Bounds.Contains(e.Location));
            var view = cell != null ? cell.View : _views.Where(v => v.Item2.Contains(e.Location)).Select(v => v.Item1).LastOrDefault();
            if (view == null) return;
            FocusedView = view;
            if (cell != null)
            {
                view.FocusedRowHandle = cell.RowHandle;
                view.FocusedColumn = cell.Column;
            }
            view.RaiseMouseDown(e);
            if (e.Button == MouseButtons.Left && cell != null) ShowEditor(cell);
        }

        /// <summary>Opens the in-place editor of a cell after ShowingEditor and CustomRowCellEdit.</summary>
        private void ShowEditor(Cell cell)
        {
            var view = cell.View;
            if (!view.RaiseShowingEditor()) return;
            var item = view.RaiseCustomRowCellEdit(cell.RowHandle, cell.Column) ?? new RepositoryItemTextEdit();
            var button = item as RepositoryItemButtonEdit;
            if (button != null && button.TextEditStyle == TextEditStyles.HideTextEditor)
            {
                // A read-only cell's buttons still work: only ShowingEditor stops them.
                var edit = (ButtonEdit)button.CreateEditor();
                Open(edit, cell);
                if (button.Buttons.Count > 0) button.RaiseButtonClick(edit, button.Buttons[0]);
                return;
            }
            // Read-only cells get no editor here, unlike DevExpress, which opens one that does not
            // accept changes.
            if (item.ReadOnly || cell.Column.OptionsColumn.ReadOnly) return;

            // Editors are plain WinForms controls, and edits only reach CellValueChanging. Nothing
            // is written back to the row or raises CellValueChanged, unlike DevExpress, which
            // posts the value when the editor closes.
            var value = view.GetRowCellValue(cell.RowHandle, cell.Column);
            Action<object> changing = v => view.RaiseCellValueChanging(cell.RowHandle, cell.Column, v);
            Control editor;
            var combo = item as RepositoryItemComboBox;
            var lookUp = item as RepositoryItemLookUpEdit;
            var spin = item as RepositoryItemSpinEdit;
            if (combo != null)
                editor = ChoiceEditor(combo.Items.Select(i => Tuple.Create(i is ImageComboBoxItem ? ((ImageComboBoxItem)i).Value : i, i.ToString())), value, changing);
            else if (lookUp != null)
                editor = ChoiceEditor(((System.Collections.IEnumerable)lookUp.DataSource ?? new object[0]).Cast<object>()
                    .Select(i => Tuple.Create(lookUp.GetMember(i, lookUp.ValueMember), lookUp.GetDisplayText(lookUp.GetMember(i, lookUp.DisplayMember)))), value, changing);
            else if (spin != null)
            {
                // When both limits are 0 the stub uses fixed limits, and it always shows two
                // decimals for float values. DevExpress treats both limits at 0 as no limit.
                var upDown = new NumericUpDown { Minimum = spin.MinValue != 0 || spin.MaxValue != 0 ? spin.MinValue : -1000000, Maximum = spin.MinValue != 0 || spin.MaxValue != 0 ? spin.MaxValue : 1000000, Increment = spin.Increment, DecimalPlaces = spin.IsFloatValue ? 2 : 0 };
                upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, Convert.ToDecimal(value ?? 0)));
                upDown.ValueChanged += (s, e) => changing(upDown.Value);
                editor = upDown;
            }
            else
            {
                var text = new TextBox { Text = Convert.ToString(value) };
                text.TextChanged += (s, e) => changing(text.Text);
                editor = text;
            }
            Open(editor, cell);
        }

        private static ComboBox ChoiceEditor(IEnumerable<Tuple<object, string>> choices, object value, Action<object> changing)
        {
            var list = choices.ToList();
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (var choice in list) combo.Items.Add(choice.Item2);
            combo.SelectedIndex = list.FindIndex(c => Equals(c.Item1, value));
            combo.SelectedIndexChanged += (s, e) => { if (combo.SelectedIndex >= 0) changing(list[combo.SelectedIndex].Item1); };
            return combo;
        }

        private void Open(Control editor, Cell cell)
        {
            cell.View.ActiveEditor = editor;
            editor.Bounds = cell.Bounds;
            editor.Leave += (s, e) => CloseEditor();
            editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) CloseEditor(); };
            Controls.Add(editor);
            editor.Focus();
        }

        /// <summary>
        /// Removes and disposes the editor without saving its value, unlike DevExpress CloseEditor,
        /// which posts the value first. Enter and Escape in Open both come here, so the stub does
        /// not tell committing from cancelling.
        /// </summary>
        public void CloseEditor()
        {
            foreach (var view in ViewCollection.OfType<GridView>().Concat(new[] { MainView as GridView }).Where(v => v != null && v.ActiveEditor != null))
            {
                var editor = view.ActiveEditor;
                view.ActiveEditor = null;
                Controls.Remove(editor);
                editor.Dispose();
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
    }
}
