/*
 * Runs completion calculations on a Perforation or DarcyCompletionModel for a given FluidMode: an
 * inflow curve, Darcy skin values, and CalculatePi and CalculateAofp results as doubles. Errors
 * are reported through an EngineErrorCallback, except in the overrides overload of
 * CalculateDarcySkin.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IEngineCompletionCalculationProvider
    {
        /// <summary>
        /// Returns success as a bool. The pwf and qRate arrays and bpPres come back through out
        /// parameters, with size passed in.
        /// </summary>
        bool GenerateIPRCurve(Perforation perforation, int size, FluidMode fluidMode,
            out double[] pwf, out double[] qRate, out double bpPres,
            EngineErrorCallback errorCallBack);

        ISkinValues CalculateDarcySkin(DarcyCompletionModel dataSource, FluidMode fluidMode, EngineErrorCallback onErrorMessage);

        ISkinValues CalculateDarcySkin(DarcyCompletionModel dataSource, FluidMode fluidMode, IPerforationSkinOverrides overrides);

        double CalculatePi(Perforation perforation, FluidMode fluidMode, EngineErrorCallback contextCallback);

        double CalculateAofp(Perforation perforation, FluidMode fluidMode, EngineErrorCallback contextCallback);
    }
}
