// Written for this build: the first commit uses this legend entry of the chart common library but
// no part holds it. Only the members that its callers use.
using System.ComponentModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// A legend entry of a shape-by category: an entity's name and the marker shape it is drawn
    /// with.
    /// </summary>
    public class ShapeNameViewModel : ILegendItem
    {
        private bool isVisible = true;
        private bool useSubtitleHeaders;

        public ShapeNameViewModel(OfmPointType pointType, string name)
        {
            PointType = pointType;
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public OfmPointType PointType { get; }

        public MarkerType Marker => PointType.ToMarkerType();

        public string Name { get; }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            }
        }

        public bool UseSubtitleHeaders
        {
            get { return useSubtitleHeaders; }
            set
            {
                useSubtitleHeaders = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UseSubtitleHeaders)));
            }
        }

        public LegendSubTitle ParentLegendItem { get; set; }

        public void Dispose()
        {
            ParentLegendItem = null;
        }
    }
}
