#region

using System;
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Legend;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    /// <summary>
    /// Legend entry that reports property changes and owns disposable resources, so owners must
    /// dispose it.
    /// </summary>
    public interface ILegendItem : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Gets or sets a value indicating whether is visible.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Whether the item is grouped under a LegendSubTitle; see ParentLegendItem.
        /// </summary>
        bool UseSubtitleHeaders { get; set; }

        /// <summary>
        /// Gets or sets the parent legend item.
        /// </summary>
        LegendSubTitle ParentLegendItem { get; set; }
    }
}
