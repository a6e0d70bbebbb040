using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for BaseCatalogPumpData
    /// </summary>
    [Description("Facade accessor for BaseCatalogPumpData")]
    [ExcludeFromCodeCoverage]
    public class BaseCatalogPumpDataAccessor : Accessor<BaseCatalogPumpData, IImplBaseCatalogPumpData>
    {
        /// <summary>
        /// Defines Name and value pairs used in BaseCatalogPumpData query
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Define  Manufacturer
            /// </summary>
            public QueryConstraint<string> Manufacturer;

            /// <summary>
            /// Define  Model
            /// </summary>
            public QueryConstraint<string> Model;

            /// <summary>
            /// Define  BaseSpeed
            /// </summary>
            public QueryConstraint<Double> BaseSpeed;

            /// <summary>
            /// Define  OperatingSpeed
            /// </summary>
            public QueryConstraint<Double> OperatingSpeed;

            /// <summary>
            /// Define  ShowPower
            /// </summary>
            public QueryConstraint<Boolean> ShowPower;

            /// <summary>
            /// Constructor to initialize all fields in this query criteria to its default values
            /// </summary>
            public QueryCriteria()
            {
            }
        }

        /// <summary>
        /// The constructor is private; GetDomainAccessor is the only place that creates instances.
        /// </summary>
        private BaseCatalogPumpDataAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>
        /// Get the list of child types immediate derived from DomainObject in the same domain space as BaseCatalogPumpData
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // Queries through this base accessor also cover these five catalog types, so
                // results can include compressor, ESP, generic pump and PCP records.
                Type[] types =
                {
                    typeof (CompressorCatalogData),
                    typeof (ESPCatalogData),
                    typeof (GenericPumpCatalogData),
                    typeof (PCPCatalogData),
                    typeof (ReciprocatingCompressorCatalogData)
                };

                // A new array is returned on each get, so callers that change it do not affect
                // later reads.
                return types;
            }
        }

        /// <summary>
        /// Each call builds a fresh accessor; GetFacadeAccessor returns the shared per-host
        /// instance.
        /// </summary>
        internal static BaseCatalogPumpDataAccessor GetDomainAccessor(IDomainObjectHost host)
        {
            return new BaseCatalogPumpDataAccessor(host);
        }

        /// <summary>
        /// Gets the facade accessor instance associated with the specified Host
        /// </summary>
        /// <param name="host">The domain object host.</param>
        /// <returns>The BaseCatalogPumpDataAccessor instance.</returns>
        public static new BaseCatalogPumpDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the host's accessor is not a
            // BaseCatalogPumpDataAccessor.
            return (BaseCatalogPumpDataAccessor)Accessor<BaseCatalogPumpData, IImplBaseCatalogPumpData>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Get a query with parameter binding using value operand
        /// </summary>
        /// <param name="dataSource">the data source to be queried</param>
        /// <param name="criteria">the query criteria</param>
        /// <param name="parameterBindings"> the out property which will contain the value operands which represent
        ///                                 query parameters and should be bound to actual parameter values before
        ///                                 executing the query</param>
        /// <returns>a query based on the input criteria</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Constraints that are set become entries in parameterBindings, which must be bound
            // before the query is executed.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Creates an instance of the facade materializer over the implementation instance passed in.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object implementation.</param>
        /// <returns>The facade materializer instance.</returns>
        public override BaseCatalogPumpData Materialize(IImplBaseCatalogPumpData domainObjectImpl)
        {
            // A good implementation must be materialized by the accessor for its concrete subtype;
            // reaching the base accessor with one is treated as an error.
            if (domainObjectImpl.IsGood)
            {
                // The exception stops a real record from being wrapped as a placeholder object.
                throw new InvalidOperationException(StringDecoder.Decode("\u0FE3࿀࿒࿄\u0FE2࿀࿕࿀\u0FCD࿎࿆\u0FF1࿔࿌࿑\u0FE5࿀࿕࿀ཱྀ࿈࿒ཱྀ࿀࿏ཱྀ࿀࿃࿒࿕࿓࿀࿂࿕ཱྀ࿕࿘࿑࿄ཱྀ࿀࿏࿅ཱྀ࿂࿀࿏࿏࿎࿕ཱྀ࿃࿄ཱྀ࿌࿀࿕࿄࿓࿈࿀\u0FCD࿈\u0FDB࿄࿅ྏ", 4001));
            }

            // Only implementations whose IsGood is false reach this point, and they are wrapped in
            // the private placeholder type.
            return new NullBaseCatalogPumpData(this, domainObjectImpl);
        }

        /// <summary>
        /// Execute the query on the specific data source and return a collection of matching objects.
        /// </summary>
        /// <param name="dataSource">The data source to which to pass the query.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>The collection of matching objects.</returns>
        public new ICollection<BaseCatalogPumpData> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // Results can include instances of the listed subtypes as well as the base type.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Execute the query on the specific data source and return a collection of matching objects
        /// with the property values of the specified property names.
        /// </summary>
        /// <param name="dataSource">The data source to which to pass the query.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="propertyNames">The property names whose data to retrieve.</param>
        /// <returns>The collection of matching result.</returns>
        public new ICollection<BaseCatalogPumpData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Only the named properties are loaded for each matched object.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns the count of objects matching the supplied criteria in the data source.
        /// </summary>
        /// <param name="dataSource">The data source to which to pass the query.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>The count of matches.</returns>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The count uses the same criteria as Query, including subtype records.
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// This concrete private subtype exists only so that Materialize has something to construct
        /// for implementations whose IsGood is false.
        /// </summary>
        private class NullBaseCatalogPumpData : BaseCatalogPumpData
        {
            [ExcludeFromCodeCoverage]
            public NullBaseCatalogPumpData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
            {
            }
        }
    }
}
