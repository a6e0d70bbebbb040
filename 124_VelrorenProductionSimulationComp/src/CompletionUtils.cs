/*
 * Implements the engine completion calculation provider by handing each request to the completion
 * engine: IPR curve generation, PI and AOFP from test points, and Darcy skin. Creating an instance
 * first loads the native link library. One Darcy skin overload uses the model as stored, while the
 * other applies perforation overrides to the completion before computing skin.
 */
using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;

namespace Velroren.Production.Simulation.Components
{
	public class CompletionUtils : IEngineCompletionCalculationProvider
    {
        public CompletionUtils()
        {
            // Loading happens when the provider is constructed, ahead of any calculation call made
            // through it.
            PipesimCSLinkMethods.LoadLibrary();
        }

        /// <summary>
        /// IPR generation
        /// </summary>
        public bool GenerateIPRCurve(Perforation perforation, int size, FluidMode fluidMode, out double[] pwf, out double[] qRate, out double bpPres, EngineErrorCallback contextCallback)
        {
            return Completion.GenerateIPRCurve(perforation, size, fluidMode, out pwf, out qRate, out bpPres, contextCallback);
        }

        /// <summary>
        /// Darcy skin calculation
        /// </summary>
        public ISkinValues CalculateDarcySkin(DarcyCompletionModel dataSource, FluidMode fluidMode, EngineErrorCallback onErrorMessage)
        {
            DarcyCompletion completion = new DarcyCompletion(dataSource, fluidMode);
            return completion.CalculateSkin(onErrorMessage);
        }

        public ISkinValues CalculateDarcySkin(DarcyCompletionModel dataSource, FluidMode fluidMode, IPerforationSkinOverrides overrides)
        {
            DarcyCompletion completion = new DarcyCompletion(dataSource, fluidMode);

            // Both values must be present; for example, a diameter of 0.5 and a thickness of 0.25
            // give 0.5 + 2 × 0.25 = 1.0, while either NaN yields NaN instead of a partial sum.
            if (DataHelper.IsNotNaN(overrides.PerfDiameter) && DataHelper.IsNotNaN(dataSource.CompactedZoneThickness))
            {
                completion.CompactedZoneDiameter = overrides.PerfDiameter + dataSource.CompactedZoneThickness *  2;
            }
            else
            {
                completion.CompactedZoneDiameter = Double.NaN;
            }

            // These overrides are copied as they are, NaN included, while the phase angle below is
            // copied only when present and otherwise stays as constructed.
            completion.PerforationDensity = overrides.ShotDensity;
            completion.PerforationPenetrationDepth = overrides.PerfLength;
            completion.PerforationDiameter = overrides.PerfDiameter;
            completion.ReservoirPressure = overrides.ReservoirPressure;
            completion.DamagedZoneDiameter = overrides.DamagedZoneDiameter;
            completion.PerfSkinMethod = overrides.PerforationSkinMethod;

            if (DataHelper.IsNotNaN(overrides.PhaseAngle))
            {
                completion.PerforationPhaseAngle = overrides.PhaseAngle;
            }

            // No error callback is given on this path, unlike the other overload.
            ISkinValues skin = completion.CalculateSkin(null);

            return skin;
        }

        /// <summary>
        /// Pi calculation
        /// </summary>
        public double CalculatePi(Perforation perforation, FluidMode fluidMode, EngineErrorCallback contextCallback)
        {
            // PI and AOFP share this routine and differ only in the calculation type passed.
            return Completion.CalculateParameterFromTestPoints(perforation, fluidMode, PiCalculation.CompletionCalculationType.CalcPi, contextCallback);
        }

        /// <summary>
        /// AOFP calculation
        /// </summary>
        public double CalculateAofp(Perforation perforation, FluidMode fluidMode, EngineErrorCallback contextCallback)
        {
            return Completion.CalculateParameterFromTestPoints(perforation, fluidMode, PiCalculation.CompletionCalculationType.CalcAofp, contextCallback);
        }
    }
}
