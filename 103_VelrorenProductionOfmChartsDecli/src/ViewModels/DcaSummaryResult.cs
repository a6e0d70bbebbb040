// Written for this build: the first commit's decline curve containers, builder and legend keep the
// results of one forecast in this class but no part holds it. Only what its callers use.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.ForecastUpdate;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    /// <summary>
    /// The results of one forecast: its working and saved parameter tables, the changes queued
    /// for it, and its data sheet rows. It is also the forecast's item in the legend.
    /// </summary>
    public class DcaSummaryResult : ILegendItem
    {
        private bool isVisible = true;

        public DcaSummaryResult(DcaViewModel dcaViewModel)
        {
            DcaViewModel = dcaViewModel;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DcaViewModel DcaViewModel { get; }

        /// <summary>The working forecast's parameters.</summary>
        public ForecastParameterRowContainer Results { get; set; }

        /// <summary>The saved (database) forecast's parameters.</summary>
        public ForecastParameterRowContainer SavedResults { get; set; }

        public bool HasSavedResult => SavedResults != null && SavedResults.HasParameters;

        /// <summary>Changes made since the forecast was last read, applied before the next read.</summary>
        public ImmutableList<IForecastUpdated> ForecastUpdates { get; set; } = ImmutableList<IForecastUpdated>.Empty;

        /// <summary>The data sheet rows and the title of their x column.</summary>
        public List<OfmDcaSpreadsheetRow> ForeacastValues { get; set; } = new List<OfmDcaSpreadsheetRow>();

        public string XValueLabel { get; set; }

        /// <summary>A rate forecast (a ratio forecast is not).</summary>
        public bool IsRateForecast => Results?.Container == null || !Results.Container.IsRatio;

        public bool IsArps => Results != null && Results.HasParameters && Results.DcaType == ForecastTypeOptions.Arps;

        public bool IsArpsSaved => HasSavedResult && SavedResults.DcaType == ForecastTypeOptions.Arps;

        /// <summary>The legend's title of the forecast.</summary>
        public string DisplayTitle { get; set; }

        /// <summary>The tables the legend shows for the forecast.</summary>
        public List<ForecastParameterRowContainer> ForecastParameterValues { get; set; } = new List<ForecastParameterRowContainer>();

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            }
        }

        public bool UseSubtitleHeaders { get; set; }

        public LegendSubTitle ParentLegendItem { get; set; }

        public void Dispose()
        {
        }
    }
}
