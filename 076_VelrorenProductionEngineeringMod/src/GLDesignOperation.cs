// Written for the build: the facade class GLDesignOperation is missing. It is written in the pattern of the
// facades present, from its public interface IGLDesignOperation and IImplGLDesignOperation: each property reads and writes
// the implementation's property of its name, facades in place of implementation objects.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    [ExcludeFromCodeCoverage]
    public partial class GLDesignOperation : SingleBranchOperation, IGLDesignOperation
    {
        internal GLDesignOperation(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal GLDesignOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplGLDesignOperation GLDesignOperationImpl
        {
            get { return (IImplGLDesignOperation)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplGLDesignOperation); }
        }

        public double BracketingSpacing
        {
            get { return GLDesignOperationImpl.BracketingSpacing; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.BracketingSpacing = value; }
        }

        public string Company
        {
            get { return GLDesignOperationImpl.Company; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.Company = value; }
        }

        public string Department
        {
            get { return GLDesignOperationImpl.Department; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.Department = value; }
        }

        public string DesignEngineer
        {
            get { return GLDesignOperationImpl.DesignEngineer; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.DesignEngineer = value; }
        }

        public DesignMethodType DesignMethodType
        {
            get { return GLDesignOperationImpl.DesignMethodType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.DesignMethodType = value; }
        }

        public DesignSpacingType DesignSpacingType
        {
            get { return GLDesignOperationImpl.DesignSpacingType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.DesignSpacingType = value; }
        }

        public double DischargeCoefficient
        {
            get { return GLDesignOperationImpl.DischargeCoefficient; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.DischargeCoefficient = value; }
        }

        public string Field
        {
            get { return GLDesignOperationImpl.Field; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.Field = value; }
        }

        public double GasSpecificGravity
        {
            get { return GLDesignOperationImpl.GasSpecificGravity; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.GasSpecificGravity = value; }
        }

        public double KickoffPressure
        {
            get { return GLDesignOperationImpl.KickoffPressure; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.KickoffPressure = value; }
        }

        public double LiquidLevelTop
        {
            get { return GLDesignOperationImpl.LiquidLevelTop; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.LiquidLevelTop = value; }
        }

        public double LiquidProdRate
        {
            get { return GLDesignOperationImpl.LiquidProdRate; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.LiquidProdRate = value; }
        }

        public double LoadingDP
        {
            get { return GLDesignOperationImpl.LoadingDP; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.LoadingDP = value; }
        }

        public double LocatingDpValve
        {
            get { return GLDesignOperationImpl.LocatingDpValve; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.LocatingDpValve = value; }
        }

        public string Manufacturer
        {
            get { return GLDesignOperationImpl.Manufacturer; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.Manufacturer = value; }
        }

        public double MaxInjectonTVD
        {
            get { return GLDesignOperationImpl.MaxInjectonTVD; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.MaxInjectonTVD = value; }
        }

        public double MinPortDiamaeter
        {
            get { return GLDesignOperationImpl.MinPortDiamaeter; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.MinPortDiamaeter = value; }
        }

        public double MinSurfaceClosePD
        {
            get { return GLDesignOperationImpl.MinSurfaceClosePD; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.MinSurfaceClosePD = value; }
        }

        public double MinUnloadingLiqRate
        {
            get { return GLDesignOperationImpl.MinUnloadingLiqRate; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.MinUnloadingLiqRate = value; }
        }

        public double MinValveInjectionDP
        {
            get { return GLDesignOperationImpl.MinValveInjectionDP; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.MinValveInjectionDP = value; }
        }

        public double MinValveSpacing
        {
            get { return GLDesignOperationImpl.MinValveSpacing; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.MinValveSpacing = value; }
        }

        public NitrogenTemperatureCorrectionType NitrogenCorrectionType
        {
            get { return GLDesignOperationImpl.NitrogenCorrectionType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.NitrogenCorrectionType = value; }
        }

        public double OperatingInjPressure
        {
            get { return GLDesignOperationImpl.OperatingInjPressure; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OperatingInjPressure = value; }
        }

        public double OperatingProdPressure
        {
            get { return GLDesignOperationImpl.OperatingProdPressure; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OperatingProdPressure = value; }
        }

        public double OperatingValveDP
        {
            get { return GLDesignOperationImpl.OperatingValveDP; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OperatingValveDP = value; }
        }

        public string OperatingValveSeries
        {
            get { return GLDesignOperationImpl.OperatingValveSeries; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OperatingValveSeries = value; }
        }

        public OperatingValvesType OperatingValvesType
        {
            get { return GLDesignOperationImpl.OperatingValvesType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OperatingValvesType = value; }
        }

        public bool OrificeAtOpValveLoc
        {
            get { return GLDesignOperationImpl.OrificeAtOpValveLoc; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OrificeAtOpValveLoc = value; }
        }

        public UnloadingTempType OtherUnloadingTempType
        {
            get { return GLDesignOperationImpl.OtherUnloadingTempType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OtherUnloadingTempType = value; }
        }

        public double OutletPressure
        {
            get { return GLDesignOperationImpl.OutletPressure; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OutletPressure = value; }
        }

        public bool OverrideOrificeCd
        {
            get { return GLDesignOperationImpl.OverrideOrificeCd; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.OverrideOrificeCd = value; }
        }

        public double PortSize
        {
            get { return GLDesignOperationImpl.PortSize; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.PortSize = value; }
        }

        public double PressureDrop
        {
            get { return GLDesignOperationImpl.PressureDrop; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.PressureDrop = value; }
        }

        public PressureGradientType PressureGradientType
        {
            get { return GLDesignOperationImpl.PressureGradientType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.PressureGradientType = value; }
        }

        public ProdPressureCurveType ProdPressCurveType
        {
            get { return GLDesignOperationImpl.ProdPressCurveType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.ProdPressCurveType = value; }
        }

        public DateTime ReportDate
        {
            get { return GLDesignOperationImpl.ReportDate; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.ReportDate = value; }
        }

        public string Series
        {
            get { return GLDesignOperationImpl.Series; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.Series = value; }
        }

        public SolutionPointType SolutionPointType
        {
            get { return GLDesignOperationImpl.SolutionPointType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.SolutionPointType = value; }
        }

        public double SubtractPFromPtro
        {
            get { return GLDesignOperationImpl.SubtractPFromPtro; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.SubtractPFromPtro = value; }
        }

        public double SurfaceClosePD
        {
            get { return GLDesignOperationImpl.SurfaceClosePD; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.SurfaceClosePD = value; }
        }

        public double SurfaceGasTemperature
        {
            get { return GLDesignOperationImpl.SurfaceGasTemperature; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.SurfaceGasTemperature = value; }
        }

        public double SurfaceOffset
        {
            get { return GLDesignOperationImpl.SurfaceOffset; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.SurfaceOffset = value; }
        }

        public double SurfaceOffsetDP
        {
            get { return GLDesignOperationImpl.SurfaceOffsetDP; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.SurfaceOffsetDP = value; }
        }

        public double TargetInjectionRate
        {
            get { return GLDesignOperationImpl.TargetInjectionRate; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TargetInjectionRate = value; }
        }

        public double TestRackTemperature
        {
            get { return GLDesignOperationImpl.TestRackTemperature; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TestRackTemperature = value; }
        }

        public UnloadingTempType TopUnloadingTempType
        {
            get { return GLDesignOperationImpl.TopUnloadingTempType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TopUnloadingTempType = value; }
        }

        public TopValveLocationType TopValveLocationType
        {
            get { return GLDesignOperationImpl.TopValveLocationType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TopValveLocationType = value; }
        }

        public double TransferFactorpProd
        {
            get { return GLDesignOperationImpl.TransferFactorpProd; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TransferFactorpProd = value; }
        }

        public double TransferFactorpProdpInj
        {
            get { return GLDesignOperationImpl.TransferFactorpProdpInj; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TransferFactorpProdpInj = value; }
        }

        public TransferFactorType TransferFactorType
        {
            get { return GLDesignOperationImpl.TransferFactorType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TransferFactorType = value; }
        }

        public TransferGradientDPType TransferGradientDPType
        {
            get { return GLDesignOperationImpl.TransferGradientDPType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TransferGradientDPType = value; }
        }

        public TransferGradientType TransferGradientType
        {
            get { return GLDesignOperationImpl.TransferGradientType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TransferGradientType = value; }
        }

        public TreatTransferGradientType TreatTransferGradientType
        {
            get { return GLDesignOperationImpl.TreatTransferGradientType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.TreatTransferGradientType = value; }
        }

        public double UnloadingGradient
        {
            get { return GLDesignOperationImpl.UnloadingGradient; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.UnloadingGradient = value; }
        }

        public double UnloadingProdPressure
        {
            get { return GLDesignOperationImpl.UnloadingProdPressure; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.UnloadingProdPressure = value; }
        }

        public bool UseBracketingOption
        {
            get { return GLDesignOperationImpl.UseBracketingOption; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.UseBracketingOption = value; }
        }

        public double ValveSize
        {
            get { return GLDesignOperationImpl.ValveSize; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.ValveSize = value; }
        }

        public string ValveType
        {
            get { return GLDesignOperationImpl.ValveType; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.ValveType = value; }
        }

        public bool WellAbsorbsFluid
        {
            get { return GLDesignOperationImpl.WellAbsorbsFluid; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.WellAbsorbsFluid = value; }
        }

        public string WellName
        {
            get { return GLDesignOperationImpl.WellName; }
            set { Util.WriteAccess(this); GLDesignOperationImpl.WellName = value; }
        }

        public new virtual GLDesignOperation NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<GLDesignOperation>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(GLDesignOperation gLDesignOperation1, GLDesignOperation gLDesignOperation2)
        {
            return OperatorEqualEqualHelper<GLDesignOperation>(gLDesignOperation1, gLDesignOperation2);
        }

        public static bool operator !=(GLDesignOperation gLDesignOperation1, GLDesignOperation gLDesignOperation2)
        {
            return !(gLDesignOperation1 == gLDesignOperation2);
        }

        public override bool Equals(object o)
        {
            var other = o as GLDesignOperation;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class GLDesignOperationCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
