namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// ESP algorithm
    /// </summary>
    public interface IWebApiESP : IWebApiType
    {
        //
        // SUMMARY:
        //     Series
        [WebApiPropertyMetadata("Series", typeof(string))]
        IWebApiProperty Series { get; }

        //
        // SUMMARY:
        //     UseStageByStageCalc
        [WebApiPropertyMetadata("UseStageByStageCalc", typeof(bool))]
        IWebApiProperty UseStageByStageCalc { get; }

        //
        // SUMMARY:
        //     BaseFrequency
        [WebApiPropertyMetadata("BaseFrequency", typeof(double))]
        IWebApiProperty BaseFrequency { get; }

        //
        // SUMMARY:
        //     CasingID
        [WebApiPropertyMetadata("CasingID", typeof(double))]
        IWebApiProperty CasingID { get; }

        //
        // SUMMARY:
        //     OperatingProductionRate
        [WebApiPropertyMetadata("OperatingProductionRate", typeof(double))]
        IWebApiProperty OperatingProductionRate { get; }

        //
        // SUMMARY:
        //     OperatingFrequency
        [WebApiPropertyMetadata("OperatingFrequency", typeof(double))]
        IWebApiProperty OperatingFrequency { get; }

        //
        // SUMMARY:
        //     Diameter
        [WebApiPropertyMetadata("Diameter", typeof(double))]
        IWebApiProperty Diameter { get; }

        //
        // SUMMARY:
        //     GasSeparatorEfficiency
        [WebApiPropertyMetadata("GasSeparatorEfficiency", typeof(double))]
        IWebApiProperty GasSeparatorEfficiency { get; }

        //
        // SUMMARY:
        //     HasGasSeparator
        [WebApiPropertyMetadata("HasGasSeparator", typeof(bool))]
        IWebApiProperty HasGasSeparator { get; }

        //
        // SUMMARY:
        //     HeadFactor
        [WebApiPropertyMetadata("HeadFactor", typeof(double))]
        IWebApiProperty HeadFactor { get; }

        //
        // SUMMARY:
        //     Manufacturer
        [WebApiPropertyMetadata("Manufacturer", typeof(string))]
        IWebApiProperty Manufacturer { get; }

        //
        // SUMMARY:
        //     MaxFlowRate
        [WebApiPropertyMetadata("MaxFlowRate", typeof(double))]
        IWebApiProperty MaxFlowRate { get; }

        //
        // SUMMARY:
        //     MinFlowRate
        [WebApiPropertyMetadata("MinFlowRate", typeof(double))]
        IWebApiProperty MinFlowRate { get; }

        //
        // SUMMARY:
        //     Model
        [WebApiPropertyMetadata("Model", typeof(string))]
        IWebApiProperty Model { get; }

        //
        // SUMMARY:
        //     NumberStages
        [WebApiPropertyMetadata("NumberStages", typeof(int))]
        IWebApiProperty NumberStages { get; }

        //
        // SUMMARY:
        //     UseViscosityCorrection
        [WebApiPropertyMetadata("UseViscosityCorrection", typeof(bool))]
        IWebApiProperty UseViscosityCorrection { get; }

        //
        // SUMMARY:
        //     Power
        [WebApiPropertyMetadata("Power", typeof(double))]
        IWebApiProperty Power { get; }

        //
        // SUMMARY:
        //     UsePower
        [WebApiPropertyMetadata("UsePower", typeof(bool))]
        IWebApiProperty UsePower { get; }

        //
        // SUMMARY:
        //     PermanentMagnetMotor
        [WebApiPropertyMetadata("PermanentMagnetMotor", typeof(bool))]
        IWebApiProperty PermanentMagnetMotor { get; }

        //
        // SUMMARY:
        //     NumberOfPoles
        [WebApiPropertyMetadata("NumberOfPoles", typeof(double))]
        IWebApiProperty NumberOfPoles { get; }

        //
        // SUMMARY:
        //     OverrideSlippageFactor
        [WebApiPropertyMetadata("OverrideSlippageFactor", typeof(bool))]
        IWebApiProperty OverrideSlippageFactor { get; }

        //
        // SUMMARY:
        //     SlippageFactor
        [WebApiPropertyMetadata("SlippageFactor", typeof(double))]
        IWebApiProperty SlippageFactor { get; }

        //
        // SUMMARY:
        //     FlowrateFactor
        [WebApiPropertyMetadata("FlowrateFactor", typeof(double))]
        IWebApiProperty FlowrateFactor { get; }

        //
        // SUMMARY:
        //     PowerFactor
        [WebApiPropertyMetadata("PowerFactor", typeof(double))]
        IWebApiProperty PowerFactor { get; }

        //
        // SUMMARY:
        //     PowerCorrection
        [WebApiPropertyMetadata("PowerCorrection", typeof(double))]
        IWebApiProperty PowerCorrection { get; }

        //
        // SUMMARY:
        //     CoefficientA
        [WebApiPropertyMetadata("CoefficientA", typeof(double))]
        IWebApiProperty CoefficientA { get; }

        //
        // SUMMARY:
        //     CoefficientB
        [WebApiPropertyMetadata("CoefficientB", typeof(double))]
        IWebApiProperty CoefficientB { get; }

        //
        // SUMMARY:
        //     IsPowerCorrectionCalculated
        [WebApiPropertyMetadata("IsPowerCorrectionCalculated", typeof(bool))]
        IWebApiProperty IsPowerCorrectionCalculated { get; }

        // SUMMARY:
        //     CatalogData
        [WebApiPropertyMetadata("CatalogData", typeof(IWebApiESPCatalogData))]
        IWebApiProperty CatalogData { get; }

         // SUMMARY:
        //     ESPMotorCatalogData
        [WebApiPropertyMetadata("ESPMotorCatalogData", typeof(IWebApiESPMotorCatalogData))]
        IWebApiProperty ESPMotorCatalogData { get; }

         // SUMMARY:
        //     CableCatalogData
        [WebApiPropertyMetadata("CableCatalogData", typeof(object))]
        IWebApiProperty CableCatalogData { get; }

        //
        // SUMMARY:
        //     CableLengthBelowPump
        [WebApiPropertyMetadata("CableLengthBelowPump", typeof(double))]
        IWebApiProperty CableLengthBelowPump { get; }

        //
        // SUMMARY:
        //     ViscosityCorrectionType
        [WebApiPropertyMetadata("ViscosityCorrectionType", typeof(int))]
        IWebApiProperty ViscosityCorrectionType { get; }

        //
        // SUMMARY:
        //     RecombineGas
        [WebApiPropertyMetadata("RecombineGas", typeof(bool))]
        IWebApiProperty RecombineGas { get; }

        // SUMMARY:
        //     Name
        [WebApiPropertyMetadata("Name", typeof(string))]
        IWebApiProperty Name { get; }

        // SUMMARY:
        //     IsActive
        [WebApiPropertyMetadata("IsActive", typeof(bool), false)]
        IWebApiProperty IsActive { get; }

        // SUMMARY:
        //     WellString
        [WebApiPropertyMetadata("WellString", typeof(IWebApiWellString), false, false, ForeignType.Child, "WellString")]
        IWebApiProperty WellString { get; }

        // SUMMARY:
        //     Location
        [WebApiPropertyMetadata("Location", typeof(IWebApiLocation), false, true, ForeignType.Relationship, "Location")]
        IWebApiProperty Location { get; }

        // SUMMARY:
        //     Network
        [WebApiPropertyMetadata("Network", typeof(IWebApiNetwork), false, false, ForeignType.Child, "Network")]
        IWebApiProperty Network { get; }
    }
}
