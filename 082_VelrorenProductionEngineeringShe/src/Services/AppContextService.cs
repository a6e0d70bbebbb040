namespace Velroren.Production.Engineering.Shell.Services
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel.Design.Serialization;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Extensions;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// The app context service.
    /// </summary>
    internal partial class AppContextService : IStateService, IDisposable
    {
        /// <summary>
        /// The asynchronous progress lock.
        /// </summary>
        private readonly object asynchronousProgressLock = new object();

        /// <summary>
        /// A list of input contexts, currently just a list of string refs
        /// </summary>
        private readonly List<DurableId> inputContextList;

        /// <summary>
        /// The possible input context types.
        /// </summary>
        private static readonly HashSet<Type> possibleInputContextTypes = new HashSet<Type>
        {
            typeof(GasLiftInjection),
            typeof(Injector),
            typeof(Junction),
            typeof(Source),
            typeof(WellHead),
            typeof(Zone)
        };

        /// <summary>
        /// The ignore conversions relative to ActiveContext changes.
        /// </summary>
        private static readonly HashSet<string> ignoreConversionsRelativeToActiveSelectionCanged =
            new HashSet<string>
            {
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.ChangeCopy,
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.ChangeConvertTo
            };

        /// <summary>
        /// The asynchronous progresses.
        /// </summary>
        private readonly ConcurrentDictionary<string, ProgressEntry> asynchronousProgresses;

        /// <summary>
        /// The event aggregator.
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// The domain object changed subscription.
        /// </summary>
        private DomainObjectChangedSubscription domainObjectChangedSubscription;

        /// <summary>
        /// The asynchronous domain object changed subscription.
        /// </summary>
        private DomainObjectChangedSubscription asynchronousDomainObjectChangedSubscription;

        /// <summary>
        /// The fluid report deleted subscription.
        /// </summary>
        private AccessorDeletedSubscription fluidReportDeletedSubscription;

        /// <summary>
        /// The fluid link changed subscription.
        /// </summary>
        private AccessorChangedSubscription fluidLinkChangedSubscription;

        /// <summary>
        /// The source changed subscription.
        /// </summary>
        private AccessorChangedSubscription sourceChangedSubscription;

        /// <summary>
        /// The input context filter.
        /// </summary>
        private IInputContextFilter inputContextFilter;

        /// <summary>
        /// The active context.
        /// </summary>
        private DurableId activeContext;

        /// <summary>
        /// The input context.
        /// </summary>
        private IEnumerable<DurableId> inputContext;

        /// <summary>
        /// The synchronous progress.
        /// </summary>
        private IProgressEntry synchronousProgress;

        /// <summary>
        /// The asynchronous progress changed.
        /// </summary>
        private EventHandler<NotifyCollectionChangedEventArgs> asynchronousProgressChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppContextService"/> class.
        /// </summary>
        public AppContextService()
        {
            Model.EnableCompositionalSupport();

            this.eventAggregator = new EventAggregator();

            this.inputContextList = new List<DurableId>();

            this.InputContext = new ReadOnlyCollection<DurableId>(this.inputContextList);
            this.asynchronousProgresses =
                new ConcurrentDictionary<string, ProgressEntry>();

            this.SynchronousProgress = new ProgressEntry(Guid.NewGuid().ToString());

            this.AddOrRemoveModelEventHandlers(true);
        }

        /// <summary>
        /// The asynchronous progress changed.
        /// </summary>
        public event EventHandler<NotifyCollectionChangedEventArgs> AsynchronousProgressChanged
        {
            add
            {
                EventHandler<NotifyCollectionChangedEventArgs> current = this.asynchronousProgressChanged;
                EventHandler<NotifyCollectionChangedEventArgs> action, compare;

                do
                {
                    compare = current;

                    action = (EventHandler<NotifyCollectionChangedEventArgs>)Delegate.Combine(compare, value);

                    // when assigned value of current is not equal to compare this means that someone else is also
                    // updating AsynchronousProgressChanged
                    current = Interlocked.CompareExchange(ref this.asynchronousProgressChanged, action, compare);
                }
                while (current != compare);
            }

            remove
            {
                EventHandler<NotifyCollectionChangedEventArgs> current = this.asynchronousProgressChanged;
                EventHandler<NotifyCollectionChangedEventArgs> action, compare;

                do
                {
                    compare = current;

                    action = (EventHandler<NotifyCollectionChangedEventArgs>)Delegate.Remove(compare, value);

                    // when assigned value of current is not equal to compare this means that someone else is also
                    // updating AsynchronousProgressChanged
                    current = Interlocked.CompareExchange(ref this.asynchronousProgressChanged, action, compare);
                }
                while (current != compare);
            }
        }

        /// <summary>
        /// Gets the active context.
        /// </summary>
        public DurableId ActiveContext
        {
            get
            {
                return this.activeContext;
            }

            private set
            {
                this.activeContext = value;
            }
        }

        /// <summary>
        /// Gets the input context made up of selected Droids.
        /// </summary>
        public IEnumerable<DurableId> InputContext
        {
            get
            {
                return this.inputContext;
            }

            private set
            {
                this.inputContext = value;
            }
        }

        /// <summary>
        /// Gets a synchronous download progress indicator.
        /// </summary>
        public IProgressEntry SynchronousProgress
        {
            get
            {
                return this.synchronousProgress;
            }

            private set
            {
                this.synchronousProgress = value;
            }
        }

        /// <summary>
        /// Gets a list of Asynchronous Download Progress Entries.
        /// </summary>
        public IEnumerable<IProgressEntry> AsynchronousProgress
        {
            get
            {
                return this.asynchronousProgresses.Values;
            }
        }

        /// <summary>
        /// The get or create asynchronous progress.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="IProgressEntry"/>.
        /// </returns>
        public IProgressEntry GetOrCreateAsynchronousProgress(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                id = Guid.NewGuid().ToString();
            }

            ProgressEntry progressEntry = null;

            lock (this.asynchronousProgressLock)
            {
                this.asynchronousProgresses.GetOrAdd(
                    id,
                    param =>
                        {
                            return progressEntry = new ProgressEntry(param);
                        });

                if (progressEntry != null)
                {
                    progressEntry.DisposeNotificationRequest += this.ProgressesDisposeNotificationRequest;

                    if (this.asynchronousProgressChanged != null)
                    {
                        this.asynchronousProgressChanged(
                            this,
                            new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Add,
                                    progressEntry));
                    }
                }
            }

            return progressEntry;
        }

        /// <summary>
        /// Check whether given Droid exists in the current input context.
        /// </summary>
        /// <param name="droid">
        /// The Droid.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsInputContext(DurableId droid)
        {
            return this.InputContext.Contains(droid);
        }

        /// <summary>
        /// Raise the event indicating a state change has occurred.
        /// </summary>
        /// <param name="eventArgs">
        /// The event args.
        /// </param>
        public void FireStateChangedEvent(ActionEventArgs<string, object, object> eventArgs)
        {
            var eventBus = this.GetEventBus<ActionEventArgs<string, object, object>>();
            if (eventBus != null)
            {
                if (eventArgs != null && eventArgs.Key != null)
                {
                    HandleConversionRelatedActions(eventArgs.Key);
                }

                eventBus.Publish(eventArgs);
            }
        }

        /// <summary>
        /// Set the input context to the selected Droids.
        /// </summary>
        /// <param name="droid">
        /// The Droid.
        /// </param>
        /// <param name="sender">
        /// The sender.
        /// </param>
        public void SetInputContext(DurableId droid, object sender)
        {
            this.SetInputContextCore(droid, sender);
        }

        /// <summary>
        /// Notify that a junction has just been converted so the active context can be reset.
        /// </summary>
        /// <param name="droid">
        /// The Droid.
        /// </param>
        /// <param name="sender">
        /// The sender.
        /// </param>
        public void SetJunctionConvertedTo(DurableId droid, object sender)
        {
            if (droid == null)
            {
                return;
            }

            this.FireStateChangedEvent(new ActionEventArgs<string, object, object>("ConvertTo", droid, sender));
        }

        private void HandleConversionRelatedActions(string actionKey)
        {
            switch (actionKey)
            {
                case Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceOpen:
                case Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceClosed:
                case Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceReady:
                case Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceWorkspaceType:
                case Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.ActionInputContextChanged:
                case Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.ChangeExcludeFromCalculations:
                case "ConvertTo":
                    var pasteService = ServiceDirectory.GetService<IAdvancedWellCopyPasteService>();
                    pasteService?.Reset();
                    break;
            }
        }

        /// <summary>
        /// Set the input context to the selected Droids.
        /// </summary>
        /// <param name="droids">
        /// The Droids.
        /// </param>
        /// <param name="sender">
        /// The sender.
        /// </param>
        public void SetInputContext(IEnumerable<DurableId> droids, object sender)
        {
            this.SetInputContextCore(droids, sender);
        }

        /// <summary>
        /// Subscribe to an event.
        /// </summary>
        /// <param name="action">
        /// The action.
        /// </param>
        /// <typeparam name="T">
        /// </typeparam>
        public void Subscribe<T>(Action<T> action)
            where T : ActionEventArgs<string, object, object>
        {
            var eventBus = this.GetEventBus<T>();

            eventBus.Subscribe(action);
        }

        /// <summary>
        /// Subscribe to an event.
        /// </summary>
        /// <param name="action">
        /// The action.
        /// </param>
        /// <param name="keepSubscriberReferenceAlive">
        /// whether to use strong references
        /// </param>
        /// <typeparam name="T">
        /// </typeparam>
        public void Subscribe<T>(Action<T> action, bool keepSubscriberReferenceAlive)
            where T : ActionEventArgs<string, object, object>
        {
            var eventBus = this.GetEventBus<T>();

            eventBus.Subscribe(action, keepSubscriberReferenceAlive);
        }

        /// <summary>
        /// Unsubscribe from an event.
        /// </summary>
        /// <param name="action">
        /// The action.
        /// </param>
        /// <typeparam name="T">
        /// </typeparam>
        public void Unsubscribe<T>(Action<T> action)
            where T : ActionEventArgs<string, object, object>
        {
            var eventBus = this.GetEventBus<T>();
            if (eventBus != null)
            {
                eventBus.Unsubscribe(action);
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            this.eventAggregator = null;

            this.AddOrRemoveModelEventHandlers(false);

            this.DisposeModelSubscriptions();

            if (this.SynchronousProgress != null)
            {
                this.SynchronousProgress.Dispose();
            }
        }

        /// <summary>
        /// The get event bus.
        /// </summary>
        /// <typeparam name="T">
        /// </typeparam>
        /// <returns>
        /// The <see cref="CompositePresentationEvent{T}"/>.
        /// </returns>
        private CompositePresentationEvent<T> GetEventBus<T>()
        {
            return this.eventAggregator?.GetEvent<CompositePresentationEvent<T>>();
        }

        /// <summary>
        /// Add or remove model event handlers.
        /// </summary>
        /// <param name="add">
        /// The add.
        /// </param>
        private void AddOrRemoveModelEventHandlers(bool add)
        {
            if (add)
            {
                NuDataManager.WorkspaceEvents.Opened += this.OnModelOpened;
                NuDataManager.WorkspaceEvents.Closing += this.OnModelClosing;
                NuDataManager.WorkspaceEvents.Closed += this.OnModelClosed;
            }
            else
            {
                NuDataManager.WorkspaceEvents.Opened -= this.OnModelOpened;
                NuDataManager.WorkspaceEvents.Closing -= this.OnModelClosing;
                NuDataManager.WorkspaceEvents.Closed -= this.OnModelClosed;
            }
        }

        /// <summary>
        /// Dispose of model subscriptions.
        /// </summary>
        private void DisposeModelSubscriptions()
        {
            if (this.domainObjectChangedSubscription != null)
            {
                this.domainObjectChangedSubscription.Dispose();
                this.domainObjectChangedSubscription = null;
            }

            if (this.asynchronousDomainObjectChangedSubscription != null)
            {
                this.asynchronousDomainObjectChangedSubscription.Dispose();
                this.asynchronousDomainObjectChangedSubscription = null;
            }

            if (this.fluidReportDeletedSubscription != null)
            {
                this.fluidReportDeletedSubscription.Dispose();
                this.fluidReportDeletedSubscription = null;
            }

            if (this.fluidLinkChangedSubscription != null)
            {
                this.fluidLinkChangedSubscription.Dispose();
                this.fluidLinkChangedSubscription = null;
            }

            if (this.sourceChangedSubscription != null)
            {
                this.sourceChangedSubscription.Dispose();
                this.sourceChangedSubscription = null;
            }
        }

        /// <summary>
        /// When a model is opened.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnModelOpened(object sender, NuWorkspaceEventArgs e)
        {
            this.FireStateChangedEvent(
                new ActionEventArgs<string, object, object>(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceOpen, null, sender));
        }

        /// <summary>
        /// When a model is closing.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnModelClosing(object sender, WorkspaceCancelEventArgs e)
        {
            this.asynchronousProgresses.Clear();
            this.DisposeModelSubscriptions();

            this.FireStateChangedEvent(
                new ActionEventArgs<string, object, object>(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceClosing, null, sender));
        }

        /// <summary>
        /// When a model is closed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnModelClosed(object sender, NuWorkspaceEventArgs e)
        {
            this.ActiveContext = null;
            this.inputContextList.Clear();

            this.FireStateChangedEvent(
                new ActionEventArgs<string, object, object>(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceClosed, null, sender));
        }

        /// <summary>
        /// The workspace ready.
        /// </summary>
        /// <param name="workspace">
        /// the workspace
        /// </param>
        public void WorkspaceReady(IProductionWorkspace workspace)
        {
            this.DisposeModelSubscriptions();
            var ws = workspace;

            this.domainObjectChangedSubscription = new DomainObjectChangedSubscription(
                ws.DefaultWorkspaceRoot,
                this.DefaultWorkspaceRootChanged,
                false);

            this.asynchronousDomainObjectChangedSubscription = new DomainObjectChangedSubscription(
                ws.DefaultWorkspaceRoot.Model,
                this.DefaultModelChanged,
                false);

            var odtDomainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();

            this.fluidReportDeletedSubscription = new AccessorDeletedSubscription(
                PVTFluidAccessor.GetFacadeAccessor(odtDomainObjectHost),
                this.FluidReportFacadeAccessorChanged,
                true);

            this.fluidLinkChangedSubscription = new AccessorChangedSubscription(
                FluidLinkAccessor.GetFacadeAccessor(odtDomainObjectHost),
                this.FluidLinkFacadeAccessorChanged,
                true);

            this.sourceChangedSubscription = new AccessorChangedSubscription(
                SourceAccessor.GetFacadeAccessor(odtDomainObjectHost),
                this.SourceFacadeAccessorChanged,
                true);

            var type = WorkspaceType.Unknown;

            var wr = ws.DefaultWorkspaceRoot;
            if (wr != null && wr.IsGood)
            {
                type = wr.WorkspaceType;
            }

            this.FireStateChangedEvent(
                new ActionEventArgs<string, object, object>(
                    Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceReady,
                    type,
                    workspace));
        }

        /// <summary>
        /// The set selection filter.
        /// </summary>
        /// <param name="selectionFilter">
        /// The selection Filter.
        /// </param>
        public void SetInputContextFilter(IInputContextFilter selectionFilter)
        {
            this.inputContextFilter = selectionFilter;

            this.SetInputContext(this.InputContext, this);
        }

        /// <summary>
        /// The default workspace root changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DefaultWorkspaceRootChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("WorkspaceType"))
            {
                var workspaceType = WorkspaceType.Unknown;
                var wsr = sender as WorkspaceDataRoot;
                if (wsr != null && wsr.IsGood)
                {
                    workspaceType = wsr.WorkspaceType;
                }

                this.FireStateChangedEvent(
                    new ActionEventArgs<string, object, object>(
                        Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.WorkspaceWorkspaceType,
                        workspaceType,
                        sender));
            }
        }

        /// <summary>
        /// The default model changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DefaultModelChanged(object sender, DomainObjectChangeEventArgs e)
        {
            var validationService = ServiceDirectory.GetService<IValidationService>();
            var modelSender = (Model)sender;
            if (e.PropertyNames.Contains(NuObjectModel.BaseFluidProperty.Name))
            {
                this.FireStateChangedEvent(
                    new ActionEventArgs<string, object, object>(
                            CoreConstants.ActionPipelineHoldUp,
                            null,
                            sender));

                validationService.QueueWithTransaction(modelSender, e.Transaction);

                // push equipment to be validated, several of them, those that easily have fluids as a reference
                foreach (var equipment in modelSender.DefaultNetwork.Equipment.Where(v => possibleInputContextTypes.Contains(v.GetType())))
                {
                    validationService.QueueWithTransaction(equipment, e.Transaction);
                }

                // push fluids to be validated
                foreach (var item in modelSender.Fluids.Where(y => !y.IsTemplate))
                {
                    validationService.QueueWithTransaction(item, e.Transaction);
                }
            }
            else if (e.PropertyNames.Contains(NuObjectModel.ModelFluidComponentLibraryProperty.Name))
            {
                // push fluid components to be validated
                foreach (var item in modelSender.FluidComponentLibrary)
                {
                    validationService.QueueWithTransaction(item, e.Transaction);

                }
            }
        }

        /// <summary>
        /// The fluid report facade accessor changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void FluidReportFacadeAccessorChanged(object sender, DomainObjectEventGroup e)
        {
            var facadeChangeEvents = e.OfType<DomainObjectEventArgs>().FirstOrDefault(x => x.AffectedObject is Fluid);
            if (facadeChangeEvents != null)
            {
                var validationService = ServiceDirectory.GetService<IValidationService>();
                validationService.QueueWithTransaction(
                    WorkspaceDataRoot.Current?.Model,
                    facadeChangeEvents.Transaction);
            }
        }

        /// <summary>
        /// Handles the dispose notification request of a progress entry.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ProgressesDisposeNotificationRequest(object sender, EventArgs e)
        {
            var pe = (ProgressEntry)sender;
            pe.DisposeNotificationRequest -= this.ProgressesDisposeNotificationRequest;
            lock (this.asynchronousProgressLock)
            {
                ProgressEntry _;
                this.asynchronousProgresses.TryRemove(pe.Id, out _);

                if (this.asynchronousProgressChanged != null)
                {
                    this.asynchronousProgressChanged(
                        this,
                        new NotifyCollectionChangedEventArgs(
                            NotifyCollectionChangedAction.Remove,
                            pe));
                }
            }
        }

        /// <summary>
        /// Determine if the specified Droid is not currently in our active input context.
        /// </summary>
        /// <param name="d">
        /// The durable ID
        /// </param>
        /// <returns>
        /// True if the Droid is not already in the list.
        /// </returns>
        private bool NotAlreadyInContextBuffer(DurableId d)
        {
            return !this.inputContextList.Contains(d);
        }

        /// <summary>
        /// Test to see if the selection filter matches the DurableId.
        /// </summary>
        /// <param name="i">
        /// The DURID to compare.
        /// </param>
        /// <returns>
        /// True if the item matches the selector.
        /// </returns>
        private bool MatchesSelectionFilter(DurableId i)
        {
            return this.inputContextFilter.IsMatch(i);
        }

        /// <summary>
        /// Set the current selection based on a single Droid.
        /// </summary>
        /// <param name="droid">
        /// The input Droid
        /// </param>
        /// <param name="sender">
        /// The sender.
        /// </param>
        public void SetInputContextCore(DurableId droid, object sender)
        {
            IEnumerable<DurableId> droids = null;
            if (droid != null)
            {
                droids = new DurableId[]
                {
                    droid
                };
            }

            this.SetInputContext(droids, sender);
        }

        /// <summary>
        /// The set current selection.
        /// </summary>
        /// <param name="droids">
        /// The Droids.
        /// </param>
        /// <param name="sender">
        /// The sender.
        /// </param>
        public void SetInputContextCore(IEnumerable<DurableId> droids, object sender)
        {
            HandleConversionRelatedActions(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.ActionInputContextChanged);
            List<DurableId> list = this.AddinputContextList(droids).ToList<DurableId>();
            if (list.Count != this.inputContextList.Count || list.Any<DurableId>(new Func<DurableId, bool>(this.NotAlreadyInContextBuffer)))
            {
                this.inputContextList.Clear();
                this.inputContextList.AddRange(list.ToList<DurableId>());
                DurableId activeContext = this.ActiveContext;
                this.ActiveContext = list.LastOrDefault<DurableId>();
                this.FireStateChangedEvent(new ActionEventArgs<string, object, object>(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreConstants.ActionInputContextChanged, this.InputContext, sender));
                CommandManager.InvalidateRequerySuggested();
                AppContextService.SetModelValidationProperty(activeContext);
            }
        }

        /// <summary>
        /// Process a group of droids, validate the droids against the current input filter and add the results to 
        /// the selected droids.
        /// </summary>
        /// <param name="droids">
        /// The candidates.
        /// </param>
        /// <returns>
        /// The list of selected Droids.
        /// </returns>
        private List<DurableId> AddinputContextList(IEnumerable<DurableId> droids)
        {
            var droidList = (droids ?? Enumerable.Empty<DurableId>()).Where(x => x != null).ToList();

            if (this.inputContextFilter == null)
                { return droidList; }

            var filteredList = droidList.Where(this.MatchesSelectionFilter).ToList();

            if (filteredList.Count > 0)
            {
                return filteredList;
            }

            // If the context is empty the use the default 
            // selection provided by the filter. 
            var defaultSelectedDroid = this.inputContextFilter.DefaultSelection;
            if (defaultSelectedDroid != null)
            {
                filteredList.Add(defaultSelectedDroid);
            }

            return filteredList;
        }

        private static void SetModelValidationProperty(DurableId durId)
        {
            if (durId == null)
            {
                return;
            }

            ModelItem modelItem = FacadeAccessor.Resolve<ModelItem>(durId);
            if (modelItem == null)
            {
                return;
            }

            IValidationService validationService = ServiceDirectory.GetService<IValidationService>();
            if (validationService != null)
            {
                validationService.QueueInToBeValidatedItem(modelItem);
            }
        }

        /// <summary>
        /// Update the SynchronousDownloadProgress to display a set of Droids.
        /// </summary>
        /// <param name="features">the selected features</param>
        private void UpdateSynchronousProgressHelpDisplayTexts(IEnumerable<DurableId> features)
        {
            var droidList = features.ToList();
            var droidCount = droidList.Count;

            if (droidCount == 0)
            {
                this.SynchronousProgress.Message = string.Empty;
                return;
            }
            else if (droidCount == 1)
            {
                if (FacadeAccessor.Resolve<ModelItem>(droidList.First()) is NamedItem namedItem)
                {
                    string typeName = GetTypeName(namedItem);
                    this.SynchronousProgress.Message = string.Format(CoreStrings.SelectedItemTypeName, typeName, namedItem.Name);
                    return;
                }
            }

            // Default... just display a count of the Droids
            this.SynchronousProgress.Message = string.Format(CoreStrings.SelectedItemsCount, droidCount);
        }

        private static string GetTypeName(NamedItem activeSelection)
        {
            if (activeSelection is GasLiftInjection)
            {
                return CoreStrings.Gaslift_Label;
            }

            if (activeSelection is Flowline flowline)
            {
                if (flowline.ShowAsRiser)
                {
                    return CoreStrings.Riser;
                }
            }

            return activeSelection.GetType().Name;
        }
    }
}
