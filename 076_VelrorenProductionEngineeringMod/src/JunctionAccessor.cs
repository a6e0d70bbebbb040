using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// ER generated facade access class
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for Junction")]
    public class JunctionAccessor : Accessor<Junction, IImplJunction>
    {
        #region Facade Events

        /// <summary>
        /// Forwards to the base Created event. Subscribing here or on the base accessor reaches the
        /// same handlers.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Forwards to the base Deleted event without adding any handling of its own.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Forwards to the base Changed event. Handlers receive a DomainObjectEventGroup.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #endregion Facade Events

        /// <summary>
        /// The constructor is private, so instances are created only through CreateAccessor.
        /// </summary>
        private JunctionAccessor(IDomainObjectHost host)
            : base(host) { }

        /// <summary>
        /// Returns an empty list because Junction has no subtypes here. A new array is returned on
        /// each read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }
        
        /// <summary>
        /// Constructs an accessor.
        /// </summary>
        internal static JunctionAccessor CreateAccessor(IDomainObjectHost host)
        {
            // Each call creates a separate accessor. Code that needs the host's own accessor
            // should call GetFacadeAccessor.
            return new JunctionAccessor(host);
        }

        /// <summary>
        /// Returns the facade accessor of the host.
        /// </summary>
        public static JunctionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the host's accessor for Junction is of some
            // other type.
            return (JunctionAccessor)Accessor<Junction, IImplJunction>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Composes the select query according to the criteria.
        /// </summary>
		public ISelectQuery GetQuery(
		    INuDataSource dataSource,
		    QueryCriteria criteria,
		    out IValueOperand[] parameterBindings)
        {
            // The nested QueryCriteria extends EquipmentAccessor.QueryCriteria, so equipment
            // fields can filter alongside TreatAsSource and SimpleSource.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

        #region AbstractFacadeAccessor Concrete Implementation

        /// <summary>
        /// Instantiates a facade interface object from a domain object implementation.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object implementation.</param>
        public override Junction Materialize(IImplJunction domainObjectImpl)
        {
            // A new facade is built on every call, so facades for the same junction may be
            // different objects.
            return new Junction(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Queries for facade objects in the data source according to the criteria.
        /// </summary>
        public ICollection<Junction> Query(
            INuDataSource dataSource,
            QueryCriteria criteria)
        {
            // Returns the junctions that match the criteria, wrapped through Materialize.
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Queries for facade objects and prefetches specified fields from the database.
        /// </summary>
        public ICollection<Junction> Query(
            INuDataSource dataSource,
            QueryCriteria criteria,
            string[] propertyNames)
        {
            // The propertyNames entries are handed to the base unchanged to choose which fields
            // are prefetched.
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Queries for count of facade objects according to the criteria.
        /// </summary>
        public int QueryCount(
            INuDataSource dataSource,
            QueryCriteria criteria)
        {
            // Uses the same criteria type as Query, so a count matches the length of the
            // corresponding query result.
            return base.QueryCount(dataSource, criteria);
        }

        #endregion AbstractFacadeAccessor Concrete Implementation
        
        /// <summary>
        /// Query criteria for all the properties, including the inherited ones
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// Gets or sets the constraint for property TreatAsSource
            /// </summary>
            public QueryConstraint<bool> TreatAsSource;

            /// <summary>
            /// Gets or sets the constraint for property SimpleSource
            /// </summary>
            public QueryConstraint<Source> SimpleSource;
        }
    }
}
