/*
 * Gives typed access to TubingSection domain objects on top of the generic Accessor base. Most
 * members adapt the base API: query methods cast the nested QueryCriteria to AbstractQueryCriteria
 * and delegate, the events forward to the base events, and Materialize wraps an implementation
 * object in a TubingSection bound to this accessor. Delete adds one step: it tells the owning
 * WellString before the base removal runs. Instances come from Create or from the host's shared
 * facade accessor, which the static PrimeHeatTransfer looks up through NuSystem.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Data;namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for TubingSection")]
    [ExcludeFromCodeCoverage]
    public partial class TubingSectionAccessor : Accessor<TubingSection, IImplTubingSection>
    {
        /// <summary>
        /// Private, so instances come only through Create; the host is handed straight to the base.
        /// </summary>
        private TubingSectionAccessor(IDomainObjectHost host) : base(host) {}

        /// <summary>
        /// Reports no subtypes to the base, and builds a new empty array on each read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes => new Type[0];

        internal static TubingSectionAccessor Create(IDomainObjectHost host)
        {
            return new TubingSectionAccessor(host);
        }
        
        /// <summary>
        /// Takes the host's facade accessor from the base class and casts it to this type; the cast
        /// throws InvalidCastException if the host's registered accessor is of another type.
        /// </summary>
        public static TubingSectionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (TubingSectionAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<TubingSection, IImplTubingSection>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Primes the relationship named HeatTransferFromPipeParentIds for all given sections in
        /// one call, loading the named properties, on the facade accessor of the host resolved from
        /// NuSystem. Cast is deferred, so the element types are checked only when the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<PipeHeatTransfer> PrimeHeatTransfer(IEnumerable<TubingSection> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "HeatTransferFromPipeParentIds", propertyNames).Cast<PipeHeatTransfer>();
        }

        public override bool Delete(TubingSection ts)
        {
            // The well string is told first, while the section is not yet deleted. A null section,
            // or one whose WellString is not good, skips the notice but still reaches base.Delete.
            if (ts != null && ts.WellString.IsGood)
            {
                ts.WellString.OnTubingSectionDeleting(ts);
            }
            return base.Delete(ts);
        }

        #region Ext Interface

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The cast lets callers pass this class's nested criteria type to the base method,
            // which takes AbstractQueryCriteria; the same pattern recurs in both Query overloads
            // and in QueryCount.
            return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        public override TubingSection Materialize(IImplTubingSection domainObjectImpl)
        {
            // The new TubingSection keeps this accessor and the implementation, cast to
            // IDomainObjectImpl.
            return new TubingSection(this, (IDomainObjectImpl)domainObjectImpl);
        }

        public ICollection<TubingSection> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        public ICollection<TubingSection> Query(INuDataSource dataSource, QueryCriteria criteria, params string[] propertyNames)
        {
            // Same filter as the overload above, but it also loads the named properties for each
            // result.
            return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }


        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : PipeBaseAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains one TubingSection property and adds to the pipe constraints
            /// inherited from PipeBaseAccessor.QueryCriteria. WellString and
            /// PositionedTubingSections match on related objects rather than on plain values.
            /// </summary>
            public QueryConstraint<bool> IsFlowPresentInside;

            public QueryConstraint<double> TopMeasuredDepth;

            public QueryConstraint<SectionType> SectionType;

            public QueryConstraint<string> Grade;

            public QueryConstraint<double> Density;

            public QueryConstraint<double> BoreholeDiameter;

            public QueryConstraint<double> CementTop;

            public QueryConstraint<double> CementDensity;

            public QueryConstraint<AnnulusMaterialType> AnnulusMaterialType;

            public QueryConstraint<double> AnnulusMaterialDensity;

            public QueryConstraint<double> ThermalConductivity;

            public QueryConstraint<double> CementThermalConductivity;

            public QueryConstraint<double> FluidThermalConductivity;

            public QueryConstraint<WellString> WellString;

            public QueryConstraint<PositionedTubingSection> PositionedTubingSections;

        }

        #endregion

        /// <summary>
        /// These events only forward handler add and remove to the base events, which makes them
        /// public under the same names.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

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
    }
}
