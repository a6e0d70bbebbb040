namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// ESPDesignOperation algorithm
    /// </summary>
    public interface IWebApiESPDesignOperation : IWebApiType
    {
        // SUMMARY:
        //     OutletPressure
        [WebApiPropertyMetadata("OutletPressure", typeof(double))]
        IWebApiProperty OutletPressure { get; }

        // SUMMARY:
        //     DesignProductionRate
        [WebApiPropertyMetadata("DesignProductionRate", typeof(double))]
        IWebApiProperty DesignProductionRate { get; }

        // SUMMARY:
        //     PumpDepth
        [WebApiPropertyMetadata("PumpDepth", typeof(double))]
        IWebApiProperty PumpDepth { get; }

        // SUMMARY:
        //     DesignFrequency
        [WebApiPropertyMetadata("DesignFrequency", typeof(double))]
        IWebApiProperty DesignFrequency { get; }

        // SUMMARY:
        //     HasGasSeparator
        [WebApiPropertyMetadata("HasGasSeparator", typeof(bool))]
        IWebApiProperty HasGasSeparator { get; }

        // SUMMARY:
        //     GasSeparatorEfficiency
        [WebApiPropertyMetadata("GasSeparatorEfficiency", typeof(double))]
        IWebApiProperty GasSeparatorEfficiency { get; }

        // SUMMARY:
        //     UseStageByStageCalc
        [WebApiPropertyMetadata("UseStageByStageCalc", typeof(bool))]
        IWebApiProperty UseStageByStageCalc { get; }

        // SUMMARY:
        //     HeadFactor
        [WebApiPropertyMetadata("HeadFactor", typeof(double))]
        IWebApiProperty HeadFactor { get; }

        // SUMMARY:
        //     FlowrateFactor
        [WebApiPropertyMetadata("FlowrateFactor", typeof(double))]
        IWebApiProperty FlowrateFactor { get; }

        // SUMMARY:
        //     PowerFactor
        [WebApiPropertyMetadata("PowerFactor", typeof(double))]
        IWebApiProperty PowerFactor { get; }

        // SUMMARY:
        //     UseViscosityCorrection
        [WebApiPropertyMetadata("UseViscosityCorrection", typeof(bool))]
        IWebApiProperty UseViscosityCorrection { get; }

        // SUMMARY:
        //     PumpReference
        [WebApiPropertyMetadata("PumpReference", typeof(bool))]
        IWebApiProperty PumpReference { get; }

        // SUMMARY:
        //     PumpManufacturer
        [WebApiPropertyMetadata("PumpManufacturer", typeof(string))]
        IWebApiProperty PumpManufacturer { get; }

        // SUMMARY:
        //     PumpModel
        [WebApiPropertyMetadata("PumpModel", typeof(string))]
        IWebApiProperty PumpModel { get; }

        // SUMMARY:
        //     PumpDiameter
        [WebApiPropertyMetadata("PumpDiameter", typeof(double))]
        IWebApiProperty PumpDiameter { get; }

        // SUMMARY:
        //     PumpMaxFlowRate
        [WebApiPropertyMetadata("PumpMaxFlowRate", typeof(double))]
        IWebApiProperty PumpMaxFlowRate { get; }

        // SUMMARY:
        //     PumpMinFlowRate
        [WebApiPropertyMetadata("PumpMinFlowRate", typeof(double))]
        IWebApiProperty PumpMinFlowRate { get; }

        // SUMMARY:
        //     PumpBaseFrequency
        [WebApiPropertyMetadata("PumpBaseFrequency", typeof(double))]
        IWebApiProperty PumpBaseFrequency { get; }

        // SUMMARY:
        //     PumpOperatingFrequency
        [WebApiPropertyMetadata("PumpOperatingFrequency", typeof(double))]
        IWebApiProperty PumpOperatingFrequency { get; }

        // SUMMARY:
        //     PumpCatalogData
        [WebApiPropertyMetadata("PumpCatalogData", typeof(IWebApiESPCatalogData))]
        IWebApiProperty PumpCatalogData { get; }

        // SUMMARY:
        //     PumpSeries
        [WebApiPropertyMetadata("PumpSeries", typeof(string))]
        IWebApiProperty PumpSeries { get; }

        // SUMMARY:
        //     PumpNumberStages
        [WebApiPropertyMetadata("PumpNumberStages", typeof(int))]
        IWebApiProperty PumpNumberStages { get; }

        // SUMMARY:
        //     ReplacePumps
        [WebApiPropertyMetadata("ReplacePumps", typeof(bool))]
        IWebApiProperty ReplacePumps { get; }

        // SUMMARY:
        //     ViscosityCorrectionType
        [WebApiPropertyMetadata("ViscosityCorrectionType", typeof(int))]
        IWebApiProperty ViscosityCorrectionType { get; }

        // SUMMARY:
        //     Model
        [WebApiPropertyMetadata("Model", typeof(string))]
        IWebApiProperty Model { get; }

        // SUMMARY:
        //     OperationID
        [WebApiPropertyMetadata("OperationID", typeof(string))]
        IWebApiProperty OperationID { get; }

        // SUMMARY:
        //     Name
        [WebApiPropertyMetadata("Name", typeof(string))]
        IWebApiProperty Name { get; }

        // SUMMARY:
        //     Description
        [WebApiPropertyMetadata("Description", typeof(string))]
        IWebApiProperty Description { get; }

        // SUMMARY:
        //     Context
        [WebApiPropertyMetadata("Context", typeof(string))]
        IWebApiProperty Context { get; }

        // SUMMARY:
        //     Study
        [WebApiPropertyMetadata("Study", typeof(string))]
        IWebApiProperty Study { get; }

        // SUMMARY:
        //     Options
        [WebApiPropertyMetadata("Options", typeof(int))]
        IWebApiProperty Options { get; }

        // SUMMARY:
        //     UsePhaseRatio
        [WebApiPropertyMetadata("UsePhaseRatio", typeof(bool))]
        IWebApiProperty UsePhaseRatio { get; }

        // SUMMARY:
        //     FlowRateCondition
        [WebApiPropertyMetadata("FlowRateCondition", typeof(bool))]
        IWebApiProperty FlowRateCondition { get; }

        // SUMMARY:
        //     FlowRateConditionTemperature
        [WebApiPropertyMetadata("FlowRateConditionTemperature", typeof(double))]
        IWebApiProperty FlowRateConditionTemperature { get; }

        // SUMMARY:
        //     FlowRateConditionPressure
        [WebApiPropertyMetadata("FlowRateConditionPressure", typeof(double))]
        IWebApiProperty FlowRateConditionPressure { get; }

        // SUMMARY:
        //     Producer
        [WebApiPropertyMetadata("Producer", typeof(IWebApiWell))]
        IWebApiProperty Producer { get; }

        // SUMMARY:
        //     BranchTerminator
        [WebApiPropertyMetadata("BranchTerminator", typeof(IWebApiBranchTerminator))]
        IWebApiProperty BranchTerminator { get; }

        // SUMMARY:
        //     CalculationVariableType
        [WebApiPropertyMetadata("CalculationVariableType", typeof(int))]
        IWebApiProperty CalculationVariableType { get; }

        // SUMMARY:
        //     CalcVariable
        [WebApiPropertyMetadata("CalcVariable", typeof(object))]
        IWebApiProperty CalcVariable { get; }

        // SUMMARY:
        //     InflowFluidSensitivity
        [WebApiPropertyMetadata("InflowFluidSensitivity", typeof(IWebApiInflowFluidSensitivity))]
        IWebApiProperty InflowFluidSensitivity { get; }

        // SUMMARY:
        //     InflowSystemSensitivity
        [WebApiPropertyMetadata("InflowSystemSensitivity", typeof(IWebApiInflowSystemSensitivity))]
        IWebApiProperty InflowSystemSensitivity { get; }

        // SUMMARY:
        //     GasliftSensitivity
        [WebApiPropertyMetadata("GasliftSensitivity", typeof(IWebApiGasLiftSensitivity))]
        IWebApiProperty GasliftSensitivity { get; }
    }
}
