/*
 * Declares two internal contracts for ESP design. Sub-operation services check an
 * ESPDesignOperation with Validate and pass an ESPDesignResult to ProcessResult. ProcessResult
 * writes into an IImplESPDesignResultSink, which exposes the current operation, chart and curve
 * view models, nodal and PT loading/loaded callbacks, and the well flow-rate values.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.ESPDesign
{
    using Velroren.Production.Engineering.Views;

    internal interface IImplESPDesignResultSink
    {
        #region studies, charts and other views
        ESPDesignOperation CurrentOperation
        {
            get;
        }

        ChartAreaDefinition NodalChartViewModel
        {
            get;
        }

        ESPCatalogDataCurveViewModel CurveViewModel { get; }

        void SetPreESPNodalResult(ChartAreaDefinition chart, ESPDesignResult result);

        void OnPreESPNodalLoading();

        void OnPreESPNodalLoaded(ESPDesignResult result);

        void OnPreESPPTLoading();

        void OnPreESPPTLoaded(ESPDesignResult result);
        #endregion

        #region well operating flow rate
        /// <summary>
        /// Unlike IntakeTotalRate, this value, AOFP and PreNodalOperatingFlowRate can be set, so a
        /// processing service can write them back through the sink.
        /// </summary>
        double RequiredDpAtDesignRate { get; set; }

        double IntakeTotalRate { get; }

        double AOFP { get; set; }

        double PreNodalOperatingFlowRate
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Implementations are disposable, so the code that creates a service is responsible for
    /// disposing it.
    /// </summary>
    internal interface IESPDesignSubOperationService : System.IDisposable
    {
        bool Validate(ESPDesignOperation operation);

        /// <summary>
        /// The sink comes in with each call rather than being fixed on the service.
        /// </summary>
        void ProcessResult(ESPDesignResult result, IImplESPDesignResultSink resultSink);
    }
}
