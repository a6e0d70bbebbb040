using System;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Templates
{
    /// <summary>
    /// Contains the marker type and description that is used to populate
    /// the legend items in the scatter chart
    /// </summary>
    public class ScatterLegendItem : ILegendItem
    {
        /// <summary>
        /// Gets or sets the marker type.
        /// </summary>
        /// <value>
        /// The marker type.
        /// </value>
        public string MarkerType { get; set; }

        /// <summary>
        /// contains the title to be displayed in the legend
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Gets the color of the marker.
        /// </summary>
        /// <value>
        /// The color of the marker.
        /// </value>
        public Brush ActualItemBrush { get; }

        public ScatterLegendItem(string title,  OfmPointType pointType, Brush markerBrush, bool isVisible)
        {
            Title = title;
            // The marker shape is kept as the enum member's name, so renaming an OfmPointType
            // member changes the marker type the legend receives.
            MarkerType = pointType.ToString();
            // The brush can only be set here, so the marker colour stays fixed for the item's
            // lifetime.
            ActualItemBrush = markerBrush;
            IsVisible = isVisible;
        }

        #region Implementation of IDisposable

        /// <summary>
        /// The item holds nothing to release, so disposing it does nothing.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        #region Implementation of INotifyPropertyChanged

        public bool IsVisible { get; set; }
        public bool UseSubtitleHeaders { get; set; }
        public LegendSubTitle ParentLegendItem { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
