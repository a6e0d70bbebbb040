/*
 * Internal codes for characterization settings. Each member has an explicit integer value, so
 * reordering the members leaves the codes unchanged.
 */
namespace PipesimCSLink
{
    internal enum Characterizations
    {
        PackageName = 68,
        FlashPackageName = 87,
        System = 81,
        CorrAcentricFactor = 82,
        CorrCriticalProperties = 83,
        CorrEosVolumeShift = 84,
        CorrThermalCoefficients = 85,
        CorrBinaryInteractionCoefficients = 86
    }
}
