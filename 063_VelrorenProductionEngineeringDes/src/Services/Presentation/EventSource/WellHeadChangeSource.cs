/*
 * Watches the domain model for changes to well heads and to the equipment, tubing sections and
 * well strings under them, and turns those changes into refresh notifications on the presentation
 * queue. Subscriptions made in the constructor route create, change, deleting and deleted events
 * into handlers. These handlers locate the owning well head, refresh its flow path, update the
 * current model's operations and queue a ModelItemRefresh. Deleting handlers record each object's
 * well head id in previousWellString so the later Deleted handlers can resolve the well head once
 * the object is gone. A second map, previousOutletEquipment, remembers which equipment is marked
 * as a well's outlet, so the old mark can be cleared with port -1 before a new one is queued. Flow
 * path refreshes also feed a throttled subject that batches well heads for validation.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Reactive;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;

    internal class WellHeadChangeSource : GenericEventSource<WellHead>
    {
        /// <summary>
        /// The model is captured once at construction. RefreshFlowPath only acts on well heads
        /// whose DataSource equals this model's DataSource, and most handlers call
        /// UpdateOperationsAfterModelChange on it.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Model currentModel;

        /// <summary>
        /// Keyed by a well string id for advanced well heads or by a well head id otherwise, and
        /// valued by the equipment currently marked as outlet. Callers remove an entry before
        /// adding, and TryAdd only succeeds when no entry exists, so an outlet refresh is queued at
        /// most once per key until that key is removed again.
        /// </summary>
        private readonly ConcurrentDictionary<DurableId, DurableId> previousOutletEquipment =
            new ConcurrentDictionary<DurableId, DurableId>();

        /// <summary>
        /// Maps the id of an equipment or tubing section being deleted to its well head id. The
        /// first value recorded for a key is kept, and the entry is removed when the matching
        /// Deleted event is handled.
        /// </summary>
        private readonly ConcurrentDictionary<DurableId, DurableId> previousWellString = new ConcurrentDictionary<DurableId, DurableId>();

        /// <summary>
        /// Each flow path refresh pushes its well head here; together with the set below it lets
        /// many refreshes collapse into one validation pass.
        /// </summary>
        private readonly Subject<WellHead> subject = new Subject<WellHead>();
        private readonly HashSet<WellHead> wellHeads = new HashSet<WellHead>();

        /// <summary>
        /// Guards wellHeads, which is written from event handlers and drained from the throttled
        /// callback.
        /// </summary>
        private readonly object wellHeadsLock = new object();

        public WellHeadChangeSource(IPresentationQueue eventSink, IEnumerable<WellHead> items)
            : base(eventSink, items, null)

        {
            // The same host is passed to every accessor lookup, so all subscriptions watch one
            // domain object host.
            var host = ServiceDirectory.GetService<IDomainObjectHost>();

            // Each subscription helper adds its handles to Subscriptions, the same collection that
            // the state-service and throttle subscriptions below join.
            SubscribeToEquipmentDeleting(host);
            SubscribeToTubingSectionEvents(host);
            SubscribeToWellStringAccessorChanged(host);

            this.currentModel = Velroren.Production.Engineering.Model.StandardDomain.Model.GetCurrentModel();

            var _stateService = ServiceDirectory.GetService<IStateService>();
            if (_stateService != null)

            {
                Subscriptions.Add(
                  new
                      Velroren.Production.Engineering.Model.StandardDomain.
                      StateChangedSubscription
                      <ActionEventArgs<string, object, object>>(_stateService,

                      args =>
                      {
                          // This key is raised by ChangeOficmabilityOption when a well head's
                          // state-service or memorize property changes. The handler reaches the
                          // well head through the source's well string and borehole, updates
                          // operations and queues a refresh. It silently ignores a source with any
                          // missing link.
                          if (args.Key == "ChangeOformabilityValueonPressureChange")

                          {
                              var equipment =
                                 args.Source as Equipment;

                              if (equipment == null || equipment.WellString == null ||
                                 equipment.WellString.Borehole == null || equipment.WellString.Borehole.WellHead == null)

                              {
                                  return;
                              }

                              WellHead wellHead =
                                  equipment.WellString.Borehole.WellHead;

                              this.currentModel.UpdateOperationsAfterModelChange(wellHead);

                              this.EventSink.QueueChanged(wellHead.DurableId, new ModelItemRefresh(wellHead));
                          }
                      }
                    )
                );
            }

            // Throttle emits only after 500 ms pass with no new value, so a burst of refreshes
            // produces one CheckOilFormibilityValue call. Example: refreshes for heads A, B and A
            // at 0, 100 and 200 ms leave the set as {A, B}, and one callback near 700 ms queues A
            // and B once each. Without an explicit scheduler, Rx runs the callback on its default
            // scheduler, off the calling thread, hence the lock.
            this.Subscriptions.Add(this.subject.Throttle(TimeSpan.FromMilliseconds(500)).Subscribe(CheckOilFormibilityValue));
        }

        /// <summary>
        /// The pushed value is not used; every well head gathered since the last call is queued for
        /// validation. The set is then cleared under the same lock, so RefreshFlowPath blocks
        /// meanwhile and its heads land in the emptied set for the next call.
        /// </summary>
        private void CheckOilFormibilityValue(WellHead t)
        {
            lock (this.wellHeadsLock)
            {
                foreach (var wellHead in this.wellHeads)
                {
                    Trace.WriteLine("Oformability Check : " + wellHead.Name);

                    // If no validation service is registered, the gathered heads are still cleared
                    // and are not retried.
                    var validationService = ServiceDirectory.GetService<IValidationService>();

                    if (validationService != null) validationService.QueueInToBeValidatedItem(wellHead);
                }

                this.wellHeads.Clear();
            }
        }

        #region Subscription Methods

        private void SubscribeToEquipmentDeleting(IDomainObjectHost host)
        {
            #region Equipment Delete Events

            #region Sliding Sleeve Deleted

            // The Deleting handlers for these four equipment kinds only record the equipment's
            // well head id; the refresh happens in EquipmentAccessorDeleted.
            this.Subscriptions.Add(new AccessorDeletingSubscription<SlidingSleeve, IImplSlidingSleeve>(SlidingSleeveAccessor.GetFacadeAccessor(host), SlidingSleeveDeleting, false));

            #endregion

            #region Perforation Deleted

            this.Subscriptions.Add(new AccessorDeletingSubscription<Perforation, IImplPerforation>(PerforationAccessor.GetFacadeAccessor(host), PerforationDeleting, false));

            #endregion

            #region Packer Deleted

            this.Subscriptions.Add(new AccessorDeletingSubscription<Packer, IImplPacker>(PackerAccessor.GetFacadeAccessor(host), PackerDeleting, false));

            #endregion

            #region TubingPlug Deleted

            this.Subscriptions.Add(new AccessorDeletingSubscription<TubingPlug, IImplTubingPlug>(TubingPlugAccessor.GetFacadeAccessor(host), TubingPlugDeleting, false));

            #endregion

            #region Equipment Deleted

            // Created, deleted and changed events for general equipment share this one accessor.
            EquipmentAccessor accessor = EquipmentAccessor.GetFacadeAccessor(host);

            this.Subscriptions.Add(new AccessorCreatedSubscription(accessor, EquipmentAccessorCreated, false));

            // Check if any equipment belongs to deleted well head
            this.Subscriptions.Add(new AccessorDeletedSubscription(accessor, EquipmentAccessorDeleted, false));

            // Check if any equipment has been changed
            this.Subscriptions.Add(new AccessorChangedSubscription(accessor, EquipmentAccessorChanged, false));

            #endregion

            #endregion
        }

        private void SubscribeToTubingSectionEvents(IDomainObjectHost host)
        {
            TubingSectionAccessor accessor = TubingSectionAccessor.GetFacadeAccessor(host);

            this.Subscriptions.Add(new AccessorCreatedSubscription(accessor, TubingSectionAccessorCreated, false));

            this.Subscriptions.Add(new AccessorDeletedSubscription(accessor, TubingSectionAccessorDeleted, false));
            // Tubing sections get both a deleting and a deleted subscription: the first records
            // the well head id and the second uses it.
            this.Subscriptions.Add(new AccessorDeletingSubscription<TubingSection, IImplTubingSection>(accessor, TubingSectionDeleting, false));

            this.Subscriptions.Add(new AccessorChangedSubscription(accessor, TubingSectionAccessorChanged, false));
        }

        private void SubscribeToWellStringAccessorChanged(IDomainObjectHost host)
        {
            WellStringAccessor accessor = WellStringAccessor.GetFacadeAccessor(host);

            this.Subscriptions.Add(new AccessorChangedSubscription(accessor, WellStringAccessorChanged, false));
        }

        /// <summary>
        /// Called when a tubing section changed.
        /// </summary>
        private void TubingSectionAccessorChanged(object sender, DomainObjectChangeEventArgs args)
        {
            // Only the advanced well string property matters here; any other property change on a
            // tubing section is ignored.
            if (!args.PropertyNames.Contains(Properties.Resources.AdvanceWellStringChangedProperty))
            {
                return;
            }

            var affectedObject = args.AffectedObject as TubingSection;
            if (affectedObject == null)
            {
                return;
            }

            var wellString = affectedObject.WellString;
            // A well string or well head that is not IsGood is skipped, so no refresh is queued
            // for it.
            if (wellString == null || !wellString.IsGood || wellString.Borehole == null || wellString.Borehole.WellHead == null
                || !wellString.Borehole.WellHead.IsGood)
            {
                return;
            }

            this.RefreshFlowPath(wellString.Borehole.WellHead);
            this.currentModel.UpdateOperationsAfterModelChange(wellString.Borehole.WellHead);
            this.EventSink.QueueChanged(wellString.Borehole.WellHead.DurableId, new ModelItemRefresh(wellString.Borehole.WellHead));
        }

        /// <summary>
        /// Called when a TubingSection is being deleted.
        /// </summary>
        private void TubingSectionDeleting(object sender, DomainObjectDeletingEventArgs<TubingSection> args)
        {
            TubingSection tubingSection = args.AffectedObject;
            if (tubingSection != null && tubingSection.IsGood)
            {
                // Nothing is refreshed yet; this only records the well head id for
                // TubingSectionAccessorDeleted.
                this.HandleTubingSectionDeleting(tubingSection, tubingSection.WellString);
            }
        }

        private void TubingSectionAccessorDeleted(object sender, DomainObjectEventGroup args)
        {
            // Only the first tubing section in the group is handled; the others in the same group
            // are not looked up.
            var tubingSection = args
            .OfType<DomainObjectEventArgs>()
            .Select(x => x.AffectedObject)
                .OfType<TubingSection>()
                .FirstOrDefault();

            if (tubingSection == null)
            {
                return;
            }

            DurableId wellHeadId;
            // A section whose Deleting event recorded no well head ends handling here.
            if (!this.previousWellString.TryGetValue(tubingSection.DurableId, out wellHeadId))
            {
                return;
            }

            this.previousWellString.TryRemove(tubingSection.DurableId, out wellHeadId);

            // The well head is resolved by its stored id, because the deleted section can no
            // longer supply it; a null result ends handling.
            WellHead wellHead = FacadeAccessor.Resolve<WellHead>(wellHeadId);
            if (wellHead == null)
            {
                return;
            }

            this.RefreshFlowPath(wellHead);
            this.currentModel.UpdateOperationsAfterModelChange(wellHead);
        }

        private void TubingSectionAccessorCreated(object sender, DomainObjectEventGroup args)
        {
            // The first created tubing section that already has a well string decides which well
            // head is refreshed.
            WellString wellString = args
                .OfType<DomainObjectEventArgs>()
                .Select(x => x.AffectedObject)
                .OfType<TubingSection>()
                .Where(t => t.WellString != null)
                .Select(t => t.WellString)
                .FirstOrDefault();

            if (wellString == null || !wellString.IsGood || wellString.Borehole == null || wellString.Borehole.WellHead == null
                || !wellString.Borehole.WellHead.IsGood)
            {
                return;
            }

            this.RefreshFlowPath(wellString.Borehole.WellHead);
            this.currentModel.UpdateOperationsAfterModelChange(wellString.Borehole.WellHead);
            this.EventSink.QueueChanged(wellString.Borehole.WellHead.DurableId, new ModelItemRefresh(wellString.Borehole.WellHead));
        }

        private void EquipmentAccessorCreated(object sender, DomainObjectEventGroup args)
        {
            // The filter keeps only equipment attached to a well string; the loop re-checks that
            // and also requires a borehole and a well head.
            var equipments =
            args.OfType<DomainObjectEventArgs>()
             .Select(x => x.AffectedObject)
             .OfType<Equipment>()
             .Where(item => item.WellString != null);

            foreach (var equipment in equipments)
            {
                if (equipment.WellString == null || equipment.WellString.Borehole == null)
                {
                    continue;
                }

                var wellHead = equipment.WellString.Borehole.WellHead;
                if (wellHead == null)
                {
                    continue;
                }

                this.RefreshFlowPath(wellHead);

                this.currentModel.UpdateOperationsAfterModelChange(wellHead);

                this.EventSink.QueueChanged(wellHead.DurableId, new ModelItemRefresh(wellHead));
                // Only the first equipment that reaches a well head triggers the refresh, so one
                // event group yields at most one ModelItemRefresh.
                break;
            }
        }

        /// <summary>
        /// Called when a equipment has been changed.
        /// </summary>
        private void EquipmentAccessorChanged(object sender, DomainObjectChangeEventArgs args)
        {
            var equipment = args.AffectedObject as Equipment;
            if (equipment == null || !equipment.IsGood)
            {
                return;
            }

            // The flow path refresh depends on which properties changed. The operations update and
            // ModelItemRefresh below run for any property change on good equipment that is
            // attached to a well head.
            this.UpdateWellFlowPathOntPropertyChange(args, equipment);
            if (equipment.IsGood && equipment.WellString != null && equipment.WellString.Borehole != null
                && equipment.WellString.Borehole.WellHead != null)
            {
                var wellParent = equipment.WellString.Borehole.WellHead;

                this.currentModel.UpdateOperationsAfterModelChange(wellParent);
                this.EventSink.QueueChanged(wellParent.DurableId, new ModelItemRefresh(wellParent));
            }
        }

        /// <summary>
        /// Called when well string changed.
        /// </summary>
        private void WellStringAccessorChanged(object sender, DomainObjectChangeEventArgs args)
        {
            var wellString = args.AffectedObject as WellString;
            if (wellString == null || !wellString.IsGood)
            {
                return;
            }

            WellHead wellHead = wellString.Borehole == null ? null : wellString.Borehole.WellHead;
            if (wellHead == null)
            {
                return;
            }

            // Outlet marks are tracked per well string only for advanced well heads, which matches
            // how Initialize keys previousOutletEquipment.
            if (wellHead.IsAdvancedType() && args.PropertyNames.Contains(Properties.Resources.WellStringOutletEquipmentChangeProperty))
            {
                this.WellStringOutletEquipmentChange(wellString);
            }

            // A depth change only updates operations and queues a refresh; it does not refresh the
            // flow path.
            if (args.PropertyNames.Contains(Properties.Resources.WellStringDepthChanged))
            {
                this.currentModel.UpdateOperationsAfterModelChange(wellHead);
                this.EventSink.QueueChanged(wellHead.DurableId, new ModelItemRefresh(wellHead));
            }
        }

        private void WellStringOutletEquipmentChange(WellString wellString)
        {
            DurableId equipmentId;
            // The old mark is cleared first with port -1, the same value
            // GetEquipmentNextInTheChain returns when no outlet is found. An outlet that has not
            // changed is therefore cleared and queued again.
            if (this.previousOutletEquipment.TryRemove(wellString.DurableId, out equipmentId))
            {
                this.EventSink.QueueChanged(equipmentId, new WellOutletRefresh(-1));
            }

            Equipment equipment;
            int port;
            if (!this.GetOutletListEquipment(wellString, out equipment, out port))
            {
                return;
            }

            // The well head refresh is queued only when the new outlet mark is actually stored.
            if (this.previousOutletEquipment.TryAdd(wellString.DurableId, equipment.DurableId))
            {
                this.EventSink.QueueChanged(equipment.DurableId, new WellOutletRefresh(port));
                this.EventSink.QueueChanged(wellString.Borehole.WellHead.DurableId, new ModelItemRefresh(wellString.Borehole.WellHead));
            }
        }

        private void UpdateWellFlowPathOntPropertyChange(DomainObjectChangeEventArgs args, Equipment equipment)
        {
            // Only PVT data, pressure and heat balance changes count as flow path changes, plus
            // module changes when the equipment is an ESP.
            bool affectedFlowPath =
                args.PropertyNames.Contains(Properties.Resources.PvtDataChangedEquipmentProperty) ||
                args.PropertyNames.Contains(Properties.Resources.PressureChanged) ||
                args.PropertyNames.Contains(Properties.Resources.HeatBalanceTabChanged) ||
                (equipment is ESP && args.PropertyNames.Contains(Properties.Resources.ESPModuleChangedProperty));

            if (!affectedFlowPath)
            {
                return;
            }

            // The well head itself may still be null here; RefreshFlowPath checks for that.
            if (equipment.WellString == null || equipment.WellString.Borehole == null)
            {
                return;
            }

            var wellParent = equipment.WellString.Borehole.WellHead;

            this.RefreshFlowPath(wellParent);
        }

        private void RefreshFlowPath(WellHead wellParent)
        {
            // A head from a data source other than currentModel's is ignored, so it is neither
            // refreshed nor sent to validation.
            if (wellParent == null || this.currentModel == null || this.currentModel.DataSource == null)
            {
                return;
            }

            if (!this.currentModel.DataSource.Equals(wellParent.DataSource))
            {
                return;
            }

            // The flow path is refreshed synchronously; only validation is deferred through the
            // subject.
            wellParent.RefreshFlowPath();

            // The head is added before OnNext, so it is already in the set when the throttled
            // callback runs.
            lock (this.wellHeadsLock)
            {
                this.wellHeads.Add(wellParent);
            }

            this.subject.OnNext(wellParent);
        }

        /// <summary>
        /// This overload only records a good equipment's well head id for EquipmentAccessorDeleted;
        /// the flow path refresh happens there.
        /// </summary>
        private void RefreshFlowPath(Equipment equipment)
        {
            if (equipment != null && equipment.IsGood)
            {
                this.HandleTubingSectionDeleting(equipment, equipment.WellString);
            }
        }

        private void HandleTubingSectionDeleting(OdtDomainObjectBase facade, WellString wellString)
        {
            if (wellString == null || wellString.Borehole == null || wellString.Borehole.WellHead == null)
            {
                return;
            }

            WellHead wellHead = wellString.Borehole.WellHead;
            // The update delegate returns the old value, so the first well head recorded for an id
            // wins. Example: if section S is recorded under head H1 and then under H2 before
            // deletion, the map still holds H1.
            this.previousWellString.AddOrUpdate(facade.DurableId, wellHead.DurableId, (key, old) => old);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only well heads without a Model are announced and mapped. Advanced heads get one outlet
        /// mark per well string of the default borehole; other heads get one mark keyed by their
        /// own id.
        /// </summary>
        protected override void Initialize(IEnumerable<WellHead> items)
        {
            if (items != null)
            {
                var wellHeadsWithoutModel = items.Where(i => i.Model == null).ToArray();
                this.EventSink.QueueAdded(wellHeadsWithoutModel);
                foreach (WellHead item in wellHeadsWithoutModel)
                {
                    if (item.IsAdvancedType())
                    {
                        foreach (var wellString in item.DefaultBorehole.WellStrings)
                        {
                            Equipment equipment;
                            int port;
                            if (this.GetOutletListEquipment(wellString, out equipment, out port) &&
                                this.previousOutletEquipment.TryAdd(wellString.DurableId, equipment.DurableId))
                            {
                                this.EventSink.QueueChanged(equipment.DurableId, new WellOutletRefresh(port));
                            }
                        }
                    }
                    else
                    {
                        Equipment equipment;
                        int port;
                        if (this.GetOutletListEquipment(item, out equipment, out port) &&
                            this.previousOutletEquipment.TryAdd(item.DurableId, equipment.DurableId))
                        {
                            this.EventSink.QueueChanged(equipment.DurableId, new WellOutletRefresh(port));
                        }
                    }
                }
            }
        }

        protected override void OnCreated(object sender, DomainObjectEventGroup e)
        {
            // Created heads get only the per-well-head outlet mapping, not the per-well-string
            // mapping that Initialize uses for advanced heads.
            var newWellHeads = e.OfType<DomainObjectEventArgs>()
                .Select(x => x.AffectedObject)
                                .OfType<WellHead>()
                .Where(x => x.Model == null)
                .ToArray();

            this.EventSink.QueueAdded(newWellHeads);

            foreach (WellHead newWellHead in newWellHeads)
            {
                Equipment equipment;
                int port;

                if (this.GetOutletListEquipment(newWellHead, out equipment, out port) &&
                    this.previousOutletEquipment.TryAdd(newWellHead.DurableId, equipment.DurableId))
                {
                    this.EventSink.QueueChanged(equipment.DurableId, new WellOutletRefresh(port));
                }
            }
        }

        protected override void OnDeleted(object sender, DomainObjectEventGroup e)
        {
            base.OnDeleted(sender, e);
            var removedWellHeads = e.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<WellHead>();
            foreach (var removedWellHead in removedWellHeads)
            {
                DurableId equipmentId;
                if (this.previousOutletEquipment.TryRemove(removedWellHead.DurableId, out equipmentId))
                {
                    // For a head that was its own outlet, the stored id equals the head's id. No
                    // clearing message is queued in that case, since the head itself is being
                    // deleted.
                    if (equipmentId != null && equipmentId != removedWellHead.DurableId)
                    {
                        this.EventSink.QueueChanged(equipmentId, new WellOutletRefresh(-1));
                    }
                }
            }
        }

        protected override void OnChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.AffectedObject == null || !e.AffectedObject.IsGood)
            {
                return;
            }

            // Either property raises the state event that the constructor's subscription handles.
            if (e.PropertyNames.Contains(Properties.Resources.StateServiceProperty) ||
                e.PropertyNames.Contains(Properties.Resources.MemorizeProperty))
            {
                ChangeOficmabilityOption(e);
            }

            // These property changes rebuild the head's outlet mark: the old equipment is cleared
            // with -1, then the outlet is recomputed and queued.
            if (e.PropertyNames.Contains(XamlGeneratedNamespace.XorTextHelper.XorChars("çÕÜÜÿÅÄÜÕÄõÁÅÙÀÝÕÞÄ", 176)) ||
                e.PropertyNames.Contains(Properties.Resources.StateServiceProperty))
            {
                var wellhead = e.AffectedObject as WellHead;
                if (wellhead != null)
                {
                    DurableId equipmentId;
                    if (this.previousOutletEquipment.TryRemove(wellhead.DurableId, out equipmentId))
                    {
                        this.EventSink.QueueChanged(equipmentId, new WellOutletRefresh(-1));
                    }

                    Equipment equipment;
                    int port;
                    if (this.GetOutletListEquipment(wellhead, out equipment, out port))
                    {
                        if (this.previousOutletEquipment.TryAdd(wellhead.DurableId, equipment.DurableId))
                        {
                            this.EventSink.QueueChanged(equipment.DurableId, new WellOutletRefresh(port));
                        }
                    }
                }
            }

            if (e.PropertyNames.Contains(Properties.Resources.DataContextReferenceHolderDataSourceDurableIdProperty))
            {
                // The cast is direct, so this branch expects the affected object to be a
                // ModelItem.
                var modelItem = (ModelItem)e.AffectedObject;
                this.EventSink.QueueChanged(modelItem.DurableId, new ModelItemRefresh(modelItem));
            }

            if (e.PropertyNames.Contains(Properties.Resources.DataContextReferenceHolderDataSourceProperty))
            {
                var wellHead = e.AffectedObject as WellHead;
                if (wellHead != null)
                {
                    this.currentModel.UpdateOperationsAfterModelChange(wellHead);
                    this.EventSink.QueueChanged(wellHead.DurableId, new ModelItemRefresh(wellHead));
                }
            }

            // base.OnChanged runs only after all the outlet and refresh work above.
            base.OnChanged(sender, e);
        }
        
        private static void ChangeOficmabilityOption(DomainObjectChangeEventArgs args)
        {
            var _stateService = ServiceDirectory.GetService<IStateService>();
            if (_stateService != null)

            {
                // Passes the old value and the changed object under the key that the constructor
                // subscription reacts to.
                _stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>("ChangeOformabilityValueonPressureChange",
                    args.OldValue, args.AffectedObject));
            }
        }
        
        private bool GetOutletListEquipment(WellHead wellHead, out Equipment outletListEquipment, out int outletListEquipmentPort)
        {
            // A head with no outlet equipment, or with itself as outlet, is its own outlet at its
            // first port. Ports must not be empty, because First throws otherwise.
            if (wellHead.WellOutletEquipment == wellHead || wellHead.WellOutletEquipment == null)
            {
                outletListEquipment = wellHead;
                outletListEquipmentPort = wellHead.Ports.First();
                return true;
            }

            // Otherwise the search follows the head's first connection until it reaches
            // WellOutletEquipment.
            Connection connection = wellHead.GetConnections().FirstOrDefault();
            return this.GetEquipmentNextInTheChain(wellHead, connection, wellHead.WellOutletEquipment, out outletListEquipment, out outletListEquipmentPort);
        }

        private bool GetOutletListEquipment(WellString wellString, out Equipment outletListEquipment, out int outletListEquipmentPort)
        {
            WellHead wellHead = wellString.Borehole.WellHead;
            // Here the port comes from the well string rather than from the head's port list, and
            // the chain search starts at the connection on that port.
            int port = wellString.PortNumberForOutletEquipment;
            if (wellString.OutletEquipment == wellHead || wellString.OutletEquipment == null)
            {
                outletListEquipment = wellHead;
                outletListEquipmentPort = port;
                return true;
            }

            Connection connection = wellHead.GetConnections(port).FirstOrDefault();
            return this.GetEquipmentNextInTheChain(wellHead, connection, wellString.OutletEquipment, out outletListEquipment, out outletListEquipmentPort);
        }

        private bool GetEquipmentNextInTheChain(Equipment start, Connection connection, Equipment toFind, out Equipment outletListEquipment, out int outletListEquipmentPort)
        {
            // Walks along connections from start, moving to the next equipment at each step. A
            // match returns that equipment with its port other than the one the connection enters
            // through.
            Equipment tempEquipment = start;
            Connection tempConnection = connection;
            while (tempConnection != null)
            {
                tempEquipment = Equipment.GetNextEquipment(tempEquipment, tempConnection);
                if (tempEquipment == null)
                {
                    break;
                }

                if (tempEquipment == toFind)
                {
                    outletListEquipment = tempEquipment;
                    // The incoming port is the end of the connection that touches the found
                    // equipment. Example: equipment with ports {1, 2} entered on port 1 gives
                    // outlet port 2; if there is no other port, FirstOrDefault yields 0.
                    int incomingPort = tempConnection.StartEquipment == tempEquipment ? tempConnection.StartPort : tempConnection.EndPort;
                    outletListEquipmentPort = tempEquipment.Ports.FirstOrDefault(x => x != incomingPort);
                    return true;
                }

                tempConnection = Equipment.GetNextConnection(tempEquipment, tempConnection);
            }

            // Reaching the end of the chain or a null equipment reports no outlet, with port -1.
            outletListEquipment = null;
            outletListEquipmentPort = -1;
            return false;
        }

        private void EquipmentAccessorDeleted(object sender, DomainObjectEventGroup args)
        {
            var equipments =
                args.OfType<DomainObjectEventArgs>()
                    .Select(x => x.AffectedObject)
                    .OfType<Equipment>()
                    .ToList();

            if (!equipments.Any())
            {
                return;
            }

            foreach (Equipment equipment in equipments)
            {
                DurableId wellHeadId;
                // The first equipment with a recorded well head triggers the refresh, and handling
                // stops after it; later equipment in the group is not looked up.
                if (this.previousWellString.TryGetValue(equipment.DurableId, out wellHeadId))
                {
                    this.previousWellString.TryRemove(equipment.DurableId, out wellHeadId);

                    WellHead wellParent = FacadeAccessor.Resolve<WellHead>(wellHeadId);
                    if (wellParent == null)
                    {
                        continue;
                    }

                    this.RefreshFlowPath(wellParent);

                    this.currentModel.UpdateOperationsAfterModelChange(wellParent);
                    this.EventSink.QueueChanged(wellParent.DurableId, new ModelItemRefresh(wellParent));
                    return;
                }
            }
        }

        /// <summary>
        /// All four Deleting handlers delegate to the Equipment overload of RefreshFlowPath, which
        /// only records the well head id.
        /// </summary>
        private void SlidingSleeveDeleting(object sender, DomainObjectDeletingEventArgs<SlidingSleeve> args)
        {
            this.RefreshFlowPath(args.AffectedObject);
        }

        private void PerforationDeleting(object sender, DomainObjectDeletingEventArgs<Perforation> args)
        {
            this.RefreshFlowPath(args.AffectedObject);
        }

        private void PackerDeleting(object sender, DomainObjectDeletingEventArgs<Packer> args)
        {
            this.RefreshFlowPath(args.AffectedObject);
        }

        private void TubingPlugDeleting(object sender, DomainObjectDeletingEventArgs<TubingPlug> args)
        {
            this.RefreshFlowPath(args.AffectedObject);
        }

        #endregion
    }
}
