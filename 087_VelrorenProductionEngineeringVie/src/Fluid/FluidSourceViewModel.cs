/*
 * Presents and edits the fluid chosen for one fluid source within a model. A live list of fluid
 * items is fed by presentation events filtered to the model's fluid mode, and the selected item is
 * mapped to the source's associated fluid. The constructor checks its services and wires the edit
 * command and subscriptions, then calls ResetFluidSession. That call clears the list and
 * subscribes to presentation events. The first event fills the list, raises GlobalFluid and
 * signals the ready handle, while later events add or remove items. A fluid mode change or a
 * workspace-ready state starts a new session.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Views.Well;

namespace Velroren.Production.Engineering.Views.Fluid
{
    using Fluid = Velroren.Production.Engineering.Model.StandardDomain.Fluid;
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

    public class FluidSourceViewModel : ViewModel
    {

        #region Private Members
        private readonly Model _model;
        private readonly IFluidSource _fluidSource;
        private readonly IPresentationEventService _presentationEventService;
        private readonly IValidationService _validationService;
        private ISubscription _presentationSubscription;
        private ObservableCollection<NamedItemViewModel> _liveFluidsCollection;
        #endregion

        #region Constructors
        /// <summary>
        /// Resolves the three services from ServiceDirectory and delegates to the main constructor.
        /// </summary>
        public FluidSourceViewModel(IFluidSource fluidSource, Model model)
            : this(
                  ServiceDirectory.GetService<IPresentationEventService>(),
                  ServiceDirectory.GetService<IValidationService>(),
                  ServiceDirectory.GetService<IStateService>(),
                  fluidSource,
                  model)
        {
        }

        /// <summary>
        /// Unsignaled until the first presentation event of a session has published the live list.
        /// Field initializers run before any constructor body, so the event already exists when the
        /// constructor calls ResetFluidSession.
        /// </summary>
        private readonly ManualResetEvent _liveFluidsReadyEvent = new ManualResetEvent(false);

        public FluidSourceViewModel(IPresentationEventService presentationEventService,
                                    IValidationService validationService,
                                    IStateService stateService,
                                    IFluidSource fluidSource,
                                    Model model)
        {
            if (presentationEventService == null) throw new ArgumentNullException("presentationEventService");
            if (validationService == null) throw new ArgumentNullException("validationService");
            if (stateService == null) throw new ArgumentNullException("stateService");
            if (fluidSource == null) throw new ArgumentNullException("fluidSource");
            if (model == null) throw new ArgumentNullException("model");

            _presentationEventService = presentationEventService;
            _validationService = validationService;
            _fluidSource = fluidSource;
            _model = model;

            EditFluidCommand = new RelayCommand(param => EditFluid(), param => CanEditFluid());

            // The source is cast to ModelItem, so a source that is not a ModelItem throws
            // InvalidCastException here. Its property changes are re-raised through
            // FluidSource_Changed.
            RegisterSubscription(new DomainObjectChangedSubscription((ModelItem)_fluidSource, FluidSource_Changed));
            RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateChanged));

            // Runs last, after the fields and subscriptions above are set, to start the first
            // fluid session.
            ResetFluidSession();
        }
        #endregion

        #region INamedItem and IValidation Members
        public override string Title
        {
            get { return CoreStrings.FluidModel; }
        }
        #endregion

        #region public relay collections

        public ObservableCollection<NamedItemViewModel> FluidsCollection
        {
            // With two or more items, each read builds a new collection ordered by DataSource.Name
            // and swaps it into the field, so the returned instance can differ between reads.
            // Before the first presentation event the field is null, and a new empty collection is
            // returned on every read.
            get
            {
                if (_liveFluidsCollection != null)
                {
                    if (_liveFluidsCollection.Count > 1)
                    {
                        var sortedList =
                            new ObservableCollection<NamedItemViewModel>(
                                _liveFluidsCollection.OrderBy(e => e.DataSource.Name).ToList());

                        Interlocked.Exchange(ref _liveFluidsCollection, sortedList);
                    }

                    return _liveFluidsCollection;
                }

                return new ObservableCollection<NamedItemViewModel>();
            }
        }

        public IFluidSource CurrentFluidSource
        {
            get { return _fluidSource; }
        }

        /// <summary>
        /// The getter finds the list item whose DataSource equals the fluid currently associated
        /// with the source for this model. It returns null before the first event, while a new
        /// session is pending, or when that fluid is not in the list. The setter maps a null item
        /// to clearing the association and writes only when the value differs under !=.
        /// </summary>
        public virtual NamedItemViewModel GlobalFluid
        {
            get
            {
                var fluid = _fluidSource.GetAssociatedFluid(_model);

                var selectedItem = _liveFluidsCollection != null
                    ? _liveFluidsCollection.FirstOrDefault(item => item.DataSource.Equals(fluid))
                    : null;

                return selectedItem;
            }
            set
            {
                var updateValue = value != null ? (Fluid)value.DataSource : null;

                if (_fluidSource.GetAssociatedFluid(_model) != updateValue)
                {
                    _fluidSource.SetAssociatedFluid(_model, updateValue);
                }
            }
        }
        #endregion

        #region commands
        public ICommand EditFluidCommand { get; private set; }
        #endregion


        /// <summary>
        /// Always false for a GasLiftInjection source, whatever the flag says, and the setter
        /// stores false for such a source. With no override view model the setter does nothing.
        /// </summary>
        public bool IsOverride
        {
            get
            {
                return !(_fluidSource is GasLiftInjection) && OverridePhaseRatioViewModel != null && OverridePhaseRatioViewModel.UseFluidOverrides;
            }
            set
            {
                if (OverridePhaseRatioViewModel != null)
                {
                    OverridePhaseRatioViewModel.UseFluidOverrides = !(_fluidSource is GasLiftInjection) && value;
                }
            }
        }

        private OverridePhaseRatioViewModel _overridePhaseRatioViewModel;
        /// <summary>
        /// Created on the first read only when the source implements IOverrideFluidSource, and then
        /// registered as content. For any other source every read returns null.
        /// </summary>
        public OverridePhaseRatioViewModel OverridePhaseRatioViewModel
        {
            get
            {
                if (_overridePhaseRatioViewModel == null && _fluidSource is IOverrideFluidSource)
                {
                    RegisterContent(_overridePhaseRatioViewModel =
                        new OverridePhaseRatioViewModel(_fluidSource as IOverrideFluidSource, _model));
                }

                return _overridePhaseRatioViewModel;
            }
        }

        public bool IsGlobalFluidReadOnly
        {
            get
            {
                return _model.FluidType == FluidMode.Global;
            }
        }

        /// <summary>
        /// True only when a fluid is associated, an override view model exists, that fluid allows
        /// overrides and the source is not a GasLiftInjection.
        /// </summary>
        public bool AllowOverride
        {
            get
            {
                Fluid currentFluid = _fluidSource.GetAssociatedFluid(_model);
                return
                    currentFluid != null &&
                    OverridePhaseRatioViewModel != null &&
                    currentFluid.AllowOverride() &&
                    !(_fluidSource is GasLiftInjection);
            }
        }
        /// <summary>
        /// None and PhaseRatio are always offered. ConingData is added only for a FluidLink whose
        /// CompModel is neither a MultiPointIPRModel nor a DistributedCompletionModel. For example,
        /// a FluidLink with any other completion model yields three entries, and a non-link source
        /// yields two.
        /// </summary>
        public IEnumerable<FluidOverrideMethod> DisplayedFluidOverrideMethod
        {
            get
            {
                var returnValue = new List<FluidOverrideMethod>
                {
                    FluidOverrideMethod.None,
                    FluidOverrideMethod.PhaseRatio
                };

                FluidLink link = CurrentFluidSource as FluidLink;
                if (link != null && !(link.CompModel is MultiPointIPRModel) && !(link.CompModel is DistributedCompletionModel))
                {
                    returnValue.Add(FluidOverrideMethod.ConingData);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Lets internal callers block until the current session's first presentation event has
        /// populated the list.
        /// </summary>
        internal WaitHandle FluidsCollectionReady
        {
            get
            {
                return _liveFluidsReadyEvent;
            }
        }

        /// <summary>
        /// For GlobalFluid with no matching item, the no-associated-fluid message is returned
        /// before the validation service is asked. Otherwise, a service issue is passed to the
        /// helper before its Message is returned, and the base class handles the rest.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == "GlobalFluid" && GlobalFluid == null)
            {
                return CoreResourceStrings.Validation_NoAssociatedFluid;
            }

            var issue = _validationService.ValidateProperty((ModelItem)_fluidSource, propertyName);
            if (issue != null)
            {
                ValidationIssueMessageHelper.FormatValidationMessage(issue);

                return issue.Message;
            }

            return base.GetPropertyError(propertyName);
        }

        #region Private Methods
        private bool CanEditFluid()
        {
            return GlobalFluid != null &&
                   GlobalFluid.DataSource is Fluid;
        }

        /// <summary>
        /// Repeats the CanEditFluid check, so running the command with no matching fluid item does
        /// nothing.
        /// </summary>
        private void EditFluid()
        {
            if (GlobalFluid != null &&
                GlobalFluid.DataSource is Fluid)
            {
                UI.Commands.QuickEdit.Execute(GlobalFluid.DataSource);
            }
        }

        /// <summary>
        /// The old presentation subscription is removed first, so events from the previous session
        /// cannot update the list being rebuilt. The ready event is reset, so waiters block again
        /// until the new session's first event arrives.
        /// </summary>
        private void ResetFluidSession()
        {
            if (_presentationSubscription != null)
            {
                UnregisterSubscription(_presentationSubscription);
                _presentationSubscription = null;
            }

            _liveFluidsReadyEvent.Reset();

            // Takes the old list and nulls the field in one exchange, then unregisters its items.
            var oldCollection = Interlocked.Exchange(ref _liveFluidsCollection, null);

            if (oldCollection != null)
            {
                UnregisterContentCollection(oldCollection);
            }

            // Chooses the item type that matches the model's fluid mode. For any mode not listed,
            // the array stays null and is passed on as is.
            ModelItemType[] itemTypes = null;

            switch (_model.FluidType)
            {
                case FluidMode.CompositionalNL:
                    itemTypes = new[] { ModelItemType.CompositionalNLFluid };
                    break;
                case FluidMode.CompositionalPT:
                    itemTypes = new[] { ModelItemType.CompositionalPTFluid };
                    break;
                case FluidMode.Global:
                    itemTypes = new[] { ModelItemType.BlackOilFluid };
                    break;
                case FluidMode.fluidMFL:
                    itemTypes = new[] { ModelItemType.MFLFluid };
                    break;
            }

            _presentationSubscription = RegisterSubscription(
                new PresentationEventSubscription(_presentationEventService, OnPresentationChanged, itemTypes));
        }
        #endregion


        #region EventHandlers
        /// <summary>
        /// Works on the live list, or on a new one when this is the session's first event. Removals
        /// run before additions, and both match items by the presentation's DurableId.
        /// </summary>
        private void OnPresentationChanged(object sender, PresentationEventArgs e)
        {
            var updatedCollection = _liveFluidsCollection ?? new ObservableCollection<NamedItemViewModel>();

            var collectionChanged = false;

            if (e.OldItems != null)
            {
                foreach (var itemInfo in e.OldItems)
                {
                    var oldItemVM =
                        updatedCollection.FirstOrDefault(
                            x => x.DataSource.DurableId == itemInfo.Presentation.DurableId);

                    if (oldItemVM != null)
                    {
                        UnregisterContent(oldItemVM);

                        updatedCollection.Remove(oldItemVM);

                        collectionChanged = true;
                    }
                }
            }

            if (e.NewItems != null)
            {
                foreach (var itemInfo in e.NewItems)
                {
                    // Adds only fluid types that are not already present by DurableId. Each added
                    // item is resolved through FacadeAccessor and registered as content.
                    if (itemInfo.Presentation.Type.IsFluid() &&
                        updatedCollection.All(x => x.DataSource.DurableId != itemInfo.Presentation.DurableId))
                    {
                        var target = FacadeAccessor.Resolve<Fluid>(itemInfo.Presentation.DurableId);

                        updatedCollection.Add(RegisterContent(new NamedItemViewModel(target)));

                        collectionChanged = true;
                    }
                }
            }

            // The first event publishes the list even if it stayed empty, then raises GlobalFluid
            // and releases waiters. On later events, GlobalFluid is raised only when items changed
            // and the mode is Global.
            if (_liveFluidsCollection == null)
            {
                Interlocked.Exchange(ref _liveFluidsCollection, updatedCollection);
                OnPropertyChanged("GlobalFluid");
                _liveFluidsReadyEvent.Set();
            }
            else if (collectionChanged && _model.FluidType == FluidMode.Global)
            {
                OnPropertyChanged("GlobalFluid");
            }

            // Raised on every event, so bindings read the getter again and get the freshly sorted
            // list.
            OnPropertyChanged("FluidsCollection");
        }

        /// <summary>
        /// Each changed property of the source is mapped to the view properties that depend on it,
        /// and its own name is then raised too. For example, UseFluidOverrides raises IsOverride
        /// and then UseFluidOverrides.
        /// </summary>
        private void FluidSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (var propertyName in e.PropertyNames)
            {
                switch (propertyName)
                {
                    case "AssociatedFluid":
                    case "AssociatedBlackOilFluid":
                    case "AssociatedCompositionalFluid":
                    case "AssociatedMFLFluid":
                        OnPropertyChanged("GlobalFluid");
                        OnPropertyChanged("AllowOverride");
                        break;

                    case "UseFluidOverrides":
                        OnPropertyChanged("IsOverride");
                        break;
                    case "CompModel":
                        OnPropertyChanged("DisplayedFluidOverrideMethod");
                        break;
                }

                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Reacts only to the fluid-mode-changed and workspace-ready topics. The restarted session
        /// leaves the list null until its first presentation event, so GlobalFluid reads null in
        /// the meantime.
        /// </summary>
        private void OnStateChanged(ActionEventArgs<string, object, object> e)
        {
            if (e.Key == "topic://FluidModeTypeChanged" || e.Key == "topic://WorkspaceRootReady")
            {

                ResetFluidSession();

                OnPropertyChanged("IsGlobalFluidReadOnly");
                OnPropertyChanged("AllowOverride");

            }
        }
        #endregion
    }
}
