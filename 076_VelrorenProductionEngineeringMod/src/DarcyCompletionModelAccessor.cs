/*
 * Gives typed access to DarcyCompletionModel domain objects over the generic Accessor base, with
 * every operation delegated to it. The event wrappers forward subscriptions, and the query, count
 * and query-building methods take only the nested QueryCriteria. That criteria class extends
 * CompletionModelAccessor.QueryCriteria, so it carries the inherited completion-model constraints
 * plus the many declared here. Materialize pairs a stored implementation with this accessor to
 * build a DarcyCompletionModel. Construction runs through CreateAccessor, and shared lookup
 * through GetFacadeAccessor.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///     Facade accessor for DarcyCompletionModel
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for DarcyCompletionModel")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class DarcyCompletionModelAccessor : Accessor<DarcyCompletionModel, IImplDarcyCompletionModel>
    {
        #region Events
        /// <summary>
        /// The new modifier republishes the inherited event; add and remove go straight to
        /// base.Created, so the subscription lives on the base.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Deleted subscriptions pass straight to the base event.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Changed subscriptions pass straight to the base event; handlers get a
        /// DomainObjectEventGroup.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is private, so only code inside this class can create an accessor, and
        /// the host goes unchanged to the base.
        /// </summary>
        private DarcyCompletionModelAccessor(IDomainObjectHost host) : base(host)
        {
        }

        #endregion

        #region Accessor

        /// <summary>
        /// Each read allocates a new empty array, reporting no immediate subtypes for
        /// DarcyCompletionModel.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {}; }
        }

        #endregion Accessor

        #region Internals

        /// <summary>
        /// Factory that wraps the private constructor and returns a new instance on every call.
        /// </summary>
        internal static DarcyCompletionModelAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new DarcyCompletionModelAccessor(host);
        }

        /// <summary>
        /// Casts the accessor the base returns for the host. An accessor of another class makes the
        /// cast throw InvalidCastException, while a null result stays null.
        /// </summary>
        public static DarcyCompletionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DarcyCompletionModelAccessor)Accessor<DarcyCompletionModel, IImplDarcyCompletionModel>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Restricts the criteria to this class's QueryCriteria; parameterBindings is assigned by
        /// the base call.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Every call creates a new DarcyCompletionModel holding this accessor and the given
        /// implementation.
        /// </summary>
        public override DarcyCompletionModel Materialize(IImplDarcyCompletionModel domainObjectImpl)
        {
            return new DarcyCompletionModel(this, domainObjectImpl);
        }

        public ICollection<DarcyCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query (dataSource, criteria);
        }

        /// <summary>
        /// Adds propertyNames, which is forwarded unchanged to the base query.
        /// </summary>
        public ICollection<DarcyCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns the base count for the same criteria type.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        #endregion

        #region QueryCriteria

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
        {
            #region Fields

            /// <summary>
            /// RatioType is constrained by a CompletionRatioType enum value, and the ratio fields
            /// after it are doubles.
            /// </summary>
            public QueryConstraint<CompletionRatioType> RatioType;
            public QueryConstraint<double> DamagedZonePermRatio;
            public QueryConstraint<double> CompactedZonePermRatio;
            public QueryConstraint<double> CompletionVerticalPermRatio;
            public QueryConstraint<double> CompletionIntervalRatio;
            /// <summary>
            /// Per-component skin values, each constrained as a double; MechanicalSkin and the
            /// rate-dependent skins are declared further down.
            /// </summary>
            public QueryConstraint<double> DamagedZoneSkin;
            public QueryConstraint<double> PerforationSkin;
            public QueryConstraint<double> CompactedZoneSkin;
            public QueryConstraint<double> PartialPenetrationSkin;
            public QueryConstraint<double> DeviationSkin;
            public QueryConstraint<double> GravelPackSkin;
            public QueryConstraint<double> FracPackSkin;
            /// <summary>
            /// These two flags are constrained as booleans, separately from the skin values they
            /// sit beside.
            /// </summary>
            public QueryConstraint<bool> CalculateMechanicalSkin;
            public QueryConstraint<bool> CalculateRateDependentSkin;
            public QueryConstraint<double> ChokeLength;
            /// <summary>
            /// Fields named Obsolete are still declared here, so criteria can still filter on them.
            /// </summary>
            public QueryConstraint<double> ObsoleteCompactedZoneDiameter;
            public QueryConstraint<double> CompactedZoneThickness;
            public QueryConstraint<double> CompactedZonePermeability;
            public QueryConstraint<double> CompletionDeviation;
            public QueryConstraint<double> CompletionVerticalPermeability;
            public QueryConstraint<double> CompletionInterval;
            public QueryConstraint<double> DamageDepth;
            public QueryConstraint<double> ObsoleteDamagedZoneDiameter;
            public QueryConstraint<double> DamagedZoneThickness;
            public QueryConstraint<double> DamagedZonePermeability;
            public QueryConstraint<double> DrainageRadius;
            public QueryConstraint<double> FractureChokePermeability;
            public QueryConstraint<double> FractureFaceDamagePermeability;
            public QueryConstraint<double> FractureHalfLength;
            public QueryConstraint<double> FractureProppantPermeability;
            public QueryConstraint<double> FractureWidth;
            /// <summary>
            /// Constrained as a boolean; it sits between double-valued fields, so its type differs
            /// from its neighbours.
            /// </summary>
            public QueryConstraint<bool> IsGasModel;
            public QueryConstraint<double> MechanicalSkin;
            /// <summary>
            /// PerfSkinMethod takes a PerforationSkinMethod enum value, not a number.
            /// </summary>
            public QueryConstraint<PerforationSkinMethod> PerfSkinMethod;
            public QueryConstraint<double> RateDependentGasSkin;
            public QueryConstraint<double> RateDependentLiquidSkin;
            public QueryConstraint<double> ReservoirArea;
            public QueryConstraint<double> ReservoirPermeability;
            public QueryConstraint<double> ReservoirThickness;
            public QueryConstraint<double> ShapeFactor;
            /// <summary>
            /// The Use flags from here to UseVogelWaterCutCorrection are boolean constraints,
            /// declared apart from the values they are named after.
            /// </summary>
            public QueryConstraint<bool> UseRelativePermeability;
            public QueryConstraint<bool> UseChokeFractureSkin;
            public QueryConstraint<bool> UseDamagedZoneSkin;
            public QueryConstraint<bool> UseDrainageRadius;
            public QueryConstraint<bool> UseFractureFaceSkin;
            public QueryConstraint<bool> UseFractureSkin;
            public QueryConstraint<bool> UseGravelPackSkin;
            public QueryConstraint<bool> UsePartialPenetrationDeviationSkin;
            public QueryConstraint<bool> UsePerforationSkin;
            public QueryConstraint<bool> UsePseudoPressureMethod;
            public QueryConstraint<bool> UseVogelBelowBubblepoint;
            public QueryConstraint<bool> UseVogelWaterCutCorrection;
            /// <summary>
            /// WellCompletionType is constrained by a PointCompletionType enum value.
            /// </summary>
            public QueryConstraint<PointCompletionType> WellCompletionType;
            /// <summary>
            /// IsTransient is a boolean; Compressibility, Porosity and Time follow as double
            /// constraints.
            /// </summary>
            public QueryConstraint<bool> IsTransient;
            public QueryConstraint<double> Compressibility;
            public QueryConstraint<double> Porosity;
            public QueryConstraint<double> Time;
            /// <summary>
            /// Typed as a single RelativePermeabilityPoint, so the constraint is on a point object
            /// rather than a number.
            /// </summary>
            public QueryConstraint<RelativePermeabilityPoint> RelativePermeabilityData;
            #endregion
        }

        #endregion
    }
}
