/*
 * Exposes a lock flag and a call that refreshes interaction activation.
 */
namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IInteraction
    {
        bool IsLocked { get; }

        void RefreshIsInteractionActivated();
    }
}
