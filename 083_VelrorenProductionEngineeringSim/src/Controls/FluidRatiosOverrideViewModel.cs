/*
 * Keeps a lazily created TaskBoundaryConditionsViewModel for a SingleBranchOperation's boundary
 * conditions, and rebuilds it when that collection changes or when a boundary node's IsActive
 * property changes. The constructor subscribes to the collection and to each pair's boundary node.
 * Later collection changes subscribe any new nodes, and a set makes sure each node gets only one
 * subscription. Each rebuild unregisters the previous child view model, registers the new one and
 * raises a change on BoundaryConditionViewModels, so the bound view re-reads the collection view.
 * If no change has created the child yet, the first read of BoundaryConditionViewModels creates
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.Controls;

public class FluidRatiosOverrideViewModel : ViewModel
{
    private readonly SingleBranchOperation operation;

    /// <summary>
    /// Holds the nodes that already have a change subscription. This class only ever adds to the
    /// set, so a node stays in it after its pair leaves the collection.
    /// </summary>
    private readonly HashSet<object> subscribedBoundaryNodes = new HashSet<object>();

    private TaskBoundaryConditionsViewModel _taskBoundaryConditionsViewModel;

    private bool showGasOilRatio;

    private bool showLiquidGasRatio;

    public ICollectionView BoundaryConditionViewModels
    {
        get { return TaskBoundaryConditionsViewModel.BoundaryConditionsCollection.View; }
    }

    public bool CanUserSetGor
    {
        get { return true; }
    }

    public bool CanUserSetLGR
    {
        get { return true; }
    }

    public bool CanUserSetWaterCut
    {
        get { return true; }
    }

    /// <summary>
    /// The setter raises a change notification even when the value has not changed.
    /// </summary>
    public bool ShowGasOilRatio
    {
        get
        {
            return showGasOilRatio;
        }
        set
        {
            showGasOilRatio = value;
            OnPropertyChanged(() => ShowGasOilRatio);
        }
    }

    public bool ShowLiquidGasRatio
    {
        get
        {
            return showLiquidGasRatio;
        }
        set
        {
            showLiquidGasRatio = value;
            OnPropertyChanged(() => ShowLiquidGasRatio);
        }
    }

    private TaskBoundaryConditionsViewModel TaskBoundaryConditionsViewModel
    {
        get
        {
            InitBoundaryConditionsViewModel();
            return _taskBoundaryConditionsViewModel;
        }
    }

    public FluidRatiosOverrideViewModel(SingleBranchOperation operation)
    {
        this.operation = operation;
        RegisterSubscription(new CollectionChangedSubscription(operation.BoundaryConditions, BoundaryConditionsChanged));
        foreach (BoundaryPair boundaryCondition in operation.BoundaryConditions)
        {
            SubscribeBoundaryNode(boundaryCondition);
        }
    }

    private void SubscribeBoundaryNode(BoundaryPair boundaryCondition)
    {
        object node = boundaryCondition.BoundaryNode;
        // HashSet.Add returns false for a node it has seen before, which prevents a second
        // subscription, for example when two pairs share one node.
        if (!subscribedBoundaryNodes.Add(node))
        {
            return;
        }
        RegisterSubscription(new DomainObjectChangedSubscription(boundaryCondition.BoundaryNode, (s, args) =>
        {
            // The subscription outlives the node's presence in the operation, so events from a
            // node that no boundary pair references any more are ignored.
            if (operation.BoundaryConditions.Any(b => Equals(b.BoundaryNode, node)))
            {
                BoundaryNodeChanged(s, args);
            }
        }));
    }

    internal void ResetBoundaryConditionsViewModel()
    {
        if (_taskBoundaryConditionsViewModel != null)
        {
            UnregisterContent(_taskBoundaryConditionsViewModel);
        }
        _taskBoundaryConditionsViewModel = RegisterContent(new TaskBoundaryConditionsViewModel(operation, BoundaryPairViewModelFactory.CreateViewModel));
        OnPropertyChanged(() => BoundaryConditionViewModels);
    }

    private void BoundaryNodeChanged(object sender, DomainObjectChangeEventArgs e)
    {
        // Only an IsActive change rebuilds the child view model; other property changes on the
        // node are passed over.
        if (e.PropertyNames.Contains(GetPropertyName((BoundaryNode b) => b.IsActive)))
        {
            ResetBoundaryConditionsViewModel();
        }
    }

    private void BoundaryConditionsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Subscribes current boundary nodes that have not been subscribed on earlier changes.
        foreach (BoundaryPair boundaryCondition in operation.BoundaryConditions)
        {
            SubscribeBoundaryNode(boundaryCondition);
        }
        // The rebuild runs after the subscribe loop on every collection change, including removals
        // that add no subscription.
        ResetBoundaryConditionsViewModel();
    }

    private void InitBoundaryConditionsViewModel()
    {
        if (_taskBoundaryConditionsViewModel == null)
        {
            ResetBoundaryConditionsViewModel();
        }
    }
}
