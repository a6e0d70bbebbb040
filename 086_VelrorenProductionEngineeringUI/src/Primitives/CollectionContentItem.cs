/*
 * A WPF content item that copies a bound source collection, or the values of an enum type, into an
 * internal observable list exposed read-only as ModifiedCollection, optionally reversed and with
 * enum values wrapped as EnumResource. OnPropertyChanged routes the work: Collection and EnumType
 * changes rebuild the list through UpdateItems, and source change events trigger further rebuilds.
 * Each rebuild or selection change runs UpdateSpecialHandling, which classifies the list as fixed,
 * small or regular and fills the three option names and flags. Option flags and edited display
 * text feed back into SelectedValue. Source events are subscribed on Collection change and Loaded,
 * and removed on Unloaded, on a cleared DataContext or when Collection is replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.UI.Primitives
{
    /// <summary>
    /// A collection of values
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The assumption is that a CollectionContentItem will always have a short life span. It will be removed when the corresponding property is removed."), SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class CollectionContentItem : ValueContentItem, IDisposable
    {
        /// <summary>
        /// Backing list for ModifiedCollection; the read-only wrapper lets consumers observe it but
        /// not change it, and its CollectionChanged event drives UpdateSpecialHandling.
        /// </summary>
        private ObservableCollection<object> _items;
        /// <summary>
        /// Re-entry guard for UpdateItems, set while the list is being refilled.
        /// </summary>
        private bool _updatingItems = false;

        # region AdditionalLabel

        /// <summary>
        /// Identifies the <see cref="AdditionalLabel"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AdditionalLabelProperty =
              DependencyProperty.Register("AdditionalLabel", typeof(string), typeof(CollectionContentItem),
                                          new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the additional label.
        /// </summary>
        /// <value>
        /// The additional label.
        /// </value>
        public string AdditionalLabel {
            get{ return (string)GetValue(AdditionalLabelProperty); }
            set{ SetValue(AdditionalLabelProperty, value); }
        }

        # endregion AdditionalLabel

        # region LabelWidth

        /// <summary>
        /// Identifies the <see cref="LabelWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelWidthProperty =
              DependencyProperty.Register("LabelWidth", typeof( double ), typeof(CollectionContentItem),
                                          new PropertyMetadata(double.NaN));

        /// <summary>
        /// Gets or sets the preferred width of the label.
        /// </summary>
        /// <value>
        /// The label width.
        /// </value>
        public double LabelWidth {
            // Defaults to double.NaN, which WPF layout treats as no explicit size.
            get {return (double)GetValue(LabelWidthProperty);}
            set {SetValue(LabelWidthProperty, value);}
        }

        # endregion LabelWidth

        # region Automation

        /// <summary>
        /// Identifies the <see cref="Automation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutomationProperty =
              DependencyProperty.Register("Automation", typeof(object), typeof(CollectionContentItem),
                                          new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the automation object used by other SBLs
        /// </summary>
        /// <value>
        /// Automation.
        /// </value>
        public object Automation {
            get{ return GetValue(AutomationProperty); }
            set{ SetValue(AutomationProperty, value); }
        }

        # endregion Automation

        #region IsEditable
        /// <summary>
        /// Identifies the <see cref="IsEditable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty =
          DependencyProperty.Register("IsEditable", typeof(bool), typeof(CollectionContentItem),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value indicating whether this instance is editable.
        /// </summary>
        public bool IsEditable
        {
            get => (bool)this.GetValue(CollectionContentItem.IsEditableProperty);
            set => this.SetValue(CollectionContentItem.IsEditableProperty, value);
        }
        #endregion

        # region Collection

        /// <summary>
        /// Identifies the <see cref="Collection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CollectionProperty =
              DependencyProperty.Register("Collection", typeof(IEnumerable), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets the collection to choose from.
        /// </summary>
        /// <value>
        /// The collection.
        /// </value>
        public IEnumerable Collection {
            get{ return (IEnumerable)GetValue(CollectionProperty); }
            set{ SetValue(CollectionProperty,value); }
        }

        #endregion Collection

        # region ModifiedCollection

        /// <summary>
        /// Identifies the <see cref="ModifiedCollection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ModifiedCollectionProperty =
              DependencyProperty.Register("ModifiedCollection", typeof(ReadOnlyObservableCollection<object>),
                                          typeof(CollectionContentItem), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the collection to choose from. It maybe the collection provided into CollectionProperty modified by
        /// rules of this class
        /// </summary>
        /// <value>
        /// The collection.
        /// </value>
        public ReadOnlyObservableCollection<object> ModifiedCollection
        {
            get => (ReadOnlyObservableCollection<object>)this.GetValue(CollectionContentItem.ModifiedCollectionProperty);
            // Only the constructor assigns this, so one wrapper instance lasts for the element's
            // life while the contents of _items change underneath it.
            private set => this.SetValue(CollectionContentItem.ModifiedCollectionProperty, value);
        }

        # endregion ModifiedCollection

        # region SelectedValue

        /// <summary>
        /// Identifies the <see cref="SelectedValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty =
              DependencyProperty.Register("SelectedValue", typeof(object), typeof(CollectionContentItem),
                                          new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the selected value of the collection
        /// </summary>
        /// <value>
        /// The selected value.
        /// </value>
        public object SelectedValue {
            get{ return GetValue(SelectedValueProperty); }
            set{ SetValue(SelectedValueProperty,value); }
        }

        #endregion SelectedValue

        #region SelectedValueDisplayName

        /// <summary>
        /// Identifies the <see cref="SelectedValueDisplayName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedValueDisplayNameProperty =
              DependencyProperty.Register("SelectedValueDisplayName", typeof(string), typeof(CollectionContentItem));

        /// <summary>
        /// Gets the selected value display name.
        /// </summary>
        public string SelectedValueDisplayName
        {
            get => (string)this.GetValue(CollectionContentItem.SelectedValueDisplayNameProperty);
            set => this.SetValue(CollectionContentItem.SelectedValueDisplayNameProperty, value);
        }

        #endregion SelectedValueDisplayName

        # region DisplayMemberPath

        /// <summary>
        /// Identifies the <see cref="DisplayMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayMemberPathProperty =
              DependencyProperty.Register("DisplayMemberPath", typeof(string), typeof(CollectionContentItem),
              new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the display member path.
        /// </summary>
        /// <value>
        /// The display member path.
        /// </value>
        public string DisplayMemberPath
        {
            get => (string)this.GetValue(CollectionContentItem.DisplayMemberPathProperty);
            set => this.SetValue(CollectionContentItem.DisplayMemberPathProperty, value);
        }

        #endregion DisplayMemberPath

        # region SelectedValuePath

        /// <summary>
        /// Identifies the <see cref="SelectedValuePath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedValuePathProperty =
              DependencyProperty.Register("SelectedValuePath", typeof(string), typeof(CollectionContentItem),
              new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the selected value path.
        /// </summary>
        /// <value>
        /// The selected value path.
        /// </value>
        public string SelectedValuePath
        {
            get => (string)this.GetValue(CollectionContentItem.SelectedValuePathProperty);
            set => this.SetValue(CollectionContentItem.SelectedValuePathProperty, value);
        }

        #endregion SelectedValuePath

        #region IsOption0Selected
        /// <summary>
        /// Identifies the <see cref="IsOption0Selected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOption0SelectedProperty =
            DependencyProperty.Register("IsOption0Selected", typeof(bool), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets a value indicating whether the first option is selected.
        /// </summary>
        public bool IsOption0Selected
        {
            get => (bool)this.GetValue(CollectionContentItem.IsOption0SelectedProperty);
            set => this.SetValue(CollectionContentItem.IsOption0SelectedProperty, value);
        }
        #endregion IsOption0Selected

        #region IsOption1Selected
        /// <summary>
        /// Identifies the <see cref="IsOption1Selected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOption1SelectedProperty =
            DependencyProperty.Register("IsOption1Selected", typeof(bool), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets a value indicating whether the second option is selected.
        /// </summary>
        public bool IsOption1Selected
        {
            get => (bool)this.GetValue(CollectionContentItem.IsOption1SelectedProperty);
            set => this.SetValue(CollectionContentItem.IsOption1SelectedProperty, value);
        }
        #endregion IsOption1Selected

        #region IsOption2Selected
        /// <summary>
        /// Identifies the <see cref="IsOption2Selected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOption2SelectedProperty =
            DependencyProperty.Register("IsOption2Selected", typeof(bool), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets a value indicating whether the third option is selected.
        /// </summary>
        public bool IsOption2Selected
        {
            get => (bool)this.GetValue(CollectionContentItem.IsOption2SelectedProperty);
            set => this.SetValue(CollectionContentItem.IsOption2SelectedProperty, value);
        }
        #endregion IsOption2Selected

        # region IsSmallList

        /// <summary>
        /// Identifies the <see cref="IsSmallList"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSmallListProperty = DependencyProperty.Register(
          "IsSmallList", typeof(bool), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets a value indicating whether the containing list contains two or three elements and is not only-displayed list
        /// </summary>
        public bool IsSmallList {
            // Public setter, but UpdateSpecialHandling overwrites it on every pass: true only for
            // a non-fixed list of exactly two items with AllowToggle set.
            get { return (bool)GetValue(IsSmallListProperty); }
            set { SetValue(IsSmallListProperty, value); }
        }

        # endregion IsSmallList

        # region IsThreeItemsRadioButtonList

        /// <summary>
        /// Identifies the <see cref="IsThreeItemsRadioButtonList"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsThreeItemsRadioButtonListProperty = DependencyProperty.Register(
          "IsThreeItemsRadioButtonList", typeof(bool), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets a value indicating whether the containing list contains exact three elements and is not only-displayed list
        /// </summary>
        public bool IsThreeItemsRadioButtonList {
            // Set from outside; a change reruns UpdateSpecialHandling so that IsRegularList is
            // recalculated.
            get { return (bool)GetValue(IsThreeItemsRadioButtonListProperty); }
            set { SetValue(IsThreeItemsRadioButtonListProperty, value); }
        }

        # endregion IsThreeItemsRadioButtonList

        # region IsFixedValueList

        /// <summary>
        /// Identifies the <see cref="IsFixedValueList"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFixedValueListProperty =
              DependencyProperty.Register("IsFixedValueList", typeof(bool), typeof(CollectionContentItem));

        /// <summary>
        ///Gets a value indicating whether the values are finite and don't change, or whether the collection is only one element.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is editable; otherwise, <c>false</c>.
        /// </value>
        public bool IsFixedValueList
        {
          // Computed by UpdateSpecialHandling: true when there is no list, when IsReadOnly is set,
          // or when a non-editable list holds exactly one item equal to SelectedValue.
          get => (bool)this.GetValue(CollectionContentItem.IsFixedValueListProperty);

          private set => this.SetValue(CollectionContentItem.IsFixedValueListProperty, value);
        }

        # endregion IsFixedValueList

        #region IsRegularList
        /// <summary>
        /// Identifies the <see cref="IsRegularList"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsRegularListProperty =
          DependencyProperty.Register("IsRegularList", typeof(bool), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets a value indicating whether is regular (not small/fixed/three list)
        /// </summary>
        public bool IsRegularList
        {
            // True only when IsFixedValueList, IsSmallList and IsThreeItemsRadioButtonList are all
            // false.
            get => (bool)this.GetValue(CollectionContentItem.IsRegularListProperty);
            private set => this.SetValue(CollectionContentItem.IsRegularListProperty, value);
        }

        #endregion

        #region Option 0 DisplayName

        /// <summary>
        /// Identifies the <see cref="Option0DisplayName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty Option0DisplayNameProperty =
              DependencyProperty.Register("Option0DisplayName", typeof(string), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets the display name of 0th option.
        /// </summary>
        public string Option0DisplayName
        {
          // Filled by RadioButtonDisplayNameHandling from item 0 of ModifiedCollection;
          // Option1DisplayName and Option2DisplayName take items 1 and 2 in the same way.
          get => (string)this.GetValue(CollectionContentItem.Option0DisplayNameProperty);

          private set => this.SetValue(CollectionContentItem.Option0DisplayNameProperty, value);
        }

        #endregion Option 0 DisplayName

        #region Option 1 DisplayName

        /// <summary>
        /// Identifies the <see cref="Option1DisplayName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty Option1DisplayNameProperty =
              DependencyProperty.Register("Option1DisplayName", typeof(string), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets the display name of 1st option.
        /// </summary>
        public string Option1DisplayName
        {
            get => (string)this.GetValue(CollectionContentItem.Option1DisplayNameProperty);

            private set => this.SetValue(CollectionContentItem.Option1DisplayNameProperty, value);
        }

        #endregion // Option 1 DisplayName

        #region Option 2 DisplayName

        /// <summary>
        /// Identifies the <see cref="Option2DisplayName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty Option2DisplayNameProperty =
              DependencyProperty.Register("Option2DisplayName", typeof(string), typeof(CollectionContentItem));

        /// <summary>
        /// Gets or sets the display name of 2nd option.
        /// </summary>
        public string Option2DisplayName
        {
          get => (string)this.GetValue(CollectionContentItem.Option2DisplayNameProperty);

          private set => this.SetValue(CollectionContentItem.Option2DisplayNameProperty, value);
        }

        #endregion // Option 2 DisplayName

        #region AllowToggle

        /// <summary>
        /// Required for IsSmallList to become true; an EnumType change sets it to true unless
        /// EnumNotFixedList is set.
        /// </summary>
        public static readonly DependencyProperty AllowToggleProperty =
              DependencyProperty.Register("AllowToggle", typeof(bool), typeof(CollectionContentItem), new PropertyMetadata(false));

        public bool AllowToggle {
            get { return (bool)GetValue(AllowToggleProperty); }
            set { SetValue(AllowToggleProperty, value); }
        }

        #endregion AllowToggle

        #region EnumNotFixedList

        /// <summary>
        /// When true, an EnumType change leaves AllowToggle as it is.
        /// </summary>
        public static readonly DependencyProperty EnumNotFixedListProperty =
              DependencyProperty.Register("EnumNotFixedList", typeof(bool), typeof(CollectionContentItem), new PropertyMetadata(false));

        public bool EnumNotFixedList {
            get { return (bool)GetValue(EnumNotFixedListProperty); }
            set { SetValue(EnumNotFixedListProperty, value); }
        }

        #endregion // EnumNotFixedList

        #region EnumType

        /// <summary>
        /// Setting this rebuilds the list from Enum.GetValues; it also takes precedence over the
        /// collection's runtime type when UpdateItems decides whether to wrap items as
        /// EnumResource.
        /// </summary>
        public static readonly DependencyProperty EnumTypeProperty =
              DependencyProperty.Register("EnumType", typeof(Type), typeof(CollectionContentItem));

        public Type EnumType {
            get { return (Type)GetValue(EnumTypeProperty); }
            set { SetValue(EnumTypeProperty, value); }
        }

        #endregion // EnumType

        #region IsColonHiddenAtEnd

        public static readonly DependencyProperty IsColonHiddenAtEndProperty =
              DependencyProperty.Register("IsColonHiddenAtEnd", typeof(bool), typeof(CollectionContentItem));

        public bool IsColonHiddenAtEnd {
            get { return (bool)GetValue(IsColonHiddenAtEndProperty); }
            set { SetValue(IsColonHiddenAtEndProperty, value); }
        }

        #endregion // IsColonHiddenAtEnd

        #region SelectedValueChanged

        /// <summary>
        /// Occurs when the selected value is changed.
        /// </summary>
        public event DependencyPropertyChangedEventHandler SelectedValueChanged;

        #endregion SelectedValueChanged

        #region IsReverseOrder

        /// <summary>
        /// Applied in UpdateItems, so a change takes effect at the next rebuild rather than
        /// immediately.
        /// </summary>
        public static readonly DependencyProperty IsReverseOrderProperty =
              DependencyProperty.Register("IsReverseOrder", typeof(bool), typeof(CollectionContentItem), new PropertyMetadata(false));

        public bool IsReverseOrder
        {
            get => (bool)this.GetValue(CollectionContentItem.IsReverseOrderProperty);
            set => this.SetValue(CollectionContentItem.IsReverseOrderProperty, value);
        }
        #endregion IsReverseOrder

        #region ValueContextHelpKey
        /// <summary>
        /// Help Key related to selected enum value from collection
        /// </summary>
        public override string ValueContextHelpKey
        {
            get
            {
                // With no selection the help key is empty; otherwise it is the selected value's
                // ToString text, which for an enum is the member name.
                if (this.SelectedValue == null)
                {
                    return string.Empty;
                }
                return this.SelectedValue.ToString();
            }
        }
        #endregion ValueContextHelpKey

        #region Private Methods

        /// <summary>
        /// Remaps radio button dependency properties to related items; constant
        /// </summary>
        private readonly Dictionary<DependencyProperty, int> _radioButtonIndexMap = new Dictionary<DependencyProperty, int>
          {
            { CollectionContentItem.IsOption0SelectedProperty, 0 },
            { CollectionContentItem.IsOption1SelectedProperty, 1 },
            { CollectionContentItem.IsOption2SelectedProperty, 2 }
          };

        /// <summary>
        /// Remaps radio button dependency properties to related items
        /// </summary>
        private readonly Dictionary<DependencyProperty, int> _radioButtonValueMap = new Dictionary<DependencyProperty, int>
          {
            { Option0DisplayNameProperty, 0 },
            { Option1DisplayNameProperty, 1 },
            { Option2DisplayNameProperty, 2 }
          };

        /// <summary>
        /// The items handler is attached before the wrapper is created, and Loaded/Unloaded then
        /// attach and detach the source-collection subscriptions around the element's time in the
        /// visual tree.
        /// </summary>
        public CollectionContentItem()
        {
            this._items = new ObservableCollection<object>();
            this._items.CollectionChanged += this.ItemsOnCollectionChanged;
            this.ModifiedCollection = new ReadOnlyObservableCollection<object>(this._items);
            this.Loaded += this.CollectionContentItem_Loaded;
            this.Unloaded += this.CollectionContentItem_Unloaded;
        }

        /// <summary>
        /// Reports the data context's validation error for the path that SelectedValue is bound to,
        /// whatever propertyName is passed; for example a binding path "Mode" returns
        /// dataContext["Mode"]. It falls back to the base result when there is no IDataErrorInfo
        /// context, no binding or a blank path.
        /// </summary>
        protected override string OnPropertyError(string propertyName)
        {
            var dataContext = this.DataContext as IDataErrorInfo;
            if (dataContext != null)
            {
                var binding = BindingOperations.GetBinding(this, CollectionContentItem.SelectedValueProperty);
                if (binding != null)
                {
                    var path = binding.Path.Path;
                    if (!string.IsNullOrWhiteSpace(path))
                    {
                        return dataContext[path];
                    }
                }
            }
            return base.OnPropertyError(propertyName);
        }

        /// <summary>
        /// Sets Option0DisplayName to Option2DisplayName from items 0 to 2. An index past the end
        /// of the list, or a null item, leaves that option's name unchanged; with two items,
        /// Option2DisplayName keeps its previous value.
        /// </summary>
        private void RadioButtonDisplayNameHandling()
        {
            // Get display names based on value from list
            foreach (var map in _radioButtonValueMap)
            {
                if (ModifiedCollection.Count > map.Value)
                {
                    var value = ModifiedCollection[map.Value];
                    if (value != null)
                    {
                        var displayValue = Utilities.Eval(value, this.DisplayMemberPath);
                        // SetCurrentValue changes the value without replacing any binding on the
                        // option property; the text is the DisplayMemberPath result when a path is
                        // set, otherwise the item's ToString.
                        this.SetCurrentValue(map.Key,
                            !string.IsNullOrWhiteSpace(this.DisplayMemberPath) ? displayValue : value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Writes the item behind a radio option back to SelectedValue when that option's flag
        /// turns true.
        /// </summary>
        private void RadioButtonSelectionHandling(DependencyPropertyChangedEventArgs e)
        {
            // False values are ignored, so clearing one option's flag never clears the selection.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                var index = _radioButtonIndexMap[e.Property];
                if (ModifiedCollection != null && ModifiedCollection.Count > index)
                {
                    var value = ModifiedCollection[index];
                    var valueEnum = value as EnumResource;
                    if (valueEnum != null)
                    {
                        // EnumResource items are unwrapped to their enum Value. The equality
                        // checks skip redundant sets, because UpdateSpecialHandling sets these
                        // flags again after each SelectedValue change.
                        if (!valueEnum.Value.Equals(this.SelectedValue))
                        {
                            this.SelectedValue = valueEnum.Value;
                        }
                    }
                    else if (!value.Equals(this.SelectedValue))
                    {
                        this.SelectedValue = value;
                    }
                }
            }
        }

        /// <summary>
        /// Central dispatcher for this class's property rules; the base handler runs last, after
        /// the class-specific handling.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == CollectionContentItem.SelectedValueProperty)
            {
                // Recomputes classification and option flags before SelectedValueChanged fires, so
                // listeners see updated flags.
                this.UpdateSpecialHandling();
                if (this.SelectedValueChanged != null)
                {
                    this.SelectedValueChanged(this, e);
                }
            }
            else if (e.Property == EnumTypeProperty)
            {
                if (this.EnumNotFixedList == false)
                {
                    this.AllowToggle = true;
                }
                var type = e.NewValue as Type;
                // A null type gives UpdateItems a non-enumerable value, which empties the list.
                this.UpdateItems(type == null ? null : Enum.GetValues(type));
            }
            else if (e.Property == SelectedValueDisplayNameProperty)
            {
                // In editable mode, typed display text is converted to the type of the first item
                // and becomes the selection.
                if (this.IsEditable)
                {
                    if (this.ModifiedCollection != null && this.ModifiedCollection.Count > 0)
                    {
                        object firstItem = this.ModifiedCollection.First();
                        var convertableType = firstItem.GetType();
                        // Only value-type or string lists are converted; enum lists hold
                        // EnumResource objects, a reference type, so typed text is ignored for
                        // them.
                        if (convertableType.IsValueType || convertableType == typeof(string))
                        {
                            try
                            {
                                var isConvertable = true;
                                // Blank or whitespace text counts as no value.
                                var newValue = e.NewValue != null && !string.IsNullOrWhiteSpace(e.NewValue.ToString())
                                  ? e.NewValue
                                  : null;

                                // For int or double lists the text must parse as an
                                // invariant-culture double. If it does not, newValue stays as the
                                // raw text, or null when blank, and is still assigned below; for
                                // example "abc" on an int list becomes SelectedValue "abc".
                                if (convertableType == typeof(int) || convertableType == typeof(double))
                                {
                                    double temp;
                                    isConvertable = newValue != null && double.TryParse(
                                      newValue.ToString(), System.Globalization.NumberStyles.Any,
                                      System.Globalization.CultureInfo.InvariantCulture, out temp);
                                }
                                if (isConvertable)
                                {
                                    // ChangeType converts the raw text using the invariant culture.
                                    // Example: "1.5" on an int list passes the double check, but
                                    // ChangeType to int throws FormatException, which the catch
                                    // logs, leaving SelectedValue unchanged.
                                    newValue = Convert.ChangeType(e.NewValue, convertableType, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                if (newValue != SelectedValue)
                                {
                                    SelectedValue = newValue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Conversion failures are only logged, and SelectedValue keeps its
                                // previous value.
                                NuLogger.Debug(string.Format("EditableCollectionContentItem failed to convert type! {0}", ex.Message));
                            }
                        }
                    }
                }
            }
            else if (_radioButtonIndexMap.ContainsKey(e.Property))
            {
                RadioButtonSelectionHandling(e);
            }
            else if (e.Property == CollectionProperty)
            {
                // The new source is subscribed and copied in before the old one is unsubscribed.
                // Setting Collection to null leaves the current items in place.
                if (e.NewValue != null)
                {
                    if (e.NewValue is INotifyCollectionChanged)
                    {
                        var notifyCollection = (INotifyCollectionChanged)e.NewValue;
                        notifyCollection.CollectionChanged += this.Collection_CollectionChanged;
                    }
                    this.UpdateItems(e.NewValue);
                }
                if (e.OldValue != null && e.OldValue is INotifyCollectionChanged)
                {
                    var notifyCollection = (INotifyCollectionChanged)e.OldValue;
                    notifyCollection.CollectionChanged -= this.Collection_CollectionChanged;
                }
            }
            else if (e.Property == FrameworkElement.DataContextProperty)
            {
                // Once the data context is cleared, the element stops following the source
                // collection until Loaded or a new Collection subscribes again.
                if (e.NewValue == null && this.Collection is INotifyCollectionChanged notifyCollection)
                {
                    notifyCollection.CollectionChanged -= this.Collection_CollectionChanged;
                }
            }
            else if (e.Property == ValueContentItem.IsReadOnlyProperty)
            {
                // IsReadOnly is part of the IsFixedValueList rule.
                this.UpdateSpecialHandling();
            }
            else if (e.Property == IsThreeItemsRadioButtonListProperty)
            {
                this.UpdateSpecialHandling();
            }
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Any change to the source, whatever its kind, rebuilds the whole list from Collection.
        /// </summary>
        private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.UpdateItems(this.Collection);
        }

        private void ItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            this.UpdateSpecialHandling();
        }

        /// <summary>
        /// Detaches both handlers so that an unloaded element no longer follows changes to either
        /// list.
        /// </summary>
        private void CollectionContentItem_Unloaded(object sender, RoutedEventArgs e)
        {
            this._items.CollectionChanged -= this.ItemsOnCollectionChanged;
            if (this.Collection is INotifyCollectionChanged)
            {
                INotifyCollectionChanged notifyCollection = (INotifyCollectionChanged)this.Collection;
                notifyCollection.CollectionChanged -= this.Collection_CollectionChanged;
            }
        }

        private void CollectionContentItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps repeated Loaded events from attaching a handler twice;
            // removing a handler that is not attached does nothing.
            this._items.CollectionChanged -= this.ItemsOnCollectionChanged;
            if (this.Collection is INotifyCollectionChanged)
            {
                INotifyCollectionChanged notifyCollection = (INotifyCollectionChanged)this.Collection;
                notifyCollection.CollectionChanged -= this.Collection_CollectionChanged;
            }
            this._items.CollectionChanged += this.ItemsOnCollectionChanged;
            if (this.Collection is INotifyCollectionChanged)
            {
                INotifyCollectionChanged notifyCollection = (INotifyCollectionChanged)this.Collection;
                notifyCollection.CollectionChanged += this.Collection_CollectionChanged;
            }
        }

        /// <summary>
        /// Derives the list-kind flags, the option names and flags, and the selected display name
        /// from the current list and selection.
        /// </summary>
        private void UpdateSpecialHandling()
        {
            // A snapshot of the raw source; it is null when there is no Collection, as when the
            // list is built from EnumType.
            var array = this.Collection == null ? null : this.Collection.OfType<object>().ToArray();

            // Take(2).Count() == 1 tests for exactly one item without enumerating the whole list.
            // The raw source is checked as well as ModifiedCollection because for enum lists the
            // source holds raw enum values while ModifiedCollection holds EnumResource wrappers.
            // Example: a non-editable source [Red] with SelectedValue Red is fixed.
            this.IsFixedValueList = this.ModifiedCollection == null ||
              (!this.IsEditable && ((array != null && array.Take(2).Count() == 1 && array.First().Equals(this.SelectedValue)) ||
              (this.ModifiedCollection != null && this.ModifiedCollection.Take(2).Count() == 1 && this.ModifiedCollection.First().Equals(this.SelectedValue)))) ||
              IsReadOnly;

            // Take(3).Count() == 2 means exactly two items: a two-item list qualifies and a
            // three-item list does not.
            this.IsSmallList = !IsFixedValueList && this.ModifiedCollection != null && this.ModifiedCollection.Take(3).Count() == 2 && AllowToggle;
            this.IsRegularList = !this.IsFixedValueList && !this.IsSmallList && !this.IsThreeItemsRadioButtonList;

            // On an empty list the option names, option flags and display name keep their previous
            // values.
            if (this.ModifiedCollection != null && this.ModifiedCollection.Count > 0)
            {
                this.RadioButtonDisplayNameHandling();

                var selectedValue = this.SelectedValue;
                if (selectedValue != null)
                {
                    // The selected item is found with Equals. Its index sets at most one of the
                    // three flags, and a match at index 3 or later sets none. Setting a flag to
                    // true re-enters RadioButtonSelectionHandling, which finds the value already
                    // selected and makes no change.
                    var selectedItem = this.ModifiedCollection.FirstOrDefault(item => item.Equals(selectedValue));
                    this.IsOption0Selected = selectedItem != null && this.ModifiedCollection.IndexOf(selectedItem) == 0;
                    this.IsOption1Selected = selectedItem != null && this.ModifiedCollection.IndexOf(selectedItem) == 1;
                    this.IsOption2Selected = selectedItem != null && this.ModifiedCollection.IndexOf(selectedItem) == 2;
                    var displayValue = selectedItem != null
                      ? Utilities.Eval(selectedItem, this.DisplayMemberPath)
                      : string.Empty;
                    // When the list is editable and no item matches, the display name is left
                    // alone so that text typed by the user is not wiped; a non-editable list with
                    // no match shows null.
                    if (selectedItem != null || !this.IsEditable)
                    {
                        this.SelectedValueDisplayName = selectedItem != null ? displayValue.ToString() : null;
                    }
                }
                else
                {
                    this.SelectedValueDisplayName = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds _items from newItems; a value that is not IEnumerable, including null, leaves
        /// the list empty.
        /// </summary>
        private void UpdateItems(object newItems)
        {
            if (this._updatingItems)
            {
                return;
            }
            // Detaching the SelectedValue binding also clears the property, so changes made while
            // the list is emptied and refilled cannot flow back to the bound source; the binding
            // is restored at the end.
            Binding selectedValueBinding = BindingOperations.GetBinding(this, CollectionContentItem.SelectedValueProperty);
            if (selectedValueBinding != null)
            {
                BindingOperations.ClearBinding(this, CollectionContentItem.SelectedValueProperty);
            }
            this._items.Clear();
            var enumerable = newItems as IEnumerable;
            if (enumerable != null)
            {
                this._updatingItems = true;
                // EnumType wins over the runtime type. For example, a List<Shape> whose argument
                // is an enum is wrapped without EnumType, while a plain enum array needs EnumType
                // set.
                if (!this.TryCreateEnumResources(this.EnumType ?? enumerable.GetType(), enumerable))
                {
                    // Each Add raises _items.CollectionChanged, so UpdateSpecialHandling runs once
                    // per added item and once more after the rebuild.
                    foreach (var item in enumerable)
                    {
                        this._items.Add(item);
                    }
                }
                if (this.IsReverseOrder)
                {
                    // ToList takes a snapshot before Clear empties the list; [A, B, C] is re-added
                    // as [C, B, A].
                    var reverseItems = this._items.Reverse().ToList();
                    this._items.Clear();
                    foreach (var item in reverseItems)
                    {
                        this._items.Add(item);
                    }
                }
                this._updatingItems = false;
                this.UpdateSpecialHandling();
            }
            if (selectedValueBinding != null)
            {
                BindingOperations.SetBinding(this, CollectionContentItem.SelectedValueProperty, selectedValueBinding);
            }
        }

        /// <summary>
        /// Returns false and adds nothing unless the type, or the single generic argument of a
        /// generic type, is an enum. In the enum case it overwrites DisplayMemberPath and
        /// SelectedValuePath with the EnumResource member names.
        /// </summary>
        private bool TryCreateEnumResources(Type type, IEnumerable items)
        {
            var enumType = type;
            if (enumType.IsGenericType)
            {
                Type[] enumTypes = type.GetGenericArguments();
                if (enumTypes.Length == 1)
                {
                    enumType = enumTypes[0];
                }
            }
            if (enumType.IsEnum)
            {
                this.DisplayMemberPath = "DisplayValue";
                this.SelectedValuePath = "Value";
                // Each element is cast to Enum; an element that is not an enum raises
                // InvalidCastException.
                foreach (Enum entry in items)
                {
                    this._items.Add(new EnumResource(entry, false));
                }
                return true;
            }
            return false;
        }

        #endregion Private Methods

        #region IDisposable Implementation

        /// <summary>
        /// Detaches only the _items handler; the subscription to the source collection is removed
        /// by Unloaded, by a cleared DataContext or when Collection is replaced.
        /// </summary>
        public void Dispose()
        {
            this._items.CollectionChanged -= this.ItemsOnCollectionChanged;
        }

        #endregion // IDisposable Implementation
    }
}
