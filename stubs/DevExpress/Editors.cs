// Stand-in for the DevExpress WinForms editors: real WinForms controls holding the members that
// OrderEntryControls calls. An editor's Properties is the repository item registered for its
// EditorTypeName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form { }

    public class XtraUserControl : UserControl
    {
        /// <summary>
        /// Every control's LookAndFeel here is the shared UserLookAndFeel.Default, so a skin set
        /// through one control changes it for all of them; DevExpress gives each control its own
        /// look-and-feel object.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            BindingRefresh.Follow(this);
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public BorderStyles ButtonStyle { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public string ToolTip { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }

        /// <summary>
        /// Mono disables the other windows of a modal dialog through Enabled, where .NET asks the
        /// window system; this hides that change from bindings, which would write it into their source.
        /// </summary>
        public new event EventHandler EnabledChanged { add { } remove { } }

        /// <summary>The text is display-only: hidden from bindings, so that none writes it back into its source.</summary>
        public new event EventHandler TextChanged { add { } remove { } }

        /// <summary>
        /// Only BackColor and ForeColor are copied from Appearance, and AppearanceDisabled and
        /// AppearanceHovered are never read. The font and the disabled and hovered appearances
        /// therefore have no effect here, unlike DevExpress, which draws the button with them.
        /// </summary>
        private void ApplyAppearance()
        {
            if (Appearance.BackColor != Color.Empty) BackColor = Appearance.BackColor;
            if (Appearance.ForeColor != Color.Empty) ForeColor = Appearance.ForeColor;
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            BindingRefresh.Follow(this);
            Appearance.Changed += (s, e) =>
            {
                Font = Appearance.Font;
                if (Appearance.ForeColor != Color.Empty) ForeColor = Appearance.ForeColor;
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// AutoSizeMode is stored but never used for sizing in this stub, unlike DevExpress, where
        /// it decides how the label grows to fit its text.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get; set; }

        /// <summary>The text is display-only: hidden from bindings, so that none writes it back into its source.</summary>
        public new event EventHandler TextChanged { add { } remove { } }

        /// <summary>Mono's Label drops a line that its height does not fit; this draws it clipped, as the suite's label does.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            using (var sf = Appearance.GetStringFormat())
                e.Graphics.DrawString(Text, Font, brush, ClientRectangle, sf);
        }
    }

    /// <summary>Base of the editors: EditValue with EditValueChanged, and the registered repository item as Properties.</summary>
    public class BaseEdit : Control
    {
        private RepositoryItem _properties;
        private object _editValue;

        public BaseEdit()
        {
            BindingRefresh.Follow(this);
            AttachProperties(EditorRegistrationInfo.Default.Editors[EditorTypeName].CreateRepositoryItem());
        }

        public virtual string EditorTypeName { get { return "TextEdit"; } }

        /// <summary>
        /// Mono disables the other windows of a modal dialog through Enabled, where .NET asks the
        /// window system; this hides that change from bindings, which would write it into their source.
        /// </summary>
        public new event EventHandler EnabledChanged { add { } remove { } }

        public RepositoryItem Properties { get { return _properties; } }

        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                OnEditValueChanged();
            }
        }

        /// <summary>Makes the given repository item this editor's Properties, as an in-place editor shares its column's item.</summary>
        internal void AttachProperties(RepositoryItem item)
        {
            if (_properties != null) _properties.OwnerEdit = null;
            _properties = item;
            item.OwnerEdit = this;
            RefreshProperties();
        }

        protected internal virtual void RefreshProperties() { RefreshText(); }

        protected virtual void RefreshText() { }

        protected virtual void OnEditValueChanged()
        {
            RefreshText();
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>A text box; typed text goes through OnMaskBox_ValueChanging as it is typed (a spin edit's on Enter or on leaving).</summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit()
        {
            MaskBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            MaskBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CommitText(); };
            MaskBox.Leave += (s, e) => CommitText();
            MaskBox.TextChanged += (s, e) => { if (CommitsWhileTyping) CommitText(); };
            Controls.Add(MaskBox);
            Size = new Size(100, 20);
            RefreshProperties();
        }

        public TextBox MaskBox { get; private set; }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        public override string Text { get { return MaskBox.Text; } set { MaskBox.Text = value; } }

        protected internal override void RefreshProperties()
        {
            if (MaskBox == null) return;
            MaskBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            MaskBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            base.RefreshProperties();
        }

        protected override void RefreshText()
        {
            if (MaskBox != null && !MaskBox.Focused)
                MaskBox.Text = EditValue == null ? Properties.NullText ?? "" : Properties.DisplayFormat.GetDisplayText(EditValue);
        }

        protected virtual bool CommitsWhileTyping { get { return true; } }

        public void CommitText()
        {
            if (MaskBox.ReadOnly || MaskBox.Text == Properties.DisplayFormat.GetDisplayText(EditValue)) return;
            // NewValue is the box's text as a string, so a spin edit's EditValue becomes a string
            // that Value then converts; a DevExpress SpinEdit holds a decimal.
            OnMaskBox_ValueChanging(MaskBox, new ChangingEventArgs(EditValue, MaskBox.Text));
            var shown = Properties.DisplayFormat.GetDisplayText(EditValue);
            if (MaskBox.Text != shown) MaskBox.Text = shown;
        }

        protected virtual void OnMaskBox_ValueChanging(object sender, ChangingEventArgs e)
        {
            if (!e.Cancel) EditValue = e.NewValue;
        }
    }

    /// <summary>A text edit with the buttons of Properties.Buttons; a click raises the item's ButtonClick with this editor as sender.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, Margin = Padding.Empty, WrapContents = false };

        public ButtonEdit()
        {
            Controls.Add(_buttonPanel);
            RefreshProperties();
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected internal override void RefreshProperties()
        {
            if (_buttonPanel != null && Properties is RepositoryItemButtonEdit)
            {
                _buttonPanel.Controls.Clear();
                foreach (var b in Properties.Buttons.Where(b => b.Visible))
                {
                    var btn = new Button { Text = b.Image == null ? b.Caption : "", Image = b.Image, Width = 20, Height = 18, Margin = Padding.Empty, Enabled = b.Enabled, Tag = b };
                    var eb = b;
                    btn.Click += (s, e) => Properties.RaiseButtonClick(this, eb);
                    _buttonPanel.Controls.Add(btn);
                }
            }
            base.RefreshProperties();
        }

        /// <summary>
        /// Each call builds a fresh view info over the button panel that can report only button
        /// bounds, while DevExpress returns the editor's own view info.
        /// </summary>
        public BaseEditViewInfo GetViewInfo() { return new ButtonEditViewInfo(_buttonPanel); }
    }

    /// <summary>A text box with up and down: arrow keys or the buttons call OnSpin, which steps Value by Increment within MinValue and MaxValue.</summary>
    public class SpinEdit : TextEdit
    {
        public SpinEdit()
        {
            var buttons = new Panel { Dock = DockStyle.Right, Width = 14 };
            var up = new Button { Text = "\u25B2", Dock = DockStyle.Top, Height = 10, Font = new Font(Font.FontFamily, 4) };
            var down = new Button { Text = "\u25BC", Dock = DockStyle.Fill, Font = new Font(Font.FontFamily, 4) };
            up.Click += (s, e) => OnSpin(new SpinEventArgs(true));
            down.Click += (s, e) => OnSpin(new SpinEventArgs(false));
            MaskBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { OnSpin(new SpinEventArgs(e.KeyCode == Keys.Up)); e.Handled = true; }
            };
            buttons.Controls.Add(down);
            buttons.Controls.Add(up);
            Controls.Add(buttons);
        }

        public override string EditorTypeName { get { return "SpinEdit"; } }

        protected override bool CommitsWhileTyping { get { return false; } }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        protected virtual void OnSpin(SpinEventArgs e)
        {
            if (e.Handled || Properties.ReadOnly) return;
            decimal value = Value + (e.IsSpinUp ? Properties.Increment : -Properties.Increment);
            if (Properties.MinValue != 0 || Properties.MaxValue != 0)
                value = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, value));
            Value = value;
            MaskBox.Text = Properties.DisplayFormat.GetDisplayText(EditValue);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseValueChanged(this);
        }
    }

    /// <summary>A drop-down over Properties.DataSource showing DisplayMember; EditValue is the chosen item's ValueMember.</summary>
    public class LookUpEdit : BaseEdit
    {
        private readonly ComboBox _combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private bool _filling;
        private IBindingList _list;
        private readonly List<object> _items = new List<object>();

        public LookUpEdit()
        {
            Controls.Add(_combo);
            Size = new Size(100, 21);
            _combo.SelectedIndexChanged += (s, e) =>
            {
                if (!_filling && _combo.SelectedIndex >= 0)
                    EditValue = Properties.GetMember(_items[_combo.SelectedIndex], Properties.ValueMember);
            };
            RefreshProperties();
        }

        public override string EditorTypeName { get { return "LookUpEdit"; } }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        public override string Text { get { return _combo.Text; } set { } }

        /// <summary>The items of the data source the drop-down shows.</summary>
        public IList<object> Items { get { return _items; } }

        protected internal override void RefreshProperties()
        {
            if (_combo == null || !(base.Properties is RepositoryItemLookUpEdit)) return;
            if (_list != Properties.DataSource)
            {
                if (_list != null) _list.ListChanged -= OnListChanged;
                _list = Properties.DataSource as IBindingList;
                if (_list != null) _list.ListChanged += OnListChanged;
            }
            _filling = true;
            _combo.BeginUpdate();
            _combo.Items.Clear();
            _items.Clear();
            var list = Properties.DataSource as IEnumerable;
            if (list != null)
                foreach (var item in list)
                {
                    _items.Add(item);
                    _combo.Items.Add(Properties.GetDisplayText(Properties.GetMember(item, Properties.DisplayMember)));
                }
            _combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            _combo.EndUpdate();
            _filling = false;
            RefreshText();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e) { RefreshProperties(); }

        protected override void RefreshText()
        {
            if (_combo == null) return;
            _filling = true;
            int index = -1;
            for (int i = 0; i < _items.Count; i++)
                if (Equals(Properties.GetMember(_items[i], Properties.ValueMember), EditValue)) index = i;
            if (_combo.SelectedIndex != index) _combo.SelectedIndex = index;
            _filling = false;
        }
    }

    /// <summary>A date picker; DateTime raises DateTimeChanged.</summary>
    public class DateEdit : BaseEdit
    {
        private readonly DateTimePicker _picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };

        public DateEdit()
        {
            Controls.Add(_picker);
            Size = new Size(100, 20);
            _picker.ValueChanged += (s, e) => EditValue = _picker.Value;
            RefreshProperties();
        }

        public override string EditorTypeName { get { return "DateEdit"; } }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public event EventHandler DateTimeChanged;

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected internal override void RefreshProperties()
        {
            if (_picker == null || !(base.Properties is RepositoryItemDateEdit)) return;
            _picker.MinDate = Properties.MinValue < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : Properties.MinValue.Date;
            base.RefreshProperties();
        }

        protected override void RefreshText()
        {
            if (_picker == null) return;
            _picker.Format = DateTimePickerFormat.Custom;
            _picker.CustomFormat = string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? "MM/dd/yyyy" : Properties.DisplayFormat.FormatString;
            // A null or non-date EditValue, or one before MinDate, leaves the picker showing its
            // last date, whereas DevExpress shows an empty box for a null value.
            if (EditValue is DateTime && (DateTime)EditValue >= _picker.MinDate) _picker.Value = (DateTime)EditValue;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (DateTimeChanged != null) DateTimeChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>A check box; Properties.Caption is its text.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox _box = new CheckBox { Dock = DockStyle.Fill };

        public CheckEdit()
        {
            Controls.Add(_box);
            Size = new Size(100, 19);
            _box.CheckedChanged += (s, e) => Checked = _box.Checked;
            RefreshProperties();
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        protected internal override void RefreshProperties()
        {
            if (_box != null && base.Properties is RepositoryItemCheckEdit) _box.Text = Properties.Caption;
            base.RefreshProperties();
        }

        protected override void RefreshText()
        {
            if (_box != null) _box.Checked = Checked;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo { }

    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        private readonly Control _buttons;

        public ButtonEditViewInfo(Control buttons) { _buttons = buttons; }

        public EditorButtonObjectInfoArgs ButtonInfoByButton(EditorButton button)
        {
            var btn = _buttons.Controls.Cast<Control>().FirstOrDefault(c => c.Tag == button);
            if (btn == null) return null;
            var bounds = btn.Bounds;
            bounds.Offset(_buttons.Location);
            return new EditorButtonObjectInfoArgs { Bounds = bounds };
        }
    }

    public class BaseSpinEditViewInfo : ButtonEditViewInfo
    {
        public BaseSpinEditViewInfo(Control buttons) : base(buttons) { }
    }

    public class EditorButtonObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter { }
    public class ButtonEditPainter : BaseEditPainter { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class ErrorInfo
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, DateTimeAdvancingCaret, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool BeepOnError { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }

        public void Assign(MaskProperties other)
        {
            MaskType = other.MaskType;
            EditMask = other.EditMask;
            BeepOnError = other.BeepOnError;
            UseMaskAsDisplayFormat = other.UseMaskAsDisplayFormat;
        }
    }
}
