/*
 * Provides Zone objects from an IDomainObjectHost through the generic Accessor base, which
 * receives every call. Created, Deleted and Changed forward handler registration to the base
 * events. GetFacadeAccessor casts the base lookup to this class. The Query overloads, QueryCount
 * and GetQuery take the nested QueryCriteria, which extends NamedItemAccessor's criteria with
 * depth, temperature, pressure, material, network and fluid constraints. Materialize turns
 * implementation objects into Zone instances tied to this accessor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for <see cref="Zone"/>.
    /// </summary>
    [Description("Facade accessor for Zone")]
    [ExcludeFromCodeCoverage]
    public class ZoneAccessor : Accessor<Zone, IImplZone>
    {
        #region Events

        /// <summary>
        /// The add accessor passes the handler to base.Created, so the base raises it directly.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Removal detaches from the base Deleted event; removing a handler never added follows the
        /// base event's rules.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #endregion

        /// <summary>
        /// Because the constructor is private, this internal method is the class's own route to a
        /// new ZoneAccessor for a host.
        /// </summary>
        internal static ZoneAccessor Create(IDomainObjectHost host)
        {
            return new ZoneAccessor(host);
        }

        #region Construction

        private ZoneAccessor(IDomainObjectHost host)
            : base(host)
        { }

        /// <summary>
        /// Returns an empty Type array, so the base sees no immediate Zone subtypes. The array is
        /// rebuilt on each get.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[]
                {
                };
            }
        }

        #endregion

        /// <summary>
        /// The base static lookup is hidden by `new` and its result downcast; an accessor of
        /// another type causes InvalidCastException.
        /// </summary>
        public static new ZoneAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (ZoneAccessor)Accessor<Zone, IImplZone>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// The base fills parameterBindings for the operands in the returned select query.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Binds the implementation to a new Zone created with this accessor.
        /// </summary>
        public override Zone Materialize(IImplZone domainObjectImpl)
        {
            return new Zone(this, domainObjectImpl);
        }

        public ICollection<Zone> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// This overload also passes propertyNames to the base.
        /// </summary>
        public ICollection<Zone> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Takes the same criteria type as Query, and the base computes the count.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {
            /// <summary>
            /// The top and bottom depth, temperature and pressure constraints are typed as Double.
            /// Name and other named-item constraints come from the inherited NamedItemAccessor
            /// criteria.
            /// </summary>
            public QueryConstraint<System.Double> DefaultTopDepth;
            public QueryConstraint<System.Double> DefaultBottomDepth;
            public QueryConstraint<System.Double> Temperature;
            public QueryConstraint<System.Double> Pressure;

            /// <summary>
            /// Gets or sets the material.
            /// </summary>
            /// <value>The material.</value>
            public QueryConstraint<ZoneMaterial> Material;
            /// <summary>
            /// Network constrains by a Network object, like the other relation fields typed with
            /// domain classes.
            /// </summary>
            public QueryConstraint<Network> Network;

            /// <summary>
            /// Gets or sets the associated black oil fluid.
            /// </summary>
            /// <value>The associated black oil fluid.</value>
            public QueryConstraint<BlackOilFluid> AssociatedBlackOilFluid;

            /// <summary>
            /// Gets or sets the associated compositional fluid.
            /// </summary>
            /// <value>The associated compositional fluid.</value>
            public QueryConstraint<CompositionalFluid> AssociatedCompositionalFluid;

            /// <summary>
            /// Gets or sets the associated MFL fluid.
            /// </summary>
            /// <value>The associated MFL fluid.</value>
            public QueryConstraint<MFLFluid> AssociatedMFLFluid;

            /// <summary>
            /// Gets or sets the fluids.
            /// </summary>
            /// <value>The fluids.</value>
            public QueryConstraint<Fluid> Fluids;
        }
    }
}
