using PipesimCSLink;

namespace Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot
{
    public interface IBlackOilTuningService
    {
        /// <summary>
        /// Sets the tuned Gfa.
        /// </summary>
        /// <param name="fluid"></param>
        string GetTunedGfa(IBlackOilFluid fluid);

        /// <summary>
        /// Sets the tuned factor data.
        /// </summary>
        /// <param name="fluid">The fluid <see cref="IBlackOilFluid" />.</param>
        void UpdateTunedFactorData(IBlackOilFluid fluid);

        /// <summary>
        /// Resets the tuned factor data.
        /// </summary>
        /// <param name="fluid">The fluid <see cref="IBlackOilFluid" />.</param>
        void ResetTunedFactorData(IBlackOilFluid fluid);

        /// <summary>
        /// Checked before tuning results are used; when false, tuned factors should not be applied.
        /// </summary>
        bool IsValid { get; }
    }
}
