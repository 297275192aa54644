// Stand-in for the DevExpress editor repository items, editor registration and editor argument
// types: stored settings and the events that OrderEntryControls handles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ok, Plus, Minus, Redo, Undo, Delete, Search, Clear, Separator, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown, Combo, Ellipsis }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum EditValueChangedFiringMode { Default, Buffered }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Enabled = true;
            Visible = true;
            Caption = kind == ButtonPredefines.Combo ? "\u25BC" : "...";
        }

        /// <summary>
        /// In this stub, width, isLeft, imageLocation, shortcut, appearance, toolTip, superTip and
        /// enableImageTransparency are dropped, and kind only picks the default caption; DevExpress
        /// stores each of these on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency) : this(kind)
        {
            Caption = caption;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            Tag = tag;
        }

        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var b in buttons)
            {
                b.Index = Count;
                Add(b);
            }
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) : this(oldValue, newValue, false) { }

        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : base(cancel)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
        public bool IsSpinUp { get; private set; }
        public bool Handled { get; set; }
    }

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, caption, 20) { }

        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption, width) { }

        public LookUpColumnInfo(string fieldName, string caption, int width)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            Visible = true;
        }

        /// <summary>
        /// The alignment argument is ignored here, while DevExpress keeps it as the column's
        /// Alignment.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
        }

        /// <summary>
        /// sortOrder and allowSort are ignored in this stub, unlike DevExpress, where they set the
        /// column's SortOrder and AllowSort.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment)
        {
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }

        public void AddRange(LookUpColumnInfo[] columns) { base.AddRange(columns); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value)
        {
            Description = description;
            Value = value;
        }

        public string Description { get; set; }
        public object Value { get; set; }

        public override string ToString() { return Description; }
    }

    public class ComboBoxItemCollection : List<object>
    {
        public void AddRange(object[] items) { base.AddRange(items); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings. Changes reach the editor that owns it once no update is pending.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int _updateLock;
        private bool _readOnly;
        private string _nullText;

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnPropertiesChanged(); } }
        public string NullText { get { return _nullText; } set { _nullText = value; OnPropertiesChanged(); } }

        public virtual string EditorTypeName { get { return "TextEdit"; } }

        /// <summary>The editor showing this item, standalone or in place in a grid.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public void BeginUpdate() { _updateLock++; }

        public void EndUpdate()
        {
            if (_updateLock > 0) _updateLock--;
            OnPropertiesChanged();
        }

        public void CancelUpdate()
        {
            if (_updateLock > 0) _updateLock--;
        }

        public virtual void Assign(RepositoryItem item)
        {
            BeginUpdate();
            DisplayFormat.Assign(item.DisplayFormat);
            EditFormat.Assign(item.EditFormat);
            ReadOnly = item.ReadOnly;
            NullText = item.NullText;
            EndUpdate();
        }

        public BaseEdit CreateEditor()
        {
            var edit = (BaseEdit)Activator.CreateInstance(DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName].EditorType);
            edit.AttachProperties(this);
            return edit;
        }

        protected internal void OnPropertiesChanged()
        {
            if (_updateLock == 0 && OwnerEdit != null) OwnerEdit.RefreshProperties();
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public string EditMask { get { return Mask.EditMask; } set { Mask.EditMask = value; } }
        public virtual TextEditStyles TextEditStyle { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemTextEdit;
            if (source != null) Mask.Assign(source.Mask);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            if (ButtonClick != null) ButtonClick(sender, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public decimal Increment { get; set; } = 1m;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public bool IsFloatValue { get; set; } = true;
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public event EventHandler ValueChanged;

        internal void RaiseValueChanged(object sender)
        {
            if (ValueChanged != null) ValueChanged(sender, EventArgs.Empty);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemSpinEdit;
            if (source == null) return;
            Increment = source.Increment;
            MinValue = source.MinValue;
            MaxValue = source.MaxValue;
            IsFloatValue = source.IsFloatValue;
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _displayMember;
        private int _dropDownRows = 7;

        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value; OnPropertiesChanged(); } }
        public string ValueMember { get; set; }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public int DropDownRows { get { return _dropDownRows; } set { _dropDownRows = value; OnPropertiesChanged(); } }
        public bool PopupSizeable { get; set; } = true;
        public BestFitMode BestFitMode { get; set; }
        public Size PopupFormMinSize { get; set; }

        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>A member of a list item by name; the item itself when no member is named.</summary>
        public object GetMember(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member)) return item;
            var pd = TypeDescriptor.GetProperties(item).Find(member, false);
            return pd == null ? null : pd.GetValue(item);
        }

        /// <summary>The text for a value: the display format, then CustomDisplayText.</summary>
        public string GetDisplayText(object value)
        {
            var e = new CustomDisplayTextEventArgs(value, value == null ? NullText ?? "" : DisplayFormat.GetDisplayText(value));
            if (CustomDisplayText != null) CustomDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        private DateTime _minValue;

        public override string EditorTypeName { get { return "DateEdit"; } }
        public DateTime MinValue { get { return _minValue; } set { _minValue = value; OnPropertiesChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool ShowToday { get; set; } = true;
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;

        public override string EditorTypeName { get { return "CheckEdit"; } }
        public string Caption { get { return _caption; } set { _caption = value; OnPropertiesChanged(); } }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueGrayed { get; set; }
        public string DisplayValueUnchecked { get; set; }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfo
    {
        /// <summary>
        /// viewInfoType, painter, designTimeVisible and image are ignored in this stub, while
        /// DevExpress keeps them on the class info.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
        }

        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }

        public RepositoryItem CreateRepositoryItem() { return (RepositoryItem)Activator.CreateInstance(PropertiesType); }
    }

    /// <summary>Editors by name; adding a name again replaces its entry.</summary>
    public class EditorClassInfoCollection
    {
        private readonly Dictionary<string, EditorClassInfo> _items = new Dictionary<string, EditorClassInfo>();

        public EditorClassInfo this[string name] { get { lock (_items) return _items[name]; } }

        public void Add(EditorClassInfo info) { lock (_items) _items[info.Name] = info; }
    }

    public class EditorRegistrationInfo
    {
        static EditorRegistrationInfo()
        {
            Default = new EditorRegistrationInfo();
            var editors = Default.Editors;
            editors.Add(new EditorClassInfo("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), null, null, true, null));
            editors.Add(new EditorClassInfo("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), null, null, true, null));
            editors.Add(new EditorClassInfo("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), null, null, true, null));
            // In this stub, CreateEditor on a combo box or image combo box item yields a plain
            // ButtonEdit, whereas DevExpress registers ComboBoxEdit and ImageComboBoxEdit for
            // these names.
            editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ButtonEdit), typeof(RepositoryItemComboBox), null, null, true, null));
            editors.Add(new EditorClassInfo("ImageComboBoxEdit", typeof(ButtonEdit), typeof(RepositoryItemImageComboBox), null, null, true, null));
            editors.Add(new EditorClassInfo("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit), null, null, true, null));
            editors.Add(new EditorClassInfo("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), null, null, true, null));
            editors.Add(new EditorClassInfo("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), null, null, true, null));
        }

        public static EditorRegistrationInfo Default { get; private set; }

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        /// <summary>
        /// The register method name is discarded in this stub, whereas DevExpress keeps it as
        /// RegisterMethodName.
        /// </summary>
        public UserRepositoryItemAttribute(string registerMethodName) { }
    }
}
