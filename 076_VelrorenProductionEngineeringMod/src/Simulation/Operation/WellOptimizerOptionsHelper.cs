/*
 * Fills the option groups of a well optimizer request from a well optimizer operation. The
 * constructor replaces the request's options, convergence, search, network solve and initial
 * pressure guess objects with new ones holding fixed defaults, discarding what the request held
 * before. AddOptimizerOptions then copies the operation's values over those defaults. Doubles are
 * copied only when not NaN, and the three optimizer limits only when at or above a minimum, so
 * unset or too-small values keep the defaults. Pressures, gas rates, powers and gas lift gradients
 * are converted to engine units first, and AddOptions runs both steps in the required order.
 */
using System.Linq;
using Velroren.Production.EngineService;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Utility class to add additional well optimizer options to the request message.
    /// </summary>
    public class WellOptimizerOptionsHelper
    {
        /// <summary>
        /// The request is changed in place; both fields are set once in the constructor.
        /// </summary>
        private readonly WellOptimizerRequestMessage m_Request;
        private readonly WellOptimizerOperation m_Operation;

        /// <summary>
        /// Add well optimizer options to request message.
        /// </summary>
        /// <param name="req">Request message.</param>
        /// <param name="op">Well optimizer operation.</param>
        public static void AddOptions(WellOptimizerRequestMessage req, WellOptimizerOperation op)
        {
            var helper = new WellOptimizerOptionsHelper(req, op);
            helper.AddOptimizerOptions();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WellOptimizerOptionsHelper" /> class.
        /// </summary>
        /// <param name="req">Request message.</param>
        /// <param name="op">Well optimizer operation.</param>
        public WellOptimizerOptionsHelper(WellOptimizerRequestMessage req, WellOptimizerOperation op)
        {
            this.m_Request = req;
            this.m_Operation = op;

            //// Create required defaults.
            this.m_Request.options = new Options()
                                         {
                                             power_scale = 0,
                                             rate_scale = 0,
                                             stable_flow_margin = 0
                                         };

            // These defaults stay in effect for every value the operation leaves unset or below
            // its minimum.
            this.m_Request.optimizer_convergence_options = new OptimizerConvergenceOptions()
            {
                damping_iter = 3,
                damping_factor = 0.1,
                max_iter_pressure = 5,
                tolerance_constraints = 0.1,
                tolerance_pressure = 0.1,
                max_iter_constraints = 5,
                optimizer_max_iter = 10000,
                optimizer_max_function = 10000,
                optimizer_max_no_progress = 1000
            };

            this.m_Request.search_options = new SearchOptions()
            {
                gaslift_min = 0,
                power_min = 0,
                marginal_gradient_liquid_vs_gas_lift = 0,
                marginal_gradient_gas_vs_gas_lift = 0,
                marginal_gradient_liquid_vs_power = 0,
                search_tolerance = 0.5
            };

            this.m_Request.network_solve_options = new NetworkSolveOptions()
            {
                failure_tolerance = 0.01
            };

            // The value is replaced below only when the operation gives an initial wellhead
            // pressure, and the guess type is set only in that case.
            this.m_Request.initial_pressure_guess = new InitialPressureGuess()
            {
                value = 400
            };
        }

        /// <summary>
        /// Add optimizer options from GUI.
        /// </summary>
        public void AddOptimizerOptions()
        {
            //// Optimizer Convergence Options
            if (DataHelper.IsNotNaN(this.m_Operation.DampingFactor))
            {
                this.OptimizerConvergenceOptions.damping_factor = this.m_Operation.DampingFactor;
            }

            if (DataHelper.IsNotNaN(this.m_Operation.DampingThreshold))
            {
                // The threshold is truncated toward zero, so 3.7 gives 3 damping iterations.
                this.OptimizerConvergenceOptions.damping_iter = (int)this.m_Operation.DampingThreshold;
            }

            if (DataHelper.IsNotNaN(this.m_Operation.TolerancePressure))
            {
                this.OptimizerConvergenceOptions.tolerance_pressure = this.m_Operation.TolerancePressure;
            }

            if (DataHelper.IsNotNaN(this.m_Operation.ToleranceConstraint))
            {
                this.OptimizerConvergenceOptions.tolerance_constraints = this.m_Operation.ToleranceConstraint;
            }

            // These four are copied unconditionally, with no NaN or minimum check, so they always
            // override the defaults.
            this.OptimizerConvergenceOptions.accelerate_constraints = this.m_Operation.AccelerateBranchConstraints;
            this.OptimizerConvergenceOptions.max_iter_constraints = this.m_Operation.MaxIterationsConstraint;
            this.OptimizerConvergenceOptions.max_iter_pressure = this.m_Operation.MaxIterationsPressure;
            this.OptimizerConvergenceOptions.max_restarts = this.m_Operation.MaximumRestarts;

            // Counts below 5 keep the default; for example, 3 leaves optimizer_max_iter at 10000,
            // while 5 replaces it.
            if (this.m_Operation.OptimizerMaxIterations >= 5)
            {
                this.OptimizerConvergenceOptions.optimizer_max_iter = this.m_Operation.OptimizerMaxIterations;
            }

            if (this.m_Operation.OptimizerMaxFunction >= 5)
            {
                this.OptimizerConvergenceOptions.optimizer_max_function = this.m_Operation.OptimizerMaxFunction;
            }

            // The no-progress limit has a lower minimum of 2, so a value of 1 keeps the default of
            // 1000.
            if (this.m_Operation.OptimizerMaxNoProgress >= 2)
            {
                this.OptimizerConvergenceOptions.optimizer_max_no_progress = this.m_Operation.OptimizerMaxNoProgress;
            }

            //// Network Solver Options
            if (DataHelper.IsNotNaN(this.m_Operation.FailureTolerance))
            {
                this.NetworkSolveOptions.failure_tolerance = this.m_Operation.FailureTolerance;
            }

            // The constructor gives update_tolerance no default, and it is always taken from the
            // operation.
            this.NetworkSolveOptions.update_tolerance = this.m_Operation.LinkToTolerance;

            //// Search Paramemters
            if (DataHelper.IsNotNaN(m_Operation.StableFlowMargin))
            {
                this.EngineOptions.stable_flow_margin = this.m_Operation.StableFlowMargin;
            }

            // The constraint flags and verbose reporting are copied as they are on every call.
            this.EngineOptions.ignore_global_constraints = this.m_Operation.IgnoreGlobalConstrains;
            this.EngineOptions.ignore_local_constraints = this.m_Operation.IgnoreLocalConstrains;
            this.m_Request.verbose_reporting = this.m_Operation.VerboseMessages;
            if (DataHelper.IsNotNaN(this.m_Operation.SearchConverganceTolerance))
            {
                this.SearchOptions.search_tolerance = this.m_Operation.SearchConverganceTolerance;
            }

            if (DataHelper.IsNotNaN(this.m_Operation.SearchMinGasRate))
            {
                // The value goes through the engine unit converter for standard volumetric flow
                // rate before it is stored.
                this.SearchOptions.gaslift_min = ToEngineUnit(UnitMeasurementNames.VolumetricFlowrateStandard, this.m_Operation.SearchMinGasRate);
            }

            if (DataHelper.IsNotNaN(this.m_Operation.SearchMinPower))
            {
                this.SearchOptions.power_min = ToEngineUnit(UnitMeasurementNames.HydraulicPower, this.m_Operation.SearchMinPower);
            }

            if (DataHelper.IsNotNaN(this.m_Operation.SearchMarginGradient))
            {
                this.SearchOptions.marginal_gradient_liquid_vs_gas_lift = ToEngineUnit(UnitMeasurementNames.GasLiftGradient, this.m_Operation.SearchMarginGradient);
            }

            if (DataHelper.IsNotNaN(this.m_Operation.SearchPowerMarginGradient))
            {
                // Unlike the other search values, this one is divided by a fixed factor instead of
                // going through ToEngineUnit.
                this.SearchOptions.marginal_gradient_liquid_vs_power = this.m_Operation.SearchPowerMarginGradient / 0.0000024676558937910687;
            }

            //// Initial pressure guess
            if (DataHelper.IsNotNaN(this.m_Operation.InitialWellheadPressure))
            {
                this.m_Request.initial_pressure_guess.value = ToEngineUnit(UnitMeasurementNames.Pressure, this.m_Operation.InitialWellheadPressure);
                // The guess type follows UseLastKnownWellheadPressures only when a pressure is
                // given; with a NaN pressure the value stays 400 and the type is not set here.
                this.m_Request.initial_pressure_guess.type = this.m_Operation.UseLastKnownWellheadPressures ?
                InitialPressureGuessType.NetworkSolveSpecified : InitialPressureGuessType.GlobalValue;
            }

            // Always set from the operation, independent of the pressure guess.
            this.m_Request.initial_control_guess_type = this.m_Operation.UseCurrentControlParameters ? InitialControlGuessType.NetworkModelSpecified : InitialControlGuessType.CalculatedFromWellCurves;
        }

        /// <summary>
        /// These private properties read the request's current objects, so they reach the instances
        /// the constructor created.
        /// </summary>
        private Options EngineOptions
        {
            get
            {
                return this.m_Request.options;
            }
        }

        private SearchOptions SearchOptions
        {
            get
            {
                return this.m_Request.search_options;
            }
        }

        private OptimizerConvergenceOptions OptimizerConvergenceOptions
        {
            get
            {
                return this.m_Request.optimizer_convergence_options;
            }
        }

        private NetworkSolveOptions NetworkSolveOptions
        {
            get
            {
                return this.m_Request.network_solve_options;
            }
        }

        /// <summary>
        /// NaN is returned unchanged without looking up a converter; any other value goes through
        /// the converter the factory returns for the unit name.
        /// </summary>
        private static double ToEngineUnit(string unitMeasurementName, double value)
        {
            if (DataHelper.IsNaN(value))
            {
                return value;
            }

            return ModelUnitConverterFactory.ToEngineConverter(unitMeasurementName).Invoke(value);
        }
    }
}
