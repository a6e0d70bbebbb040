namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

    /// <summary>
    /// Facade accessor for <see cref="T:MelteToBoosterParameterBag"/>.
    /// </summary>
    [Description(@"Facade accessor for MelteToBoosterParameterBag")]
    [ExcludeFromCodeCoverage]
    public class MelteToBoosterParameterBagAccessor : Accessor<MelteToBoosterParameterBag, IImplMelteToBoosterParameterBag> {

        /// <summary>
        /// Preloads the named properties for every given bag in one priming scope so later reads
        /// avoid a separate fetch per object. Both arguments are enumerated here, so a null
        /// sequence or null list fails before any priming starts.
        /// </summary>
        public static void Prime(IEnumerable<MelteToBoosterParameterBag> objects, List<string> properties) {
            // The priming scope is disposed even when priming throws, so a failure does not leave
            // the facade in priming mode.
            using (FacadeAccessor.StartPriming()) {
                // Materializes the sequence exactly once, so a lazy source is evaluated a single
                // time and the priming call receives a stable list.
                var list = objects.ToList();
                FacadeAccessor.PrimeProperties(list, properties.ToArray());
            }
        }

        #region Events

        /// <summary>
        /// Occurs when one or more objects of type <see cref="T:MelteToBoosterParameterBag"/> are created (as a group).
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created {
            // Forwards to the base event so handlers registered here and on the base share one
            // invocation list and fire once per created group.
            add {
                base.Created += value;
            }
            remove {
                base.Created -= value;
            }
        }

        /// <summary>
        /// Occurs when one or more objects of type <see cref="T:MelteToBoosterParameterBag"/> are deleted (as a group).
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted {
            // Forwards to the base event, so a handler removed here is also removed from the base
            // list.
            add {
                base.Deleted += value;
            }
            remove {
                base.Deleted -= value;
            }
        }

        /// <summary>
        /// Occurs when one or more objects of type <see cref="T:MelteToBoosterParameterBag"/> are changed (as a group).
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed {
            // A change raises one group event covering all affected objects, not one event per
            // object.
            add {
                base.Changed += value;
            }
            remove {
                base.Changed -= value;
            }
        }

        #endregion

        /// <summary>
        /// Private so instances come only from Create, which keeps construction tied to a host.
        /// </summary>
        private MelteToBoosterParameterBagAccessor(IDomainObjectHost host) : 
                base(host) {
        }

        /// <summary>
        /// No subtypes are registered, so queries through this accessor cover only this exact type.
        /// A new array is returned on each read, so callers cannot alter a shared list.
        /// </summary>
        protected override IList<System.Type> ImmediateSubtypes {
            get {
                return new Type[] {
                    };
            }
        }

        /// <summary>
        /// Creates a new <see cref="T:MelteToBoosterParameterBagAccessor"/> instance for an
        /// <see cref="T:Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost"/> instance.
        /// </summary>
        /// <param name="host">The <see cref="T:Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost"/> instance to use.</param>
        /// <returns>A <see cref="T:MelteToBoosterParameterBagAccessor"/> instance for the specified <paramref name="host"/>.</returns>
        internal static MelteToBoosterParameterBagAccessor Create(
                IDomainObjectHost host) {
            return new MelteToBoosterParameterBagAccessor(host);
        }

        /// <summary>
        /// Gets a <see cref="T:MelteToBoosterParameterBagAccessor"/> instance from an
        /// <see cref="T:Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost"/> instance.
        /// </summary>
        /// <param name="host">The <see cref="T:Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost"/> instance to use.</param>
        /// <returns>A <see cref="T:MelteToBoosterParameterBagAccessor"/> instance for the specified <paramref name="host"/>.</returns>
        public static MelteToBoosterParameterBagAccessor GetFacadeAccessor(IDomainObjectHost host) {
            // The cast assumes the base lookup returns an accessor created by this class for the
            // host; any other accessor type throws InvalidCastException here.
            return ((MelteToBoosterParameterBagAccessor)(Accessor<MelteToBoosterParameterBag, IImplMelteToBoosterParameterBag>.GetFacadeAccessor(host)));
        }

        /// <summary>
        /// Constructs a select query.
        /// </summary>
        /// <param name="criteria">Specifies the select criteria.</param>
        /// <param name="parameterBindings">Returns the parameter providers used to evaluate parameter value expressions.</param>
        /// <returns>An instance of type <see cref="T:Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery"/>.</returns>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            // The out bindings must be supplied with the returned query when it runs, since they
            // evaluate its parameter value expressions.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Creates an instance of type <see cref="T:Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObject"/> using a domain object implementation instance.
        /// </summary>
        /// <param name="domainObjectImpl">A domain object implementation instance.</param>
        /// <returns>An instance of <see cref="T:Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObject"/>.</returns>
        public override MelteToBoosterParameterBag Materialize(IImplMelteToBoosterParameterBag domainObjectImpl) {
            // Each call wraps the implementation in a fresh facade object bound to this accessor,
            // so two materializations of the same implementation are distinct instances.
            return new MelteToBoosterParameterBag(this, domainObjectImpl);
        }

        /// <summary>
        /// Query cached and persistent data for domain objects.
        /// </summary>
        /// <param name="criteria">Specifies additional query criteria.</param>
        /// <returns>Matching instances of type <see cref="T:MelteToBoosterParameterBag"/>.</returns>
        public new ICollection<MelteToBoosterParameterBag> Query(INuDataSource dataSource, QueryCriteria criteria) {
            // Covers both cached and persistent data, so objects not yet saved can appear in the
            // result.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Query cached and persistent data for partial domain objects.
        /// </summary>
        /// <param name="propertyNames">Specifies the set of properties to populate.</param>
        /// <param name="criteria">Specifies additional query criteria.</param>
        /// <returns>Partial instances of type <see cref="T:MelteToBoosterParameterBag"/> which contain all
        /// property values of the specified <paramref name="propertyNames"/>.</returns>
        public new ICollection<MelteToBoosterParameterBag> Query(INuDataSource dataSource, QueryCriteria criteria, string [] propertyNames) {
            // Returned objects are partial: only the listed properties are guaranteed to be
            // populated.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Query the number of matching instances in the database.
        /// </summary>
        /// <param name="criteria">Specifies additional query criteria.</param>
        /// <returns>Returns the number of <see cref="T:MelteToBoosterParameterBag"/>'s in the database.</returns>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria) {
            // Counts matches in the database only, so unsaved cached objects may make this differ
            // from Query's result size.
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// Query criteria for instances of type <see cref="T:MelteToBoosterParameterBag"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : BoosterParameterBagAccessor.QueryCriteria {

            /// <summary>
            /// Gets or sets the <see cref="QueryConstraint"/> for property <see cref="P:MelteToBoosterParameterBag.PumpModel"/>.
            /// <para>
            /// The default value for this property is 'undefined' which means no constraints are taken into account.
            /// </para>
            /// </summary>
            public QueryConstraint<string> PumpModel;

            /// <summary>
            /// Gets or sets the <see cref="QueryConstraint"/> for property <see cref="P:MelteToBoosterParameterBag.PumpDataFile"/>.
            /// <para>
            /// The default value for this property is 'undefined' which means no constraints are taken into account.
            /// </para>
            /// </summary>
            public QueryConstraint<string> PumpDataFile;

            /// <summary>
            /// Gets or sets the <see cref="QueryConstraint"/> for property <see cref="P:MelteToBoosterParameterBag.TuningFactor"/>.
            /// <para>
            /// The default value for this property is 'undefined' which means no constraints are taken into account.
            /// </para>
            /// </summary>
            public QueryConstraint<double> TuningFactor;

            /// <summary>
            /// Gets or sets the <see cref="QueryConstraint"/> for property <see cref="P:MelteToBoosterParameterBag.SpeedLimit"/>.
            /// <para>
            /// The default value for this property is 'undefined' which means no constraints are taken into account.
            /// </para>
            /// </summary>
            public QueryConstraint<double> SpeedLimit;

            /// <summary>
            /// Gets or sets the <see cref="QueryConstraint"/> for property <see cref="P:MelteToBoosterParameterBag.NumberOfBoostersInParallel"/>.
            /// <para>
            /// The default value for this property is 'undefined' which means no constraints are taken into account.
            /// </para>
            /// </summary>
            public QueryConstraint<int> NumberOfBoostersInParallel;

            /// <summary>
            /// Gets or sets the <see cref="QueryConstraint"/> for property <see cref="P:MelteToBoosterParameterBag.RecirculationFlowRate"/>.
            /// <para>
            /// The default value for this property is 'undefined' which means no constraints are taken into account.
            /// </para>
            /// </summary>
            public QueryConstraint<double> RecirculationFlowRate;
        }
    }
}
