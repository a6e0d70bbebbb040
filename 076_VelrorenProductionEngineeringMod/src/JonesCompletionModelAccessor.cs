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
    [Description("Facade accessor for JonesCompletionModel")]
    public class JonesCompletionModelAccessor : Accessor<JonesCompletionModel, IImplJonesCompletionModel>
    {
        #region Facade Events

        /// <summary>
        /// Forwards to the base event, so subscribing here and subscribing through the base
        /// accessor register on the same handler list. Removing a handler works from either side.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Forwards to the base Deleted event. This property adds no filtering and keeps no handler
        /// list of its own.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Forwards to the base Changed event. Handlers receive a DomainObjectEventGroup rather
        /// than a single object.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #endregion Facade Events

        /// <summary>
        /// The constructor is private, so instances come only from CreateAccessor.
        /// </summary>
        private JonesCompletionModelAccessor(IDomainObjectHost host)
            : base(host) { }

        /// <summary>
        /// An empty list declares that JonesCompletionModel has no subtypes for the base accessor
        /// to include. A new array is returned on each read, so callers cannot alter a shared
        /// instance.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }
        
        /// <summary>
        /// Constructs an accessor.
        /// </summary>
        internal static JonesCompletionModelAccessor CreateAccessor(IDomainObjectHost host)
        {
            // Each call builds a new accessor. To reach the one bound to the host, use
            // GetFacadeAccessor.
            return new JonesCompletionModelAccessor(host);
        }

        /// <summary>
        /// Returns the facade accessor of the host.
        /// </summary>
        public static JonesCompletionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the base returns an accessor of another type
            // for this entity.
            return (JonesCompletionModelAccessor)Accessor<JonesCompletionModel, IImplJonesCompletionModel>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Composes the select query according to the criteria.
        /// </summary>
		public ISelectQuery GetQuery(
		    INuDataSource dataSource,
		    QueryCriteria criteria,
		    out IValueOperand[] parameterBindings)
        {
            // The criteria type is the nested QueryCriteria. It also carries the inherited
            // CompletionModel fields, so those fields are part of the composed query too.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

        #region AbstractFacadeAccessor Concrete Implementation

        /// <summary>
        /// Instantiates a facade interface object from a domain object implementation.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object implementation.</param>
        public override JonesCompletionModel Materialize(IImplJonesCompletionModel domainObjectImpl)
        {
            // Each call wraps the implementation in a new facade object. Two facades for the same
            // stored item need not be the same reference.
            return new JonesCompletionModel(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Queries for facade objects in the data source according to the criteria.
        /// </summary>
        public ICollection<JonesCompletionModel> Query(
            INuDataSource dataSource,
            QueryCriteria criteria)
        {
            // Returns facades built through Materialize, one per matching item.
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Queries for facade objects and prefetches specified fields from the database.
        /// </summary>
        public ICollection<JonesCompletionModel> Query(
            INuDataSource dataSource,
            QueryCriteria criteria,
            string[] propertyNames)
        {
            // The propertyNames entries are passed to the base unchanged; this method does not
            // check them.
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Queries for count of facade objects according to the criteria.
        /// </summary>
        public int QueryCount(
            INuDataSource dataSource,
            QueryCriteria criteria)
        {
            // Counts with the same criteria type as Query, so the count and the query agree on
            // which fields filter.
            return base.QueryCount(dataSource, criteria);
        }

        #endregion AbstractFacadeAccessor Concrete Implementation
        
        /// <summary>
        /// Query criteria for all the properties, including the inherited ones
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
        {
            /// <summary>
            /// Gets or sets the constraint for property GasCoefficientA
            /// </summary>
            public QueryConstraint<Double> GasCoefficientA;

            /// <summary>
            /// Gets or sets the constraint for property GasCoefficientB
            /// </summary>
            public QueryConstraint<Double> GasCoefficientB;

            /// <summary>
            /// Gets or sets the constraint for property IsGasModel
            /// </summary>
            public QueryConstraint<bool> IsGasModel;

            /// <summary>
            /// Gets or sets the constraint for property LiquidCoefficientA
            /// </summary>
            public QueryConstraint<Double> LiquidCoefficientA;

            /// <summary>
            /// Gets or sets the constraint for property LiquidCoefficientB
            /// </summary>
            public QueryConstraint<Double> LiquidCoefficientB;
        }
    }
}
