/*
 * Declares three DeWaardCorrosionModel references: a settable override and read-only default and
 * active models.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDeWaardCorrosionModelOverridable
    {
        DeWaardCorrosionModel OverrideDeWaardCorrosionModel { get; set; }
        DeWaardCorrosionModel DefaultDeWaardCorrosionModel { get; }
        DeWaardCorrosionModel ActiveDeWaardCorrosionModel { get; }
    }
}
