/*
 * Represents one series entry in the chart legend: the title is copied from the series once, point
 * style and color are read live from it, and its changes to line color, point style or point
 * visibility are re-raised as PointColor or PointStyle notices.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// This class is used in Chart Legend.
    /// </summary>
    internal class LegendItemDefinition : ElementDefinition
    {
        #region Properties

        public SeriesPointStyle PointStyle
        {
            get
            {
                // A null series or hidden points both yield None.
                return (_series != null && _series.PointsVisible) ? _series.PointStyle : SeriesPointStyle.None;
            }
        }

        public Color PointColor
        {
            get
            {
                return (_series == null) ? Colors.Transparent : _series.LineColor;
            }
        }

        #endregion Properties

        #region Fields

        private SeriesDefinition _series;

        #endregion Fields

        #region construction

        public LegendItemDefinition(SeriesDefinition series)
            : base(series, string.Empty)
        {
            _series = series;
            if (_series != null)
            {
                // Copied only here; the handler below has no Title case, so later renames of the
                // series do not reach this item.
                Title = series.Title;
                _series.PropertyChanged += Series_PropertyChanged;
            }
        }

        #endregion construction

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && _series != null)
            {
                // Detaching drops the series' reference back to this item; the handler was
                // attached only for a non-null series, matching this check.
                _series.PropertyChanged -= Series_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        private void Series_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "LineColor":
                    OnPropertyChanged("PointColor");
                    break;
                case "PointStyle":
                    OnPropertyChanged("PointStyle");
                    break;
                // Visibility feeds the PointStyle getter, so it raises the same notice.
                case "PointsVisible":
                    OnPropertyChanged("PointStyle");
                    break;
            }
        }

        #endregion Methods
    }
}
