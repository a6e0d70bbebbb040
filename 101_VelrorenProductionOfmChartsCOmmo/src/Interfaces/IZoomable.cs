
/*
 * Holds a settable flag for whether the view may zoom.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IZoomable
    {       
        bool ViewCanZoom { get; set; }
    }
}
