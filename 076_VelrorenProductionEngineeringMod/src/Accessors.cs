/*
 * Provides typed facade accessors for three domain object types, each built on the generic
 * Accessor<TFacade, TImpl> base. Each accessor re-declares the base Created, Deleted and Changed
 * events and forwards every subscription to base, so handlers land in the base's event storage.
 * Construction goes through a private constructor reached by an internal static Create, while
 * GetFacadeAccessor casts whatever the base lookup returns for a host. The public query methods
 * narrow the criteria argument to the accessor's nested QueryCriteria and hand the call to base,
 * and Materialize wraps a raw impl object in its facade type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Accessor for PositionedTubingSection; it reports no subtypes, so its queries concern this
    /// one type.
    /// </summary>
    [System.ComponentModel.Description( "Facade accessor for PositionedTubingSection" )]
    [ExcludeFromCodeCoverage]
    public class PositionedTubingSectionAccessor : Accessor<PositionedTubingSection, IImplPositionedTubingSection>
    {
        /// <summary>
        /// The new keyword hides the base event, but add and remove forward to base.Created, so a
        /// handler added through this class or through a base reference reaches the same subscriber
        /// list.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Private, so outside code cannot call new; instances come only from Create inside this
        /// class.
        /// </summary>
        private PositionedTubingSectionAccessor( IDomainObjectHost host ) : base( host ){ }

        /// <summary>
        /// An empty array means no derived types are reported; a fresh array is built on every get.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }

        /// <summary>
        /// Internal factory, the single path to the private constructor from the assembly.
        /// </summary>
        internal static PositionedTubingSectionAccessor Create( IDomainObjectHost host )
        {
            return new PositionedTubingSectionAccessor( host );
        }

        /// <summary>
        /// The cast throws InvalidCastException if the base returns an accessor of another type for
        /// this host; a null result passes through the cast as null.
        /// </summary>
        public static PositionedTubingSectionAccessor GetFacadeAccessor( IDomainObjectHost host )
        {
            return ( PositionedTubingSectionAccessor )
                   ( Accessor<PositionedTubingSection, IImplPositionedTubingSection>.GetFacadeAccessor( host ) );
        }

        /// <summary>
        /// Narrows the base criteria parameter to this type's QueryCriteria; parameterBindings is
        /// whatever base assigns for the returned query.
        /// </summary>
        public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
        {
            return base.GetQuery( dataSource, criteria, out parameterBindings );
        }

        /// <summary>
        /// Pairs the impl object with this accessor, so the facade knows which accessor produced
        /// it.
        /// </summary>
        public override PositionedTubingSection Materialize( IImplPositionedTubingSection domainObjectImpl )
        {
            return new PositionedTubingSection( this, domainObjectImpl );
        }

        public ICollection<PositionedTubingSection> Query( INuDataSource dataSource, QueryCriteria criteria )
        {
            return base.Query( dataSource, criteria );
        }

        /// <summary>
        /// Same as the two-argument Query, but propertyNames is also passed to base.
        /// </summary>
        public ICollection<PositionedTubingSection> Query( INuDataSource dataSource, QueryCriteria criteria,
                                                           string[] propertyNames )
        {
            return base.Query( dataSource, criteria, propertyNames );
        }

        /// <summary>
        /// Returns the count from base for the same criteria type that Query accepts.
        /// </summary>
        public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
        {
            return base.QueryCount( dataSource, criteria );
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains one property of PositionedTubingSection; the fields add to
            /// those inherited from ModelItemAccessor.QueryCriteria.
            /// </summary>
            public QueryConstraint< TubingSectionPositionType > PositionType;
            
            public QueryConstraint< double > StandOff;
            
            public QueryConstraint< double > CollarOD;
            
            public QueryConstraint< PerforationAnalysisOperation > Operation;
            
            /// <summary>
            /// Constraint typed on the related TubingSection object rather than on a number or
            /// enum.
            /// </summary>
            public QueryConstraint< TubingSection > TubingSection;
        }
    }

    /// <summary>
    /// Accessor for PQData, built the same way as the tubing section accessor and also reporting no
    /// subtypes.
    /// </summary>
    [System.ComponentModel.Description( "Facade accessor for PQData" )]
    [ExcludeFromCodeCoverage]
    public class PQDataAccessor : Accessor<PQData, IImplPQData>
    {
        /// <summary>
        /// Forwards to base.Created, so subscriptions made here and through the base type share one
        /// handler list.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Reached only through Create, keeping construction inside this class.
        /// </summary>
        private PQDataAccessor( IDomainObjectHost host ) : base( host ){ }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }

        internal static PQDataAccessor Create( IDomainObjectHost host )
        {
            return new PQDataAccessor( host );
        }

        /// <summary>
        /// Casts the base lookup; a mismatched accessor type for the host raises
        /// InvalidCastException.
        /// </summary>
        public static PQDataAccessor GetFacadeAccessor( IDomainObjectHost host )
        {
            return ( PQDataAccessor )( Accessor<PQData, IImplPQData>.GetFacadeAccessor( host ) );
        }

        public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
        {
            return base.GetQuery( dataSource, criteria, out parameterBindings );
        }

        /// <summary>
        /// Wraps the impl in a PQData that holds a reference to this accessor.
        /// </summary>
        public override PQData Materialize( IImplPQData domainObjectImpl )
        {
            return new PQData( this, domainObjectImpl );
        }

        public ICollection<PQData> Query( INuDataSource dataSource, QueryCriteria criteria )
        {
            return base.Query( dataSource, criteria );
        }

        /// <summary>
        /// Passes propertyNames through to base unchanged.
        /// </summary>
        public ICollection<PQData> Query( INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames )
        {
            return base.Query( dataSource, criteria, propertyNames );
        }

        public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
        {
            return base.QueryCount( dataSource, criteria );
        }

        /// <summary>
        /// Criteria for PQData queries, adding four numeric constraints and one on the owning
        /// PQCurve to the ModelItemAccessor criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            public QueryConstraint< double > GasFlowRate;
            
            public QueryConstraint< double > LiquidFlowRate;
            
            public QueryConstraint< double > MassFlowRate;
            
            public QueryConstraint< double > Pressure;
            
            /// <summary>
            /// Constraint on the related PQCurve object.
            /// </summary>
            public QueryConstraint< PQCurve > PQCurve;
        }
    }

    /// <summary>
    /// Accessor for PressureTempProfileOperation, following the same forward-to-base pattern and
    /// reporting no subtypes.
    /// </summary>
    [System.ComponentModel.Description( "Facade accessor for PressureTempProfileOperation" )]
    [ExcludeFromCodeCoverage]
    public class PressureTempProfileOperationAccessor : Accessor<PressureTempProfileOperation, IImplPressureTempProfileOperation>
    {
        /// <summary>
        /// Hides the base event yet forwards to it, so both declarations refer to one subscriber
        /// list.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Private constructor; Create is the entry point.
        /// </summary>
        private PressureTempProfileOperationAccessor( IDomainObjectHost host ) : base( host ){ }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }

        internal static PressureTempProfileOperationAccessor Create( IDomainObjectHost host )
        {
            return new PressureTempProfileOperationAccessor( host );
        }

        /// <summary>
        /// A null result from the base lookup stays null after the cast; an accessor of another
        /// type throws.
        /// </summary>
        public static PressureTempProfileOperationAccessor GetFacadeAccessor( IDomainObjectHost host )
        {
            return ( PressureTempProfileOperationAccessor )
                   ( Accessor<PressureTempProfileOperation, IImplPressureTempProfileOperation>.GetFacadeAccessor( host ) );
        }

        public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
        {
            return base.GetQuery( dataSource, criteria, out parameterBindings );
        }

        /// <summary>
        /// Builds the facade from the impl and this accessor.
        /// </summary>
        public override PressureTempProfileOperation Materialize( IImplPressureTempProfileOperation domainObjectImpl )
        {
            return new PressureTempProfileOperation( this, domainObjectImpl );
        }

        public ICollection<PressureTempProfileOperation> Query( INuDataSource dataSource, QueryCriteria criteria )
        {
            return base.Query( dataSource, criteria );
        }

        /// <summary>
        /// propertyNames is forwarded to base with the criteria.
        /// </summary>
        public ICollection<PressureTempProfileOperation> Query( INuDataSource dataSource, QueryCriteria criteria,
                                                                string[] propertyNames )
        {
            return base.Query( dataSource, criteria, propertyNames );
        }

        public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
        {
            return base.QueryCount( dataSource, criteria );
        }

        /// <summary>
        /// Derives from SingleBranchOperationAccessor.QueryCriteria rather than
        /// ModelItemAccessor.QueryCriteria, so the constraints declared there are inherited
        /// alongside the ones below.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
        {
            public QueryConstraint< double > GasFlowRate;
            
            public QueryConstraint< double > LiquidFlowRate;
            
            public QueryConstraint< double > MassFlowRate;
            
            /// <summary>
            /// Inlet and outlet pressure are constrained separately, unlike the single Pressure
            /// field on PQData criteria.
            /// </summary>
            public QueryConstraint< double > InletPressure;
            
            public QueryConstraint< double > OutletPressure;
            
            /// <summary>
            /// Enum-typed constraints such as this one and FlowRateType compare against enum values
            /// rather than doubles.
            /// </summary>
            public QueryConstraint< DefaultProfilePlot > DefaultProfilePlotOption;
            
            public QueryConstraint< FlowRateType > FlowRateType;
        }
    }
}
