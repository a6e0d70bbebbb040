/*
 * Turns picking of drawn objects on or off.
 */
namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IPickable
    {
        void SetPickable(bool isEnabled);
    }
}
