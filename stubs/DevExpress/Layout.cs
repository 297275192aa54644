// Stand-in for the DevExpress layout control: places each item's control at the item's Location and
// Size inside its groups, with the item's caption above it when TextLocation is Top. Items take
// data bindings for Text and Visibility.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum LayoutType { Horizontal, Vertical }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; private set; }
        public int Right { get; private set; }
        public int Top { get; private set; }
        public int Bottom { get; private set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom, SupportHorzAlignment }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
    public enum AutoSizeModes { AutoSize, ResizeToMinimum, UseMinSizeAndGrow }

    public class BaseLayoutItem : Component, IBindableComponent, ISupportInitialize
    {
        private LayoutVisibility _visibility = LayoutVisibility.Always;
        private string _text;
        private BindingContext _bindingContext;
        private ControlBindingsCollection _dataBindings;

        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public int Height { get { return Size.Height; } }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public bool TextVisible { get; set; } = true;
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2, 2, 2, 2);
        public Utils.Padding Spacing { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public bool AllowHotTrack { get; set; }
        public object Tag { get; set; }
        public LayoutControl Owner { get; internal set; }

        public BaseLayoutItem()
        {
            AppearanceItemCaption.Changed += (s, e) => Refresh();
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value) return;
                _text = value;
                Refresh();
            }
        }

        public LayoutVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility == value) return;
                _visibility = value;
                if (Owner != null) Owner.PerformLayout();
            }
        }

        public BindingContext BindingContext
        {
            get { return _bindingContext ?? (_bindingContext = new BindingContext()); }
            set { _bindingContext = value; }
        }

        public ControlBindingsCollection DataBindings
        {
            get
            {
                if (_dataBindings == null)
                {
                    _dataBindings = new ControlBindingsCollection(this);
                    BindingRefresh.Follow(this);
                }
                return _dataBindings;
            }
        }

        private void Refresh()
        {
            if (Owner != null) Owner.Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        public int ImageToTextDistance { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; }
        public bool TrimClientAreaToControl { get; set; } = true;
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutGroupItemCollection : List<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items) { base.AddRange(items); }
    }

    public class OptionsItemText { public int TextToControlDistance { get; set; } }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Padding = new Utils.Padding(0, 0, 0, 0);
        }

        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
        public LayoutType DefaultLayoutType { get; set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public bool GroupBordersVisible { get; set; } = true;
    }

    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }

    public class LayoutOptionsView
    {
        public AutoSizeModes AutoSizeInLayoutControl { get; set; }
        public bool ShareLookAndFeelWithChildren { get; set; }
        public bool UseDefaultDragAndDropRendering { get; set; }
    }

    public class LayoutControl : Control, ISupportInitialize
    {
        private readonly List<Tuple<LayoutControlItem, Rectangle>> _captions = new List<Tuple<LayoutControlItem, Rectangle>>();

        public LayoutControl()
        {
            DoubleBuffered = true;
        }

        /// <summary>Kept for the layout control itself: the controls it holds keep their own text colour, as the suite's editors do.</summary>
        public override Color ForeColor
        {
            get { return SystemColors.ControlText; }
            set { }
        }

        public bool AllowCustomization { get; set; }
        public LayoutGroupItemCollection HiddenItems { get; } = new LayoutGroupItemCollection();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public LayoutOptionsView OptionsView { get; } = new LayoutOptionsView();
        public LayoutControlGroup Root { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            _captions.Clear();
            foreach (var item in HiddenItems.OfType<LayoutControlItem>())
            {
                item.Owner = this;
                if (item.Control != null) item.Control.Visible = false;
            }
            if (Root != null) Place(Root, Point.Empty, true);
            Invalidate();
        }

        private void Place(BaseLayoutItem item, Point origin, bool visible)
        {
            item.Owner = this;
            // Only Never hides an item in this stub, so OnlyInCustomization items still show,
            // whereas DevExpress shows those only while the layout is being customized.
            visible = visible && item.Visibility != LayoutVisibility.Never;
            var bounds = new Rectangle(origin.X + item.Location.X, origin.Y + item.Location.Y, item.Size.Width, item.Size.Height);
            var group = item as LayoutControlGroup;
            if (group != null)
            {
                // Children are placed at offsets from the group's own position with no frame,
                // caption or padding added, even when GroupBordersVisible is true; DevExpress
                // draws the group's border and caption in that case.
                foreach (var child in group.Items) Place(child, bounds.Location, visible);
                return;
            }
            var controlItem = item as LayoutControlItem;
            if (controlItem == null || controlItem.Control == null) return;

            var client = new Rectangle(bounds.X + item.Padding.Left, bounds.Y + item.Padding.Top,
                bounds.Width - item.Padding.Left - item.Padding.Right, bounds.Height - item.Padding.Top - item.Padding.Bottom);
            // Only a caption at Top gets room and is painted in this stub; for Default or Left,
            // which DevExpress draws beside the control, no caption appears and the control takes
            // the whole client area.
            if (item.TextVisible && item.TextLocation == Locations.Top && item.TextSize.Height > 0)
            {
                var caption = new Rectangle(client.X, client.Y, client.Width, item.TextSize.Height);
                if (visible) _captions.Add(Tuple.Create(controlItem, caption));
                int offset = item.TextSize.Height + controlItem.TextToControlDistance;
                client = new Rectangle(client.X, client.Y + offset, client.Width, client.Height - offset);
            }
            var control = controlItem.Control;
            control.Visible = visible;
            control.SetBounds(client.X, client.Y, client.Width, Math.Min(client.Height, control.Height));
            if (controlItem.ControlAlignment == ContentAlignment.MiddleCenter && control.Width < client.Width)
                control.Left = client.X + (client.Width - control.Width) / 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var caption in _captions)
            {
                var app = caption.Item1.AppearanceItemCaption;
                using (var brush = new SolidBrush(app.ForeColor == Color.Empty ? SystemColors.ControlText : app.ForeColor))
                using (var sf = app.GetStringFormat())
                {
                    if (!app.Options.UseTextOptions) sf.Alignment = StringAlignment.Near;
                    e.Graphics.DrawString(caption.Item1.Text, app.Font, brush, caption.Item2, sf);
                }
            }
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
