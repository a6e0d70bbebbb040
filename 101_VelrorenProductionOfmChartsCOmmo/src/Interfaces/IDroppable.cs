/*
 * Pairs a can-drop check with the drop itself, and is visible only inside this assembly.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    internal interface IDroppable
    {
        bool IsDroppable(object droppedObjects, object stateInformation);
        void Drop(object droppedObjects, object stateInformation);
    }
}
