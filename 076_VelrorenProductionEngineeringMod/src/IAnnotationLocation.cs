/*
 * Declares a settable collapsed flag and a pair of double X and Y offsets.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IAnnotationLocation
    {
        bool Collapsed { get; set; }
        double XOffset { get; set; }
        double YOffset { get; set; }

    }
}
