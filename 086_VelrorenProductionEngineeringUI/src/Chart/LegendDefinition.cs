using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// <see cref="AnnotationDefinition"/> derived class providing legend settings for chart area
    /// </summary>
    public class LegendDefinition : AnnotationDefinition
    {
        #region Fields

        /// <summary>
        /// A reference to the <see cref="ChartAreaDefinition"/> (Parent of this <see cref="LegendDefinition"/>)
        /// </summary>
        private readonly ChartAreaDefinition _area;

        /// <summary>
        /// This backing field is used to indicate whether Axis Parameter name should be added to legend or not
        /// </summary>
        private bool _showAxisParameterIfNeeded;

        #endregion

        #region c'tor

        internal LegendDefinition(ChartAreaDefinition parent)
            : base(parent, CoreStrings.Chart_Legend, AxisPosition.Bottom, settingsEnabled: false)
        {
            // These run before _area is assigned and before the area subscription exists, so no
            // series-count update can happen during construction.
            IsVisibleBasedOnSeriesCount = true;
            ShowAxisParameterIfNeeded = true;

            _area = parent;

            RegisterSubscription(
                new NotifyPropertyChangedSubscription(_area, Area_PropertyChanged));
        }

        #endregion

        #region properties

        /// <summary>
        /// This flag indicates whether legend should be visible only if there are 2 or more series in <see cref="ChartAreaDefinition"/>
        /// </summary>
        public bool IsVisibleBasedOnSeriesCount { get; set; }

        /// <summary>
        /// This property is used to indicate Axis Parameter name should be added to legend or not
        /// </summary>
        public bool ShowAxisParameterIfNeeded
        {
            get { return _showAxisParameterIfNeeded; }
            set
            {
                if (_showAxisParameterIfNeeded != value)
                {
                    _showAxisParameterIfNeeded = value;
                    OnPropertyChanged("ShowAxisParameterIfNeeded");
                }
            }
        }

        /// <summary>
        /// Supported axes values for legend: left, right, top or bottom
        /// </summary>
        public override System.Collections.Generic.IEnumerable<AxisPosition> Positions
        {
            get
            {
                return new[]
                       {
                           AxisPosition.Top,
                           AxisPosition.Left,
                           AxisPosition.Right,
                           AxisPosition.Bottom
                       };
            }
        }

        /// <summary>
        /// Override IsChecked property to disable legend in case chart area legend cannot be shown
        /// </summary>
        public override bool IsChecked
        {
            get { return base.IsChecked; }
            set
            {
                // While the area cannot show a legend, every assigned value becomes false before
                // it reaches the base. _area is still null while the base constructor runs, so
                // nothing is forced off at that point.
                bool newValue = value;
                if(_area != null && !_area.CanShowLegend)
                {
                    newValue = false;
                }
                base.IsChecked = newValue;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method calculates visibility of legend according to current options settings and series count
        /// </summary>
        private void UpdateVisibilityBasedOnSeriesCount()
        {
            // Acts only in series-colouring mode. One valid series or none unchecks the legend,
            // and more than one checks it. In other modes IsChecked is left as it is.
            if(IsVisibleBasedOnSeriesCount && _area.SeriesColorBy == SeriesColorBy.SeriesData)
            {
                IsChecked = _area.Series.Count(item => item.IsValid) > 1;
            }
        }

        #endregion Methods

        /// <summary>
        /// Series changes trigger a recount. Switching away from series colouring always unchecks
        /// the legend, but switching back checks it again only if IsVisibleBasedOnSeriesCount is
        /// set.
        /// </summary>
        private void Area_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Series":
                    UpdateVisibilityBasedOnSeriesCount();
                    break;
                case "SeriesColorBy":
                    if (_area.SeriesColorBy == SeriesColorBy.SeriesData)
                    {
                        UpdateVisibilityBasedOnSeriesCount();
                    }
                    else
                    {
                        IsChecked = false;
                    }
                    break;
            }
        }
    }
}
