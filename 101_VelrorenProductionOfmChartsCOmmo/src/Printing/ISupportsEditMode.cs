/*
 * Exposes a settable flag for whether an object is in edit mode.
 */
namespace Velroren.Production.Ofm.Charts.Common.Printing
{
    public interface ISupportsEditMode
    {
        bool IsInEditMode { get; set; }
    }
}
