using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.DataCache;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    /// <summary>
    /// This interface should be used on all implementations of a ChartViewModel which contain a collection of entity/variable 
    /// pairs and subsequently associated curves. This is because it contains much of the logic to newly or subsequently load 
    /// the appropriate domain 'Set'. It also contains logic to deal with 'pinning' of an entity and the switching of a current entity.
    /// </summary>
    /// 
    /// <remarks>An important concept to recognize is that a "MultiChart" is really a collection of charts where X axis is shared across all of them. 
    /// In the case of GraphStacked, each 'row' will be called a MultiChart.  
    /// In the case of GraphManySeries, each 'section' will be called a MultiChart. 
    /// Once the SyncVersion becomes MVVM, MultiChartViewModel will become a UserControl/Element with Items Template</remarks>
    /// 
    public interface IMultiChartViewModel : IYAxes, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Nullable, so null means no earlier x-axis type has been recorded.
        /// </summary>
        ChartXAxisType? LastChart { get; set; }

        Analysis AssociatedAnalysis { get; set; }
        /// <summary>
        /// Holds the last results. BuildChartData takes results explicitly, and ReBuildChartData
        /// takes none, so it works from the state already held.
        /// </summary>
        AnalysisResults Results { get; set; }

        bool IsVisible { get; set; }

        GraphViewModelBase Parent { get; set; }
        string Id { get; set; }

        string Name { get; }
        /// <summary>
        /// Curves is a plain mutable list with a setter, so callers can edit it in place and no
        /// change notification is raised for that.
        /// </summary>
        List<ICurveViewModel> Curves { get; set; }

        ChartXAxisType XAxisType { get; set; }
        XAxisViewModel XAxis { get; }

        /// <summary>
        /// Builds chart data from the given results. ReBuildChartData repeats the build without new
        /// results.
        /// </summary>
        void BuildChartData(AnalysisResults results);

        bool HasCurrentEntity();

        /// <summary>
        /// Item1 holds the entity pairs and Item2 the variables. The overload taking a container
        /// limits the result to that container.
        /// </summary>
        Tuple<List<EntityPair>, List<ContainerVariableViewModel>> GetEntitiesAndVariables();

        Tuple<List<EntityPair>, List<ContainerVariableViewModel>> GetEntitiesAndVariables(ICurveContainer container);

        /// <summary>
        /// isMouseUpdate lets the caller tell a rebuild caused by mouse interaction apart from
        /// other rebuilds.
        /// </summary>
        void BuildCurveData(bool isMouseUpdate);

        /// <summary>
        /// The lockZeroMin argument matches ICurveViewModel.LockZeroMin and controls whether the
        /// range minimum is held at zero.
        /// </summary>
        RangeDouble BuildYAxisRanges(XAxisViewModel xAxis, bool lockZeroMin = false);

        void UpdateCurvesProperties(IYAxisViewModel yAxis);

        void OnSelected();

        /// <summary>
        /// Selected and excluded points are updated per curve container and match the IsSelected
        /// and IsExcluded flags on each item.
        /// </summary>
        void UpdateSelectedPoints(ICurveContainer curveContainer);
        event EventHandler Selected;

        /// <summary>
        /// Get-only here. ISync declares a settable SyncChannel of its own.
        /// </summary>
        string SyncChannel { get; }

        void ReBuildChartData();

        void RefreshAllCurves();

        void UpdateExcludedPoints(ICurveContainer curveContainer);
    }
}
