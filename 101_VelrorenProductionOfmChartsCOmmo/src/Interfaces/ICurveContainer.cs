using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    /// <summary>
    /// Holds the curves drawn for one variable plus their labeling and axis settings.
    /// </summary>
    public interface ICurveContainer : IIdentifiable
    {
        CurveContainerType ContainerType { get; }
        bool HasCurrentEntity { get; }
        List<ICurveViewModel> GetCurves();

        void ClearCurves();
        void AddCurve(ICurveViewModel curve);
        void RemoveCurve(ICurveViewModel curve);

        string DisplayTitle { get; }
        string Title { get; set; }
        ContainerVariableViewModel ContainerVariable { get; set; }
        ContainerVariableViewModel XAxisVariable { get; set; }
        DimensionsViewModel DimensionsViewModel { get; set; }
        EntityIdentifierViewModel SplitByCategory { get; set; }
        OfmListViewModel EntityIdentifierList { get; set; }
        string SeriesType { get; set; }
        bool ShowLabels { get; set; }
        OfmLabelType LabelType { get; set; }
        OfmLabelLocation LabelLocation { get; set; }
        bool SpaceLabels { get; set; }

        /// <summary>
        /// isLocked defaults to false.
        /// </summary>
        List<Entity> GetCurrentEntities(bool isLocked = false);

        /// <summary>
        /// Curve view models keyed by an integer id.
        /// </summary>
        Dictionary<int, ICurveViewModel> CurveViewModelDictionary { get; }

        bool IsUserSelectionEnabled { get; }
        /// <summary>
        /// The fitted decline curve in this container.
        /// </summary>
        ICurveViewModel DcaFitCurveViewModel { get; }
        double ChartYAxisLimit { get; set; }
        double ChartXAxisLimit { get; set; }
    }

    /// <summary>
    /// Legend entry that toggles a curve's visibility.
    /// </summary>
    public interface ICurveLegend
    {
        bool IsCurveVisible { get; set; }
        ContainerVariableViewModel ContainerVariable { get; }
        string CategoryName { get; set; }
        Entity Entity { get; set; }
    }

    /// <summary>
    /// Back-reference from a curve to its container.
    /// </summary>
    public interface ICurveParent
    {
        ICurveContainer Parent { get; set; }
    }
}
