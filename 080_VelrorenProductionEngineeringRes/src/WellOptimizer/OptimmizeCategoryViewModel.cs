/*
 * Supplies one category of items for the well optimizer, with a label showing the category name
 * and its item count. A fixed category takes its items from the operation's categories helper for
 * its constraint type. A dynamic category wraps a group entity and keeps only the members that
 * pass that type's checks. Two subscriptions follow changes to the group's name and item ids, so
 * the label and item list stay current. Renames go through EditLabel, which writes the name inside
 * a transaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
  public class OptimmizeCategoryViewModel : ViewModel
  {
    /// <summary>
    /// Kept in a field so EditLabel can suspend it while writing the name; only the group
    /// constructor sets it.
    /// </summary>
    private readonly ISubscription _groupChangedSubcsription;
    private readonly WellOptimizerOperation _operation;
    private readonly Action<GroupEntity> _groupNameChangedAction;
    /// <summary>
    /// Items counted by Label; each update replaces the whole list or sequence and then raises
    /// change notifications.
    /// </summary>
    public IEnumerable<NamedItem> ActiveItems;
    private string _name = string.Empty;

    /// <summary>
    /// Display names for fixed categories; Label indexes this map by ConstraintType, so a type
    /// missing from it would throw when Label is read.
    /// </summary>
    private readonly Dictionary<OptimizerConstraintTypes, string>
      categoryNamesMap = new Dictionary<OptimizerConstraintTypes, string>
      {
        { OptimizerConstraintTypes.Gaslift, "Gas lift wells" },
        { OptimizerConstraintTypes.Esp, "ESP lift wells" },
        { OptimizerConstraintTypes.Pcp, "PCP lift wells" },
        { OptimizerConstraintTypes.Choke, "Choke controlled wells" },
        { OptimizerConstraintTypes.Flowline, "Flowlines" },
        { OptimizerConstraintTypes.WaterSink, "Sinks" },
        { OptimizerConstraintTypes.Other, "Other wells" }
      };

    /// <summary>
    /// Fixed-category constructor: Update reads the item lists from optimizerOperation, so the
    /// operation must not be null here.
    /// </summary>
    public OptimmizeCategoryViewModel(OptimizerConstraintTypes type, Action<GroupEntity> action,
      WellOptimizerOperation optimizerOperation)
    {
      ConstraintType = type;
      _groupNameChangedAction = action;
      _operation = optimizerOperation;
    }

    /// <summary>
    /// Group constructor: it passes no operation, and because IsDynamic is true, Update filters the
    /// group's own items instead. The subscriptions are registered before the first Update.
    /// </summary>
    public OptimmizeCategoryViewModel(GroupEntity entity, Action<GroupEntity> action)
      : this(entity.ConstraintType, action, null)
    {
      IsDynamic = true;
      GroupEntity = entity;

      _groupChangedSubcsription =
        new DomainObjectChangedSubscription(GroupEntity, GroupChanged, false);
      RegisterSubscription(_groupChangedSubcsription);
      RegisterSubscription(
        new CollectionChangedSubscription(GroupEntity.GroupItemIds, GroupEntityItemsChanged, false));
      Update();
      _name = entity.Name;
    }

    public GroupEntity GroupEntity { get; }

    public override string Title { get; }

    public bool IsDynamic { get; }

    public OptimizerConstraintTypes ConstraintType { get; }

    public string EditLabel
    {
      get { return IsDynamic ? _name : Label; }
      set
      {
        if (!IsDynamic)
          return;

        // Suspending the group subscription keeps GroupChanged, and with it the rename callback,
        // from running for this edit; _name is refreshed by hand from the stored name instead.
        using (_groupChangedSubcsription.Suspend())
        {
          GroupEntity.InsideTransaction(transaction =>
          {
            GroupEntity.Name = value;
          });
          _name = GroupEntity.Name;
        }
        // The Label notification is posted at application-idle priority, so it fires after the
        // current edit settles rather than inside the setter.
        BeginInvoke(() => { OnPropertyChanged(nameof(Label)); }, DispatcherPriority.ApplicationIdle);
      }
    }

    /// <summary>
    /// Appends the current count: a group named North with three valid items reads "North (3)", and
    /// a fixed ESP category with two wells reads "ESP lift wells (2)". Count() enumerates
    /// ActiveItems on every read.
    /// </summary>
    public string Label => IsDynamic
      ? _name + $" ({ActiveItems.Count()})"
      : categoryNamesMap[ConstraintType] + $" ({ActiveItems.Count()})";

    private void GroupEntityItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Removals are handled before additions, so an event carrying both, such as a replace, first
      // drops the old ids and then adds the new ones.
      if (e.OldItems != null && e.OldItems.OfType<GroupItemId>().Any())
        OnItemsDeletedFromGroup(e.OldItems.OfType<GroupItemId>());

      if (e.NewItems != null && e.NewItems.OfType<GroupItemId>().Any())
        OnItemsAddedToGroup(e.NewItems.OfType<GroupItemId>());
    }

    private void OnItemsAddedToGroup(IEnumerable<GroupItemId> addedItems)
    {
      // Works on a copy and swaps it in at the end, so the sequence in ActiveItems is not changed
      // while something may be enumerating it.
      var activeItems = new List<NamedItem>(ActiveItems);

      foreach (var addedItem in addedItems)
      {
        // An id that is already present, matched by instance against the group item value, is
        // skipped, so repeated ids add no duplicates.
        var activeItem = activeItems.FirstOrDefault(a => a.DurableId.Instance == addedItem.Value);
        if (activeItem == null)
        {
          // The new item is resolved through a durable id built from the group's data source id
          // and the added value.
          var durableId = new DurableId(GroupEntity.DataSource.Id, addedItem.Value);
          var namedItem = FacadeAccessor.Resolve<NamedItem>(durableId);
          activeItems.Add(namedItem);
        }
      }

      ActiveItems = activeItems;
      OnPropertyChanged(nameof(ActiveItems));
      OnPropertyChanged(nameof(Label));
    }
    
    private void OnItemsDeletedFromGroup(IEnumerable<GroupItemId> removedItems)
    {
      var activeItems = new List<NamedItem>(ActiveItems);

      // With nothing to remove from, the method only raises the notifications.
      if (!activeItems.Any())
      {
        OnPropertyChanged(nameof(ActiveItems));
        OnPropertyChanged(nameof(Label));
        return;
      }
    
      foreach (var removedItem in removedItems)
      {
        var removedItemValue = removedItem.Value;
        var activeItem = activeItems.FirstOrDefault(a => a.DurableId.Instance == removedItemValue);
        if (activeItem != null)
        {
          activeItems.Remove(activeItem);
        }
      }
      ActiveItems = activeItems;
      OnPropertyChanged(nameof(ActiveItems));
      OnPropertyChanged(nameof(Label));
    }

    private void GroupChanged(object sender, DomainObjectChangeEventArgs e)
    {
      if (!IsDynamic)
        return;

      _name = GroupEntity.Name;
      // Lets the owner react to the new group name before the label is refreshed.
      _groupNameChangedAction(GroupEntity);
      OnPropertyChanged(nameof(Label));
    }

    public void Update()
    {
      if (IsDynamic)
      {
        var invalidItems = new List<NamedItem>();
        UpdateGroupItems(invalidItems);

        // Except yields a deferred sequence, so ActiveItems re-reads GroupEntity.Items each time
        // it is enumerated, while the invalid list stays fixed from this call.
        var items = GroupEntity.Items.Except(invalidItems);
        ActiveItems = items;
        
        OnPropertyChanged(nameof(Label));
        OnPropertyChanged(nameof(ActiveItems));
        return;
      }

      // Fixed path: takes the helper's list for the constraint type; a type not listed leaves
      // ActiveItems as it was. Only Label is notified here.
      switch (ConstraintType)
      {
        case OptimizerConstraintTypes.Gaslift:
          ActiveItems = _operation.CategoriesHelper.GasliftWells;
          break;
        case OptimizerConstraintTypes.Esp:
          ActiveItems = _operation.CategoriesHelper.EspWells;
          break;
        case OptimizerConstraintTypes.Pcp:
          ActiveItems = _operation.CategoriesHelper.PcpWells;
          break;
        case OptimizerConstraintTypes.Choke:
          ActiveItems = _operation.CategoriesHelper.ChokeWells;
          break;
        case OptimizerConstraintTypes.Flowline:
          ActiveItems = _operation.CategoriesHelper.Flowlines;
          break;
        case OptimizerConstraintTypes.WaterSink:
          ActiveItems = _operation.CategoriesHelper.Sinks;
          break;
        case OptimizerConstraintTypes.Other:
          ActiveItems = _operation.CategoriesHelper.OtherWells;
          break;
      }

      OnPropertyChanged(nameof(Label));
    }

    private void UpdateGroupItems(List<NamedItem> invalidItems)
    {
      Model.StandardDomain.Model model = null;
      if (WorkspaceDataRoot.Current != null)
      {
        model = WorkspaceDataRoot.Current.Model;
      }

      foreach (var item in GroupEntity.Items)
      {
        // Items that are not good are dropped whatever the constraint type.
        if (!item.IsGood)
        {
          invalidItems.Add(item);
          continue;
        }

        switch (ConstraintType)
        {
          // The gas lift, ESP and PCP cases need a well head of that lift type with at least one
          // active perforation; a gas lift well whose perforations are all inactive is marked
          // invalid.
          case OptimizerConstraintTypes.Gaslift:
            var gasliftWell = item as WellHead;
            if (gasliftWell == null || !gasliftWell.IsGasliftWell)
            {
              invalidItems.Add(item);
              continue;
            }

            if (!gasliftWell.AllEquipments<Perforation>()
              .Any(p => p.IsActive))
            {
              invalidItems.Add(item);
            }
              
            break;
          case OptimizerConstraintTypes.Esp:
            var espWell = item as WellHead;
            if (espWell == null || !espWell.IsEspWell)
            {
              invalidItems.Add(item);
              continue;
            }
            if (!espWell.AllEquipments<Perforation>()
              .Any(p => p.IsActive))
            {
              invalidItems.Add(item);
            }

            break;
          case OptimizerConstraintTypes.Pcp:
            var pcpWell = item as WellHead;
            if (pcpWell == null || !pcpWell.IsPcpWell)
            {
              invalidItems.Add(item);
              continue;
            }
            if (!pcpWell.AllEquipments<Perforation>()
              .Any(p => p.IsActive))
            {
              invalidItems.Add(item);
            }
              
            break;
          // Choke wells and flowlines are checked by type only, with no perforation test.
          case OptimizerConstraintTypes.Choke:
            var chokeWell = item as WellHead;
            if (chokeWell == null || !chokeWell.IsChokeWell)
            {
              invalidItems.Add(item);
            }
            break;
          case OptimizerConstraintTypes.Flowline:
            var flowline = item as Flowline;
            if (flowline == null)
            {
              invalidItems.Add(item);
            }
            break;
          case OptimizerConstraintTypes.WaterSink:
            var sink = item as Sink;
            // A sink must be active and belong to a network that is itself good.
            if (sink == null || !sink.IsActive || (sink.Network == null || !sink.Network.IsGood))
            {
              invalidItems.Add(item);
            }
            break;
          case OptimizerConstraintTypes.Other:
            var well = item as WellHead;
            // With a workspace model, a well head must be among the model's other wells; without
            // one, the item is kept unchecked.
            if (model != null)
            {
              if (well == null || !model.CategoriesHelper.OtherWells.Contains(well))
              {
                invalidItems.Add(item);
              }

              continue;
            }

            break;
          default:
            // Reached for a constraint type the cases above do not handle, which stops the whole
            // update.
            throw new Exception("Unsupported type");
        }
      }
    }
  }
}
