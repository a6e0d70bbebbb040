/*
 * Builds the dip results view for a task execution; the constructor fetches the stored gas-lift
 * design results and passes them straight to ResultsReadyAction.
 */
namespace Velroren.Production.Engineering.Results.Gaslift
{
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
    using Velroren.Production.Engineering.Results.ResultsViewer;
    using Velroren.Production.Engineering.UI.Chart;
    using Velroren.Production.Engineering.UI.Primitives;

    public partial class GLDipResultsViewModel : GasliftPlotViewModel
    {
        private readonly string _taskName;

        // we need this now to find out if the solution failed
        internal GLDesignResults _gLDesignResults;

        private readonly string _title;

        public GLDipResultsViewModel(TaskExecution task, IGLDesignResultsProvider resultProvider, string taskName, string title) : base(
            task, taskName, ProfileTypes.Case)
        {
            this._taskName = taskName;
            this._title = title;

            // Results come from the static RetrieveResults call, and ResultsReadyAction may start
            // a chart refresh while the constructor is still running.
            var gLDesignResults = GLDesignResultsProvider.RetrieveResults(task);
            this.ResultsReadyAction(gLDesignResults);

            this.SubHeaderHidden = true;
        }
    }
}
