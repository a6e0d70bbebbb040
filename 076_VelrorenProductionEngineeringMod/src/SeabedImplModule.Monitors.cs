/*
 * Hooks this module's handlers onto change and deletion events of the host's domain object
 * accessors, and holds the handlers that react inside the current transaction. RegisterMonitors
 * wraps each accessor event in a subscription kept in _subscriptions, and UnregisterMonitors
 * disposes and clears them all. The handlers lock a fluid link's inflow models when a completion
 * test point changes, delete boundary pairs whose node is being deleted, copy a perforation pair's
 * IsActive to the other perforations of the same well string and operation, and give compositional
 * fluids a zero fraction for each fluid component they lack. The boundary pair subscription is
 * also kept in its own field so its handler can suspend it while writing IsActive on other pairs.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;
using System.Linq;
using System.Collections.Generic;
using IDomainObject = Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class SeabedImplModule : AbstractDomainModelImplementation
    {
        #region [variable list]

        //Boundary
        private ISubscription _boundaryInstanceChangingEventSubscription;

        #endregion

        /// <summary>
        /// Each StandardEventSubscription receives the accessor for the host, the handler, and
        /// lambdas that attach and detach that handler. InstanceChanging is reached through a cast
        /// to AbstractOdtFacadeAccessor, while DomainObjectDeleting is used on the typed accessor
        /// directly. The module's own subscriptions are all added before the base class registers
        /// its monitors.
        /// </summary>
        protected override void RegisterMonitors(IDomainObjectHost host)
        {
            #region [_subscriptions/InstanceChanging]

            _subscriptions.Add(new StandardEventSubscription<CompletionTestPointAccessor, DomainObjectChangeEventArgs>(CompletionTestPointAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_CompletionTestPoint_InstanceChanging(s, e),
                                                                                                                             (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging += h,
                                                                                                                             (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging -= h,
                                                                                                                             false));

            #endregion

            #region [_subscriptions/DomainObjectDeleting]

            // The five deletion subscriptions (well head, perforation, sink, source, injector) all
            // lead to DeleteResultsOfBoundaryNode, so any of these node types takes its boundary
            // pairs with it when deleted.
            _subscriptions.Add(new StandardEventSubscription<WellHeadAccessor, DomainObjectDeletingEventArgs<WellHead>>(WellHeadAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_WellHead_DomainObjectDeleting(s, e),
                                                                                                                             (o, h) => o.DomainObjectDeleting += h,
                                                                                                                             (o, h) => o.DomainObjectDeleting -= h,
                                                                                                                             false));

            _subscriptions.Add(new StandardEventSubscription<PerforationAccessor, DomainObjectDeletingEventArgs<Perforation>>(PerforationAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_Perforation_DomainObjectDeleting(s, e),
                                                                                                                             (o, h) => o.DomainObjectDeleting += h,
                                                                                                                             (o, h) => o.DomainObjectDeleting -= h,
                                                                                                                             false));

            _subscriptions.Add(new StandardEventSubscription<SinkAccessor, DomainObjectDeletingEventArgs<Sink>>(SinkAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_Sink_DomainObjectDeleting(s, e),
                                                                                                                             (o, h) => o.DomainObjectDeleting += h,
                                                                                                                             (o, h) => o.DomainObjectDeleting -= h,
                                                                                                                             false));

            _subscriptions.Add(new StandardEventSubscription<SourceAccessor, DomainObjectDeletingEventArgs<Source>>(SourceAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_Source_DomainObjectDeleting(s, e),
                                                                                                                             (o, h) => o.DomainObjectDeleting += h,
                                                                                                                             (o, h) => o.DomainObjectDeleting -= h,
                                                                                                                             false));

            _subscriptions.Add(new StandardEventSubscription<InjectorAccessor, DomainObjectDeletingEventArgs<Injector>>(InjectorAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_Injector_DomainObjectDeleting(s, e),
                                                                                                                             (o, h) => o.DomainObjectDeleting += h,
                                                                                                                             (o, h) => o.DomainObjectDeleting -= h,
                                                                                                                             false));

            #endregion

            #region [_subscriptions/ChangeEventHandlers]

            // The subscription is held in a field as well as in the list, because
            // host_BoundaryPair_InstanceChanging must suspend exactly this subscription; disposal
            // still happens through the list, where it is added next.
            _boundaryInstanceChangingEventSubscription = new StandardEventSubscription<BoundaryPairAccessor, DomainObjectChangeEventArgs>(BoundaryPairAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_BoundaryPair_InstanceChanging(s, e),
                                                                                                                             (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging += h,
                                                                                                                             (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging -= h,
                                                                                                                             false);
            _subscriptions.Add(_boundaryInstanceChangingEventSubscription);


            // create FluidComponentFraction when FluidComponent created or become update-able
            _subscriptions.Add(new StandardEventSubscription<FluidComponentAccessor, DomainObjectChangeEventArgs>(FluidComponentAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_FluidComponent_InstanceChanging(s, e),
                                                                                                                             (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging += h,
                                                                                                                             (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging -= h,
                                                                                                                             false));
            // create FluidComponentFraction when CompositionalFluid created
            _subscriptions.Add(new StandardEventSubscription<CompositionalFluidAccessor, DomainObjectChangeEventArgs>(CompositionalFluidAccessor.GetFacadeAccessor(host),
                                                                                                                             (s, e) => host_CompositionalFluid_InstanceChanging(s, e),
                                                                                                                             (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging += h,
                                                                                                                             (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging -= h,
                                                                                                                             false));

			// The change subscriptions from here on follow the same pattern, sending instance
			// changes of the model, the seawater geothermal survey, the pipe heat transfer and the
			// tubing sections to their update methods.
			_subscriptions.Add(new StandardEventSubscription<ModelAccessor, DomainObjectChangeEventArgs>(ModelAccessor.GetFacadeAccessor(host),
																															 (s, e) => UpdateOnCompletionTestChange(s, e),
																															 (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging += h,
																															 (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging -= h,
																															 false));

			_subscriptions.Add(new StandardEventSubscription<SeawaterGeothermalSurveyAccessor, DomainObjectChangeEventArgs>(SeawaterGeothermalSurveyAccessor.GetFacadeAccessor(host),
															 (s, e) => UpdateOnSurveyChange(s, e),
															 (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging += h,
															 (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging -= h,
															 false));

			_subscriptions.Add(new StandardEventSubscription<PipeHeatTransferAccessor, DomainObjectChangeEventArgs>(PipeHeatTransferAccessor.GetFacadeAccessor(host),
															 (s, e) => UpdateOnHeatTransferChange(s, e),
															 (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging += h,
															 (o, h) => ((AbstractOdtFacadeAccessor)o).InstanceChanging -= h,
															 false));

			// Tubing sections are watched twice: this subscription type takes the deletion handler
			// as a method group, and the next one covers instance changes.
			_subscriptions.Add(new AccessorDeletingSubscription<TubingSection, IImplTubingSection>(TubingSectionAccessor.GetFacadeAccessor(host),
                                                                                                    UpdateOnTubingDeletion,
                                                                                                    false));

			_subscriptions.Add(new StandardEventSubscription<TubingSectionAccessor, DomainObjectChangeEventArgs>(TubingSectionAccessor.GetFacadeAccessor(host),
            													(s, e) => UpdateOnTubingChange(s, e),
            													(o, h) => ((AbstractOdtFacadeAccessor) o).InstanceChanging += h,
            													(o, h) => ((AbstractOdtFacadeAccessor) o).InstanceChanging -= h,
            													false));
            #endregion 

            base.RegisterMonitors(host);
        }


        /// <summary>
        /// Every subscription, including the boundary pair one added to the list, is disposed
        /// before the list is emptied; the field is then set to null so it no longer refers to a
        /// disposed subscription.
        /// </summary>
        protected override void UnregisterMonitors(IDomainObjectHost host)
        {
            _subscriptions.ForEach(x => x.Dispose());
            _subscriptions.Clear();

            _boundaryInstanceChangingEventSubscription = null;

            base.UnregisterMonitors(host);
        }

        /// <summary>
        /// The branch runs only when none of the changed property names is Temperature; an empty
        /// name list also passes, since All is true on an empty sequence. For example, a change to
        /// {Pressure} locks the collection, while {Temperature, Pressure} is skipped entirely. With
        /// a fluid link present, its InflowModels collection is locked in the transaction returned
        /// by HostingUtil.CheckTransaction; without a link nothing happens.
        /// </summary>
        private void host_CompletionTestPoint_InstanceChanging([UsedImplicitly] object s, [UsedImplicitly] DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.All(x => x != CompletionTestPointAccessor.PropertyNames.Temperature))
            {
                FluidLink link = (((CompletionTestPoint)e.AffectedObject).FluidLink);
                if (link != null)
                {
                    INuTransaction transAccess = HostingUtil.CheckTransaction();
                    transAccess.LockCollection(link.InflowModels);
                }
            }


        }

        /// <summary>
        /// Each node-type deletion handler below only passes the deleted object on, so the cleanup
        /// logic lives in one place.
        /// </summary>
        private void host_WellHead_DomainObjectDeleting([UsedImplicitly] object s, DomainObjectDeletingEventArgs<WellHead> e)
        {
            DeleteResultsOfBoundaryNode(e.AffectedObject);
        }

        private void host_Perforation_DomainObjectDeleting([UsedImplicitly] object s, DomainObjectDeletingEventArgs<Perforation> e)
        {
            DeleteResultsOfBoundaryNode(e.AffectedObject);
        }

        private void host_Sink_DomainObjectDeleting([UsedImplicitly] object s, DomainObjectDeletingEventArgs<Sink> e)
        {
            DeleteResultsOfBoundaryNode(e.AffectedObject);
        }
        private void host_Source_DomainObjectDeleting([UsedImplicitly] object s, DomainObjectDeletingEventArgs<Source> e)
        {
            DeleteResultsOfBoundaryNode(e.AffectedObject);
        }
        private void host_Injector_DomainObjectDeleting([UsedImplicitly] object s, DomainObjectDeletingEventArgs<Injector> e)
        {
            DeleteResultsOfBoundaryNode(e.AffectedObject);
        }

        /// <summary>
        /// Finds every BoundaryPair in the node's data source whose BoundaryNode is the given item,
        /// then locks each one in the current transaction before deleting it. The parameter is
        /// NamedItem, so all five node types share it. A node with no pairs makes the loop run zero
        /// times.
        /// </summary>
        private static void DeleteResultsOfBoundaryNode(NamedItem p)
        {
            BoundaryPairAccessor.QueryCriteria c = new BoundaryPairAccessor.QueryCriteria { BoundaryNode = p };
            var inTrans = HostingUtil.CheckTransaction();
            foreach (var result in FacadeAccessor.Query<BoundaryPair>(p.DataSource, c))
            {
                inTrans.Lock(new object[] { result });
                FacadeAccessor.Delete(result);
            }
        }

        /// <summary>
        /// Reacts only when IsActive is among the changed properties, and copies the new value to
        /// sibling pairs. Example: a simple well string has perforations P1, P2 and P3, and the
        /// pair (P1, operation A) is set inactive; the pairs (P2, A) and (P3, A) are then set
        /// inactive too. Pairs for other operations, or pairs on non-perforation nodes, are left as
        /// they are.
        /// </summary>
        private void host_BoundaryPair_InstanceChanging([UsedImplicitly] object s, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("IsActive"))
            {
                var boundaryPair = (BoundaryPair)e.AffectedObject;

                // Pairs whose root part reports IsNew are left alone and nothing is propagated
                // from them.
                if (((AbstractDOGObject) (((IDomainObject) boundaryPair).Implementation)).GetRootPart().IsNew)
                {
                    return;
                }

                var affectedPerforation = boundaryPair.BoundaryNode as Perforation;

                // Propagation stops when the node is not a perforation, when the perforation has
                // no well string, or when the well string is advanced; only simple well strings
                // are kept in step.
                if (affectedPerforation?.WellString == null || affectedPerforation.WellString.IsAdvanced)
                {
                    return;
                }

                PerforationAccessor.QueryCriteria pc = new PerforationAccessor.QueryCriteria
                { WellString = affectedPerforation.WellString };
                // The set holds every perforation on the same well string except the one that
                // changed; if it is empty there is no sibling to update.
                HashSet<Perforation> otherPerforations =
                    new HashSet<Perforation>(FacadeAccessor.Query<Perforation>(boundaryPair.DataSource, pc)
                        .Except(new[] { affectedPerforation }));

                if (otherPerforations.Count <= 0)
                {
                    return;
                }

                // Candidate pairs are limited to the same operation as the changed pair, so
                // activity is synchronised per operation.
                BoundaryPairAccessor.QueryCriteria bc = new BoundaryPairAccessor.QueryCriteria
                { Operation = boundaryPair.Operation };

                // suspend this monitor to avoid recursion
                using (_boundaryInstanceChangingEventSubscription.Suspend())
                {
                    // Setting IsActive on the sibling pairs raises InstanceChanging for each of
                    // them; without the suspension this handler would run again for every sibling
                    // and repeat the same queries. The using block ends the suspension once the
                    // loop is finished.
                    var inTrans = HostingUtil.CheckTransaction();

                    foreach (BoundaryPair result in FacadeAccessor.Query<BoundaryPair>(boundaryPair.DataSource, bc))
                    {
                        // The explicit NamedItem type argument lets a BoundaryNode of any
                        // NamedItem type be tested against the set of perforations, using
                        // NamedItem's default equality; nodes that are not sibling perforations
                        // never match. Each matching pair is locked before its IsActive is
                        // written.
                        if (otherPerforations.Contains<NamedItem>(result.BoundaryNode))
                        {
                            inTrans.Lock(new object[] { result });
                            result.IsActive = boundaryPair.IsActive;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when FluidComponentLibrary or IsActive is among the changed properties. Only an
        /// active component whose Model is not reported as a null object by DataHelper.IsNullObject
        /// is handled: every compositional fluid of that model lacking a fraction for this
        /// component gets one with value 0.0. Existing fractions are never changed, so repeated
        /// events do not create duplicates, and making a component inactive removes nothing.
        /// </summary>
        private void host_FluidComponent_InstanceChanging([UsedImplicitly] object s, DomainObjectChangeEventArgs e)
        {
            // create new FluidComponentFraction automatically when new fluid component is created
            if (e.PropertyNames.Contains("FluidComponentLibrary") ||
                e.PropertyNames.Contains("IsActive"))
            {
                var fluidComponent = (FluidComponent)e.AffectedObject;
                if (fluidComponent.IsActive && !DataHelper.IsNullObject(fluidComponent.Model))
                {
                    // OfType keeps only the compositional fluids of the model; other fluid types
                    // have no component fractions to add.
                    var fluids = fluidComponent.Model.Fluids.OfType<CompositionalFluid>();
                    foreach (var compositionalFluid in fluids)
                    {
                        if (!compositionalFluid.ComponentFractions.Any(x => x.Component.Equals(fluidComponent)))
                        {
                            compositionalFluid.CreateComponentFraction(fluidComponent, 0.0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works in the other direction from the component handler: when FluidComponentLibrary or
        /// IsActive changes on a compositional fluid with a model, the fluid gets a 0.0 fraction
        /// for every component in the model's library it does not yet have. Unlike the component
        /// handler, this loop adds fractions without checking whether each component is active. For
        /// example, a library of {C1, C2, C3} and a fluid holding only a C1 fraction ends with C1
        /// unchanged and new 0.0 fractions for C2 and C3.
        /// </summary>
        private void host_CompositionalFluid_InstanceChanging([UsedImplicitly] object s, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("FluidComponentLibrary") ||
                e.PropertyNames.Contains("IsActive"))
            {
                var fluid = (CompositionalFluid)e.AffectedObject;
                if (!DataHelper.IsNullObject(fluid.Model))
                {
                    var comps = fluid.Model.FluidComponentLibrary;
                    foreach (var fluidComponent in comps)
                    {
                        if (!fluid.ComponentFractions.Any(x => x.Component.Equals(fluidComponent)))
                        {
                            fluid.CreateComponentFraction(fluidComponent, 0.0);
                        }
                    }
                }
            }
        }
    }
}
