/*
 * Exposes a settable sync channel name as a string.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ISync
    {
        string SyncChannel { get; set; }
    }
}
