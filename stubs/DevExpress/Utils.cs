// Stand-in for the DevExpress WinForms suite (utilities, appearance, popup menu, look and feel):
// only the members that OrderEntryControls calls, on plain WinForms and System.Drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum DefaultBoolean { Default, True, False }
    public enum Locations { Default, Left, Top, Right, Bottom }

    public class KeyShortcut
    {
        /// <summary>
        /// The key is discarded, unlike the real KeyShortcut, which keeps it in its Key property.
        /// </summary>
        public KeyShortcut(Keys key) { }
    }

    public class DXCategoryAttribute : CategoryAttribute
    {
        public DXCategoryAttribute(string category) : base(category) { }
    }

    /// <summary>How a value is turned into text: a format string, through the provider's custom formatter if it has one.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            var custom = Format == null ? null : Format.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
            if (custom != null) return custom.Format(FormatString, value, Format);
            var formattable = value as IFormattable;
            if (formattable != null && FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
                return formattable.ToString(FormatString, Format ?? CultureInfo.CurrentCulture);
            return value.ToString();
        }

        public void Assign(FormatInfo other)
        {
            FormatType = other.FormatType;
            FormatString = other.FormatString;
            Format = other.Format;
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        private Color _backColor = Color.Empty;
        private Color _foreColor = Color.Empty;
        private Font _font;

        public event EventHandler Changed;

        public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; OnChanged(); } }
        public Font Font { get { return _font ?? Control.DefaultFont; } set { _font = value; OnChanged(); } }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public int FontHeight { get { return Font.Height; } }

        public StringFormat GetStringFormat()
        {
            var sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
            sf.FormatFlags |= StringFormatFlags.NoWrap;
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Center: sf.Alignment = StringAlignment.Center; break;
                case HorzAlignment.Far: sf.Alignment = StringAlignment.Far; break;
                default: sf.Alignment = StringAlignment.Near; break;
            }
            return sf;
        }

        public SizeF CalcTextSize(GraphicsCache cache, string text, int width)
        {
            return cache.Graphics.MeasureString(text, Font, width);
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>
    /// Mono's Binding does not follow INotifyPropertyChanged: this re-reads a component's bindings
    /// when their data source raises it for the bound member, as the suite's editors do on .NET,
    /// without writing the value straight back into the source.
    /// </summary>
    internal static class BindingRefresh
    {
        internal static void Follow(IBindableComponent component)
        {
            var followed = new Dictionary<Binding, PropertyChangedEventHandler>();
            component.DataBindings.CollectionChanged += (s, e) =>
            {
                foreach (var gone in followed.Keys.Where(b => !component.DataBindings.Cast<Binding>().Contains(b)).ToList())
                {
                    ((INotifyPropertyChanged)gone.DataSource).PropertyChanged -= followed[gone];
                    followed.Remove(gone);
                }
                foreach (Binding binding in component.DataBindings)
                {
                    var source = binding.DataSource as INotifyPropertyChanged;
                    if (source == null || followed.ContainsKey(binding)) continue;
                    var b = binding;
                    followed[b] = (o, a) =>
                    {
                        if (!string.IsNullOrEmpty(a.PropertyName) && a.PropertyName != b.BindingMemberInfo.BindingField) return;
                        var mode = b.DataSourceUpdateMode;
                        b.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                        try { b.ReadValue(); }
                        finally { b.DataSourceUpdateMode = mode; }
                    };
                    source.PropertyChanged += followed[b];
                }
            };
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }

        public Graphics Graphics { get; private set; }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        /// <summary>
        /// Each call makes a new Font or brush; the real GraphicsCache hands back cached fonts and
        /// brushes and disposes them itself.
        /// </summary>
        public Font GetFont(Font font, FontStyle style) { return new Font(font, style); }

        public Brush GetSolidBrush(Color color) { return new SolidBrush(color); }
    }
}

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager { }

    public class SkinMenuManager : IDXMenuManager
    {
        public SkinMenuManager(UserLookAndFeel lookAndFeel) { LookAndFeel = lookAndFeel; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class DXMenuItem
    {
        private readonly EventHandler _click;

        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            _click = click;
            Enabled = true;
        }

        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; }
        public bool BeginGroup { get; set; }

        internal void OnClick()
        {
            if (_click != null) _click(this, EventArgs.Empty);
        }
    }

    /// <summary>Shows its items as a context menu; choosing one calls the item's handler with the item as sender.</summary>
    public class DXPopupMenu
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        /// <summary>The context menu that a popup menu showed last.</summary>
        public static ContextMenuStrip Shown { get; private set; }

        /// <summary>
        /// The menu manager is ignored and a WinForms ContextMenuStrip is shown in place of a
        /// DevExpress popup. Shown keeps the last strip so that callers can reach its items.
        /// </summary>
        public void Show(IDXMenuManager manager, Control control, Point pt)
        {
            var menu = Shown = new ContextMenuStrip();
            foreach (var item in Items)
            {
                if (item.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                var menuItem = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled, Tag = item };
                var chosen = item;
                menuItem.Click += (s, e) => chosen.OnClick();
                menu.Items.Add(menuItem);
            }
            menu.Show(control, pt);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private string _skinName = "Default";

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public UserLookAndFeel ActiveLookAndFeel { get { return this; } }

        public event EventHandler StyleChanged;

        public string SkinName
        {
            get { return _skinName; }
            set
            {
                if (_skinName == value) return;
                _skinName = value;
                if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
            }
        }
    }
}

namespace DevExpress.Data
{
    public enum CacheRowValuesMode { CacheAll, Disabled }
    public enum ColumnSortOrder { None, Ascending, Descending }

    public class DataController
    {
        public bool CollapseDetailRowsOnReset { get; set; } = true;
    }
}
