using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
  /// <summary>
  /// Provides observable collection suitable for MVVM - listens to ItemPropertyChanged
  /// when items are added, removed, changed and notifies CollectionChanged.
  /// </summary>
  public class ItemViewModelCollection<TItem> : ObservableCollection<TItem> where TItem : INotifyPropertyChanged
  {
    /// <summary>
    /// Aggregates property changed on add/replace and unregisters on remove/replace
    /// </summary>
    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
      // Reset and Move actions register nothing. Items cleared through ClearItems are unhooked
      // there.
      if (e.Action == NotifyCollectionChangedAction.Add)
        RegisterPropertyChanged(e.NewItems);

      else if (e.Action == NotifyCollectionChangedAction.Remove)
        UnRegisterPropertyChanged(e.OldItems);

      else if (e.Action == NotifyCollectionChangedAction.Replace)
      {
        UnRegisterPropertyChanged(e.OldItems);
        RegisterPropertyChanged(e.NewItems);
      }
      // Exceptions from handlers of the change notification are swallowed, so a subscriber failure
      // never reaches the caller that changed the collection.
      try
      {
        base.OnCollectionChanged(e);
      }
      catch { } // multi-thread can cause errors, swallow exceptions
    }

    /// <summary>
    /// Unregisters all elements
    /// </summary>
    protected override void ClearItems()
    {
      // Unhooks every item while they are still in the collection, because a Reset event carries
      // no old items.
      UnRegisterPropertyChanged(this);
      base.ClearItems();
    }

    /// <summary>
    /// Register property changed for all passed elements
    /// </summary>
    private void RegisterPropertyChanged(IList items)
    {
      // Null entries are skipped, so nulls can be stored without a hook.
      foreach (var item in items.Cast<INotifyPropertyChanged>().Where(item => item != null))
        item.PropertyChanged += OnItemPropertyChanged;
    }

    /// <summary>
    /// Unregister property changed for all passed elements
    /// </summary>
    private void UnRegisterPropertyChanged(IList items)
    {
      foreach (var item in items.Cast<INotifyPropertyChanged>().Where(item => item != null))
        item.PropertyChanged -= OnItemPropertyChanged;
    }

    /// <summary>
    /// Raise event when item property changed notifying CollectionChanged. Filters on IsSelected
    /// to prevent circular change issues
    /// </summary>
    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any item property change other than IsSelected is raised as a Reset on the collection.
      // Selection is excluded so that reacting to a reset by changing selection does not loop.
      if (e.PropertyName != "IsSelected")
        base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
  }
}
