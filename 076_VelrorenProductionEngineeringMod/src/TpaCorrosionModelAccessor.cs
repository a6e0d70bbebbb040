using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for TpaCorrosionModel
    /// </summary>
    [Description("Facade accessor for TpaCorrosionModel")]
    [ExcludeFromCodeCoverage]
    public partial class TpaCorrosionModelAccessor : Accessor<TpaCorrosionModel, IImplTpaCorrosionModel>
    {
        /// <summary>
        /// Prime the LazyLoad structures of the corrosion models using single query.
        /// </summary>
        /// <param name="corrosionModels">The corrosion models to prime.</param>
        public static void Prime(IEnumerable<TpaCorrosionModel> corrosionModels)
        {
            using (FacadeAccessor.StartPriming())
            {
                TpaCorrosionModelAccessor accessor = GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>());

                accessor.PrimeRelationship(corrosionModels, "WellCompletionEquipments", null);
                accessor.PrimeRelationship(corrosionModels, "WellCompletionEquipments-Completion", null);
                accessor.PrimeRelationship(corrosionModels, "WellCompletionEquipments-PCP", null);
                accessor.PrimeRelationship(corrosionModels, "WellCompletionEquipments-ESP", null);
                accessor.PrimeRelationship(corrosionModels, "Well", null);
            }
        }

        /// <summary>
        /// Event raised whenever a TpaCorrosionModel is created.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Event raised whenever a TpaCorrosionModel is deleted.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Event raised whenever a TpaCorrosionModel is changed.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        private TpaCorrosionModelAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Gets the subtypes of type TpaCorrosionModel.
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

        /// <summary>
        /// Creates a new facade accessor for TpaCorrosionModel.
        /// </summary>
        /// <param name="host">The domain object host that owns this domain object type.</param>
        /// <returns>The new facade accessor.</returns>
        internal static TpaCorrosionModelAccessor CreateFacadeAccessor(IDomainObjectHost host)
        {
            return new TpaCorrosionModelAccessor(host);
        }

        /// <summary>
        /// Gets the facade accessor for TpaCorrosionModel.
        /// </summary>
        /// <param name="host">The domain object host that owns this domain object type.</param>
        /// <returns>The facade accessor.</returns>
        public static TpaCorrosionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (TpaCorrosionModelAccessor)Accessor<TpaCorrosionModel, IImplTpaCorrosionModel>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Field selection criteria class for TpaCorrosionModel.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// OxygenOrBacteria query constraint.
            /// </summary>
            public QueryConstraint<bool> OxygenOrBacteria;

            /// <summary>
            /// PreExistingDamage query constraint.
            /// </summary>
            public QueryConstraint<bool> PreExistingDamage;

            /// <summary>
            /// PowderOrDebris query constraint.
            /// </summary>
            public QueryConstraint<bool> PowderOrDebris;

            /// <summary>
            /// PipeDeploymentYear query constraint.
            /// </summary>
            public QueryConstraint<int> PipeDeploymentYear;

            /// <summary>
            /// CorrosionAssessmentYear query constraint.
            /// </summary>
            public QueryConstraint<int> CorrosionAssessmentYear;
        }

        /// <summary>
        /// Gets a query suitable for reuse in our reporting infrastructure.
        /// </summary>
        /// <param name="dataSource">The data source that will be queried.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="parameterBindings">On return, contains the values of any bind vars found within the criteria
        /// (same data type and sequence).</param>
        /// <returns>The query.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Constructs a TpaCorrosionModel from its implementation class. This method is used by the query system.
        /// </summary>
        /// <param name="domainObjectImpl">The implementation of the domain object.</param>
        /// <returns>The newly created object.</returns>
        public override TpaCorrosionModel Materialize(IImplTpaCorrosionModel domainObjectImpl)
        {
            return new TpaCorrosionModel(this, domainObjectImpl);
        }

        /// <summary>
        /// Returns the TpaCorrosionModel objects matching the supplied criteria.
        /// </summary>
        /// <param name="dataSource">The data source to use (accepts relative data sources).</param>
        /// <param name="criteria">The search criteria.</param>
        /// <returns>The objects matching the supplied criteria.</returns>
        public ICollection<TpaCorrosionModel> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Returns the TpaCorrosionModel objects matching the supplied criteria, restricting the returned string
        /// properties to the named ones (all other string properties' read/write accessors will return null).
        /// The keys of the objects returned by this method should not be cached for persistent use as a whole, because
        /// it is uncommon to retrieve all such string properties for purposes other than displaying them.
        /// </summary>
        /// <param name="dataSource">The data source to use (accepts relative data sources).</param>
        /// <param name="criteria">The search criteria.</param>
        /// <param name="propertyNames">Names of the string properties to be retrieved.</param>
        /// <returns>The objects matching the supplied criteria.</returns>
        public ICollection<TpaCorrosionModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Executes a SELECT COUNT(*) FROM table WHERE predicate query.
        /// </summary>
        /// <param name="dataSource">The data source to use (accepts relative data sources).</param>
        /// <param name="criteria">The search criteria.</param>
        /// <returns>The count returned by the query.</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
