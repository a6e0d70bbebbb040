/*
 * Liquid viscosity settings: an EmulsionViscosityMethod, an EmulsionData link, a user watercut
 * cut-off, a Brauner-Ullman flag, and the user values VandUserk1, VandUserk2, Richardsonkoiw and
 * Richardsonkwio.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidViscosityProperties
    {
        double UserWatercutCutOff { get; set; }

        EmulsionCollection EmulsionData { get; set; }

        EmulsionViscosityMethod LiquidViscosityCalc { get; set; }

        bool UseBraunerUllmanEquation { get; set; }

        double VandUserk1 { get; set; }

        double VandUserk2 { get; set; }

        double Richardsonkoiw { get; set; }

        double Richardsonkwio { get; set; }
    }
}
