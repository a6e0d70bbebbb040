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
    /// Facade accessor for <see cref="WellOptimizerOperation"/>.
    /// </summary>
    [Description("Facade accessor for WellOptimizerOperation")]
    [ExcludeFromCodeCoverage]
    public class WellOptimizerOperationAccessor : Accessor<WellOptimizerOperation, IImplWellOptimizerOperation>
    {
        #region Events

        /// <summary>
        /// Forwards to the base Created event; the facade keeps no handler list of its own.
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

        #endregion

        /// <summary>
        /// The only way to build this accessor, since the constructor is private; it is reachable
        /// only inside this assembly.
        /// </summary>
        internal static WellOptimizerOperationAccessor Create(IDomainObjectHost host)
        {
            return new WellOptimizerOperationAccessor(host);
        }

        #region Construction

        private WellOptimizerOperationAccessor(IDomainObjectHost host)
            : base(host)
        { }

        /// <summary>
        /// Returns a new empty array on every call, so no immediate subtypes are declared and
        /// callers cannot share or change a cached list.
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
        /// The new modifier hides the generic base method so callers get the typed accessor; the
        /// cast throws if the host holds an accessor of another type.
        /// </summary>
        public static new WellOptimizerOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (WellOptimizerOperationAccessor)Accessor<WellOptimizerOperation, IImplWellOptimizerOperation>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Only types the criteria as WellOptimizerOperationAccessor.QueryCriteria; building the
        /// query and the parameter bindings is left entirely to base.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Wraps the implementation object in a new WellOptimizerOperation linked to this accessor;
        /// a new wrapper is built on each call.
        /// </summary>
        public override WellOptimizerOperation Materialize(IImplWellOptimizerOperation domainObjectImpl)
        {
            return new WellOptimizerOperation(this, domainObjectImpl);
        }

        /// <summary>
        /// All filtering comes from the set constraints in the criteria; this wrapper adds no
        /// conditions of its own.
        /// </summary>
        public ICollection<WellOptimizerOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Same query as the two-argument overload, with the property-name list passed to base
        /// unchanged.
        /// </summary>
        public ICollection<WellOptimizerOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns a count instead of materialized objects, so callers can size results without
        /// building WellOptimizerOperation wrappers.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// Inherits the general operation criteria rather than the single-branch ones, and adds
        /// optimizer settings, per-well limits, rate constraints and the GroupEntities and
        /// LocalConstraints references.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : OperationAccessor.QueryCriteria
        {
            /// <summary>
            /// Gets or sets the DBS objective function.
            /// </summary>
            /// <value>The objective function.</value>
            public QueryConstraint<OptimizerObjectiveFunction> ObjectiveFunction;

            /// <summary>
            /// Gets or sets a value indicating whether [choke bean size].
            /// </summary>
            /// <value><c>true</c> if [choke bean size]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> ChokeBeanSize;

            /// <summary>
            /// Gets or sets a value indicating whether [gaslift rate].
            /// </summary>
            /// <value><c>true</c> if [gaslift rate]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> GasliftRate;


            /// <summary>
            /// Gets or sets a value indicating whether [esp frequency].
            /// </summary>
            /// <value><c>true</c> if [esp frequency]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> ESPFrequency;

            /// <summary>
            /// Gets or sets a value indicating whether [pcp speed].
            /// </summary>
            /// <value><c>true</c> if [pcp speed]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> PCPSpeed;

            /// <summary>
            /// Gets or sets a value indicating whether [use last known wellhead pressures].
            /// </summary>
            /// <value><c>true</c> if [use last known wellhead pressures]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> UseLastKnownWellheadPressures;

            /// <summary>
            /// Gets or sets the dbs initial wellhead pressure.
            /// </summary>
            /// <value>The dbs initial wellhead pressure.</value>
            public QueryConstraint<System.Double> InitialWellheadPressure;

            /// <summary>
            /// Gets or sets a value indicating whether [use current control parameters].
            /// </summary>
            /// <value><c>true</c> if [use current control parameters]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> UseCurrentControlParameters;

            /// <summary>
            /// Gets or sets a value indicating whether [ignore local constrains].
            /// </summary>
            /// <value><c>true</c> if [ignore local constrains]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> IgnoreLocalConstrains;

            /// <summary>
            /// Gets or sets a value indicating whether [ignore global constrains].
            /// </summary>
            /// <value><c>true</c> if [ignore global constrains]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> IgnoreGlobalConstrains;

            /// <summary>
            /// Gets or sets a value indicating whether [compare to original settings].
            /// </summary>
            /// <value><c>true</c> if [compare to original settings]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> CompareToOriginalSettings;

            /// <summary>
            /// Gets or sets a value indicating whether [network solve only].
            /// </summary>
            /// <value><c>true</c> if [network solve only]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> NetworkSolveOnly;

            /// <summary>
            /// Gets or sets the tolerance constraint.
            /// </summary>
            /// <value>The tolerance constraint.</value>
            public QueryConstraint<System.Double> ToleranceConstraint;

            /// <summary>
            /// Gets or sets the tolerance pressure.
            /// </summary>
            /// <value>The tolerance pressure.</value>
            public QueryConstraint<System.Double> TolerancePressure;

            /// <summary>
            /// Gets or sets the max iterations constraint.
            /// </summary>
            /// <value>The max iterations constraint.</value>
            public QueryConstraint<System.Int32> MaxIterationsConstraint;

            /// <summary>
            /// Gets or sets the max iterations pressure.
            /// </summary>
            /// <value>The max iterations pressure.</value>
            public QueryConstraint<System.Int32> MaxIterationsPressure;

            /// <summary>
            /// Gets or sets the damping threshold.
            /// </summary>
            /// <value>The damping threshold.</value>
            public QueryConstraint<System.Double> DampingThreshold;

            /// <summary>
            /// Gets or sets the damping factor.
            /// </summary>
            /// <value>The damping factor.</value>
            public QueryConstraint<System.Double> DampingFactor;

            /// <summary>
            /// Gets or sets the stable flow margin.
            /// </summary>
            /// <value>The stable flow margin.</value>
            public QueryConstraint<System.Double> StableFlowMargin;

            /// <summary>
            /// Gets or sets a value indicating whether [accelerate branch constraints].
            /// </summary>
            /// <value><c>true</c> if [accelerate branch constraints]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> AccelerateBranchConstraints;

            /// <summary>
            /// Gets or sets the maximum restarts.
            /// </summary>
            /// <value>The maximum restarts.</value>
            public QueryConstraint<System.Int32> MaximumRestarts;

            /// <summary>
            /// Gets or sets a value indicating whether [verbose messages].
            /// </summary>
            /// <value><c>true</c> if [verbose messages]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> VerboseMessages;

            /// <summary>
            /// Gets or sets the optimizer maximum iterations.
            /// </summary>
            /// <value>The optimizer maximum iterations.</value>
            public QueryConstraint<System.Int32> OptimizerMaxIterations;

            /// <summary>
            /// Gets or sets the optimizer max function.
            /// </summary>
            /// <value>The optimizer max function.</value>
            public QueryConstraint<System.Int32> OptimizerMaxFunction;

            /// <summary>
            /// Gets or sets the optimizer max no progress.
            /// </summary>
            /// <value>The optimizer max no progress.</value>
            public QueryConstraint<System.Int32> OptimizerMaxNoProgress;

            /// <summary>
            /// Gets or sets the solver tolerance.
            /// </summary>
            /// <value>The solver tolerance.</value>
            public QueryConstraint<System.Double> SolverTolerance;

            /// <summary>
            /// Gets or sets a value indicating whether [link to tolerance].
            /// </summary>
            /// <value><c>true</c> if [link to tolerance]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> LinkToTolerance;

            /// <summary>
            /// Gets or sets the failure tolerance.
            /// </summary>
            /// <value>The failure tolerance.</value>
            public QueryConstraint<System.Double> FailureTolerance;

            /// <summary>
            /// Gets or sets a value indicating whether [use restart files].
            /// </summary>
            /// <value><c>true</c> if [use restart files]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> UseRestartFiles;

            /// <summary>
            /// Gets or sets a value indicating whether [full traverse].
            /// </summary>
            /// <value><c>true</c> if [full traverse]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> FullTraverse;

            /// <summary>
            /// Gets or sets the search conveargance tolerance.
            /// </summary>
            /// <value>The search conveargance tolerance.</value>
            public QueryConstraint<System.Double> SearchConverganceTolerance;

            /// <summary>
            /// Gets or sets the Gas Rate limit for the WO to stop.
            /// </summary>
            /// <value>The search minimum gas rate.</value>
            public QueryConstraint<System.Double> SearchMinGasRate;

            /// <summary>
            /// Gets or sets the search margin gradient.
            /// </summary>
            /// <value>The search margin gradient.</value>
            public QueryConstraint<System.Double> SearchMarginGradient;

            /// <summary>
            /// Gets or sets minimum power
            /// </summary>
            /// <value>The power.</value>
            public QueryConstraint<System.Double> SearchMinPower;

            /// <summary>
            /// Gets or sets power margin gradient
            /// </summary>
            /// <value>The power margin gradient.</value>
            public QueryConstraint<System.Double> SearchPowerMarginGradient;

            /// <summary>
            /// Gets or sets the control values per curve.
            /// </summary>
            /// <value>The control values per curve.</value>
            public QueryConstraint<System.Int32> ControlValuesPerCurve;

            /// <summary>
            /// Gets or sets the pressure values per well.
            /// </summary>
            /// <value>The pressure values per well.</value>
            public QueryConstraint<System.Int32> PressureValuesPerWell;

            /// <summary>
            /// Gets or sets the min bean size per well.
            /// </summary>
            /// <value>The min bean size per well.</value>
            public QueryConstraint<System.Double> MinBeanSizePerWell;

            /// <summary>
            /// Gets or sets the max bean size per well.
            /// </summary>
            /// <value>The max bean size per well.</value>
            public QueryConstraint<System.Double> MaxBeanSizePerWell;

            /// <summary>
            /// Gets or sets the min frequency per well.
            /// </summary>
            /// <value>The min frequency per well.</value>
            public QueryConstraint<System.Double> MinFrequencyPerWell;

            /// <summary>
            /// Gets or sets the max frequency per well.
            /// </summary>
            /// <value>The max frequency per well.</value>
            public QueryConstraint<System.Double> MaxFrequencyPerWell;

            /// <summary>
            /// Gets or sets the min speed per well.
            /// </summary>
            /// <value>The min speed per well.</value>
            public QueryConstraint<System.Double> MinSpeedPerWell;

            /// <summary>
            /// Gets or sets the max speeed per well.
            /// </summary>
            /// <value>The max speed per well.</value>
            public QueryConstraint<System.Double> MaxSpeedPerWell;

            /// <summary>
            /// Gets or sets the min gaslift per well.
            /// </summary>
            /// <value>The min gaslift per well.</value>
            public QueryConstraint<System.Double> MinGasliftPerWell;

            /// <summary>
            /// Gets or sets the max gaslift per well.
            /// </summary>
            /// <value>The max gaslift per well.</value>
            public QueryConstraint<System.Double> MaxGasliftPerWell;

            /// <summary>
            /// Gets or sets a value indicating whether [force into lowest valve].
            /// </summary>
            /// <value><c>true</c> if [force into lowest valve]; otherwise, <c>false</c>.</value>
            public QueryConstraint<System.Boolean> ForceIntoLowestValve;

            /// <summary>
            /// Gets or sets the generate curves output.
            /// </summary>
            /// <value>The generate curves output.</value>
            public QueryConstraint<OptimizerGenerateCurvesTypes> GenerateCurvesType;

            /// <summary>
            /// Gets or sets the injection type.
            /// </summary>
            /// <value>The injection type.</value>
            public QueryConstraint<OptimizerInjectionGasrateTypes> InjectionType;

            /// <summary>
            /// Gets or sets the power type.
            /// </summary>
            /// <value>The power type.</value>
            public QueryConstraint<OptimizerPowerTypes> PowerType;

            /// <summary>
            /// Gets or sets the rate type.
            /// </summary>
            /// <value>The rate type.</value>
            public QueryConstraint<OptimizerRateTypes> RateType;

            /// <summary>
            /// Gets or sets the injection gas rate.
            /// </summary>
            /// <value>The injection gas rate.</value>
            public QueryConstraint<System.Double> InjectionGasRate;

            /// <summary>
            /// Gets or sets the power.
            /// </summary>
            /// <value>The power.</value>
            public QueryConstraint<System.Double> Power;

            /// <summary>
            /// Gets or sets the liquid rate.
            /// </summary>
            /// <value>The liquid rate.</value>
            public QueryConstraint<System.Double> LiquidRate;

            /// <summary>
            /// Gets or sets the maximum total gas rate.
            /// </summary>
            /// <value>The maximum total gas rate.</value>
            public QueryConstraint<System.Double> MaximumTotalGasRate;

            /// <summary>
            /// Gets or sets the minimum total gas rate.
            /// </summary>
            /// <value>The minimum total gas rate.</value>
            public QueryConstraint<System.Double> MinimumTotalGasRate;

            /// <summary>
            /// Gets or sets the maximum produced gas rate.
            /// </summary>
            /// <value>The maximum produced gas rate.</value>
            public QueryConstraint<System.Double> MaximumProducedGasRate;

            /// <summary>
            /// Gets or sets the maximum water rate.
            /// </summary>
            /// <value>The maximum water rate.</value>
            public QueryConstraint<System.Double> MaximumWaterRate;

            /// <summary>
            /// Gets or sets the maximum liquid rate.
            /// </summary>
            /// <value>The maximum liquid rate.</value>
            public QueryConstraint<System.Double> MaximumLiquidRate;

            /// <summary>
            /// Gets or sets the maximum oil rate.
            /// </summary>
            /// <value>The maximum oil rate.</value>
            public QueryConstraint<System.Double> MaximumOilRate;

            /// <summary>
            /// Gets or sets the maximum total GOR.
            /// </summary>
            /// <value>The maximum total GOR.</value>
            public QueryConstraint<System.Double> MaximumTotalGOR;

            /// <summary>
            /// Gets or sets the maximum CO2.
            /// </summary>
            /// <value>The maximum CO2.</value>
            public QueryConstraint<System.Double> MaximumCO2;

            /// <summary>
            /// Gets or sets the maximum H2S.
            /// </summary>
            /// <value>The maximum H2S.</value>
            public QueryConstraint<System.Double> MaximumH2S;

            /// <summary>
            /// Gets or sets the last pwi saved.
            /// </summary>
            /// <value>The last pwi saved.</value>
            public QueryConstraint<System.DateTime> LastPwiSaved;

            /// <summary>
            /// Gets or sets the group entities.
            /// </summary>
            /// <value>The group entities.</value>
            public QueryConstraint<GroupEntity> GroupEntities;

            /// <summary>
            /// Gets or sets the local constraints.
            /// </summary>
            /// <value>The local constraints.</value>
            public QueryConstraint<LocalConstraintItem> LocalConstraints;
        }
    }
}
