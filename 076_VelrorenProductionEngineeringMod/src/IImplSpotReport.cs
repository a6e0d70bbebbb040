using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The ImplSpotReport describes the selection and formatting of Spot from a pipe
    /// simulation model.
    /// </summary>
    public interface IImplSpotReport : IImplEquipment
    {
        /// <summary>
        /// If true, the report will contain the composition details.
        /// </summary>
        [DefaultValue(false)]
        bool CompositionDetails { get; set; }
        
        /// <summary>
        /// If true, the report will contain the cumulative values
        /// </summary>
        [DefaultValue(false)]
        bool CumulativeValues { get; set; }
        
        /// <summary>
        /// Property <c>Custom</c>
        /// </summary>
        [DefaultValue(false)]
        bool Custom { get; set; }
        
        /// <summary>
        /// Property <c>CustomKeywords</c>
        /// </summary>
        [DefaultValue("")]
        string CustomKeywords { get; set; }

        /// <summary>
        /// Property <c>CustomReportName</c>
        /// </summary>
        [DefaultValue("")]
        string CustomReportName { get; set; }

        /// <summary>
        /// If true, the report will contain the flowing fluid values
        /// </summary>
        [DefaultValue(false)]
        bool FlowingFluid { get; set; }

        /// <summary>
        /// If true, the report will contain the flowmap details
        /// </summary>
        [DefaultValue(false)]
        bool FlowMap { get; set; }

        /// <summary>
        /// If true, the report will contain the heat transfer values
        /// </summary>
        [DefaultValue(false)]
        bool HeatTransferValues { get; set; }

        /// <summary>
        /// If true, the report will contain the multi phase flow values
        /// </summary>
        [DefaultValue(false)]
        bool MultiPhaseFlowValues { get; set; }        

        /// <summary>
        /// If true, the report will contain the phase envelope details
        /// </summary>
        [DefaultValue(false)]
        bool PhaseEnvelope { get; set; }
        
        /// <summary>
        /// If true, the report will contain the pigging values
        /// </summary>
        [DefaultValue(false)]
        bool PiggingValues { get; set; }

        /// <summary>
        /// If true, the report will contain the slugging values
        /// </summary>
        [DefaultValue(false)]
        bool SluggingValues { get; set; }

        /// <summary>
        /// If true, the report will contain the stock tank fluid values
        /// </summary>
        [DefaultValue(false)]
        bool StockTankFluid { get; set; }
    }
}
