namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    using Common.Units;
    using Model.Infrastructure.Basics;
    using Model.Infrastructure.Data;
    using Model.Infrastructure.Subscription;
    using Model.Infrastructure.Transaction;
    using Model.StandardDomain;
    using Model.StandardDomain.Properties;
    using Model.StandardDomain.Units;
    using Ocean.Units;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Subscription;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Optimizer options view model.
    /// </summary>
    public class OptimizerOptionsViewModel : ViewModel
    {
        /// <summary>
        /// Names of every public property of this type, gathered once in the static constructor.
        /// Validation issues are kept only when their property name is in this set, so a setting
        /// exposed under a name different from the operation property it wraps would have its
        /// issues dropped.
        /// </summary>
        private static readonly HashSet<string> _viewProperties;

        private readonly WellOptimizerOperation _operation;
        private IUnitServiceSettings _unitServiceSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptimizerOptionsViewModel"/> class.
        /// </summary>
        /// <param name="op">The operation.</param>
        public OptimizerOptionsViewModel(WellOptimizerOperation op)
        {
            _operation = op;
            // The unit service may be absent; the view model then works without reacting to unit
            // changes.
            _unitServiceSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
            if (_unitServiceSettings != null)
            {
                // A change of unit settings queues the operation for revalidation, so messages
                // that show values in display units are rebuilt.
                RegisterSubscription(new UnitSettingsChangedSubscription(_unitServiceSettings, UnitSettingsChanged, false));
            }

            // Sets the curve list's visibility and creates its child view model at construction,
            // so a view opened with Regenerate already selected shows the list without waiting for
            // a change.
            OnGenerateTypeChanged();
        }

        /// <summary>
        /// Converter the view uses to show power margin values in display units.
        /// </summary>
        public ICustomUnitConverter PowerMarginConverter { get; } = new PowerMarginUnitConverter();

        static OptimizerOptionsViewModel()
        {
            _viewProperties = new HashSet<string>();

            var providerType = typeof(OptimizerOptionsViewModel);
            // Reflection lists only public instance and static properties, so a private or
            // protected property is never matched when issues are filtered.
            foreach (var property in providerType.GetProperties())
            {
                _viewProperties.Add(property.Name);
            }
        }

        /// <summary>
        /// Called when [generate type changed].
        /// </summary>
        private void OnGenerateTypeChanged()
        {
            // The curve list is shown only for the Regenerate mode; other modes hide it.
            WellCurvesVisible = _operation.GenerateCurvesType == OptimizerGenerateCurvesTypes.Regenerate;
            OnPropertyChanged(nameof(WellCurvesVisible));

            // The child view model is made once, on the first switch to Regenerate, and kept when
            // the mode later changes, so selections in it survive toggling.
            if (WellCurvesVisible && WellCurvesViewModel == null)
            {
                WellCurvesViewModel = RegisterContent(new WellCurveGenerateViewModel(_operation));
                OnPropertyChanged(nameof(WellCurvesViewModel));
            }
        }

        /// <summary>
        /// Keeps only issues raised on this operation for a property this view exposes; issues on
        /// other items or on unexposed properties are not shown here. ToList takes a snapshot so
        /// later changes to the issue list do not alter the result.
        /// </summary>
        protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e) => e.Issues.Where(x => x.PropertyOwner == _operation && ViewModelProperties.Contains(x.Property)).ToList();

        /// <summary>
        /// Gets the names of the properties exposed by this view model.
        /// </summary>
        protected override IEnumerable<string> ViewModelProperties { get { return _viewProperties; } }

        protected override bool SupportsValidationSystemErrors => true;

        public WellCurveGenerateViewModel WellCurvesViewModel { get; private set; }

        public bool WellCurvesVisible { get; set; }

        /// <summary>
        /// OptimizerConstraints - Tolerance
        /// </summary>
        /// <value>
        /// The optimizer constraints - Tolerance.
        /// </value>
        [DefaultValue(0.01)]
        public double ToleranceConstraint
        {
            get { return _operation.ToleranceConstraint; }
            // Each setter writes through a transaction on the operation so the change can be
            // undone; the getter reads the operation directly, so the value shown always matches
            // the model.
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.ToleranceConstraint = value); }
        }

        /// <summary>
        /// OptimizerPressure - Tolerance
        /// </summary>
        /// <value>
        /// The optimizer pressure - Tolerance.
        /// </value>
        [DefaultValue(0.01)]
        public double TolerancePressure
        {
            get { return _operation.TolerancePressure; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.TolerancePressure = value); }
        }

        /// <summary>
        /// Optimizer - MaxIterations Constraints
        /// </summary>
        /// <value>
        /// The optimizer -  MaxIterations Constraints.
        /// </value>
        [DefaultValue(20)]
        public int MaxIterationsConstraint
        {
            get { return _operation.MaxIterationsConstraint; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MaxIterationsConstraint = value); }
        }

        /// <summary>
        /// Optimizer - MaxIterations Pressure
        /// </summary>
        /// <value>
        /// The optimizer -  MaxIterations Pressure.
        /// </value>
        [DefaultValue(20)]
        public int MaxIterationsPressure
        {
            get { return _operation.MaxIterationsPressure; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MaxIterationsPressure = value); }
        }

        /// <summary>
        /// Optimizer - Damping Threshold
        /// </summary>
        /// <value>
        /// The optimizer  - Damping Threshold.
        /// </value>
        [DefaultValue(10)]
        public double DampingThreshold
        {
            get { return _operation.DampingThreshold; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.DampingThreshold = value); }
        }

        /// <summary>
        /// Optimizer - Damping Factor
        /// </summary>
        /// <value>
        /// The optimizer  - Damping Factor.
        /// </value>
        [DefaultValue(0.25)]
        public double DampingFactor
        {
            get { return _operation.DampingFactor; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.DampingFactor = value); }
        }

        /// <summary>
        /// Optimizer - StableFlow Margin
        /// </summary>
        /// <value>
        /// The optimizer  - StableFlow Margin.
        /// </value>
        [DefaultValue(0.05)]
        public double StableFlowMargin
        {
            get { return _operation.StableFlowMargin; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.StableFlowMargin = value); }
        }

        /// <summary>
        /// OptimizerOptions - Accelerate BranchConstraints
        /// </summary>
        /// <value>
        /// The optimizer options - accelerate branch constraints.
        /// </value>
        public bool AccelerateBranchConstraints
        {
            get { return _operation.AccelerateBranchConstraints; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.AccelerateBranchConstraints = value); }
        }

        /// <summary>
        /// OptimizerOptions - Verbose Messages
        /// </summary>
        /// <value>
        /// The optimizer options - verbose messages.
        /// </value>
        public bool VerboseMessages
        {
            get { return _operation.VerboseMessages; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.VerboseMessages = value); }
        }

        /// <summary>
        /// OptimizerOptions - MaximumRestarts
        /// </summary>
        /// <value>
        /// The optimizer options -  MaximumRestarts.
        /// </value>
        [DefaultValue(1)]
        public int MaximumRestarts
        {
            get { return _operation.MaximumRestarts; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MaximumRestarts = value); }
        }

        /// <summary>
        /// OptimizerOptions - Wellhead Pressures
        /// </summary>
        /// <value>
        /// The optimizer options - use last known wellhead pressures.
        /// </value>
        public bool UseLastKnownWellheadPressures
        {
            get { return _operation.UseLastKnownWellheadPressures; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.UseLastKnownWellheadPressures = value); }
        }

        /// <summary>
        /// OptimizerOptions - Initial Wellhead Pressure
        /// </summary>
        /// <value>
        /// The optimizer options - Initial Wellhead Pressures.
        /// </value>
        [DefaultValue(1723689)]
        public double InitialWellheadPressure
        {
            get { return _operation.InitialWellheadPressure; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.InitialWellheadPressure = value); }
        }

        /// <summary>
        /// OptimizerOptions - Current ControlParameters
        /// </summary>
        /// <value>
        /// The optimizer options - use current control parameters.
        /// </value>
        public bool UseCurrentControlParameters
        {
            get { return _operation.UseCurrentControlParameters; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.UseCurrentControlParameters = value); }
        }

        /// <summary>
        /// OptimizerOptions - Solver Tolerance
        /// </summary>
        /// <value>
        /// The optimizer options - solver tolerance.
        /// </value>
        [DefaultValue(0.05)]
        public double SolverTolerance
        {
            // Read from the model's network tolerance, not from the operation; the setter ignores
            // input, so edits in the view have no effect.
            get { return _operation.Model.NetTolerance; }
            // Empty setter lets two-way bindings attach without changing the model tolerance.
            set { }
        }

        /// <summary>
        /// OptimizerOptions - Use Solver Tolerance
        /// </summary>
        /// <value>
        /// The optimizer options - use solver tolerance.
        /// </value>
        public bool LinkToTolerance
        {
            get { return _operation.LinkToTolerance; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.LinkToTolerance = value); }
        }

        /// <summary>
        /// Failure Tolerance
        /// </summary>
        /// <value>
        /// The optimizer options - Failure Tolerance.
        /// </value>
        [DefaultValue(0.05)]
        public double FailureTolerance
        {
            get { return _operation.FailureTolerance; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.FailureTolerance = value); }
        }

        /// <summary>
        /// Full Traverse Search
        /// </summary>
        /// <value>
        /// The optimizer options - Full Traverse Search.
        /// </value>
        public bool FullTraverse
        {
            get { return _operation.FullTraverse; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.FullTraverse = value); }
        }

        /// <summary>
        /// Search ConvergaceTolerance
        /// </summary>
        /// <value>
        /// The optimizer Search Converganc Tolerance.
        /// </value>
        [DefaultValue(0.01)]
        public double SearchConverganceTolerance
        {
            get { return _operation.SearchConverganceTolerance; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.SearchConverganceTolerance = value); }
        }

        /// <summary>
        /// Search Min Gas Rate
        /// </summary>
        /// <value>
        /// The optimizer  - Search Min Gas Rate
        /// </value>
        [DefaultValue(0.6554826)]
        public double SearchMinGasRate
        {
            get { return _operation.SearchMinGasRate; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.SearchMinGasRate = value); }
        }

        /// <summary>
        /// Search Margin Gradient
        /// </summary>
        /// <value>
        /// The optimizer Search Margin Gradient.
        /// </value>
        [DefaultValue(0.00005614584)]
        public double SearchMarginGradient
        {
            get { return _operation.SearchMarginGradient; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.SearchMarginGradient = value); }
        }
        
        /// <summary>
        /// Search Min Power
        /// </summary>
        /// <value>
        /// The optimizer Search Min Power.
        /// </value>
        [DefaultValue(37284.99)]
        public double SearchMinPower
        {
            get { return _operation.SearchMinPower; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.SearchMinPower = value); }
        }

        /// <summary>
        /// Search Power Margin Gradient
        /// </summary>
        /// <value>
        /// The optimizer Search Power Margin Gradient.
        /// </value>
        [DefaultValue(0.00002467656)]
        public double SearchPowerMarginGradient
        {
            get { return _operation.SearchPowerMarginGradient; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.SearchPowerMarginGradient = value); }
        }

        /// <summary>
        /// ControlValues Per Curve
        /// </summary>
        /// <value>
        /// The optimizer ControlValues Per Curve.
        /// </value>
        [DefaultValue(25)]
        public int ControlValuesPerCurve
        {
            get { return _operation.ControlValuesPerCurve; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.ControlValuesPerCurve = value); }
        }

        /// <summary>
        /// Pressure Values Per Well
        /// </summary>
        /// <value>
        /// The optimizer Pressure Values Per Well.
        /// </value>
        [DefaultValue(30)]
        public int PressureValuesPerWell
        {
            get { return _operation.PressureValuesPerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.PressureValuesPerWell = value); }
        }

        /// <summary>
        /// Min BeanSize Per Well
        /// </summary>
        /// <value>
        /// The optimizer Min BeanSize Per Well.
        /// </value>
        [DefaultValue(0.000254)]
        public double MinBeanSizePerWell
        {
            get { return _operation.MinBeanSizePerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MinBeanSizePerWell = value); }
        }

        /// <summary>
        /// Max BeanSize Per Well
        /// </summary>
        /// <value>
        /// The optimizer Max BeanSize Per Well.
        /// </value>
        [DefaultValue(0.1524)]
        public double MaxBeanSizePerWell
        {
            get { return _operation.MaxBeanSizePerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MaxBeanSizePerWell = value); }
        }

        /// <summary>
        /// Min Frequency Per Well
        /// </summary>
        /// <value>
        /// The optimizer Min Frequency Per Well.
        /// </value>
        [DefaultValue(40)]
        public double MinFrequencyPerWell
        {
            get { return _operation.MinFrequencyPerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MinFrequencyPerWell = value); }
        }

        /// <summary>
        /// Max Frequency Per Well
        /// </summary>
        /// <value>
        /// The optimizer Max Frequency Per Well.
        /// </value>
        [DefaultValue(70)]
        public double MaxFrequencyPerWell
        {
            get { return _operation.MaxFrequencyPerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MaxFrequencyPerWell = value); }
        }

        /// <summary>
        /// Min Speed Per Well
        /// </summary>
        /// <value>
        /// The optimizer Min Speed Per Well.
        /// </value>
        [DefaultValue(5.235988)]
        public double MinSpeedPerWell
        {
            get { return _operation.MinSpeedPerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MinSpeedPerWell = value); }
        }

        /// <summary>
        /// Max Speed Per Well
        /// </summary>
        /// <value>
        /// The optimizer Max Speed Per Well.
        /// </value>
        [DefaultValue(31.41593)]
        public double MaxSpeedPerWell
        {
            get { return _operation.MaxSpeedPerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MaxSpeedPerWell = value); }
        }

        /// <summary>
        /// Min Gaslift Per Well
        /// </summary>
        /// <value>
        /// The optimizer Min Gaslift Per Well.
        /// </value>
        [DefaultValue(0)]
        public double MinGasliftPerWell
        {
            get { return _operation.MinGasliftPerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MinGasliftPerWell = value); }
        }

        /// <summary>
        /// Max Gaslift Per Well
        /// </summary>
        /// <value>
        /// The optimizer Max Gaslift Per Well.
        /// </value>
        [DefaultValue(0.9832238)]
        public double MaxGasliftPerWell
        {
            get { return _operation.MaxGasliftPerWell; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.MaxGasliftPerWell = value); }
        }

        /// <summary>
        /// Force into lowest valve.
        /// </summary>
        /// <value>
        /// The optimizer  - force into lowest valve.
        /// </value>
        public bool ForceIntoLowestValve
        {
            get { return _operation.ForceIntoLowestValve; }
            set { TransactionHelper.InsideTransaction(_operation, t => _operation.ForceIntoLowestValve = value); }
        }

        public OptimizerGenerateCurvesTypes GenerateCurvesType
        {
            get { return _operation.GenerateCurvesType; }
            set
            {
                // The value is committed before the visibility is recomputed, since
                // OnGenerateTypeChanged reads the mode back from the operation.
                TransactionHelper.InsideTransaction(_operation, t => _operation.GenerateCurvesType = value);
                OnGenerateTypeChanged();
            }
        }

        public override string Title => CoreStrings.WellOptimizerOptions;

        private void UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            IValidationService validationService = ServiceDirectory.GetService<IValidationService>();
            //Add item to validation service so it will be validated again
            if (validationService != null && _operation != null)
            {
                // Revalidation is only queued here; the validation service runs it later.
                validationService.QueueInToBeValidatedItem(_operation);
            }
        }
    }
}
