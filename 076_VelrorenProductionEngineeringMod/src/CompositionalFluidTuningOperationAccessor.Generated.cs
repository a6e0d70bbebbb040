using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for CompositionalFluidTuningOperation.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for CompositionalFluidTuningOperation")]
    public class CompositionalFluidTuningOperationAccessor : Accessor<CompositionalFluidTuningOperation, IImplCompositionalFluidTuningOperation>
    {
        /// <summary>
        /// Factory handed to the base registration so instances are only built through the private
        /// constructor below.
        /// </summary>
        internal static CompositionalFluidTuningOperationAccessor FacadeAccessor(IDomainObjectHost host) => new CompositionalFluidTuningOperationAccessor(host);
        private CompositionalFluidTuningOperationAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>
        /// Gets the actual accessor for the given host.
        /// </summary>
        public static new CompositionalFluidTuningOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base lookup returns the accessor registered for the host; the cast assumes that
            // registration was made through FacadeAccessor, so it throws InvalidCastException if
            // another accessor type was registered.
            return (CompositionalFluidTuningOperationAccessor)Accessor<CompositionalFluidTuningOperation, IImplCompositionalFluidTuningOperation>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Occurs after novel instances have been materialized.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Subscribers are stored on the base event, so handlers added here and through the
            // base type share one invocation list.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Occurs when removed instances have been detected.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Occurs when modified instances have been detected.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Gets subtypes of the current accessor.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes => new Type[] { };

        /// <summary>
        /// Facade class to specify the query criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : OperationAccessor.QueryCriteria
        {
            /// <summary>
            /// Each constraint restricts matches on the same-named stored property; fields left
            /// unset are expected to add no filter, and set fields combine with the inherited
            /// criteria.
            /// </summary>
            public QueryConstraint<double> Pressure;
            public QueryConstraint<double> Temperature;
            public QueryConstraint<double> MassEnthalpy;
            public QueryConstraint<double> MassEntropy;
            public QueryConstraint<double> MolarEnthalpy;
            public QueryConstraint<double> MolarEntropy;
            public QueryConstraint<FlashType> FlashType;
            public QueryConstraint<GasOilRatioType> UseGasRatio;
            public QueryConstraint<GasWaterRatioType> UseWaterRatio;
            public QueryConstraint<double> GOR;
            public QueryConstraint<double> OGR;
            public QueryConstraint<double> GLR;
            public QueryConstraint<double> LGR;
            public QueryConstraint<double> GWR;
            public QueryConstraint<double> WGR;
            public QueryConstraint<double> WaterCut;
        }

        /// <summary>
        /// Creates a select query for the given query criteria.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // parameterBindings receives the operands bound into the returned query, so the caller
            // must pass them along when running it.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Materializes the given world state instance.
        /// </summary>
        public override CompositionalFluidTuningOperation Materialize(IImplCompositionalFluidTuningOperation domainObjectImpl)
        {
            // Wraps the stored implementation in a facade bound to this accessor; a new facade
            // object is created on every call.
            return new CompositionalFluidTuningOperation(this, domainObjectImpl);
        }

        /// <summary>
        /// Queries the database for domain objects, type and subtypes inclusive.
        /// </summary>
        public ICollection<CompositionalFluidTuningOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Queries the database for domain objects, materializing the given properties.
        /// </summary>
        public ICollection<CompositionalFluidTuningOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Only the named properties are loaded on the returned objects, which trims load cost
            // for large result sets.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Queries the domain object count from the database.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // Counts rows matching the same criteria as Query without materializing them.
            return base.QueryCount(dataSource, criteria);
        }
    }
}
