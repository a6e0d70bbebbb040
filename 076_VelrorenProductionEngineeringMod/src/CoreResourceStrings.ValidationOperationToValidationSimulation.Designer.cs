namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    public partial class CoreResourceStrings
    {
        /// <summary>
        ///   Looks up a localized string similar to Network must have at least one Producer
        ///.
        /// </summary>
        public static string Validation_Operation_NoProducer
        {
            get
            {
                return ResourceManager.GetString("Validation_Operation_NoProducer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas Lift String Operation, there must be at least 1 valid gas lift valve.
        /// </summary>
        public static string Validation_Operation_NumberOfValidValves
        {
            get
            {
                return ResourceManager.GetString("Validation_Operation_NumberOfValidValves", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This Operation requires a Producing Connection.
        /// </summary>
        public static string Validation_Operation_Producer
        {
            get
            {
                return ResourceManager.GetString("Validation_Operation_Producer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to One or more Producer(s) must be &apos;Active&apos;.
        /// </summary>
        public static string Validation_Operation_ProducerInactive
        {
            get
            {
                return ResourceManager.GetString("Validation_Operation_ProducerInactive", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The override fluid does not have a reference composition, nor reference table..
        /// </summary>
        public static string Validation_OverrideFLuid
        {
            get
            {
                return ResourceManager.GetString("Validation_OverrideFLuid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Path separator characters can&apos;t be used in parent and new path.
        /// </summary>
        public static string Validation_PathSeparator
        {
            get
            {
                return ResourceManager.GetString("Validation_PathSeparator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Diameter must be larger than 0.
        /// </summary>
        public static string Validation_PCP_Diameter
        {
            get
            {
                return ResourceManager.GetString("Validation_PCP_Diameter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Progressing Cavity Pump(&apos;PCP&apos;) diameter too large. PCP diameter is assumed to be up to the internal diameter of the tubing.
        /// </summary>
        public static string Validation_PCP_DiameterTooLarge
        {
            get
            {
                return ResourceManager.GetString("Validation_PCP_DiameterTooLarge", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PCP Rod diameter must be larger than 0.
        /// </summary>
        public static string Validation_PCP_RodDiameter
        {
            get
            {
                return ResourceManager.GetString("Validation_PCP_RodDiameter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Progressing Cavity Pump(&apos;PCP&apos;) rod diameter too large. PCP rod diameter is assumed to be up to the internal diameter of the tubing.
        /// </summary>
        public static string Validation_PCP_RodDiameterTooLarge
        {
            get
            {
                return ResourceManager.GetString("Validation_PCP_RodDiameterTooLarge", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  All Gun Systems must be valid.
        /// </summary>
        public static string Validation_PerforationAnalysis_Gun_Systems
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationAnalysis_Gun_Systems", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Perforation Rock Data is invalid.
        /// </summary>
        public static string Validation_PerforationAnalysis_Rock_Data
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationAnalysis_Rock_Data", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operation must be assigned to a valid Wellbore.
        /// </summary>
        public static string Validation_PerforationAnalysis_Wellbore
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationAnalysis_Wellbore", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Perforation Analysis operation must be valid.
        /// </summary>
        public static string Validation_PerforationAnalysisOperation
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationAnalysisOperation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The diameter of a perforation gun must be larger than 0.
        /// </summary>
        public static string Validation_PerforationGun_Diameter
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationGun_Diameter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shots per foot must be larger than zero.
        /// </summary>
        public static string Validation_PerforationGun_ShotDensity
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationGun_ShotDensity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Standoff must be larger than zero.
        /// </summary>
        public static string Validation_PerforationGun_StandOff
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationGun_StandOff", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The diameter of perforation gun {0} must be smaller than the pipeline {1} in which it is placed.
        /// </summary>
        public static string Validation_PerforationGun_TooWideToFitInside
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationGun_TooWideToFitInside", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Perforation Gun(s) must be valid.
        /// </summary>
        public static string Validation_PerforationGuns
        {
            get
            {
                return ResourceManager.GetString("Validation_PerforationGuns", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pipe must have two valid connected Objects.
        /// </summary>
        public static string Validation_Pipe
        {
            get
            {
                return ResourceManager.GetString("Validation_Pipe", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to For Corrosion Assessment, current year 
        ///must be greater than pipeline&apos;s deployment year and corrosion assessment year.
        /// </summary>
        public static string Validation_PipeDeploymentYear_And_CorrosionAssessmentYear
        {
            get
            {
                return ResourceManager.GetString("Validation_PipeDeploymentYear_And_CorrosionAssessmentYear", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pressure must have a two valid connected Objects.
        /// </summary>
        public static string Validation_Pressure
        {
            get
            {
                return ResourceManager.GetString("Validation_Pressure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All profile data must be valid.
        /// </summary>
        public static string Validation_ProfileData
        {
            get
            {
                return ResourceManager.GetString("Validation_ProfileData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calculated Variable must be valid.
        /// </summary>
        public static string Validation_PT_CalculatedVariable
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minimum value should not be larger than than Maximum value.
        /// </summary>
        public static string Validation_PT_CalculatedVariable_CustomMinLargerThanMax
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable_CustomMinLargerThanMax", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected variable is not valid on the reference object..
        /// </summary>
        public static string Validation_PT_CalculatedVariable_CustomProperty
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable_CustomProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Each registered custom key&apos;s string is invalid.
        /// </summary>
        public static string Validation_PT_CalculatedVariable_CustomVariable
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable_CustomVariable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No reference object selected or reference already selected..
        /// </summary>
        public static string Validation_PT_CalculatedVariable_NoObject
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable_NoObject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No variable to calculate selected..
        /// </summary>
        public static string Validation_PT_CalculatedVariable_NoVariable
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable_NoVariable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected User variables are not valid on the reference object..
        /// </summary>
        public static string Validation_PT_CalculatedVariable_UserVariables
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable_UserVariables", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Highly recommended that  Maximum Value is larger than 0.
        /// </summary>
        public static string Validation_PT_CalculatedVariable_UserVariables_MaxValue
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable_UserVariables_MaxValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Highly recommended that Minimum Value is larger than 0.
        /// </summary>
        public static string Validation_PT_CalculatedVariable_UserVariables_MinValue
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_CalculatedVariable_UserVariables_MinValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid sensitivity variable.
        /// </summary>
        public static string Validation_PT_SensitivityData
        {
            get
            {
                return ResourceManager.GetString("Validation_PT_SensitivityData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Temperature Pressure Profile calculation settings must be valid.
        /// </summary>
        public static string Validation_PTprofileOperation
        {
            get
            {
                return ResourceManager.GetString("Validation_PTprofileOperation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The pump efficiency must be larger than 0 and smaller than 1. Typically, it has a value between 0.5 -0.85.
        /// </summary>
        public static string Validation_Pump_Efficiency
        {
            get
            {
                return ResourceManager.GetString("Validation_Pump_Efficiency", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set at least one of pump properties below.
        ///.
        /// </summary>
        public static string Validation_Pump_OneOfFourRequired
        {
            get
            {
                return ResourceManager.GetString("Validation_Pump_OneOfFourRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PVT fluids used in operation must be valid.
        /// </summary>
        public static string Validation_PVTFluid
        {
            get
            {
                return ResourceManager.GetString("Validation_PVTFluid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Riser Inflow is invalid.
        /// </summary>
        public static string Validation_Riser
        {
            get
            {
                return ResourceManager.GetString("Validation_Riser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Depth is invalid.
        /// </summary>
        public static string Validation_Riser_DeviationSurvey_Depth
        {
            get
            {
                return ResourceManager.GetString("Validation_Riser_DeviationSurvey_Depth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Air Section is invalid.
        /// </summary>
        public static string Validation_Riser_HeatTransfer_AirSection
        {
            get
            {
                return ResourceManager.GetString("Validation_Riser_HeatTransfer_AirSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current velocity must be zero or a positive value.
        /// </summary>
        public static string Validation_Riser_HeatTransfer_AirSection_CurrentVelocity
        {
            get
            {
                return ResourceManager.GetString("Validation_Riser_HeatTransfer_AirSection_CurrentVelocity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wind velocity must be zero or a positive value.
        /// </summary>
        public static string Validation_Riser_HeatTransfer_AirSection_WindSpeed
        {
            get
            {
                return ResourceManager.GetString("Validation_Riser_HeatTransfer_AirSection_WindSpeed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Water Section is invalid.
        /// </summary>
        public static string Validation_Riser_HeatTransfer_WaterSection
        {
            get
            {
                return ResourceManager.GetString("Validation_Riser_HeatTransfer_WaterSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Platform And Seabed is invalid.
        /// </summary>
        public static string Validation_Riser_PlatformAndSeabed
        {
            get
            {
                return ResourceManager.GetString("Validation_Riser_PlatformAndSeabed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Triangle is invalid.
        /// </summary>
        public static string Validation_Riser_Triangle
        {
            get
            {
                return ResourceManager.GetString("Validation_Riser_Triangle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rod pump must have valid pump rate ranges.
        /// </summary>
        public static string Validation_RodPump
        {
            get
            {
                return ResourceManager.GetString("Validation_RodPump", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The RP gas separator efficiency must be larger than 0 and smaller than 1. Typically, it has a value between 0.5 -0.85.
        /// </summary>
        public static string Validation_RodPump_GasSeparatorEfficiency
        {
            get
            {
                return ResourceManager.GetString("Validation_RodPump_GasSeparatorEfficiency", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rod NumSections Diameter values cannot be zero.
        ///.
        /// </summary>
        public static string Validation_RodPump_RodDiameter
        {
            get
            {
                return ResourceManager.GetString("Validation_RodPump_RodDiameter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rod Pump rod diameter too large. Rod pump rod diameter is assumed to be up to the internal diameter of the tubing.
        /// </summary>
        public static string Validation_RodPump_RodDiameterTooLarge
        {
            get
            {
                return ResourceManager.GetString("Validation_RodPump_RodDiameterTooLarge", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pipeline must have survey data with valid values..
        /// </summary>
        public static string Validation_SelectFlowlineSurveyData
        {
            get
            {
                return ResourceManager.GetString("Validation_SelectFlowlineSurveyData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All survey items must have valid values and at least three.
        ///.
        /// </summary>
        public static string Validation_SelectSurveyData
        {
            get
            {
                return ResourceManager.GetString("Validation_SelectSurveyData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Well Deviation must have survey data with valid values (at least three).
        /// </summary>
        public static string Validation_SelectWellSurveyData
        {
            get
            {
                return ResourceManager.GetString("Validation_SelectWellSurveyData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None of the selected object has PipeSim support. Make sure the types are  PE_Well, PE_WellBore or PE_Network.
        /// </summary>
        public static string Validation_Sensitivity_NoBaseObject
        {
            get
            {
                return ResourceManager.GetString("Validation_Sensitivity_NoBaseObject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected Property on the variable is invalid.
        /// </summary>
        public static string Validation_Sensitivity_NoProperty
        {
            get
            {
                return ResourceManager.GetString("Validation_Sensitivity_NoProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No valid object is selected for the Sensitvity Variable with X axis.
        /// </summary>
        public static string Validation_Sensitivity_NoValid_for_stepwithXAxis
        {
            get
            {
                return ResourceManager.GetString("Validation_Sensitivity_NoValid_for_stepwithXAxis", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Valid object(s) is not present.
        /// </summary>
        public static string Validation_Sensitivity_NoValidValues
        {
            get
            {
                return ResourceManager.GetString("Validation_Sensitivity_NoValidValues", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Variable selection was not proper something is wrong with variable input. Please contact Release team for further assistance.
        /// </summary>
        public static string Validation_Sensitivity_NoVar
        {
            get
            {
                return ResourceManager.GetString("Validation_Sensitivity_NoVar", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sensitivity input is invalid.
        /// </summary>
        public static string Validation_Sensitivitydata
        {
            get
            {
                return ResourceManager.GetString("Validation_Sensitivitydata", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is required.
        /// </summary>
        public static string Validation_SensitivityVariable_Required_Message
        {
            get
            {
                return ResourceManager.GetString("Validation_SensitivityVariable_Required_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to comparisonstringfields.
        /// </summary>
        public static string Validation_SensitivityVariable_Required_PropertyName
        {
            get
            {
                return ResourceManager.GetString("Validation_SensitivityVariable_Required_PropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} must be strictly {1} between rows {2} and {3}..
        /// </summary>
        public static string Validation_ShouldBeStrictlyMonotonic
        {
            get
            {
                return ResourceManager.GetString("Validation_ShouldBeStrictlyMonotonic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of cases exceeds the maximum of {0}. Consider reducing values in Case Names.
        /// </summary>
        public static string Validation_SimulationSensitivity_MaximumNumberOfCases
        {
            get
            {
                return ResourceManager.GetString("Validation_SimulationSensitivity_MaximumNumberOfCases", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Per Sensitivity Variable maximum 50 values can be entered.
        /// </summary>
        public static string Validation_SimulationSensitivity_ValueNumberLimit
        {
            get
            {
                return ResourceManager.GetString("Validation_SimulationSensitivity_ValueNumberLimit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A sensitivity variable can have at most {0} values..
        /// </summary>
        public static string Validation_SimulationSensitivity_ValuesNumberLimit
        {
            get
            {
                return ResourceManager.GetString("Validation_SimulationSensitivity_ValuesNumberLimit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PIPESIM operation must use valid settings.
        /// </summary>
        public static string Validation_SimulationSettings
        {
            get
            {
                return ResourceManager.GetString("Validation_SimulationSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All advanced options must be valid.
        /// </summary>
        public static string Validation_SimulationSettings_AdvancedOptions
        {
            get
            {
                return ResourceManager.GetString("Validation_SimulationSettings_AdvancedOptions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Either the Corrosion Model or Corrosion Rate need to be set.
        /// </summary>
        public static string Validation_SimulationSettings_CorrosionOptions
        {
            get
            {
                return ResourceManager.GetString("Validation_SimulationSettings_CorrosionOptions", resourceCulture);
            }
        }
    }
}
