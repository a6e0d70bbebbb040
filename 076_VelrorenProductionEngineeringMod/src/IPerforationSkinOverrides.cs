/*
 * Declares read-only skin inputs: shot density, phase angle, perforation diameter and length,
 * reservoir pressure, damaged zone diameter and the skin method.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IPerforationSkinOverrides
    {
        #region Fields
        double ShotDensity { get; }

        double PhaseAngle { get; }

        double PerfDiameter { get; }

        double PerfLength { get; }

        double ReservoirPressure { get; }

        double DamagedZoneDiameter { get; }

        PerforationSkinMethod PerforationSkinMethod { get; }
        #endregion
    }
}
