/*
 * Declares Recycle; `in` lets a recycler of a base type accept derived types.
 */
namespace Velroren.Production.Common.Diagnostics.JsonStream
{
    public interface IRecycler<in TRecyclable>
    {
        void Recycle(TRecyclable recyclable);
    }
}
