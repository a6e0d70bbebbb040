using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Completion whose inflow follows a back-pressure equation. It writes its type, flag, C and n
    /// straight into the shared engine IFP block, so the last instance built decides what the
    /// engine sees.
    /// </summary>
    internal class BackPressureCompletion : Completion
    {
        public BackPressureCompletion(CompletionModel completion, FluidMode fluidMode)
            : base(completion, fluidMode)
        {
            // Any other completion model leaves the engine fields and both properties at their
            // defaults.
            var bpCompletion = completion as BackPressureCompletionModel;
            if (bpCompletion != null)
            {
                // The engine reads the completion type as a character array, not a managed string.
                PsUtilities.StringToCharArray("BACKPRESSURE", EngineData.IFP.ifptyp);
                EngineData.IFP.backpcu = 1;

                // C is converted using the raw model n, so this must read bpCompletion.SlopeN
                // rather than the SlopeN property, which is not assigned until the next line.
                ConstantC = GetBackPressureConstantInEngineUnit(bpCompletion.ConstantC, bpCompletion.SlopeN);
                SlopeN = bpCompletion.SlopeN;
            }
        }

        /// <summary>
        /// Gets the converted Back Pressure Constant Value in engine unit.
        /// The C values need to be converted differently than other units as they are a function of N.
        /// </summary>
        /// <param name="constantC"></param>
        /// <param name="slopeN"></param>
        /// <returns></returns>
        private double GetBackPressureConstantInEngineUnit(double constantC, double slopeN)
        {
            // A NaN C is passed through unchanged, so an unset value stays NaN in the engine.
            double resultInEngineUnit = constantC;

            // Convert pressure to Bars.
            double kPaInEngineUnit = ModelUnitConverterFactory.UnitConverter.PressureToEngine(1); // kpa in bar
            // Returns before any flow conversion, so NaN never reaches the power term below.
            if (double.IsNaN(constantC))
            {
                return resultInEngineUnit;
            }

            // Without n, C cannot be scaled by pressure to the power 2n, so only a plain pressure
            // conversion is applied.
            if (double.IsNaN(slopeN))
            {
                return ModelUnitConverterFactory.UnitConverter.PressureToEngine(constantC); 
            }

            // Back conversion applied on constantC values.
            {
                // Convert m3/day to MMScf.
                double gasFlowDayInEngine = ModelUnitConverterFactory.UnitConverter.GasFlowrateToEngine(1); // 1 sm3/day in mmscf/day

                // 'constantC' in same units as 'gasFlowCoefficient'. (mmscf/d/psi**(2.0*n)).
                double gasFlowCoefficient = constantC * gasFlowDayInEngine;

                // C carries pressure to the power 2n, so the pressure factor is raised to 2n. For
                // example, if 1 kPa converts to 0.01 and n is 0.5, the divisor is 0.01, and C
                // becomes 100 times its flow-converted value.
                double kpaTo2N = System.Math.Pow(kPaInEngineUnit, (2.0 * slopeN));

                // Canonical form.
                resultInEngineUnit = gasFlowCoefficient / kpaTo2N;
            }

            return resultInEngineUnit;
        }

        /// <summary>
        /// Back Pressure Constant C.
        /// </summary>
        public double ConstantC
        {
            // Every setter writes through to EngineData.IFP, so assigning a property changes what
            // the engine reads at once.
            get { return _constantC; }
            set
            {
                _constantC = value;
                EngineData.IFP.backpC = value;
            }
        }
        private double _constantC;


        /// <summary>
        /// Back Pressure Slope N.
        /// </summary>
        public double SlopeN
        {
            get { return _slopeN; }
            set
            {
                _slopeN = value;
                EngineData.IFP.backpN = value;
            }
        }
        private double _slopeN;
    }
}
