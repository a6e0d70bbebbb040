/*
 * Shows one property of the data context in a text box, converting between the stored SI value and
 * a display unit chosen from a combo box, with an optional command button beside it. Property
 * callbacks, data-context changes, the Loaded handler and unit-settings notifications all lead
 * into UpdateBinding. UpdateBinding walks the dotted PropName through type descriptors, reads the
 * unit name and default value from attributes, builds a converter and rebinds TextBox.Text. The
 * converter field and the isNumber flag it sets are then used by the combo, paste, key and
 * default-check handlers. CheckForDefault converts the current text to SI and compares it with the
 * default value to move TextSource between Default and Valid. Edits reach the source on Return,
 * F3, paste, loss of focus, or a Shift-held unit change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.ComponentModel;

namespace Velroren.Production.Engineering.UI.Primitives
{
    [ExcludeFromCodeCoverage]
    [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
    public partial class LabledUnitTextControl : UserControl, IPropertyBindable
    {
        // Dependency Property Definitions
        #region Dependency Properties
        public static readonly DependencyProperty TooltipProperty = DependencyProperty.Register("Tooltip", typeof(string), typeof(LabledUnitTextControl), new PropertyMetadata(null));
        /// <summary>
        /// The dependency properties from here to StringFormat have no change callbacks, so
        /// changing them at run time does not trigger a rebind by itself.
        /// </summary>
        public static readonly DependencyProperty IsUnitComboVisibleProperty = DependencyProperty.Register("IsUnitComboVisible", typeof(bool), typeof(LabledUnitTextControl), new PropertyMetadata(true));
        public static readonly DependencyProperty IsUnitComboReadOnlyProperty = DependencyProperty.Register("IsUnitComboReadOnly", typeof(bool), typeof(LabledUnitTextControl), new PropertyMetadata(false));
        /// <summary>
        /// When set, UpdateBinding uses this object as the binding converter instead of building an
        /// OceanUnitConverter, and CheckForDefaultInternal converts through its ConvertToSI. It has
        /// no callback, so a new value only takes effect on the next UpdateBinding.
        /// </summary>
        public static readonly DependencyProperty CustomUnitConverterProperty = DependencyProperty.Register("CustomUnitConverter", typeof(ICustomUnitConverter), typeof(LabledUnitTextControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ListWidthProperty = DependencyProperty.Register("ListWidth", typeof(double), typeof(LabledUnitTextControl), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty TextWidthProperty = DependencyProperty.Register("TextWidth", typeof(double), typeof(LabledUnitTextControl), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(LabledUnitTextControl), new PropertyMetadata(null));
        public static readonly DependencyProperty AutomationProperty =
            DependencyProperty.Register("Automation", typeof(object), typeof(LabledUnitTextControl));
        public static readonly DependencyProperty EditBoxAutomationProperty =
           DependencyProperty.Register("EditBoxAutomation", typeof(object), typeof(LabledUnitTextControl));
        public static readonly DependencyProperty UnitBoxAutomationProperty =
          DependencyProperty.Register("UnitBoxAutomation", typeof(object), typeof(LabledUnitTextControl));
        /// <summary>
        /// Maps a selected value to a property path. OnPropertyChanged uses it to turn
        /// PropNamesSelectedValue into PropName, and falls back to the value's ToString when the
        /// map is null or has no matching key.
        /// </summary>
        public static readonly DependencyProperty PropNamesMapCollectionProperty =
            DependencyProperty.Register("PropNamesMapCollection", typeof(Dictionary<object, string>), typeof(LabledUnitTextControl));
        public static readonly DependencyProperty PropNamesCollectionProperty =
           DependencyProperty.Register("PropNamesCollection", typeof(IEnumerable), typeof(LabledUnitTextControl));
        public static readonly DependencyProperty PropNamesCollectionEnumTypeProperty =
        DependencyProperty.Register("PropNamesCollectionEnumType", typeof(Type), typeof(LabledUnitTextControl));
        /// <summary>
        /// Changing this value is handled twice: OnPropertyChanged first rewrites PropName, then
        /// base.OnPropertyChanged runs this callback, which clears the display symbol and cached
        /// default and rebinds.
        /// </summary>
        public static readonly DependencyProperty PropNamesSelectedValueProperty =
            DependencyProperty.Register("PropNamesSelectedValue", typeof(object), typeof(LabledUnitTextControl), new UIPropertyMetadata(null, PropNamesSelectedValueChanged));
        /// <summary>
        /// Command, CommandParameter and ButtonContent are pushed into the template's button. A
        /// null Command collapses the button and its column.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(LabledUnitTextControl), new UIPropertyMetadata(null, OnCommandChanged));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(LabledUnitTextControl), new UIPropertyMetadata(null, OnCommandParameterChanged));

        public static readonly DependencyProperty ButtonContentProperty =
            DependencyProperty.Register("ButtonContent", typeof(string), typeof(LabledUnitTextControl), new UIPropertyMetadata(string.Empty, OnButtonContentChanged));

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(LabledUnitTextControl), new PropertyMetadata(null));

        public static readonly DependencyProperty EmptyLabelProperty =
        DependencyProperty.Register("EmptyLabel", typeof(bool), typeof(LabledUnitTextControl), new PropertyMetadata(false));

        /// <summary>
        /// Dotted property path resolved against the DataContext, or against the ViewModel property
        /// of a ViewModelGridItem wrapper. It is matched case-insensitively, segment by segment.
        /// </summary>
        public static readonly DependencyProperty PropNameProperty =
            DependencyProperty.Register("PropName", typeof(string), typeof(LabledUnitTextControl), new PropertyMetadata(string.Empty, OnPropNameChanged));

        /// <summary>
        /// When this is blank, UpdateBinding takes the unit name from the property's
        /// UnitMeasurementAttribute and writes it back here as a local value.
        /// </summary>
        public static readonly DependencyProperty UnitMeasurementProperty =
            DependencyProperty.Register("UnitMeasurement", typeof(string), typeof(LabledUnitTextControl), new PropertyMetadata(string.Empty, OnUnitMeasurementChanged));

        /// <summary>
        /// Toggling read-only rebinds, because the binding mode (OneWay or TwoWay) is fixed when
        /// the binding is created.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(LabledUnitTextControl), new PropertyMetadata(OnIsReadOnlyChanged));

        public static readonly DependencyProperty ShowAsTextProperty =
            DependencyProperty.Register("ShowAsText", typeof(bool), typeof(LabledUnitTextControl), new PropertyMetadata(false));

        public static readonly DependencyProperty IgnoreShiftKeyProperty =
            DependencyProperty.Register("IgnoreShiftKey", typeof(bool), typeof(LabledUnitTextControl), new PropertyMetadata(false));

        /// <summary>
        /// Default marks a value equal to the default; Calculated also keeps the text's font style
        /// when focus is lost. CheckForDefaultInternal and OnIsCalculatedPropertyChanged are the
        /// code-behind writers.
        /// </summary>
        public static readonly DependencyProperty TextSourceProperty =
            DependencyProperty.Register("TextSource", typeof(ValueStatus), typeof(LabledUnitTextControl), new PropertyMetadata(ValueStatus.Default));

        public static readonly DependencyProperty MappedValueProperty =
            DependencyProperty.Register("MappedValue", typeof(double), typeof(LabledUnitTextControl), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty IsMappedValueProperty =
            DependencyProperty.Register("IsMappedValue", typeof(bool), typeof(LabledUnitTextControl), new PropertyMetadata(false));

        public static readonly DependencyProperty DisplayMappedDataProperty =
            DependencyProperty.Register("DisplayMappedData", typeof(bool), typeof(LabledUnitTextControl), new PropertyMetadata(false));

        public static readonly DependencyProperty ValueWidthProperty =
            DependencyProperty.Register("ValueWidth", typeof(double), typeof(LabledUnitTextControl), new PropertyMetadata(85.0));

        /// <summary>
        /// NaN means "no explicit default", and CheckForDefaultInternal then compares against the
        /// value read from the property's DefaultValueAttribute. A change re-runs the default check
        /// immediately.
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty =
            DependencyProperty.Register("DefaultValue", typeof(double), typeof(LabledUnitTextControl),
                new PropertyMetadata(double.NaN, OnDefaultValueChanged));

        /// <summary>
        /// Setting this rewrites TextSource directly. False gives Valid rather than Default, which
        /// a later default check may turn back into Default.
        /// </summary>
        public static readonly DependencyProperty IsCalculatedProperty =
            DependencyProperty.Register("IsCalculated", typeof(bool), typeof(LabledUnitTextControl),
                new FrameworkPropertyMetadata(OnIsCalculatedPropertyChanged) { DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged } );
        /// <summary>
        /// Static, so one assignment applies to every instance. When it is null, each lookup falls
        /// back to the application resource.
        /// </summary>
        public static string DimensionlessString { get; set; }

        /// <summary>
        /// Application.FindResource throws when the key is missing, so without DimensionlessString
        /// the resource must exist.
        /// </summary>
        private string GetDimensionlessString()
        {
            if (DimensionlessString != null)
                return DimensionlessString;
            else
                return (string)Application.Current.FindResource("DIMENSIONLESSUNIT");
        }

        /// <summary>
        /// Any change raises IsDisplaySymbolChanged. Only a non-blank new value triggers a rebind,
        /// so clearing the symbol alone keeps the current binding.
        /// </summary>
        public static readonly DependencyProperty DisplaySymbolProperty =
            DependencyProperty.Register("DisplaySymbol", typeof(string), typeof(LabledUnitTextControl), new PropertyMetadata(OnDisplaySymbolChanged));

        public event DependencyPropertyChangedEventHandler IsDisplaySymbolChanged;

        /// <summary>
        /// When set, its result replaces the converter's symbol list, both for deciding whether the
        /// unit is hidden and for filling the combo.
        /// </summary>
        public static readonly DependencyProperty UnitSymbolsGetterProperty =
            DependencyProperty.Register("UnitSymbolsGetter", typeof(Func<IEnumerable<string>>), typeof(LabledUnitTextControl), new PropertyMetadata(null));

        /// <summary>
        /// Used only while the unit combo is shown. NaN makes the unit column star-sized, any other
        /// value gives it a fixed pixel width.
        /// </summary>
        public static readonly DependencyProperty UnitWidthProperty =
            DependencyProperty.Register("UnitWidth", typeof(double), typeof(LabledUnitTextControl), new PropertyMetadata(double.NaN));
        #endregion

        #region Connected Elements
        /// <summary>
        /// These template parts are found by name on every access, so they depend on the applied
        /// control template. The members that use them null-check the text box, combo and button.
        /// </summary>
        internal SelectAllOnFocusTextBox UnitBox
        {
            get { return (SelectAllOnFocusTextBox)Template.FindName("textBox", this); }
        }
        private ComboBox UnitCombo
        {
            get { return (ComboBox)Template.FindName("unitCombo", this); }
        }

        private Button UnitButton
        {
            get { return (Button)Template.FindName("unitButton", this); }
        }

        private ColumnDefinition buttonColumn
        {
            get { return (ColumnDefinition)Template.FindName("buttonColumn", this); }
        }

        private ColumnDefinition unitColumn
        {
            get { return (ColumnDefinition)Template.FindName("unitColumn", this); }
        }
        #endregion

        #region CLR Properties
        public double ValueWidth
        {
            get { return (double)GetValue(ValueWidthProperty); }
            set { SetValue(ValueWidthProperty, value); }
        }

        /// <summary>
        /// The converter chosen by the last full UpdateBinding, shared with
        /// CheckForDefaultInternal, PopulateSymbolCombo and UnitCombo_DropDownClosed. It stays null
        /// until a rebind gets past the Shift check.
        /// </summary>
        ICustomUnitConverter converter = null;
        public ICustomUnitConverter CustomUnitConverter
        {
            get { return (ICustomUnitConverter)GetValue(CustomUnitConverterProperty); }
            set { SetValue(CustomUnitConverterProperty, value); }
        }

        public object Automation
        {
            get { return GetValue(AutomationProperty); }
            set { SetValue(AutomationProperty, value); }
        }
        public object EditBoxAutomation
        {
            get { return GetValue(EditBoxAutomationProperty); }
            set { SetValue(EditBoxAutomationProperty, value); }
        }
        public object UnitBoxAutomation
        {
            get { return GetValue(UnitBoxAutomationProperty); }
            set { SetValue(UnitBoxAutomationProperty, value); }
        }

        public Dictionary<object, string> PropNamesMapCollection
        {
            get { return (Dictionary<object, string>)GetValue(PropNamesMapCollectionProperty); }
            set { SetValue(PropNamesMapCollectionProperty, value); }
        }
        public IEnumerable PropNamesCollection
        {
            get { return (IEnumerable)GetValue(PropNamesCollectionProperty); }
            set { SetValue(PropNamesCollectionProperty, value); }
        }
        public Type PropNamesCollectionEnumType
        {
            get { return (Type)GetValue(PropNamesCollectionEnumTypeProperty); }
            set { SetValue(PropNamesCollectionEnumTypeProperty, value); }
        }
        public object PropNamesSelectedValue
        {
            get { return GetValue(PropNamesSelectedValueProperty); }
            set { SetValue(PropNamesSelectedValueProperty, value); }
        }

        /// <summary>
        /// Joins the box text and the combo text. Example: text "12.5" with combo "m" gives "12.5
        /// m". Blank text gives an empty string and the unit is left out as well.
        /// </summary>
        public string ValueAsText
        {
            get
            {
                string result = string.Empty;
                string unitText = string.Empty;
                if (UnitBox != null && !string.IsNullOrWhiteSpace(UnitBox.Text))
                {
                    result = (UnitBox.Text);
                }

                if (!string.IsNullOrWhiteSpace(result) && UnitCombo != null && !string.IsNullOrWhiteSpace(UnitCombo.Text))
                {
                    unitText = UnitCombo.Text;
                }

                if (!string.IsNullOrWhiteSpace(unitText))
                {
                    result = string.Format("{0} {1}", result, unitText);
                }

                return result;
            }
        }

        /// <summary>
        /// Raised from UnitBox_TextChanged with the inner text box as sender, before the default
        /// check runs.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> OnTextChanged;

        public string DisplaySymbol
        {
            get { return (string)GetValue(DisplaySymbolProperty); }
            set { SetValue(DisplaySymbolProperty, value); }
        }

        public string PropName
        {
            get { return (string)GetValue(PropNameProperty); }
            set { SetValue(PropNameProperty, value); }
        }

        public string UnitMeasurement
        {
            get { return (string)GetValue(UnitMeasurementProperty); }
            set { SetValue(UnitMeasurementProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public bool ShowAsText
        {
            get { return (bool)GetValue(ShowAsTextProperty); }
            set { SetValue(ShowAsTextProperty, value); }
        }

        public bool IgnoreShiftKey
        {
            get { return (bool)GetValue(IgnoreShiftKeyProperty); }
            set { SetValue(IgnoreShiftKeyProperty, value); }
        }

        public bool DisplayMappedData
        {
            get { return (bool)GetValue(DisplayMappedDataProperty); }
            set { SetValue(DisplayMappedDataProperty, value); }
        }

        public double TextWidth
        {
            get { return (double)GetValue(TextWidthProperty); }
            set { SetValue(TextWidthProperty, value); }
        }

        public double ListWidth
        {
            get { return (double)GetValue(ListWidthProperty); }
            set { SetValue(ListWidthProperty, value); }
        }

        public ValueStatus TextSource
        {
            get { return (ValueStatus)GetValue(TextSourceProperty); }
            set { SetValue(TextSourceProperty, value); }
        }

        public double MappedValue
        {
            get { return (double)GetValue(MappedValueProperty); }
            set { SetValue(MappedValueProperty, value); }
        }

        public bool IsMappedValue
        {
            get { return (bool)GetValue(IsMappedValueProperty); }
            set { SetValue(IsMappedValueProperty, value); }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public bool EmptyLabel
        {
            get { return (bool)GetValue(EmptyLabelProperty); }
            set { SetValue(EmptyLabelProperty, value); }
        }

        public string Tooltip
        {
            get { return (string)GetValue(TooltipProperty); }
            set { SetValue(TooltipProperty, value); }
        }

        /// <summary>
        /// Falls back to Label when no Tooltip is set.
        /// </summary>
        public string ActualTooltip
        {
            get { return Tooltip ?? Label; }
        }

        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public string ButtonContent
        {
            get { return (string)GetValue(ButtonContentProperty); }
            set { SetValue(ButtonContentProperty, value); }
        }

        /// <summary>
        /// Cached from the property's DefaultValueAttribute. Once a value is parsed it is kept
        /// across rebinds until PropNamesSelectedValueChanged resets it to NaN.
        /// </summary>
        double defaultValueFromAttribute = double.NaN;
        public double DefaultValue
        {
            get { return (double)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        public bool IsCalculated
        {
            get { return (bool)GetValue(IsCalculatedProperty); }
            set { SetValue(IsCalculatedProperty, value); }
        }

        public bool IsUnitComboVisible
        {
            get { return (bool)GetValue(IsUnitComboVisibleProperty); }
            set { SetValue(IsUnitComboVisibleProperty, value); }
        }

        public bool IsUnitComboReadOnly
        {
            get { return (bool)GetValue(IsUnitComboReadOnlyProperty); }
            set { SetValue(IsUnitComboReadOnlyProperty, value); }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Loaded can fire again after the control re-enters the visual tree. This flag makes the
        /// event hooks below run once only.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// Kept so ResetListening can remove and re-add this same listener on later loads instead
        /// of adding new ones.
        /// </summary>
        WeakEventListener<UnitSettingsEventArgs> unitSettingsListener;
        IUnitServiceSettings unitSettings;
        /// <summary>
        /// The control itself takes no focus or tab stop, so keyboard focus lands on the inner text
        /// box. SetBindableFocus moves focus there explicitly.
        /// </summary>
        public LabledUnitTextControl()
        {
            InitializeComponent();
            Focusable = false;
            IsTabStop = false;
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(LabledUnitTextControl_DataContextChanged);
            this.Unloaded += new RoutedEventHandler(LabledUnitTextControl_Unloaded);
            // This is a local value set after InitializeComponent, so a Margin given where the
            // control is used still replaces it.
            Margin = new Thickness(0, 1, 0, 0);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new LabledUnitTextControlAutomationPeer(this);
        }

        /// <summary>
        /// Loaded rebinds through UpdateBinding, so clearing here only holds while the control is
        /// out of the tree.
        /// </summary>
        private void LabledUnitTextControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unhook the value binding
            TextBox tb = UnitBox;
            if (tb != null) BindingOperations.ClearBinding(tb, TextBox.TextProperty);
        }

        public Func<IEnumerable<string>> UnitSymbolsGetter
        {
            get { return (Func<IEnumerable<string>>)GetValue(UnitSymbolsGetterProperty); }
            set { SetValue(UnitSymbolsGetterProperty, value); }
        }

        /// <summary>
        /// Returns early while the combo holds mouse capture, so focusing the text box does not
        /// disturb a click on the unit list. It also selects the text so typing replaces the value.
        /// </summary>
        public void SetBindableFocus()
        {
            if (UnitCombo != null && UnitCombo.IsMouseCaptured) return;

            TextBox tb = UnitBox;
            if (tb != null && !tb.IsFocused)
            {
                tb.Focus();
                tb.SelectAll();
            }
        }

        /// <summary>
        /// Rebinds with the current path and unit, for example after the source object's attributes
        /// or descriptors have changed.
        /// </summary>
        public void Refresh()
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
                UpdateBinding(PropName, UnitMeasurement);
        }

        public double UnitWidth
        {
            get { return (double)GetValue(UnitWidthProperty); }

            set { SetValue(UnitWidthProperty, value); }
        }

        /// <summary>
        /// isNumber is reset by every UpdateBinding and set only when the bound property is not a
        /// string. It gates paste filtering, key filtering and the default check. textValueChanged
        /// is set by key presses and cleared on lost focus.
        /// </summary>
        private bool isNumber = false;
        private bool isUnitHidden = false;
        private bool textValueChanged = false;

        /// <summary>
        /// With Shift held, UpdateBinding keeps the existing binding, and a unit change writes the
        /// shown text to the source instead of redisplaying. Example: with text "10" and Shift
        /// held, switching units stores 10 in the new unit. Without Shift, the stored value is
        /// shown converted into the new unit.
        /// </summary>
        private bool IsShiftKeyDown
        {
            get
            {
                if (IgnoreShiftKey)
                    return false;

                return (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            }
        }

        /// <summary>
        /// Hiding collapses the combo and shrinks its column to auto size. Showing it restores the
        /// star or fixed width from UnitWidth.
        /// </summary>
        private bool IsUnitHidden
        {
            get { return isUnitHidden; }
            set
            {
                isUnitHidden = value;
                var cmbox = UnitCombo;
                if (cmbox != null)
                    cmbox.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
                if (value)
                    unitColumn.Width = new GridLength(1, GridUnitType.Auto);
                else
                    unitColumn.Width = DataHelper.IsNaN(UnitWidth) ? new GridLength(1, GridUnitType.Star) : new GridLength(UnitWidth);
            }
        }

        /// <summary>
        /// The check on IsKeyboardFocused skips cases where focus moved only within the box.
        /// Calculated values keep whatever font style the template gives them.
        /// </summary>
        void UnitBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null && !tb.IsKeyboardFocused)
            {
                if (TextSource != ValueStatus.Calculated)
                {
                    tb.FontStyle = FontStyles.Normal;
                }
            }
        }

        void UnitBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (OnTextChanged != null)
            {
                OnTextChanged(sender, e);
            }

            // Runs after each text change, so TextSource follows the text as it is typed or
            // rebound.
            CheckForDefault();
        }

        /// <summary>
        /// Setting DisplaySymbol below runs OnDisplaySymbolChanged, which rebinds unless Shift is
        /// held. The binding expression fetched next is therefore the new binding normally, or the
        /// old one while Shift is down.
        /// </summary>
        void UnitCombo_DropDownClosed(object sender, EventArgs e)
        {
            if (UnitCombo.SelectedItem != null)
            {
                string newVal = UnitCombo.SelectedItem.ToString();
                // Nothing happens when the same unit is picked again.
                if (this.converter.DisplaySymbol != newVal)
                {
                    this.converter.DisplaySymbol = newVal;
                    this.DisplaySymbol = newVal;
                    var be = UnitBox.GetBindingExpression(TextBox.TextProperty);
                    if (be == null)
                        return;

                    // UpdateSource parses the visible text in the newly chosen unit and stores it.
                    // UpdateTarget re-reads the source and shows it in that unit.
                    if (IsShiftKeyDown)
                        be.UpdateSource();
                    else
                        be.UpdateTarget();
                }
            }

            // Focus returns to the text box even when no item is selected.
            UnitBox.Focus();
        }

        /// <summary>
        /// A new data context means new property descriptors and attributes, so the binding is
        /// rebuilt outside the designer.
        /// </summary>
        void LabledUnitTextControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = sender as LabledUnitTextControl;
            if (c != null && !DesignerProperties.GetIsInDesignMode(c))
            {
                c.UpdateBinding(c.PropName, c.UnitMeasurement);
            }
        }

        /// <summary>
        /// Only numeric properties are filtered; text properties paste normally. Example: pasting
        /// "abc" is cancelled outright, while pasting "3.5" replaces the whole box text rather than
        /// inserting at the caret.
        /// </summary>
        void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (!isNumber)
                return;

            bool isText = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true);
            if (!isText)
                return;

            //Don't allow invalid input
            string text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            
            // double.TryParse here uses the current culture and fails on null, so a null clipboard
            // string is rejected at this point too.
            bool obtainedValue = double.TryParse(text, out double enteredValue);
            if (!obtainedValue)
            {
                e.CancelCommand();
                return;
            }


            if (string.IsNullOrEmpty(text)) return;
            UnitBox.Text = text;
            UnitBox.CaretIndex = text.Length;
            // The built-in paste is cancelled because the text has already been placed, so it is
            // not inserted a second time.
            e.CancelCommand();

            ForceUpdateOfSource(UnitBox); // Must have this or will lose changes that we promise to take if we skip over handler for Return in this function
        }

        /// <summary>
        /// The default check here sees the text before this keystroke is applied;
        /// UnitBox_TextChanged repeats it afterwards.
        /// </summary>
        void LabledUnitTextControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            CheckForDefault();

            if (!isNumber)
                return;

            //this is to handle copy and paste
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                return;

            var tb = UnitBox;
            string newText = tb.Text;
            // Utilities.CharacterHandled receives the current text, key and caret position, and a
            // true result swallows the key. textValueChanged is set even when the key is
            // swallowed.
            e.Handled = Utilities.CharacterHandled(newText, e.Key, tb.CaretIndex);
            textValueChanged = true;
        }

        /// <summary>
        /// Return and F3 commit the text at once rather than waiting for lost focus. The key is
        /// marked handled only when a binding existed to update.
        /// </summary>
        void UnitBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.F3)
            {
                if (ForceUpdateOfSource(sender as TextBox))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// A null selection is looked up as an empty string. Example: with a map containing key 1
        /// mapped to "Rate1", selecting 1 sets PropName to "Rate1". An unmapped selection uses its
        /// own ToString as the path.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == PropNamesMapCollectionProperty || e.Property == PropNamesSelectedValueProperty)
            {
                object selected = PropNamesSelectedValue ?? string.Empty;
                string mappedName = (PropNamesMapCollection != null && PropNamesMapCollection.ContainsKey(selected))
                    ? PropNamesMapCollection[selected]
                    : selected.ToString();
                // SetCurrentValue changes PropName without replacing a binding that may be set on
                // it.
                SetCurrentValue(PropNameProperty, mappedName);
                System.Windows.Data.Binding unitBinding = BindingOperations.GetBinding(this, UnitMeasurementProperty);
                // When UnitMeasurement is not bound, null is passed so UpdateBinding reads the new
                // property's attribute. Otherwise the unit written back for the previous property
                // would stick.
                UpdateBinding(PropName, unitBinding == null ? null : UnitMeasurement);
            }

            // base.OnPropertyChanged is where WPF runs the property's change callback, so
            // PropNamesSelectedValueChanged sees the PropName set above.
            base.OnPropertyChanged(e);
        }

        void CheckForDefault()
        {
            CheckForDefaultInternal();
        }

        /// <summary>
        /// Parses with NumberStyles.Any in the current culture; unparseable text leaves TextSource
        /// unchanged. Example: with a default of 0, text converting to 0 SI gives Default, and
        /// typing 5 turns Default into Valid. A Calculated value changes only when it matches the
        /// default.
        /// </summary>
        void CheckForDefaultInternal()
        {
            if (!isNumber)
                return;

            if (double.TryParse(UnitBox.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out double textValue))
            {
                string measurement = UnitMeasurement;
                // For this measurement the Tag must hold a BackPressureCompletionModel, whose
                // SlopeN drives the conversion. Any other Tag leaves the value unconverted.
                if (measurement == "BackPressureEquation")
                {
                    var bpc = this.Tag as BackPressureCompletionModel;
                    if (bpc != null)
                    {
                        textValue = UnitsHelper.ConvertBackPressureConstantFromFieldToSI(textValue, bpc.SlopeN);
                    }
                }
                else
                {
                    // Uses the explicit DisplaySymbol if set. Otherwise it uses the custom
                    // converter's default symbol, or the active symbol of the current UI unit
                    // system for this measurement.
                    string symbol = (CustomUnitConverter != null) ? (string.IsNullOrWhiteSpace(DisplaySymbol) ? CustomUnitConverter.DefaultDisplaySymbol : DisplaySymbol) :
                    (string.IsNullOrWhiteSpace(DisplaySymbol) ? UnitsHelper.GetCurrentOrDefaultUISystemActiveSymbol(UnitMeasurement) : DisplaySymbol);
                    if (!string.IsNullOrWhiteSpace(measurement) && !string.IsNullOrWhiteSpace(symbol))
                    {
                        if (CustomUnitConverter != null)
                            textValue = CustomUnitConverter.ConvertToSI(textValue, symbol);
                        else if ((converter != null) && converter.GetSymbols().Contains(symbol))
                            textValue = UnitConverterProvider.ConvertCustomToSI(measurement, symbol).Convert(textValue);
                    }
                }

                // An explicit DefaultValue wins over the attribute default. When both are NaN the
                // comparison is against NaN.
                if (DataHelper.AlmostEqual(!double.IsNaN(DefaultValue) ? DefaultValue : this.defaultValueFromAttribute, textValue, 4))
                {
                    TextSource = ValueStatus.Default;
                }
                else if (TextSource == ValueStatus.Default)
                {
                    TextSource = ValueStatus.Valid;
                }
            }
        }

        /// <summary>
        /// Skipped in the designer, including the event. UnitSettingsChanged clears the symbol and
        /// then rebinds itself, since clearing alone does not rebind here.
        /// </summary>
        private static void OnDisplaySymbolChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null && !DesignerProperties.GetIsInDesignMode(c))
            {
                if (c.IsDisplaySymbolChanged != null)
                    c.IsDisplaySymbolChanged(c, e);

                if (!string.IsNullOrWhiteSpace(c.DisplaySymbol))
                    c.UpdateBinding(c.PropName, c.UnitMeasurement);
            }
        }

        /// <summary>
        /// e.OldValue is read into newProp and e.NewValue into oldProp. A rebind happens only when
        /// the e.NewValue path equals the current PropName and both values are non-blank, so the
        /// first assignment from blank waits for Loaded or a data-context change.
        /// </summary>
        private static void OnPropNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null && !DesignerProperties.GetIsInDesignMode(c))
            {
                string curProp = c.PropName;
                string newProp = e.OldValue as string;
                string oldProp = e.NewValue as string;

                if (!string.IsNullOrWhiteSpace(oldProp) && oldProp == curProp && !string.IsNullOrWhiteSpace(newProp))
                {
                    c.UpdateBinding(oldProp, c.UnitMeasurement);
                }
            }
        }

        private static void OnUnitMeasurementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null && !DesignerProperties.GetIsInDesignMode(c))
            {
                c.UpdateBinding(c.PropName, c.UnitMeasurement);
            }
        }

        /// <summary>
        /// A null new value is passed on as an empty string, so the button shows no content.
        /// </summary>
        private static void OnButtonContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null)
            {
                string val = String.Empty;
                if (e.NewValue != null)
                    val = (string)e.NewValue;

                c.UpdateButtonContent(val);
            }
        }

        private static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null)
            {
                c.UpdateCommandParameter(e.NewValue);
            }
        }

        /// <summary>
        /// Clearing DisplaySymbol does not rebind by itself, because the symbol is now blank.
        /// Resetting the cached default lets the new property's DefaultValueAttribute be read by
        /// the rebind that follows.
        /// </summary>
        private static void PropNamesSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null)
            {
                c.DisplaySymbol = null;
                c.defaultValueFromAttribute = double.NaN;
                c.UpdateBinding(c.PropName, c.UnitMeasurement);
                c.CheckForDefault();
            }
        }

        private static void OnIsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null && !DesignerProperties.GetIsInDesignMode(c))
            {
                c.UpdateBinding(c.PropName, c.UnitMeasurement);
            }
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null)
            {
                ICommand cmd = null;
                // A value that is not an ICommand is treated as null, which hides the button.
                if (e.NewValue != null && e.NewValue is ICommand)
                {
                    cmd = (ICommand)e.NewValue;
                }

                c.UpdateCommand(cmd);
            }
        }

        private static void OnIsCalculatedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null)
            {
                bool newVal = (bool)e.NewValue;
                c.TextSource = newVal ? ValueStatus.Calculated : ValueStatus.Valid;
            }
        }

        private static void OnDefaultValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledUnitTextControl c = d as LabledUnitTextControl;
            if (c != null)
            {
                c.CheckForDefault();
            }
        }

        void UpdateASync(Action method, DispatcherPriority priority)
        {
            if (ViewModel.CurrentDispatcher != null)
                ViewModel.CurrentDispatcher.BeginInvoke(method, priority, null);
            else
                method();
        }

        /// <summary>
        /// Handlers are hooked only on the first load, and the pasting handler is registered
        /// through DataObject.
        /// </summary>
        void LabledUnitTextControl_Loaded(object sender, RoutedEventArgs e)
        {
            // don't change properties during design-time
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            if (!_loaded)
            {
                // Prevent some system keys from also acting on the drop down
                UnitBox.PreviewKeyDown += LabledUnitTextControl_PreviewKeyDown;
                UnitBox.KeyDown += UnitBox_KeyDown;
                UnitBox.LostKeyboardFocus += UnitBox_LostKeyboardFocus;
                UnitCombo.DropDownClosed += UnitCombo_DropDownClosed;
                DataObject.AddPastingHandler(UnitBox, OnPaste);
                UpdateButtonContent(this.ButtonContent);
                UpdateCommand(this.Command);
                UpdateCommandParameter(this.CommandParameter);
                UnitButton.Visibility = (Command == null) ? Visibility.Collapsed : Visibility.Visible;
                _loaded = true;
            }
            var textBox = UnitBox;
            if (textBox != null)
            {
                // TextChanged is detached while rebinding, so the text pushed in by the new
                // binding does not raise OnTextChanged. Removing before adding also keeps repeated
                // loads from attaching it twice.
                textBox.TextChanged -= new TextChangedEventHandler(UnitBox_TextChanged);
                UpdateBinding(this.PropName, UnitMeasurement);
                textBox.TextChanged += new TextChangedEventHandler(UnitBox_TextChanged);

                ResetListening();
            }
        }


        /// <summary>
        /// On later loads the same service and listener are reused, removed first and then added,
        /// so one control never holds two registrations. The first call fetches the service from
        /// ServiceDirectory.
        /// </summary>
        void ResetListening()
        {            
            if (this.unitSettings != null && this.unitSettingsListener != null)
            {
                UnitServiceSettingsEventManager.RemoveListener(this.unitSettings, this.unitSettingsListener);
                UnitServiceSettingsEventManager.AddListener(this.unitSettings, this.unitSettingsListener);
            }
            else
            {
                this.unitSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
                this.unitSettingsListener = new WeakEventListener<UnitSettingsEventArgs>(this.UnitSettingsChanged);
                UnitServiceSettingsEventManager.AddListener(this.unitSettings, this.unitSettingsListener);
            }
        }

        /// <summary>
        /// Drops the per-control unit choice so the rebind picks the newly active unit system's
        /// symbol.
        /// </summary>
        private void UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            this.DisplaySymbol = null;
            this.UpdateBinding(this.PropName, this.UnitMeasurement);
        }

        /// <summary>
        /// Clearing isNumber first means any early return leaves numeric key, paste and default
        /// handling off. Returns early when the path, text box, button or data context is missing.
        /// </summary>
        void UpdateBinding(string propName, string unitMeasurement)
        {
            isNumber = false;
            if (string.IsNullOrWhiteSpace(propName))
                return;
            TextBox valBox= UnitBox;
            if (valBox == null)
                return;
            Button btn = UnitButton;
            if (btn == null)
                return;

            object dataOrig = this.DataContext;
            // The button is refreshed even when there is no data context to bind to.
            UpdateButtonContent(this.ButtonContent);
            UpdateCommand(this.Command);
            UpdateCommandParameter(this.CommandParameter);

            if (dataOrig == null)
                return;
            var data = dataOrig;
            // A ViewModelGridItem wrapper is unwrapped through its ViewModel property, read by
            // reflection, so the path resolves against the wrapped view model.
            if (dataOrig.GetType().IsGenericType && dataOrig.GetType().GetGenericTypeDefinition() == typeof(ViewModelGridItem<>))
            {
                data = dataOrig.GetType().GetProperty("ViewModel").GetValue(dataOrig, null);
            }

            // Starts from the instance's descriptors, which include any custom type descriptor,
            // then adds type-level properties that are missing by name.
            PropertyDescriptorCollection lastDescriptors = TypeDescriptor.GetProperties(data);
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(data.GetType()))
            {
                if (lastDescriptors.Find(pd.Name, false) == null)
                    lastDescriptors.Add(pd);
            }

            PropertyDescriptor pros = null;
            // Each segment except the last moves into the child properties of the one found,
            // matched ignoring case. Example: "Well.Depth" finds Well, then looks up Depth among
            // Well's children. pros ends as the descriptor of the last segment.
            string[] props = propName.Split('.');
            for (int i = 0; i < props.Length; i++)
            {
                string prop = props[i];
                pros = lastDescriptors.Find(prop, true);
                if (i < props.Length - 1)
                {
                    if (pros != null)
                        lastDescriptors = pros.GetChildProperties();
                }
                else
                {
                    propName = prop;
                }
            }

            if (pros == null) return;

            // Any non-string type counts as numeric here, so the numeric key and paste filters
            // apply to it.
            if (pros.PropertyType != typeof(string))
                isNumber = true;

            string val = unitMeasurement;

            // An explicit unit name always beats the attribute. The loop stops once both a unit
            // name and a parsed default are known.
            foreach (Attribute a in pros.Attributes)
            {
                if (a is UnitMeasurementAttribute)
                {
                    if (string.IsNullOrWhiteSpace(val))
                        val = ((UnitMeasurementAttribute)a).UnitMeasurementName;
                }
                else if ((a is System.ComponentModel.DefaultValueAttribute) && double.IsNaN(this.defaultValueFromAttribute))
                {
                    var o = ((System.ComponentModel.DefaultValueAttribute)a).Value;
                    if (o != null)
                    {
                        double number;
                        // The attribute value goes through ToString and is parsed in the current
                        // culture; non-numeric defaults are ignored.
                        bool ok = double.TryParse(o.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out number);
                        if (ok)
                            this.defaultValueFromAttribute = number;
                    }
                }

                if (!string.IsNullOrWhiteSpace(val) && !double.IsNaN(this.defaultValueFromAttribute))
                {
                    break;
                }
            }

            this.IsMappedValue = false;
            // While Shift is held the existing binding and converter are kept, so the text can be
            // written to the source in the newly chosen unit.
            if (!IsShiftKeyDown)
            {
                var b = new System.Windows.Data.Binding(string.Join(".", props));
                b.Source = data;
                
                string dimlessString = GetDimensionlessString();
                // Case-insensitive match of the unit name against the dimensionless name; a blank
                // on either side means not dimensionless.
                bool isDimensionLess = !string.IsNullOrWhiteSpace(dimlessString) && !string.IsNullOrWhiteSpace(val)
                    ? val.ToLower() == dimlessString.ToLower() : false;
                // Writing UnitMeasurement runs OnUnitMeasurementChanged, which makes a nested
                // UpdateBinding call before this one finishes. That nested pass finds the name
                // already equal and does not write it again.
                if (UnitMeasurement != val)
                    UnitMeasurement = val;

                bool textOnly = ShowAsText;
                // The unit is hidden for plain-text display, for a missing unit name, or for
                // dimensionless values.
                IsUnitHidden = textOnly || string.IsNullOrWhiteSpace(val) || isDimensionLess;

                IList<string> symbols;
                if (CustomUnitConverter != null)
                {
                    converter = CustomUnitConverter;
                    b.Converter = converter as IValueConverter;
                    // The custom converter is reused across rebinds, so its display symbol is
                    // cleared here and re-applied below only when valid.
                    CustomUnitConverter.DisplaySymbol = null;
                }
                else
                {
                    // The built-in path builds a fresh OceanUnitConverter for the unit name on
                    // each rebind, using StringFormat when one is set.
                    converter = (StringFormat == null)
            ? new OceanUnitConverter(val)
            : new OceanUnitConverter(val, StringFormat);
                    b.Converter = converter as IValueConverter;
                }
                symbols = UnitSymbolsGetter?.Invoke().ToList() ?? converter.GetSymbols();
                // The back-pressure conversion gets the control's Tag as its converter parameter,
                // matching the Tag check in CheckForDefaultInternal.
                if (val == "BackPressureEquation")
                    b.ConverterParameter = this.Tag;

                converter.ValueHasSymbol = textOnly;

                // An empty list, or a single blank symbol, means there is no unit to choose.
                // Example: a list of one blank symbol hides the unit and forces ValueHasSymbol to
                // true.
                if (symbols.Count == 0 || (symbols.Count == 1 && symbols[0].Trim() == string.Empty))
                {
                    IsUnitHidden = true;
                    converter.ValueHasSymbol = textOnly = true;
                }

                // A DisplaySymbol that is not among the converter's symbols is ignored, and the
                // converter keeps its own choice.
                if (!string.IsNullOrWhiteSpace(DisplaySymbol) && symbols.Contains(DisplaySymbol))
                {
                    converter.DisplaySymbol = DisplaySymbol;
                }

                b.ValidatesOnDataErrors = true;
                if (!IsUnitHidden)
                    PopulateSymbolCombo();

                // LostFocus means typing does not write on every keystroke. Return, F3, paste and
                // the lost-focus handler push the value explicitly.
                b.Mode = IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
                b.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
                // The old binding is cleared before the new one is set on the text box.
                BindingOperations.ClearBinding(valBox, TextBox.TextProperty);

                valBox.SetBinding(TextBox.TextProperty, b);
            }

            // Runs on the Shift path too, so TextSource is still re-evaluated when no rebind
            // happened.
            CheckForDefault();
        }

        /// <summary>
        /// Refilled from scratch on each rebind. It selects DisplaySymbol when present, otherwise
        /// the first symbol, and leaves the combo empty when there is no converter.
        /// </summary>
        void PopulateSymbolCombo()
        { 
            if (this.UnitCombo != null)
            { 
                this.UnitCombo.Items.Clear();
                if (this.converter != null)
                { 
                    var symbols = this.UnitSymbolsGetter?.Invoke().ToList() ?? this.converter.GetSymbols();
                    foreach (var symbol in symbols)
                    { 
                        this.UnitCombo.Items.Add(symbol);
                    }

                    if (this.UnitCombo.Items.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(this.DisplaySymbol) && this.UnitCombo.Items.IndexOf(this.DisplaySymbol) > -1)
                        { 
                            this.UnitCombo.SelectedIndex = this.UnitCombo.Items.IndexOf(this.DisplaySymbol);
                        }
                        else
                        { 
                            this.UnitCombo.SelectedIndex = 0;
                        }
                    }
                }
            }
        }

        void UpdateButtonContent(string newVal)
        {
            if (UnitButton != null)
            { 
                UnitButton.Content = newVal;
            }
        }

        /// <summary>
        /// The "Button" SharedSizeGroup keeps button columns the same width across controls inside
        /// a shared-size scope. Without a command the column shrinks to zero and leaves the group.
        /// </summary>
        void UpdateCommand(ICommand newVal)
        {
            if (UnitButton != null)
            {
                UnitButton.Command = newVal;
                if (newVal == null)
                {
                    UnitButton.Visibility = Visibility.Collapsed;
                    buttonColumn.Width = new GridLength(0, GridUnitType.Pixel);
                    buttonColumn.SharedSizeGroup = null;
                }
                else
                {
                    UnitButton.Visibility = Visibility.Visible;
                    buttonColumn.Width = new GridLength(1, GridUnitType.Auto);
                    buttonColumn.SharedSizeGroup = "Button";
                }
            }
        }

        void UpdateCommandParameter(object newVal)
        {
            if (UnitButton != null)
            { 
                UnitButton.CommandParameter = newVal;
            }
        }

        /// <summary>
        /// Returns true only when the text box had a binding to push, which callers use to decide
        /// whether a key was handled.
        /// </summary>
        static bool ForceUpdateOfSource(TextBox textBox)
        {
            if (textBox != null)
            {
                var be = textBox.GetBindingExpression(TextBox.TextProperty);
                if (be != null)
                {
                    be.UpdateSource();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Commits only when a key went through PreviewKeyDown since the last commit, then clears
        /// the flag so the next lost focus does nothing.
        /// </summary>
        void LabledUnitTextControl_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (!textValueChanged)
                return;
            var box = UnitBox;
            box?.ForceUpdate();
            textValueChanged = false;
        }
        #endregion
    }

}
