// Written for the build: properties of the implementation contracts that these implementation
// classes do not implement, in the pattern of the implementations present: values in the root
// part's column of the property's name, references and collections through the association of
// the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    partial class WellHeadSeabedImpl
    {
        public bool AlhanatiCheck
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "AlhanatiCheck") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "AlhanatiCheck", value ? 1 : 0, false); }
        }

        public double AmbientTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "AmbientTemperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "AmbientTemperature", value, false); }
        }

        public IImplBlackOilFluid AssociatedBlackOilFluid
        {
            get { return GetHalfAssocParent<IImplBlackOilFluid>(GetRootPart(EntityCreateOption.Never), "AssociatedBlackOilFluid"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "AssociatedBlackOilFluid"); }
        }

        public IImplCompositionalFluid AssociatedCompositionalFluid
        {
            get { return GetHalfAssocParent<IImplCompositionalFluid>(GetRootPart(EntityCreateOption.Never), "AssociatedCompositionalFluid"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "AssociatedCompositionalFluid"); }
        }

        public IImplMFLFluid AssociatedMFLFluid
        {
            get { return GetHalfAssocParent<IImplMFLFluid>(GetRootPart(EntityCreateOption.Never), "AssociatedMFLFluid"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "AssociatedMFLFluid"); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplBorehole> Boreholes
        {
            get { return GetAssocChildren<IImplBorehole>(GetRootPart(EntityCreateOption.Never), "Boreholes"); }
        }

        public CheckValveOptions CheckValveSetting
        {
            get { return (CheckValveOptions)GetInt(GetRootPart(EntityCreateOption.Never), "CheckValveSetting"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CheckValveSetting", (int)value, false); }
        }

        public string Comments
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Comments"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Comments", value, false, 0); }
        }

        public GLDiagnosticType DiagnosticsType
        {
            get { return (GLDiagnosticType)GetInt(GetRootPart(EntityCreateOption.Never), "DiagnosticsType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "DiagnosticsType", (int)value, false); }
        }

        public FlowRateType FlowRateType
        {
            get { return (FlowRateType)GetInt(GetRootPart(EntityCreateOption.Never), "FlowRateType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FlowRateType", (int)value, false); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluid> Fluids
        {
            get { return GetAssocChildren<IImplFluid>(GetRootPart(EntityCreateOption.Never), "Fluids"); }
        }

        public double GasFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasFlowRate", value, false); }
        }

        public GasLiftInputOption GasLiftInputOption
        {
            get { return (GasLiftInputOption)GetInt(GetRootPart(EntityCreateOption.Never), "GasLiftInputOption"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "GasLiftInputOption", (int)value, false); }
        }

        public double GasSpecificGravity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasSpecificGravity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasSpecificGravity", value, false); }
        }

        public bool IsBuiltinTemplate
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsBuiltinTemplate") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsBuiltinTemplate", value ? 1 : 0, false); }
        }

        public bool IsInjectionThroughOuterTubing
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsInjectionThroughOuterTubing") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsInjectionThroughOuterTubing", value ? 1 : 0, false); }
        }
    }

    partial class WellOptimizerOperationSeabedImpl
    {
        public OptimizerPowerTypes PowerType
        {
            get { return (OptimizerPowerTypes)GetInt(GetRootPart(EntityCreateOption.Never), "PowerType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PowerType", (int)value, false); }
        }

        public double MaximumH2S
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaximumH2S"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaximumH2S", value, false); }
        }

        public double MaximumLiquidRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaximumLiquidRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaximumLiquidRate", value, false); }
        }

        public double MaximumOilRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaximumOilRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaximumOilRate", value, false); }
        }

        public double MaximumProducedGasRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaximumProducedGasRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaximumProducedGasRate", value, false); }
        }

        public int MaximumRestarts
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "MaximumRestarts"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "MaximumRestarts", value, false); }
        }

        public double MaximumTotalGasRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaximumTotalGasRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaximumTotalGasRate", value, false); }
        }

        public double MaximumTotalGOR
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaximumTotalGOR"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaximumTotalGOR", value, false); }
        }

        public double MaximumWaterRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaximumWaterRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaximumWaterRate", value, false); }
        }

        public int MaxIterationsConstraint
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "MaxIterationsConstraint"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "MaxIterationsConstraint", value, false); }
        }

        public int MaxIterationsPressure
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "MaxIterationsPressure"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "MaxIterationsPressure", value, false); }
        }

        public double MaxSpeedPerWell
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxSpeedPerWell"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxSpeedPerWell", value, false); }
        }

        public double MinBeanSizePerWell
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinBeanSizePerWell"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinBeanSizePerWell", value, false); }
        }

        public double MinFrequencyPerWell
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinFrequencyPerWell"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinFrequencyPerWell", value, false); }
        }

        public double MinGasliftPerWell
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinGasliftPerWell"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinGasliftPerWell", value, false); }
        }

        public double MinimumTotalGasRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinimumTotalGasRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinimumTotalGasRate", value, false); }
        }

        public double MinSpeedPerWell
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinSpeedPerWell"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinSpeedPerWell", value, false); }
        }

        public bool NetworkSolveOnly
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "NetworkSolveOnly") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "NetworkSolveOnly", value ? 1 : 0, false); }
        }

        public OptimizerObjectiveFunction ObjectiveFunction
        {
            get { return (OptimizerObjectiveFunction)GetInt(GetRootPart(EntityCreateOption.Never), "ObjectiveFunction"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ObjectiveFunction", (int)value, false); }
        }

        public int OptimizerMaxFunction
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "OptimizerMaxFunction"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OptimizerMaxFunction", value, false); }
        }

        public int OptimizerMaxIterations
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "OptimizerMaxIterations"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OptimizerMaxIterations", value, false); }
        }

        public int OptimizerMaxNoProgress
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "OptimizerMaxNoProgress"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OptimizerMaxNoProgress", value, false); }
        }

        public bool PCPSpeed
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "PCPSpeed") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PCPSpeed", value ? 1 : 0, false); }
        }

        public double Power
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Power"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Power", value, false); }
        }

        public int PressureValuesPerWell
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "PressureValuesPerWell"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PressureValuesPerWell", value, false); }
        }

        public OptimizerRateTypes RateType
        {
            get { return (OptimizerRateTypes)GetInt(GetRootPart(EntityCreateOption.Never), "RateType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "RateType", (int)value, false); }
        }

        public double SearchConverganceTolerance
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SearchConverganceTolerance"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SearchConverganceTolerance", value, false); }
        }

        public double SearchMarginGradient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SearchMarginGradient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SearchMarginGradient", value, false); }
        }

        public double SearchMinGasRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SearchMinGasRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SearchMinGasRate", value, false); }
        }
    }
}
