/*
 * Holds a chart add-on panel's header, image, visibility, content and position, its items and the
 * current item; the item collection itself is settable, so collection-change subscribers must
 * re-attach when it is replaced.
 */
#region

using System;
using System.Collections.ObjectModel;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IChartAddonManagerViewModel
    {
        string HeaderText { get; set; }
        string ImageSource { get; set; }
        bool IsVisiblePanel { get; set; }
        object PanelContent { get; set; }
        Tuple<double, double> Position { get; set; }
        ObservableCollection<IChartAddonItemViewModel> ItemViewModels { get; set; }
        IChartAddonItemViewModel CurrentItemViewModel { get; set; }
    }
}
