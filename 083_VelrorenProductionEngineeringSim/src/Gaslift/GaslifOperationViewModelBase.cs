/*
 * Backs the view of a gas-lift single-branch operation. It exposes the operation's branch
 * terminator and the boundary pairs whose node is a Perforation, and keeps a boundary-conditions
 * child view model in step with the DataSource.BoundaryConditions collection. A collection-changed
 * subscription rebuilds that child and raises change notices when pairs are added or removed.
 * OnPopulateTaskFromModel drops the subscription, reloads conditions inside a transaction,
 * rebuilds the child and raises notices, then subscribes again. Subclasses supply default values
 * and may override FillSensitivity.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Utility;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;


#endregion

namespace Velroren.Production.Engineering.Simulation.Gaslift
{
    public abstract class GaslifOperationViewModelBase<T> : SingleBranchTaskViewModel where T : SingleBranchOperation
    {
        /// <summary>
        /// Current add/remove subscription; it is null after an unsubscribe and replaced on each
        /// subscribe.
        /// </summary>
        private ISubscription _boundaryPairAddRemove;
        /// <summary>
        /// Assigned outside this class. HasValves reads it without a null check, so it must be set
        /// before that property is read.
        /// </summary>
        protected WellHead _wellHead;
        protected SingleBranchOperation _singleBranchOperation;
        protected TaskBoundaryConditionsViewModel _taskBoundaryConditionsViewModel;
        /// <summary>
        /// OnPopulateTaskFromModel calls this with forceIt true and the operation's Producer cast
        /// to WellHead, which is null if the producer is not a WellHead.
        /// </summary>
        protected abstract void SetOperationDefaultValues(WellHead wellHead, bool forceIt);

        public GaslifOperationViewModelBase(SingleBranchOperation task)
            : base(task)
        {
            _singleBranchOperation = task;
            // Watch for boundary pair changes from the start, so ValidBoundaryPairs and the
            // completion properties are refreshed on add or remove.
            AddRemoveBoundaryPairSubscribtion(true);
        }

        public NamedItem SelectedBranchTerminator
        {
            get
            {
                return _singleBranchOperation.BranchTerminator;
            }
            set
            {
                // Assigning the current terminator again skips the transaction, the validation
                // rebuild and the sensitivity refresh.
                if (_singleBranchOperation.BranchTerminator != value)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        // A value that is not Equipment reaches SetValue as null because of the as
                        // cast.
                        SetValue("BranchTerminator", value as Equipment);
                        RebuildBranchItemValidationStatusDictionary();
                        transaction.Commit();
                    }
                    // Runs after the commit, so sensitivity is filled from the committed
                    // terminator.
                    FillSensitivity();
                    OnPropertyChanged("InflowSensitivity");
                }
            }
        }

        protected override void OnPopulateTaskFromModel()
        {
            SetOperationDefaultValues(_singleBranchOperation.Producer as WellHead, true);
            // Drop the old child before the reload so the rebuild below starts from a fresh
            // instance.
            if (_taskBoundaryConditionsViewModel != null)
            {
                UnregisterContent(_taskBoundaryConditionsViewModel);
                _taskBoundaryConditionsViewModel = null;
            }
            // The subscription stays off while the reload runs, so collection changes it makes do
            // not reach OnBoundaryPairAddRemove. It is restored at the end.
            AddRemoveBoundaryPairSubscribtion(false);
            ReLoadBoundaryConditionsFromModel();
            ResetBoundaryConditionsViewModel();
            FillSensitivity();
            OnPropertyChanged("BoundaryConditions");
            OnPropertyChanged(() => HasOnlyOneCompletion);
            OnPropertyChanged(() => CanShowGasGravity);
            OnPropertyChanged(() => SingleCompletion);
            OnPropertyChanged(() => BoundaryConditionViewModels);
            OnPropertyChanged("EndEquipments");
            OnPropertyChanged("SelectedBranchTerminator");
            OnPropertyChanged("OutletPressure");
            AddRemoveBoundaryPairSubscribtion(true);
        }

        protected virtual void FillSensitivity() { }

        /// <summary>
        /// Each read goes through TaskBoundaryConditionsViewModel, which creates the child on first
        /// use. Only pairs whose BoundaryNode is a Perforation pass.
        /// </summary>
        private IEnumerable<BoundaryPairViewModel> ValidBoundaryPairs => TaskBoundaryConditionsViewModel.BoundaryConditionViewModels.OfType<BoundaryPairViewModel>().Where(b => b.DataSource.BoundaryNode is Perforation);

        public List<BoundaryPairViewModel> BoundaryConditionViewModels => ValidBoundaryPairs.ToList();

        public BoundaryPairViewModel SingleCompletion => ValidBoundaryPairs.FirstOrDefault();

        /// <summary>
        /// With zero valid pairs this is true and SingleCompletion is null. With one pair it is
        /// true. With two it is false.
        /// </summary>
        public bool HasOnlyOneCompletion => ValidBoundaryPairs.Count() <= 1;

        public bool CanOverridePhaseRatios => true;

        public bool CanShowGasGravity
        {
            get
            {
                var wellHead = _singleBranchOperation.Context as WellHead;
                // True only for a WellHead context with manual gas-lift entry and a live fluid
                // model.
                return wellHead != null && wellHead.GasLiftInputOption == GasLiftInputOption.ManualEntry &&
                    wellHead.Network.Model.FluidType == FluidMode.Live;
            }
        }

        public bool HasValves
        {
            get
            {
                return _wellHead.UseGasliftValve && _wellHead.GasliftInjectionsNoDummies.Any();
            }
        }

        public TaskBoundaryConditionsViewModel TaskBoundaryConditionsViewModel
        {
            get
            {
                // Lazily creates the child on first access, so callers never get null here.
                InitBoundaryConditionsViewModel();
                return _taskBoundaryConditionsViewModel;
            }
        }

        protected void AddRemoveBoundaryPairSubscribtion(Boolean subscribe)
        {
            if (subscribe)
            {
                // Unsubscribing first means repeated subscribe calls leave only one subscription
                // registered.
                AddRemoveBoundaryPairSubscribtion(false);
                _boundaryPairAddRemove = RegisterSubscription(
                    new CollectionChangedSubscription(DataSource.BoundaryConditions,OnBoundaryPairAddRemove,false));
            }
            else
            {
                UnregisterSubscription(_boundaryPairAddRemove);
                _boundaryPairAddRemove = null;
            }
        }

        protected void ResetBoundaryConditionsViewModel()
        {
            if (_taskBoundaryConditionsViewModel != null)
            {
                UnregisterContent(_taskBoundaryConditionsViewModel);
            }
            // The new child is built with the factory for each boundary pair view model and
            // registered as content of this view model.
            _taskBoundaryConditionsViewModel = RegisterContent(new TaskBoundaryConditionsViewModel(_singleBranchOperation,
                BoundaryPairViewModelFactory.CreateViewModel));
            OnPropertyChanged(() => HasOnlyOneCompletion);
        }

        protected void OnBoundaryPairAddRemove(object sender, NotifyCollectionChangedEventArgs e)
        {
            ResetBoundaryConditionsViewModel();
            OnPropertyChanged("BoundaryConditions");
            OnPropertyChanged(() => HasOnlyOneCompletion);
            OnPropertyChanged(() => SingleCompletion);
            OnPropertyChanged(() => BoundaryConditionViewModels);
        }

        protected void InitBoundaryConditionsViewModel()
        {
            if (_taskBoundaryConditionsViewModel == null)
            {
                ResetBoundaryConditionsViewModel();
            }
        }

        /// <summary>
        /// Reloads the operation's boundary conditions through the static helper inside a
        /// transaction and commits it.
        /// </summary>
        protected void ReLoadBoundaryConditionsFromModel()
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                SingleBranchOperation.ReLoadBoundaryConditionsFromModel(_singleBranchOperation);
                transaction.Commit();
            }
        }
    }
}
