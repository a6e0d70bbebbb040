namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Web API GLDesignOperation type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiGLDesignOperation : WebApiType, IWebApiGLDesignOperation
    {
        /// <summary>
        /// The local class name.
        /// </summary>
        public new const string ClassName = "metadata#GLDesignOperation_2017.1";
    
        /// <summary>
        /// Gets the OutletPressure.
        /// </summary>
        public IWebApiProperty OutletPressure
        {
            get
            {
                // Each getter passes a fixed string to GetProperty on every access. Nothing is
                // cached here, so repeated reads repeat the lookup.
                return this.GetProperty("OutletPressure");
            }
        }

        /// <summary>
        /// Gets the MaxInjectonTVD.
        /// </summary>
        public IWebApiProperty MaxInjectonTVD
        {
            get
            {
                // The key is spelled exactly as the property name, "MaxInjectonTVD". Renaming the
                // C# property would not change the key; the two must be kept in step by hand.
                return this.GetProperty("MaxInjectonTVD");
            }
        }

        /// <summary>
        /// Gets the LiquidLevelTop.
        /// </summary>
        public IWebApiProperty LiquidLevelTop
        {
            get
            {
                // The key string must match the property name, and is case- and spelling-sensitive
                // as written.
                return this.GetProperty("LiquidLevelTop");
            }
        }

        /// <summary>
        /// Gets the KickoffPressure.
        /// </summary>
        public IWebApiProperty KickoffPressure
        {
            get
            {
                // The key string must match the property name exactly.
                return this.GetProperty("KickoffPressure");
            }
        }

        /// <summary>
        /// Gets the OperatingInjPressure.
        /// </summary>
        public IWebApiProperty OperatingInjPressure
        {
            get
            {
                // The same key is used by WebApiGLResponseOperation.OperatingInjPressure, so a
                // change to one usually means a change to both.
                return this.GetProperty("OperatingInjPressure");
            }
        }

        /// <summary>
        /// Gets the UnloadingProdPressure.
        /// </summary>
        public IWebApiProperty UnloadingProdPressure
        {
            get
            {
                // The key string must match the property name exactly.
                return this.GetProperty("UnloadingProdPressure");
            }
        }

        /// <summary>
        /// Gets the OperatingProdPressure.
        /// </summary>
        public IWebApiProperty OperatingProdPressure
        {
            get
            {
                // The key string must match the property name exactly.
                return this.GetProperty("OperatingProdPressure");
            }
        }

        /// <summary>
        /// Gets the TargetInjectionRate.
        /// </summary>
        public IWebApiProperty TargetInjectionRate
        {
            get
            {
                // The same key is used by WebApiGLResponseOperation.TargetInjectionRate.
                return this.GetProperty("TargetInjectionRate");
            }
        }

        /// <summary>
        /// Gets the SurfaceGasTemperature.
        /// </summary>
        public IWebApiProperty SurfaceGasTemperature
        {
            get
            {
                // The same key is used by WebApiGLResponseOperation.SurfaceGasTemperature.
                return this.GetProperty("SurfaceGasTemperature");
            }
        }

        /// <summary>
        /// Gets the GasSpecificGravity.
        /// </summary>
        public IWebApiProperty GasSpecificGravity
        {
            get
            {
                // The same key is used by WebApiGLResponseOperation.GasSpecificGravity.
                return this.GetProperty("GasSpecificGravity");
            }
        }

        /// <summary>
        /// Gets the UnloadingGradient.
        /// </summary>
        public IWebApiProperty UnloadingGradient
        {
            get
            {
                return this.GetProperty("UnloadingGradient");
            }
        }

        /// <summary>
        /// Gets the MinValveSpacing.
        /// </summary>
        public IWebApiProperty MinValveSpacing
        {
            get
            {
                return this.GetProperty("MinValveSpacing");
            }
        }

        /// <summary>
        /// Gets the MinValveInjectionDP.
        /// </summary>
        public IWebApiProperty MinValveInjectionDP
        {
            get
            {
                return this.GetProperty("MinValveInjectionDP");
            }
        }

        /// <summary>
        /// Gets the MinUnloadingLiqRate.
        /// </summary>
        public IWebApiProperty MinUnloadingLiqRate
        {
            get
            {
                return this.GetProperty("MinUnloadingLiqRate");
            }
        }

        /// <summary>
        /// Gets the BracketingSpacing.
        /// </summary>
        public IWebApiProperty BracketingSpacing
        {
            get
            {
                return this.GetProperty("BracketingSpacing");
            }
        }

        /// <summary>
        /// Gets the UseBracketingOption.
        /// </summary>
        public IWebApiProperty UseBracketingOption
        {
            get
            {
                // The same key is used by WebApiGLResponseOperation.UseBracketingOption.
                return this.GetProperty("UseBracketingOption");
            }
        }

        /// <summary>
        /// Gets the LiquidProdRate.
        /// </summary>
        public IWebApiProperty LiquidProdRate
        {
            get
            {
                return this.GetProperty("LiquidProdRate");
            }
        }

        /// <summary>
        /// Gets the PressureDrop.
        /// </summary>
        public IWebApiProperty PressureDrop
        {
            get
            {
                return this.GetProperty("PressureDrop");
            }
        }

        /// <summary>
        /// Gets the LoadingDP.
        /// </summary>
        public IWebApiProperty LoadingDP
        {
            get
            {
                return this.GetProperty("LoadingDP");
            }
        }

        /// <summary>
        /// Gets the SurfaceClosePD.
        /// </summary>
        public IWebApiProperty SurfaceClosePD
        {
            get
            {
                return this.GetProperty("SurfaceClosePD");
            }
        }

        /// <summary>
        /// Gets the MinSurfaceClosePD.
        /// </summary>
        public IWebApiProperty MinSurfaceClosePD
        {
            get
            {
                return this.GetProperty("MinSurfaceClosePD");
            }
        }

        /// <summary>
        /// Gets the LocatingDpValve.
        /// </summary>
        public IWebApiProperty LocatingDpValve
        {
            get
            {
                return this.GetProperty("LocatingDpValve");
            }
        }

        /// <summary>
        /// Gets the TransferFactorpProd.
        /// </summary>
        public IWebApiProperty TransferFactorpProd
        {
            get
            {
                // The key is spelled exactly as the property name, "TransferFactorpProd". It
                // differs from the next key only by its suffix, so copy-paste edits here are easy
                // to mix up.
                return this.GetProperty("TransferFactorpProd");
            }
        }

        /// <summary>
        /// Gets the TransferFactorpProdpInj.
        /// </summary>
        public IWebApiProperty TransferFactorpProdpInj
        {
            get
            {
                // The key "TransferFactorpProdpInj" shares its prefix with "TransferFactorpProd".
                // Keep each getter paired with its own key.
                return this.GetProperty("TransferFactorpProdpInj");
            }
        }

        /// <summary>
        /// Gets the SubtractPFromPtro.
        /// </summary>
        public IWebApiProperty SubtractPFromPtro
        {
            get
            {
                return this.GetProperty("SubtractPFromPtro");
            }
        }

        /// <summary>
        /// Gets the TestRackTemperature.
        /// </summary>
        public IWebApiProperty TestRackTemperature
        {
            get
            {
                return this.GetProperty("TestRackTemperature");
            }
        }

        /// <summary>
        /// Gets the OperatingValveDP.
        /// </summary>
        public IWebApiProperty OperatingValveDP
        {
            get
            {
                return this.GetProperty("OperatingValveDP");
            }
        }

        /// <summary>
        /// Gets the SurfaceOffsetDP.
        /// </summary>
        public IWebApiProperty SurfaceOffsetDP
        {
            get
            {
                return this.GetProperty("SurfaceOffsetDP");
            }
        }

        /// <summary>
        /// Gets the SurfaceOffset.
        /// </summary>
        public IWebApiProperty SurfaceOffset
        {
            get
            {
                return this.GetProperty("SurfaceOffset");
            }
        }

        /// <summary>
        /// Gets the DischargeCoefficient.
        /// </summary>
        public IWebApiProperty DischargeCoefficient
        {
            get
            {
                return this.GetProperty("DischargeCoefficient");
            }
        }

        /// <summary>
        /// Gets the TransferFactorType.
        /// </summary>
        public IWebApiProperty TransferFactorType
        {
            get
            {
                return this.GetProperty("TransferFactorType");
            }
        }

        /// <summary>
        /// Gets the TransferGradientType.
        /// </summary>
        public IWebApiProperty TransferGradientType
        {
            get
            {
                return this.GetProperty("TransferGradientType");
            }
        }

        /// <summary>
        /// Gets the DesignSpacingType.
        /// </summary>
        public IWebApiProperty DesignSpacingType
        {
            get
            {
                return this.GetProperty("DesignSpacingType");
            }
        }

        /// <summary>
        /// Gets the DesignMethodType.
        /// </summary>
        public IWebApiProperty DesignMethodType
        {
            get
            {
                return this.GetProperty("DesignMethodType");
            }
        }

        /// <summary>
        /// Gets the TopUnloadingTempType.
        /// </summary>
        public IWebApiProperty TopUnloadingTempType
        {
            get
            {
                return this.GetProperty("TopUnloadingTempType");
            }
        }

        /// <summary>
        /// Gets the OtherUnloadingTempType.
        /// </summary>
        public IWebApiProperty OtherUnloadingTempType
        {
            get
            {
                return this.GetProperty("OtherUnloadingTempType");
            }
        }

        /// <summary>
        /// Gets the PressureGradientType.
        /// </summary>
        public IWebApiProperty PressureGradientType
        {
            get
            {
                return this.GetProperty("PressureGradientType");
            }
        }

        /// <summary>
        /// Gets the ProdPressCurveType.
        /// </summary>
        public IWebApiProperty ProdPressCurveType
        {
            get
            {
                return this.GetProperty("ProdPressCurveType");
            }
        }

        /// <summary>
        /// Gets the SolutionPointType.
        /// </summary>
        public IWebApiProperty SolutionPointType
        {
            get
            {
                // The same key is used by WebApiGLResponseOperation.SolutionPointType.
                return this.GetProperty("SolutionPointType");
            }
        }

        /// <summary>
        /// Gets the TopValveLocationType.
        /// </summary>
        public IWebApiProperty TopValveLocationType
        {
            get
            {
                return this.GetProperty("TopValveLocationType");
            }
        }

        /// <summary>
        /// Gets the OperatingValvesType.
        /// </summary>
        public IWebApiProperty OperatingValvesType
        {
            get
            {
                return this.GetProperty("OperatingValvesType");
            }
        }

        /// <summary>
        /// Gets the NitrogenCorrectionType.
        /// </summary>
        public IWebApiProperty NitrogenCorrectionType
        {
            get
            {
                return this.GetProperty("NitrogenCorrectionType");
            }
        }

        /// <summary>
        /// Gets the TreatTransferGradientType.
        /// </summary>
        public IWebApiProperty TreatTransferGradientType
        {
            get
            {
                return this.GetProperty("TreatTransferGradientType");
            }
        }

        /// <summary>
        /// Gets the TransferGradientDPType.
        /// </summary>
        public IWebApiProperty TransferGradientDPType
        {
            get
            {
                return this.GetProperty("TransferGradientDPType");
            }
        }
        
        /// <summary>
        /// Gets the Manufacturer.
        /// </summary>
        public IWebApiProperty Manufacturer
        {
            get
            {
                return this.GetProperty("Manufacturer");
            }
        }

        /// <summary>
        /// Gets the Series.
        /// </summary>
        public IWebApiProperty Series
        {
            get
            {
                return this.GetProperty("Series");
            }
        }

        /// <summary>
        /// Gets the OperatingValveSeries.
        /// </summary>
        public IWebApiProperty OperatingValveSeries
        {
            get
            {
                return this.GetProperty("OperatingValveSeries");
            }
        }

        /// <summary>
        /// Gets the ValveType.
        /// </summary>
        public IWebApiProperty ValveType
        {
            get
            {
                return this.GetProperty("ValveType");
            }
        }

        /// <summary>
        /// Gets the ValveSize.
        /// </summary>
        public IWebApiProperty ValveSize
        {
            get
            {
                return this.GetProperty("ValveSize");
            }
        }

        /// <summary>
        /// Gets the PortSize.
        /// </summary>
        public IWebApiProperty PortSize
        {
            get
            {
                return this.GetProperty("PortSize");
            }
        }

        /// <summary>
        /// Gets the MinPortDiamaeter.
        /// </summary>
        public IWebApiProperty MinPortDiamaeter
        {
            get
            {
                // The key keeps the spelling "MinPortDiamaeter" exactly as the property is named.
                // Changing one without the other breaks the pairing.
                return this.GetProperty("MinPortDiamaeter");
            }
        }

        /// <summary>
        /// Gets the WellAbsorbsFluid.
        /// </summary>
        public IWebApiProperty WellAbsorbsFluid
        {
            get
            {
                return this.GetProperty("WellAbsorbsFluid");
            }
        }

        /// <summary>
        /// Gets the OverrideOrificeCd.
        /// </summary>
        public IWebApiProperty OverrideOrificeCd
        {
            get
            {
                return this.GetProperty("OverrideOrificeCd");
            }
        }

        /// <summary>
        /// Gets the OrificeAtOpValveLoc.
        /// </summary>
        public IWebApiProperty OrificeAtOpValveLoc
        {
            get
            {
                return this.GetProperty("OrificeAtOpValveLoc");
            }
        }

        /// <summary>
        /// Gets the Company.
        /// </summary>
        public IWebApiProperty Company
        {
            get
            {
                return this.GetProperty("Company");
            }
        }

        /// <summary>
        /// Gets the Department.
        /// </summary>
        public IWebApiProperty Department
        {
            get
            {
                return this.GetProperty("Department");
            }
        }

        /// <summary>
        /// Gets the Field.
        /// </summary>
        public IWebApiProperty Field
        {
            get
            {
                return this.GetProperty("Field");
            }
        }

        /// <summary>
        /// Gets the WellName.
        /// </summary>
        public IWebApiProperty WellName
        {
            get
            {
                return this.GetProperty("WellName");
            }
        }

        /// <summary>
        /// Gets the DesignEngineer.
        /// </summary>
        public IWebApiProperty DesignEngineer
        {
            get
            {
                return this.GetProperty("DesignEngineer");
            }
        }

        /// <summary>
        /// Gets the Model.
        /// </summary>
        public IWebApiProperty Model
        {
            get
            {
                return this.GetProperty("Model");
            }
        }

        /// <summary>
        /// Gets the OperationID.
        /// </summary>
        public IWebApiProperty OperationID
        {
            get
            {
                // The keys from "Model" to "GasliftSensitivity" appear in the same form in
                // WebApiGLResponseOperation. Edits to this shared block should be mirrored there.
                return this.GetProperty("OperationID");
            }
        }

        /// <summary>
        /// Gets the Name.
        /// </summary>
        public IWebApiProperty Name
        {
            get
            {
                return this.GetProperty("Name");
            }
        }

        /// <summary>
        /// Gets the Description.
        /// </summary>
        public IWebApiProperty Description
        {
            get
            {
                return this.GetProperty("Description");
            }
        }

        /// <summary>
        /// Gets the Context.
        /// </summary>
        public IWebApiProperty Context
        {
            get
            {
                return this.GetProperty("Context");
            }
        }

        /// <summary>
        /// Gets the Study.
        /// </summary>
        public IWebApiProperty Study
        {
            get
            {
                return this.GetProperty("Study");
            }
        }

        /// <summary>
        /// Gets the Options.
        /// </summary>
        public IWebApiProperty Options
        {
            get
            {
                return this.GetProperty("Options");
            }
        }

        /// <summary>
        /// Gets the UsePhaseRatio.
        /// </summary>
        public IWebApiProperty UsePhaseRatio
        {
            get
            {
                return this.GetProperty("UsePhaseRatio");
            }
        }

        /// <summary>
        /// Gets the FlowRateCondition.
        /// </summary>
        public IWebApiProperty FlowRateCondition
        {
            get
            {
                return this.GetProperty("FlowRateCondition");
            }
        }

        /// <summary>
        /// Gets the FlowRateConditionTemperature.
        /// </summary>
        public IWebApiProperty FlowRateConditionTemperature
        {
            get
            {
                return this.GetProperty("FlowRateConditionTemperature");
            }
        }

        /// <summary>
        /// Gets the FlowRateConditionPressure.
        /// </summary>
        public IWebApiProperty FlowRateConditionPressure
        {
            get
            {
                return this.GetProperty("FlowRateConditionPressure");
            }
        }

        /// <summary>
        /// Gets the Producer.
        /// </summary>
        public IWebApiProperty Producer
        {
            get
            {
                return this.GetProperty("Producer");
            }
        }

        /// <summary>
        /// Gets the BranchTerminator.
        /// </summary>
        public IWebApiProperty BranchTerminator
        {
            get
            {
                return this.GetProperty("BranchTerminator");
            }
        }

        /// <summary>
        /// Gets the CalculationVariableType.
        /// </summary>
        public IWebApiProperty CalculationVariableType
        {
            get
            {
                return this.GetProperty("CalculationVariableType");
            }
        }

        /// <summary>
        /// Gets the CalcVariable.
        /// </summary>
        public IWebApiProperty CalcVariable
        {
            get
            {
                return this.GetProperty("CalcVariable");
            }
        }

        /// <summary>
        /// Gets the InflowFluidSensitivity.
        /// </summary>
        public IWebApiProperty InflowFluidSensitivity
        {
            get
            {
                return this.GetProperty("InflowFluidSensitivity");
            }
        }

        /// <summary>
        /// Gets the InflowSystemSensitivity.
        /// </summary>
        public IWebApiProperty InflowSystemSensitivity
        {
            get
            {
                return this.GetProperty("InflowSystemSensitivity");
            }
        }

        /// <summary>
        /// Gets the GasliftSensitivity.
        /// </summary>
        public IWebApiProperty GasliftSensitivity
        {
            get
            {
                // This is the last of the shared keys. Any property added to both operation types
                // needs a getter in each class.
                return this.GetProperty("GasliftSensitivity");
            }
        }

         /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="WebApiGLDesignOperation"/> class.
        /// </summary>
        /// <param name="typeStore">The type store.</param>
        /// <param name="globalMetadata">Global metadata in which this
        /// value is defined.</param>
        /// <param name="absoluteNodeType">Absolute first node type.</param>
        /// <param name="id">The instance URI.</param>
        /// <param name="tag">The web API tag of this type.</param>
        public WebApiGLDesignOperation(
            ITypeStore typeStore,
            IRdfTriples globalMetadata,
            Uri absoluteNodeType,
            Uri id,
            DiscriminatedValueTag tag) 
            : 
                           base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
