using System.Linq;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI.Chart;

using Res = Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    /// <summary>
    /// The view model of the System Performance profile results.
    /// </summary>
    public class SystemPerformanceProfileResultsViewModel : ProfileResultsViewModel, ISystemPerformanceProfileResultsViewModel
    {
        /// <summary>
        /// The placeholder keeps YParameter non-null until the first chart refresh records the real
        /// axis parameter.
        /// </summary>
        private static readonly Parameter EmptyParameter = new Parameter(name: "NotSet", unitmeasurement: string.Empty);

        private Parameter YParameter = EmptyParameter;
        private bool _chartHasRefreshed;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPerformanceProfileResultsViewModel"/> class.
        /// </summary>
        public SystemPerformanceProfileResultsViewModel(TaskExecution task, IProfileResultSource resultSource)
            : base(task, resultSource, Res.SystemPerformance, Res.Header_TaskProfileResults, ProfileTypes.Case, selectAllProfiles: true)
        {
            ShowPlotBar = true;
            ChartLegendHasCheckBoxes = true;
            SelectProfilesAutomatically = true;
            SelectAllProfilesByDefault = true;
        }

        /// <summary>
        /// Gets the display name of the profile header.
        /// </summary>
        public override string ProfileHeaderDisplayName
        {
            get { return Res.Branch; }
        }

        /// <summary>
        /// Gets a value indicating whether the profile detail offsets can be updated.
        /// </summary>
        protected override bool CanUpdateProfileDetailOffsets
        {
            get { return true; }
        }

        /// <summary>
        /// OnChartRefreshed
        /// </summary>
        protected override void OnChartRefreshed()
        {
            // Only the first refresh with a chart sets the baseline y parameter; later refreshes
            // keep it, so user changes can be detected.
            if (_chartHasRefreshed || ChartDefinition == null)
            {
                return;
            }

            YParameter = ChartDefinition.SecondaryAxis.PrimaryParameter;
            _chartHasRefreshed = true;
        }

        /// <summary>
        /// On parameter added.
        /// </summary>
        protected override void OnParameterAdded(ChartAreaDefinition chart, Parameter parameter)
        {
            base.OnParameterAdded(chart, parameter);

            // Ignore auto-added parameters during initial chart ascending
            if (!_chartHasRefreshed || ChartDefinition == null)
            {
                return;
            }

            if (YAxisChanged && chart.Series.Any())
            {
                // Depth grows downward, so the axis is inverted only for measured depth and reset
                // for any other y parameter.
                chart.SecondaryAxis.IsInverted = parameter.Name == "Measured depth";
                YParameter = ChartDefinition.SecondaryAxis.PrimaryParameter;
            }
        }

        /// <summary>
        /// Compares the current y parameter with the one last seen; valid only while
        /// ChartDefinition is not null.
        /// </summary>
        private bool YAxisChanged => !ChartDefinition.SecondaryAxis.PrimaryParameter.Equals(YParameter);
    }
}
