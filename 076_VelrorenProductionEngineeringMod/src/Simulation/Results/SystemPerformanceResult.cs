using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Class SystemPerformanceResult.
    /// </summary>
    public class SystemPerformanceResult : NetworkSimulationResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPerformanceResult" /> class.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="resultService">The result service.</param>
        /// <param name="outputVariableCatalogService">The output variable catalog service.</param>
        /// <param name="maxStreams">The maximum streams.</param>
        public SystemPerformanceResult(TaskExecution task, IResultService resultService,
            IOutputVariableCatalogService outputVariableCatalogService, int maxStreams) :
            base(task, resultService, outputVariableCatalogService, maxStreams)
        {
        }

        /// <summary>
        /// Gets the default type of the profile plot.
        /// </summary>
        /// <value>The default type of the profile plot.</value>
        protected override DefaultProfilePlot DefaultPlotType
        {
            // Overrides the base default so every result of this type starts on measured distance
            // against pressure; the choice is constant and does not depend on the task or stream
            // count given to the constructor.
            get { return DefaultProfilePlot.MeasuredDistanceVsPressure; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SystemPerformanceResult" /> is YAxisInverted.
        /// </summary>
        /// <value><c>true</c> if yAxisInverted; otherwise, <c>false</c>.</value>
        public override bool IsYAxisInverted
        {
            // Always true, so plots of this result draw the vertical axis inverted with larger
            // values lower down; no constructor argument changes it.
            get { return true; }
        }
    }
}
