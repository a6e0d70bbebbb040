/*
 * Three parameterless calls to increase, decrease or reset an overlay.
 */
namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    internal interface IOverlayManager
    {
        void Increase();

        void Decrease();

        void Reset();
    }
}
