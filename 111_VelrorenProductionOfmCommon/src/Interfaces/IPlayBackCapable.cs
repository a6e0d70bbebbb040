/*
 * Drives a date-based playback: set up and tear down, animate forward or backward, stop, step to
 * previous or next date reporting a bool, or jump to the first or last date.
 */
namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IPlayBackCapable
    {
        void InitiatePlayBackCapability();

        void CeasePlayBackCapability();

        void Animate();

        void ReverseAnimate();

        void StopAnimation();

        bool GoToPreviousDate();

        bool GoToNextDate();

        void GoToLastDate();

        void GoToFirstDate();
    }
}
