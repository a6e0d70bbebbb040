/*
 * Defines one curve in a chart: its identity, title and series type, the scatter points it draws,
 * its selection, highlight and coloring flags, and style members built from compound value and
 * color view models. It extends property-change notification, identification and disposal, so
 * owners can bind to it and must dispose it. Name, CurveId, IsHighlighted, LockZeroMin and the
 * seven compound style members have only getters, so callers restyle a curve through those view
 * models rather than replacing them.
 */
using System;
using System.Collections.Generic;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using System.ComponentModel;
using Velroren.Production.Types;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ICurveViewModel : INotifyPropertyChanged, ICurveParent, ICurveLegend, IIdentifiable, IDisposable
    {
        bool LockDefaultColor { get; set; }
        bool LockDefaultSize { get; set; }
        bool LockDefaultShape { get; set; }
        bool IsCreatedWithCurrentEntity { get; set; }
        bool IsSelected { get; set; }
        bool IsHighlighted { get; }
        bool IsColored { get; set; }
        bool IsColoredByRange { get; set; }
        bool IsAreaChart { get; set; }
        bool LockZeroMin { get; }
        /// <summary>
        /// Points are typed as a list of the concrete ScatterSeriesItem rather than
        /// ICurveSeriesItem, and the whole list can be swapped.
        /// </summary>
        IList<ScatterSeriesItem> CurveItems { get; set; }
        bool ShowCurveName { get; set; }

        string Name { get; }
        CurveSeriesType CurveSeriesType { get; set; }
        string DisplayTitle { get; set; }
        bool RefreshSeries { get; set; }
        bool DisableSeries { get; set; }
        bool IsEmpty { get; set; }
        EntityPair EntityPair { get; set; }

        CompoundValueViewModel<string> LineType { get; }
        CompoundValueViewModel<double> LineThickness { get; }
        CompoundColorViewModel LineColor { get; }
        CompoundValueViewModel<string> MarkerType { get; }
        CompoundValueViewModel<double> MarkerSize { get; }
        CompoundColorViewModel MarkerColor { get; }
        CompoundColorViewModel MarkerBorderColor { get; }
        string SeriesType { get; set; }
        bool IsDefaultLineStyle { get; set; }
        int ZIndex { get; set; }
        String CurveId { get; }
    }
}
