/*
 * Describes one fluid component in a model: Pcrit, Tcrit, Vcrit and Zcrit, molecular weight, Tboil
 * and Tmelt, seven thermal coefficients and other physical constants, plus IsActive and
 * IsUserDefined flags. Three get-only collections link it to FluidBinaryCoefficient and
 * FluidComponentFraction objects.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidComponent
    {
        double Acf { get; set; }

        /// <summary>
        /// BinaryCoefficients1 and BinaryCoefficients2 are separate get-only collections of the
        /// same FluidBinaryCoefficient type.
        /// </summary>
        IDomainObjectCollection<FluidBinaryCoefficient> BinaryCoefficients1 { get; }

        IDomainObjectCollection<FluidBinaryCoefficient> BinaryCoefficients2 { get; }

        double CalorificValue { get; set; }

        double EoSVolumeShift { get; set; }

        double HeatVapourisation { get; set; }

        HydrocarbonForm HydrocarbonForm { get; set; }

        bool IsActive { get; set; }

        bool IsUserDefined { get; set; }

        Model Model { get; set; }

        double MolecularWeight { get; set; }

        string Name { get; set; }

        double OmegaA { get; set; }

        double OmegaB { get; set; }

        double Parachor { get; set; }

        double Pcrit { get; set; }

        double ReferenceDensity { get; set; }

        double SpecificGravity { get; set; }

        double Tboil { get; set; }

        double Tcrit { get; set; }

        /// <summary>
        /// ThermalCoefficient0 to ThermalCoefficient6 are seven independent values with no array
        /// form in this interface.
        /// </summary>
        double ThermalCoefficient0 { get; set; }

        double ThermalCoefficient1 { get; set; }

        double ThermalCoefficient2 { get; set; }

        double ThermalCoefficient3 { get; set; }

        double ThermalCoefficient4 { get; set; }

        double ThermalCoefficient5 { get; set; }

        double ThermalCoefficient6 { get; set; }

        double ThermExpCoeff { get; set; }

        double Tmelt { get; set; }

        /// <summary>
        /// UsedBy is get-only and typed as FluidComponentFraction.
        /// </summary>
        IDomainObjectCollection<FluidComponentFraction> UsedBy { get; }

        double Vcrit { get; set; }

        double VcritViscosity { get; set; }

        double WatsonKFactor { get; set; }

        double Zcrit { get; set; }
    }
}
