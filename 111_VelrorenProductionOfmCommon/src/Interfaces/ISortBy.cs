/*
 * Holds the sort key as a settable string named SortBy.
 */
#region

using System.Windows;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface ISortBy
    {
        string SortBy { get; set; }
    }
}
