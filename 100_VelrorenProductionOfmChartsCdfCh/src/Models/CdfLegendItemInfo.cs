/*
 * Builds a legend entry for one chart series. It adds statistics over the X values of the series'
 * points, plus expansion state and a date that come from the CurveViewModel stored in the series
 * Tag. StatisticInfo and StatisticVisibility keep their own values and raise change notifications
 * when set. IsExpanded and Date read through to the view model on every access and raise none.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CdfChart.SeriesBuilder;

namespace Velroren.Production.Ofm.Charts.CdfChart.Models
{
    /// <summary>
    /// Class to encapsulate legend description
    /// </summary>
    public class CdfLegendItemInfo : LegendItemInfo
    {
        private StatisticData _statisticData;
        private bool _statisticVisiblity;

        public CdfLegendItemInfo(Series parentSeries, VariableNameType nameType)
            : base(parentSeries, nameType)
        {
           
            // Statistics are built once, here, and only when ItemsSource is a non-empty sequence
            // of ScatterSeriesItem. For any other source, or an empty one, StatisticInfo stays
            // null until it is assigned.
            if (parentSeries.ItemsSource is IEnumerable<ScatterSeriesItem> source && source.Any())
            {
                // Only X values feed the statistics. They are copied into a list at this point, so
                // later changes to ItemsSource do not show up in StatisticInfo.
                StatisticInfo = new StatisticData(source.Select(x => x.XValue));
            }
            
        }

        public StatisticData StatisticInfo
        {
            get
            {
                return _statisticData;
            }
            set
            {
                _statisticData = value;
                OnPropertyChanged("StatisticInfo");
            }
        }

        public bool IsExpanded
        {
            get
            {
                // With no parent series, or a Tag that is not a CurveViewModel, the entry reads as
                // expanded, and the setter below does nothing.
                var c = ParentSeries?.Tag as CurveViewModel;
                return c == null || c.IsExpanded;
            }
            set
            {
                var c = ParentSeries?.Tag as CurveViewModel;
                if (c != null)
                {
                    c.IsExpanded = value;
                }
            }
        }
        public bool StatisticVisibility
        {
            get
            {
                return _statisticVisiblity;
            }
            set
            {
                _statisticVisiblity = value;
                OnPropertyChanged("StatisticVisibility");
            }
        }
        public string Date {
            get
            {
                var c = ParentSeries?.Tag as CurveViewModel;
                // Takes the first curve item's date as "yyyy-MM-dd". Returns null when that item
                // has no date, and DateTime.MinValue in the current culture's default format when
                // there is no view model or no items.
                if (c != null&&c.CurveItems!=null && c.CurveItems.Any())
                {
                    var time = c.CurveItems.FirstOrDefault()?.Date;
                    if (!time.HasValue)
                    {
                        return null;
                    }
                    else
                    {
                        return time.Value.ToString("yyyy-MM-dd");
                    }
                }
                else
                {
                    return System.DateTime.MinValue.ToString();
                }
              
            }
        }
    }
}
