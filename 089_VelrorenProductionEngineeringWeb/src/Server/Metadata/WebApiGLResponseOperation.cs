namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Web API GLResponseOperation type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiGLResponseOperation : WebApiType, IWebApiGLResponseOperation
    {
        /// <summary>
        /// The local class name.
        /// </summary>
        public new const string ClassName = "metadata#GLResponseOperation_2017.1";
    
        /// <summary>
        /// Gets the OutletPressure.
        /// </summary>
        public IWebApiProperty OutletPressure
        {
            get
            {
                // The type shares this key and most of its others with WebApiGLDesignOperation,
                // but exposes only a subset. Adding a design-only key here would expose it on
                // response operations too.
                return this.GetProperty("OutletPressure");
            }
        }

        /// <summary>
        /// Gets the SolutionPointType.
        /// </summary>
        public IWebApiProperty SolutionPointType
        {
            get
            {
                return this.GetProperty("SolutionPointType");
            }
        }

        /// <summary>
        /// Gets the OperatingInjPressure.
        /// </summary>
        public IWebApiProperty OperatingInjPressure
        {
            get
            {
                return this.GetProperty("OperatingInjPressure");
            }
        }

        /// <summary>
        /// Gets the SurfaceGasTemperature.
        /// </summary>
        public IWebApiProperty SurfaceGasTemperature
        {
            get
            {
                return this.GetProperty("SurfaceGasTemperature");
            }
        }

        /// <summary>
        /// Gets the TargetInjectionRate.
        /// </summary>
        public IWebApiProperty TargetInjectionRate
        {
            get
            {
                return this.GetProperty("TargetInjectionRate");
            }
        }

        /// <summary>
        /// Gets the GasSpecificGravity.
        /// </summary>
        public IWebApiProperty GasSpecificGravity
        {
            get
            {
                return this.GetProperty("GasSpecificGravity");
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
        /// Gets the MaxInjectonTVD.
        /// </summary>
        public IWebApiProperty MaxInjectonTVD
        {
            get
            {
                // The key keeps the spelling "MaxInjectonTVD", matching WebApiGLDesignOperation so
                // that both types look up the same name.
                return this.GetProperty("MaxInjectonTVD");
            }
        }

        /// <summary>
        /// Gets the UseBracketingOption.
        /// </summary>
        public IWebApiProperty UseBracketingOption
        {
            get
            {
                return this.GetProperty("UseBracketingOption");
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
        /// Gets the Model.
        /// </summary>
        public IWebApiProperty Model
        {
            get
            {
                // The keys from here onward mirror the shared block in WebApiGLDesignOperation,
                // and their spelling must stay identical.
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
                // This is the last shared key. Keep the set in step with WebApiGLDesignOperation
                // when a property is added or removed.
                return this.GetProperty("GasliftSensitivity");
            }
        }


         /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="WebApiGLResponseOperation"/> class.
        /// </summary>
        /// <param name="typeStore">The type store.</param>
        /// <param name="globalMetadata">Global metadata in which this
        /// value is defined.</param>
        /// <param name="absoluteNodeType">Absolute first node type.</param>
        /// <param name="id">The instance URI.</param>
        /// <param name="tag">The web API tag of this type.</param>
        public WebApiGLResponseOperation(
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
