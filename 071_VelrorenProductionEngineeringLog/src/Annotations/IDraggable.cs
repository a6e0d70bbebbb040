/*
 * Contract for objects that can begin and end a drag operation.
 */
namespace Velroren.Production.Engineering.LogicalNetwork.Annotations
{
    public interface IDraggable
    {
        void StartDragging();
        void StopDragging();
    }
}
