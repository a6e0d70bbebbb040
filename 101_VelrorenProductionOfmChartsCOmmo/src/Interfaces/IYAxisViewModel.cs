/*
 * Describes one Y axis of a chart: its curve containers and curve, its label, title, alternative
 * title and format text boxes, axis scale, visibility and placeholder flags, chart and axis type
 * strings, index, and multi-label title helper. It raises property changes and also offers methods
 * to refresh the axis extent and to update curve selections with a clear flag.
 */
using System;
using System.ComponentModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Helpers;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{    
    public interface IYAxisViewModel : INotifyPropertyChanged
    {
        #region Properties
        bool SupportChartType { get; set; }
        OfmListViewModel CurveContainers { get; set; }
        bool HasContainersWithCurrentEntity { get; }
        Curve Curve { get; }
        bool IsActive { get; }
        TextBoxViewModel Label { get; }
        TextBoxViewModel Title { get; set; }
        AxisScaleViewModel AxisScale { get; }
        bool IsYAxisVisible { get; set; }
        bool IsLineChart { get; set; }
        bool IsPlaceholder { get; set; }
        bool ShowAllTitles { get; set; }        
        bool IsSelected { get; set; }
        String Id { get; }
        /// <summary>
        /// A settable delegate that takes an axis view model, so owners can swap the rule.
        /// </summary>
        Action<IYAxisViewModel> RemoveEmptyRule { get; set; }
        String YAxisType { get; set; }
        void RefreshAxisExtent();
        TextBoxViewModel FormatString { get; }
        String AlternativeTitle { get; set; }
        String ChartType { get; set; }
        int Index { get; set; }
        AxisViewMultiLabelHelper YAxisModelTitleHelper { get; set; }
        void UpdateCurveSelections(Boolean clear);

        bool IsAwaitingInvoke { get; set; }

        #endregion
    }
}
