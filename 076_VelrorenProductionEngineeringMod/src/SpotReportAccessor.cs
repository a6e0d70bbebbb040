/*
 * Exposes SpotReport domain objects through a typed wrapper over Accessor<SpotReport,
 * IImplSpotReport>. A host yields its shared accessor through GetFacadeAccessor, and the assembly
 * can build a fresh one with CreateAccessor. Callers fill a SpotReportAccessor.QueryCriteria and
 * pass it to Query, QueryCount or GetQuery, each of which forwards unchanged to the base class.
 * Materialize wraps each matching implementation object as a SpotReport tied to this accessor. The
 * criteria class extends the equipment criteria with eleven boolean constraints and two string
 * constraints.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The concatenation of two literals is folded into one constant at compile time, as attribute
    /// arguments require.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Facade accessor for " + "SpotReport")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class SpotReportAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<SpotReport, IImplSpotReport>
    {
        /// <summary>
        /// Both accessors pass the handler to base.Created, so this hiding declaration adds no
        /// separate subscriber list.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += (value);
            }
            remove
            {
                base.Created -= (value);
            }
        }
        /// <summary>
        /// This forwards to base.Deleted the same way. A handler must be removed with the same
        /// delegate instance that was added.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += (value);
            }
            remove
            {
                base.Deleted -= (value);
            }
        }
        /// <summary>
        /// Changed handlers are forwarded the same way and reach base.Changed.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += (value);
            }
            remove
            {
                base.Changed -= (value);
            }
        }
        /// <summary>
        /// The constructor is private, so instances come only from CreateAccessor. The host is
        /// handed to the base constructor as is.
        /// </summary>
        private SpotReportAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        /// <summary>
        /// The getter reports no immediate subtypes for SpotReport, allocating a new empty array on
        /// each read.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new System.Type[0];
            }
        }
        /// <summary>
        /// This internal factory returns a new accessor on each call and does not look up or reuse
        /// the host's existing one.
        /// </summary>
        internal static SpotReportAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return new SpotReportAccessor(host);
        }
        /// <summary>
        /// The base lookup result is cast to SpotReportAccessor. Null passes through, but an
        /// accessor of any other type raises InvalidCastException.
        /// </summary>
        public static SpotReportAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return ((SpotReportAccessor) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<SpotReport, IImplSpotReport>.GetFacadeAccessor(host)));
        }
        /// <summary>
        /// The parameter type restricts callers to SpotReport criteria. The query object and its
        /// bindings come from the base, with the bindings set through the out argument.
        /// </summary>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SpotReportAccessor.QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        /// <summary>
        /// Each call creates a new SpotReport around the implementation, referencing this accessor.
        /// </summary>
        public override SpotReport Materialize(IImplSpotReport domainObjectImpl)
        {
            return new SpotReport(this, domainObjectImpl);
        }
        public System.Collections.Generic.ICollection<SpotReport> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SpotReportAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// The propertyNames array goes to the base untouched, so its handling of null or empty
        /// arrays applies here.
        /// </summary>
        public System.Collections.Generic.ICollection<SpotReport> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SpotReportAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// This returns the base count for the same typed criteria accepted by Query.
        /// </summary>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SpotReportAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// This starts the run of boolean constraints that continues through Custom. Each is a
            /// separate public field on top of the EquipmentAccessor.QueryCriteria members, and
            /// only the ones a caller sets carry a value into the query.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> FlowMap;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> PhaseEnvelope;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> CompositionDetails;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> StockTankFluid;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> FlowingFluid;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> CumulativeValues;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> MultiPhaseFlowValues;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> SluggingValues;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> PiggingValues;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> HeatTransferValues;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> Custom;
            /// <summary>
            /// CustomReportName and CustomKeywords are the only string-typed constraints this class
            /// declares.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> CustomReportName;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> CustomKeywords;
            public QueryCriteria()
            {
            }
        }
    }
}
