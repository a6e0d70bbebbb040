/*
 * Combines zoom permission and change notification with a lasso switch and the container the lasso
 * works on.
 */
using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ILasso : INotifyPropertyChanged, IZoomable
    {
        bool CanDrawLasso { get; set; }
        ICurveContainer LassoContainer { get; set;  }
    }
}
