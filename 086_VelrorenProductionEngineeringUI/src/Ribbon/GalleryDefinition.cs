/*
 * Models a ribbon gallery: a list of arbitrary items with one selection, optional menu and
 * context-menu items, and a categorized mirror used for grouped display. Setup, run from the
 * constructor, builds the collections and hooks Items_CollectionChanged, so each add, remove or
 * reset of Items is reflected in CategorizedItems, grouped by the value at CategoryMemberPath and
 * ordered by CategorySortOrder. Setting SelectedItem moves change listeners to the new item,
 * raises notifications for the dependent properties, and runs the item's own command when it is an
 * ElementDefinition with one. Templates are resolved on demand from a XAML resource dictionary URI
 * and key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.UI.Ribbon
{
  [Obfuscation(ApplyToMembers=false, Exclude = true, StripAfterObfuscation = true, Feature = "renaming")]
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Tightly coupled, not to fix.")]
  public class GalleryDefinition: ButtonDefinition
  {
    /// <summary>
    /// Converts the ImageKey to small and large image sources, both null without a key, and passes
    /// no category path or sort order, so items are not grouped; preview is off.
    /// </summary>
    public GalleryDefinition(string label, ICommand command, object commandParameter, string dataTemplateUri,
      object dataTemplateKey, ImageKey imageKey, string toolTip, bool showValueInLabel, string displayMemberPath,
      ButtonSize size)
      : this(label, command, commandParameter, dataTemplateUri, dataTemplateKey,
        imageKey == null ? null : imageKey.ToImageSource(ImageSizes.Small),
        imageKey == null ? null : imageKey.ToImageSource(ImageSizes.Large),
        toolTip, false, showValueInLabel, displayMemberPath, null, null, size)
    {
    }

    /// <summary>
    /// Same as the plain constructor but enables grouping: categoryMemberPath is evaluated on each
    /// added item and categorySortOrder ranks the resulting categories.
    /// </summary>
    public GalleryDefinition(string label, ICommand command, object commandParameter, string dataTemplateUri,
      object dataTemplateKey, ImageKey imageKey, string toolTip, bool showValueInLabel, string displayMemberPath,
      string categoryMemberPath, IEnumerable<string> categorySortOrder, ButtonSize size)
      : this(label, command, commandParameter, dataTemplateUri, dataTemplateKey,
        imageKey == null ? null : imageKey.ToImageSource(ImageSizes.Small),
        imageKey == null ? null : imageKey.ToImageSource(ImageSizes.Large),
        toolTip, false, showValueInLabel, displayMemberPath, categoryMemberPath, categorySortOrder, size)
    {
    }

    /// <summary>
    /// Both public constructors end here with isPreviewEnabled false; settings and the template
    /// location are stored, then Setup creates the collections.
    /// </summary>
    private GalleryDefinition(string label, ICommand command, object commandParameter, string dataTemplateUri,
      object dataTemplateKey, ImageSource smallIcon, ImageSource largeIcon, string toolTip, bool isPreviewEnabled,
      bool showValueInLabel, string displayMemberPath, string categoryMemberPath, IEnumerable<string> categorySortOrder,
      ButtonSize size)
      : base(label, command, commandParameter, smallIcon, largeIcon, toolTip, false, size)
    {
      IsPreviewEnabled = isPreviewEnabled;
      ShowCurrentSelectedItem = showValueInLabel;
      DisplayMemberPath = displayMemberPath;
      CategoryMemberPath = categoryMemberPath;
      CategorySortOrder = categorySortOrder;

      // By default use a single column.
      UseSingleColumn = true;

      // By default we want to see the selection highlighted in the item gallery when it opens.
      IsSelectionHighlightVisible = true;

      // Save all template properties.
      _dataTemplateUri = dataTemplateUri;
      _dataTemplateKey = dataTemplateKey;

      // Setup.
      Setup();
    }

    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Returns a mutable object.")]
    public ObservableCollection<SortDescription> ItemsSortDescriptions { get; private set; }

    [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "We want it as a readonly propertey.")]
    public ICollectionView ItemsView
    {
      get
      {
        // The default view of Items is fetched once and cached, so sort descriptions are copied
        // only on this first read; entries added to ItemsSortDescriptions later do not reach this
        // view.
        if (_collectionView == null)
        {
          _collectionView = CollectionViewSource.GetDefaultView(Items);
          foreach (var sortDescription in ItemsSortDescriptions)
            _collectionView.SortDescriptions.Add(sortDescription);
        }
        return _collectionView;
      }
    }

    [SuppressMessage("Style Warning", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "Forced implementation from Microsoft.")]
    public object SelectedItem
    {
      get
      {
        return _selectedItem;
      }
      // The != compares references, so reassigning the same instance does nothing, while an equal
      // but distinct instance runs the whole sequence again, including the command.
      set
      {
        // If new value was set.
        if (_selectedItem != value)
        {
          // Stop listening to old selected item changes.
          ListenToSelectedItem(_selectedItem, false);

          // Save new selected value.
          _selectedItem = value;

          // Notify changes to value and value text.
          OnPropertyChanged("SelectedItem");
          OnPropertyChanged("SelectedItemText");
          OnPropertyChanged("SelectedCategorizedItem");
          OnPropertyChanged("LabelWithSelectedItem");
          OnPropertyChanged("ResultCommandParameter");

          // Listen to new selected item changes.
          ListenToSelectedItem(_selectedItem, true);

          // If the selected item is a command, execute it with it's passed command parameter.
          var item = _selectedItem as ElementDefinition;
          // Runs inside the assignment, so the command fires on every change to such an item,
          // including changes made through SelectedCategorizedItem.
          if (item != null && item.Command != null)
            item.Command.Execute(item.CommandParameter);
        }
      }
    }

    public GalleryItemWithCategoryDefinition SelectedCategorizedItem
    {
      get
      {
        // Returns the first wrapper whose Item Equals the selection, or null when the selected
        // object has no wrapper, for instance when CategoryMemberPath is blank.
        return SelectedItem == null
                 ? null
                 : CategorizedItems.FirstOrDefault(element => element.Item != null && element.Item.Equals(SelectedItem));
      }
      set
      {
        // Unwraps to the underlying item so SelectedItem stays the single store of selection; the
        // extra notification refreshes wrapper bindings even when SelectedItem was unchanged.
        SelectedItem = value == null
                     ? null
                     : value.Item;
        OnPropertyChanged("SelectedCategorizedItem");
      }
    }

    public string SelectedItemText
    {
      get
      {
        if (SelectedItem == null)
          return string.Empty;

        // A null result from Utilities.Eval gives null here, unlike the empty string returned when
        // nothing is selected.
        var selectedItemText = Utilities.Eval(SelectedItem, DisplayMemberPath);

        return selectedItemText == null ? null : selectedItemText.ToString();
      }
    }

    public string LabelWithSelectedItem
    {
      get
      {
        // For example Label "Units" with selected text "Metric" gives "Units (Metric)"; blank or
        // null text leaves just the label.
        return !string.IsNullOrWhiteSpace(SelectedItemText)
                 ? string.Format("{0} ({1})", Label, SelectedItemText)
                 : Label;
      }
    }

    public bool IsCategorized
    {
      get
      {
        // Needs a non-blank path and at least one wrapper, so a path whose value is null for every
        // item still leaves the gallery uncategorized.
        return CategoryMemberPath != null &&
               !string.IsNullOrWhiteSpace(CategoryMemberPath) &&
               CategorizedItems.Count > 0;
      }
    }

    public bool UseSingleColumn { get; set; }

    public bool IsPreviewEnabled { get; private set; }

    public bool IsSelectionHighlightVisible { get; set; }

    public double ItemMinWidth { get; set; }

    [SuppressMessage("Style Warning", "RECS0017:Possible compare of value type with 'null'", Justification = "According to Robin it makes code robust.")]
    public DataTemplate ItemTemplate
    {
      // The built-in dictionary is used only when no template URI was given and the selected value
      // is shown: with a DisplayMemberPath the implicit ElementDefinition template, otherwise the
      // keyed default. All other cases use the stored URI and key, giving null if either is
      // missing.
      get
      {
        // Use default template, if one wasn't provided.
        if (_dataTemplateUri == null && ShowCurrentSelectedItem)
        {
          if (!string.IsNullOrWhiteSpace(DisplayMemberPath))
          {
            return GetDataTemplate("Velroren.Production.Engineering.UI;component/Ribbon/DefinitionDataTemplates.xaml", typeof(ElementDefinition));
          }
          else
          {
            return GetDataTemplate("Velroren.Production.Engineering.UI;component/Ribbon/DefinitionDataTemplates.xaml", "DefaultGalleryItemTemplate");
          }
        }
        return GetDataTemplate(_dataTemplateUri, _dataTemplateKey);
      }
    }

    public DataTemplate Template // Template for the Gallery control.
    {
      get
      {
        // The combo-box look applies only while showing the selected value with no menu items;
        // null keeps the gallery control's own template. MenuItems_CollectionChanged re-announces
        // this property.
        if (ShowCurrentSelectedItem && !HasMenuItems)
        {
          return GetDataTemplate("Velroren.Production.Engineering.UI;component/Ribbon/DefinitionDataTemplates.xaml", "GalleryAsSimpleComboBox");
        }
        return null;
      }
    }

    public bool ShowCurrentSelectedItem { get; private set; }

    public ObservableCollection<MenuItemDefinition> MenuItems { get; private set; }

    public ObservableCollection<MenuItemDefinition> ContextMenuItems { get; private set; }

    public string DisplayMemberPath { get; set; }

    public string CategoryMemberPath { get; set; }

    /// <summary>
    /// Raw gallery items mirrored into CategorizedItems; AddItem and AddItemToBottom skip values
    /// already present by Equals, direct Add calls do not.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Since it is a data/model property.")]
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Since it is a data/model property.")]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Returns a mutable object.")]
    public ObservableCollection<object> Items { get; private set; }

    /// <summary>
    /// Holds wrappers only for items added while CategoryMemberPath was non-blank and whose
    /// category value was non-null.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Since it is a data/model property.")]
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Since it is a data/model property.")]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Returns a mutable object.")]
    public ReadOnlyObservableCollection<GalleryItemWithCategoryDefinition> CategorizedItems { get; private set; }

    /// <summary>
    /// A category's rank is its index here; unlisted categories are appended after the others.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Since it is a data/model property.")]
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Since it is a data/model property.")]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Returns a mutable object.")]
    public IEnumerable<string> CategorySortOrder { get; private set; }

    public bool HasMenuItems { get; private set; }

    /// <summary>
    /// Set by Setup to GetItemCategory, a lookup that reads the category off wrapper objects.
    /// </summary>
    public Func<object, string> GetItemCategoryFunction { get; private set; }

    /// <summary>
    /// With a command but no parameter the command receives the gallery itself; otherwise the
    /// configured parameter, possibly null.
    /// </summary>
    public override object ResultCommandParameter
    {
      get
      {
        if (CommandParameter == null && Command != null)
        {
          return this;
        }
        return CommandParameter;
      }
    }

    // ReSharper disable once UnusedMember.Global
    public void AddItem(object item)
    {
      if (!Items.Any(x => x.Equals(item)))
      {
        Items.Add(item);
      }
    }

    /// <summary>
    /// Disposes the item whenever it implements IDisposable, even if it was not in Items, and
    /// clears the selection when it equals the selected object; removal from Items also drops its
    /// wrappers through Items_CollectionChanged.
    /// </summary>
    public void RemoveItem(object item)
    {
      if (Items.Any(x => x.Equals(item)))
      {
        Items.Remove(item);
      }

      // If the item implements IDisposable, dispose it.
      var disposable = item as IDisposable;
      if (disposable != null)
      {
        disposable.Dispose();
      }

      if (SelectedItem != null && SelectedItem.Equals(item))
      {
        SelectedItem = null;
      }
    }

    /// <summary>
    /// Inserts at index 0, the front of Items, unless an equal item is already present.
    /// </summary>
    public void AddItemToBottom(object item)
    {
      if (!Items.Any(x => x.Equals(item)))
      {
        Items.Insert(0, item);
      }
    }

    // ReSharper disable once UnusedMember.Global
    public void ClearItems()
    {
      // Iterates a snapshot because RemoveItem changes Items; each item is removed singly, so
      // wrappers go through the remove path rather than a reset.
      foreach (var item in Items.ToArray())
      {
        RemoveItem(item);
      }
    }

    /// <summary>
    /// The base is disposed first, then disposable items and every menu and context-menu item; the
    /// collections stay filled.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Dispose base.
      base.Dispose(disposing);

      // Dispose items.
      if (Items != null)
      {
        foreach (var item in Items)
        {
          var disposable = item as IDisposable;
          if (disposable != null)
          {
            disposable.Dispose();
          }
        }
      }

      // Dispose all menu items.
      if (MenuItems != null)
      {
        foreach (var menuItem in MenuItems)
        {
          menuItem.Dispose();
        }
      }
      if (ContextMenuItems != null)
      {
        foreach (var contextMenuItem in ContextMenuItems)
        {
          contextMenuItem.Dispose();
        }
      }
    }

    /// <summary>
    /// Null for a blank URI or null key; each call builds a new ResourceDictionary, so the XAML is
    /// loaded again on every template read.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Key can be null")]
    [SuppressMessage("Style Warning", "RECS0017:Possible compare of value type with 'null'", Justification = "According to Robin it makes code robust.")]
    private static DataTemplate GetDataTemplate(string suri, object key)
    {
      // If template properties were not provided.
      if (string.IsNullOrWhiteSpace(suri)) return null;
      if (key == null) return null;

      // Must convert typeof to DataTemplateKey type for lookup to work.
      object reKey = key;
      // Implicit templates are stored under a DataTemplateKey built from the data type, so a raw
      // Type would not match the entry.
      if (key is Type)
      {
        reKey = new DataTemplateKey(key);
      }

      // Load the resource dictionary and look up the template.
      var dict = new ResourceDictionary();
      var uri = new Uri(suri, UriKind.RelativeOrAbsolute);
      dict.Source = uri;
      return (DataTemplate)dict[reKey];
    }

    /// <summary>
    /// Gives a wrapper's category, and an empty string for anything else, including null.
    /// </summary>
    [SuppressMessage("Design", "RECS0025:Non-readonly field referenced in 'GetHashCode()'", Justification = "The object is not changed once cached.")]
    private string GetItemCategory(object item)
    {
      var cItem = item as GalleryItemWithCategoryDefinition;
      if (cItem != null)
      {
        return cItem.Category; 
      }
      return string.Empty;
    }

    /// <summary>
    /// Null is ignored; an object that is both INotifyPropertyChanged and OdtDomainObjectBase gets
    /// both handlers. The setter calls it with false before replacing the field and true after, so
    /// listeners move with the selection.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate argument of centre method", MessageId = "0", Justification = "Null check is there. Complains.")]
    private void ListenToSelectedItem(object selectedItem, bool register)
    {
      // If selected-item is not null.
      if (selectedItem != null)
      {
        // Register.
        if (register)
        {
          // If supports INP changed, listen to changes.
          var l1 = selectedItem as INotifyPropertyChanged;
          if (l1 != null)
          {
            l1.PropertyChanged += SelectedItem_PropertyChanged;
          }
          // If supports OdtDomainObjectBase changed, listen to changes.
          var l2 = selectedItem as OdtDomainObjectBase;
          if (l2 != null)
          {
            l2.Changed += SelectedItem_Changed;
          }
        }
        // Un-register.
        else
        {
          // If supports INP changed, stop listening to changes.
          var l1 = selectedItem as INotifyPropertyChanged;
          if (l1 != null)
          {
            l1.PropertyChanged -= SelectedItem_PropertyChanged;
          }
          // If supports OdtDomainObjectBase changed, stop listening to changes.
          var l2 = selectedItem as OdtDomainObjectBase;
          if (l2 != null)
          {
            l2.Changed -= SelectedItem_Changed;
          }
        }
      }
    }

    /// <summary>
    /// _categorizedItems and its read-only wrapper must exist before Items gets its handler, since
    /// Items_CollectionChanged writes to them; selection and view fields are reset without raising
    /// notifications.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Constructor")]
    [SuppressMessage("Runtime", "S1117:LocalVariableShouldNotMaskClassField", Justification = "Not an issue.")]
    [SuppressMessage("Runtime", "S109:MagicNumber", Justification = "Not an issue.")]
    protected void Setup()
    {
      // Init.
      _selectedItem = null;
      _collectionView = null;

      GetItemCategoryFunction = GetItemCategory;

      _categorizedItems = new ObservableCollection<GalleryItemWithCategoryDefinition>();
      _categorizedItems.CollectionChanged += CategorizedItems_CollectionChanged;
      CategorizedItems = new ReadOnlyObservableCollection<GalleryItemWithCategoryDefinition>(_categorizedItems);

      // Create command and context menu items.
      MenuItems = new ObservableCollection<MenuItemDefinition>();
      MenuItems.CollectionChanged += MenuItems_CollectionChanged;
      ContextMenuItems = new ObservableCollection<MenuItemDefinition>();

      // Create items.
      Items = new ObservableCollection<object>();

      // Create sort description.
      ItemsSortDescriptions = new ObservableCollection<SortDescription>();

      // Listen to item collection changes.
      Items.CollectionChanged += Items_CollectionChanged;
    }

    /// <summary>
    /// Template depends on HasMenuItems, so both are announced after each change.
    /// </summary>
    private void MenuItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      HasMenuItems = MenuItems != null && MenuItems.Any();
      OnPropertyChanged("HasMenuItems");

      // Template
      OnPropertyChanged("Template");
    }

    /// <summary>
    /// Re-announces selection and text when the selected object changes, so bound text reflects
    /// edits to the item.
    /// </summary>
    private void SelectedItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged("SelectedItem");
      OnPropertyChanged("SelectedItemText");
    }

    private void SelectedItem_Changed(object sender, DomainObjectChangeEventArgs e)
    {
      OnPropertyChanged("SelectedItem");
      OnPropertyChanged("SelectedItemText");
    }

    private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // A reset carries no OldItems, so all wrappers go at once: wrapped ViewModel items are
      // disposed, the selection is cleared through SelectedCategorizedItem, and the list is
      // emptied.
      if (e.Action == NotifyCollectionChangedAction.Reset)
      {
        foreach (var elementToRemove in _categorizedItems)
        {
          var vmObject = elementToRemove.Item as ViewModel;
          if (vmObject != null)
          {
            vmObject.Dispose();
          }
        }
        SelectedCategorizedItem = null;
        _categorizedItems.Clear();
      }
      else
      {
        // If item was removed, remove it from the categorized items.
        if (e.OldItems != null)
        {
          foreach (var item in e.OldItems)
          {
            // Matches wrappers by reference to the removed item, collecting them first so the list
            // is not changed during enumeration.
            var itemsToRemove = CategorizedItems.Where(pItem => pItem.Item == item).ToArray();
            foreach (var elementToRemove in itemsToRemove)
            {
              if (elementToRemove == SelectedCategorizedItem) SelectedCategorizedItem = null;
              _categorizedItems.Remove(elementToRemove);
            }

            // Removed ViewModel items are disposed here even when they had no wrapper.
            var itemAsVm = item as ViewModel;
            if (itemAsVm != null)
            {
              itemAsVm.Dispose();
            }
          }
        }

        // If item was added, add it to the categorized items if it's not already added.
        if (e.NewItems != null)
        {
          if (!string.IsNullOrWhiteSpace(CategoryMemberPath))
          {
            foreach (var item in e.NewItems)
            {
              var existingItem = CategorizedItems.Where(element => element.Item != null && element.Item.Equals(item)).ToArray();
              if (existingItem.Length < 1)
              {
                var categoryInfo = Utilities.Eval(item, CategoryMemberPath);
                // Items whose category value is null get no wrapper and do not appear in the
                // categorized view.
                if (categoryInfo != null)
                {
                  var category = categoryInfo.ToString();
                  var newItem = new GalleryItemWithCategoryDefinition(item, category);
                  // Appends when ranking cannot apply: empty list, no sort order, or an unlisted
                  // category.
                  if (!_categorizedItems.Any() ||
                      CategorySortOrder == null ||
                      !CategorySortOrder.Contains(category))
                  {
                    _categorizedItems.Add(newItem);
                  }
                  else
                  {
                    // With order {A, B, C} and wrapper categories [A, A, C, X], ranks are 0, 0, 2
                    // and int.MaxValue; adding B (rank 1) finds the second A as the last rank <= 1
                    // and inserts at index 2, giving [A, A, B, C, X].
                    var lastGalleryItemWithThisCategory = _categorizedItems.LastOrDefault(
                        cWrapper => GetCategorySortOrder(cWrapper.Category) <= GetCategorySortOrder(category));
                    if (lastGalleryItemWithThisCategory == null)
                    {
                      // No wrapper ranks at or below the new one, e.g. adding A to [C], so it goes
                      // to the front.
                      _categorizedItems.Insert(0, newItem);
                    }
                    else
                    {
                      var index = _categorizedItems.IndexOf(lastGalleryItemWithThisCategory);
                      _categorizedItems.Insert(index + 1, newItem);
                    }
                  }
                }
              }
            }
          }
        }
      }

      OnPropertyChanged("IsCategorized");
    }

    /// <summary>
    /// Returns the index in CategorySortOrder, or int.MaxValue for blank or unlisted categories or
    /// no sort order, so they rank last; the sequence is enumerated again per call.
    /// </summary>
    private int GetCategorySortOrder(string category)
    {
      if (string.IsNullOrWhiteSpace(category))
        return int.MaxValue;

      if (CategorySortOrder == null)
        return int.MaxValue;

      if (!CategorySortOrder.Contains(category))
        return int.MaxValue;

      return CategorySortOrder.ToList().IndexOf(category);
    }

    private void CategorizedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      OnPropertyChanged("IsCategorized");
    }

    #region [-- Members --]

    private ObservableCollection<GalleryItemWithCategoryDefinition> _categorizedItems;

    private readonly string _dataTemplateUri;

    private readonly object _dataTemplateKey;

    private ICollectionView _collectionView;

    private object _selectedItem;

    #endregion
  }

  /// <summary>
  /// Pairs a gallery item with its category string, both fixed at construction;
  /// Items_CollectionChanged creates these and finds them by Item.
  /// </summary>
  [DebuggerDisplay("Category = {Category}, Item = {Item}")]
  public class GalleryItemWithCategoryDefinition : ElementDefinition
  {
    public GalleryItemWithCategoryDefinition(object item, string category)
      : base(null, null, item, null, null, null)
    {
      Item = item;
      Category = category;
    }

    public object Item { get; private set; }
    public string Category { get; private set; }
  }
}
