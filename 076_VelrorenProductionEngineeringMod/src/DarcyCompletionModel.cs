// Written for the build: the facade class DarcyCompletionModel is missing. It is written in the pattern of the
// facades present, from its public interface IDarcyCompletionModel and IImplDarcyCompletionModel: each property reads and writes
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
    public partial class DarcyCompletionModel : CompletionModel, IDarcyCompletionModel
    {
        internal DarcyCompletionModel(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal DarcyCompletionModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplDarcyCompletionModel DarcyCompletionModelImpl
        {
            get { return (IImplDarcyCompletionModel)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplDarcyCompletionModel); }
        }

        public bool CalculateMechanicalSkin
        {
            get { return DarcyCompletionModelImpl.CalculateMechanicalSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CalculateMechanicalSkin = value; }
        }

        public bool CalculateRateDependentSkin
        {
            get { return DarcyCompletionModelImpl.CalculateRateDependentSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CalculateRateDependentSkin = value; }
        }

        public double ChokeLength
        {
            get { return DarcyCompletionModelImpl.ChokeLength; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.ChokeLength = value; }
        }

        public double CompactedZonePermeability
        {
            get { return DarcyCompletionModelImpl.CompactedZonePermeability; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompactedZonePermeability = value; }
        }

        public double CompactedZonePermRatio
        {
            get { return DarcyCompletionModelImpl.CompactedZonePermRatio; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompactedZonePermRatio = value; }
        }

        public double CompactedZoneSkin
        {
            get { return DarcyCompletionModelImpl.CompactedZoneSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompactedZoneSkin = value; }
        }

        public double CompactedZoneThickness
        {
            get { return DarcyCompletionModelImpl.CompactedZoneThickness; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompactedZoneThickness = value; }
        }

        public double CompletionDeviation
        {
            get { return DarcyCompletionModelImpl.CompletionDeviation; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompletionDeviation = value; }
        }

        public double CompletionInterval
        {
            get { return DarcyCompletionModelImpl.CompletionInterval; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompletionInterval = value; }
        }

        public double CompletionIntervalRatio
        {
            get { return DarcyCompletionModelImpl.CompletionIntervalRatio; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompletionIntervalRatio = value; }
        }

        public double CompletionVerticalPermeability
        {
            get { return DarcyCompletionModelImpl.CompletionVerticalPermeability; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompletionVerticalPermeability = value; }
        }

        public double CompletionVerticalPermRatio
        {
            get { return DarcyCompletionModelImpl.CompletionVerticalPermRatio; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.CompletionVerticalPermRatio = value; }
        }

        public double Compressibility
        {
            get { return DarcyCompletionModelImpl.Compressibility; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.Compressibility = value; }
        }

        public double DamageDepth
        {
            get { return DarcyCompletionModelImpl.DamageDepth; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.DamageDepth = value; }
        }

        public double DamagedZonePermeability
        {
            get { return DarcyCompletionModelImpl.DamagedZonePermeability; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.DamagedZonePermeability = value; }
        }

        public double DamagedZonePermRatio
        {
            get { return DarcyCompletionModelImpl.DamagedZonePermRatio; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.DamagedZonePermRatio = value; }
        }

        public double DamagedZoneSkin
        {
            get { return DarcyCompletionModelImpl.DamagedZoneSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.DamagedZoneSkin = value; }
        }

        public double DamagedZoneThickness
        {
            get { return DarcyCompletionModelImpl.DamagedZoneThickness; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.DamagedZoneThickness = value; }
        }

        public double DeviationSkin
        {
            get { return DarcyCompletionModelImpl.DeviationSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.DeviationSkin = value; }
        }

        public double DrainageRadius
        {
            get { return DarcyCompletionModelImpl.DrainageRadius; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.DrainageRadius = value; }
        }

        public double FracPackSkin
        {
            get { return DarcyCompletionModelImpl.FracPackSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.FracPackSkin = value; }
        }

        public double FractureChokePermeability
        {
            get { return DarcyCompletionModelImpl.FractureChokePermeability; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.FractureChokePermeability = value; }
        }

        public double FractureFaceDamagePermeability
        {
            get { return DarcyCompletionModelImpl.FractureFaceDamagePermeability; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.FractureFaceDamagePermeability = value; }
        }

        public double FractureHalfLength
        {
            get { return DarcyCompletionModelImpl.FractureHalfLength; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.FractureHalfLength = value; }
        }

        public double FractureProppantPermeability
        {
            get { return DarcyCompletionModelImpl.FractureProppantPermeability; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.FractureProppantPermeability = value; }
        }

        public double FractureWidth
        {
            get { return DarcyCompletionModelImpl.FractureWidth; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.FractureWidth = value; }
        }

        public double GravelPackSkin
        {
            get { return DarcyCompletionModelImpl.GravelPackSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.GravelPackSkin = value; }
        }

        public bool IsGasModel
        {
            get { return DarcyCompletionModelImpl.IsGasModel; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.IsGasModel = value; }
        }

        public bool IsTransient
        {
            get { return DarcyCompletionModelImpl.IsTransient; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.IsTransient = value; }
        }

        public double MechanicalSkin
        {
            get { return DarcyCompletionModelImpl.MechanicalSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.MechanicalSkin = value; }
        }

        public double ObsoleteCompactedZoneDiameter
        {
            get { return DarcyCompletionModelImpl.ObsoleteCompactedZoneDiameter; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.ObsoleteCompactedZoneDiameter = value; }
        }

        public double ObsoleteDamagedZoneDiameter
        {
            get { return DarcyCompletionModelImpl.ObsoleteDamagedZoneDiameter; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.ObsoleteDamagedZoneDiameter = value; }
        }

        public double PartialPenetrationSkin
        {
            get { return DarcyCompletionModelImpl.PartialPenetrationSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.PartialPenetrationSkin = value; }
        }

        public double PerforationSkin
        {
            get { return DarcyCompletionModelImpl.PerforationSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.PerforationSkin = value; }
        }

        public PerforationSkinMethod PerfSkinMethod
        {
            get { return DarcyCompletionModelImpl.PerfSkinMethod; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.PerfSkinMethod = value; }
        }

        public double Porosity
        {
            get { return DarcyCompletionModelImpl.Porosity; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.Porosity = value; }
        }

        public double RateDependentGasSkin
        {
            get { return DarcyCompletionModelImpl.RateDependentGasSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.RateDependentGasSkin = value; }
        }

        public double RateDependentLiquidSkin
        {
            get { return DarcyCompletionModelImpl.RateDependentLiquidSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.RateDependentLiquidSkin = value; }
        }

        public CompletionRatioType RatioType
        {
            get { return DarcyCompletionModelImpl.RatioType; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.RatioType = value; }
        }

        public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<RelativePermeabilityPoint> RelativePermeabilityData
        {
            get { return new FacadeCollection<RelativePermeabilityPoint>(FacadeAccessor.Host, DarcyCompletionModelImpl.RelativePermeabilityData); }
        }

        public double ReservoirArea
        {
            get { return DarcyCompletionModelImpl.ReservoirArea; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.ReservoirArea = value; }
        }

        public double ReservoirPermeability
        {
            get { return DarcyCompletionModelImpl.ReservoirPermeability; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.ReservoirPermeability = value; }
        }

        public double ReservoirThickness
        {
            get { return DarcyCompletionModelImpl.ReservoirThickness; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.ReservoirThickness = value; }
        }

        public double ShapeFactor
        {
            get { return DarcyCompletionModelImpl.ShapeFactor; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.ShapeFactor = value; }
        }

        public double Time
        {
            get { return DarcyCompletionModelImpl.Time; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.Time = value; }
        }

        public bool UseChokeFractureSkin
        {
            get { return DarcyCompletionModelImpl.UseChokeFractureSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseChokeFractureSkin = value; }
        }

        public bool UseDamagedZoneSkin
        {
            get { return DarcyCompletionModelImpl.UseDamagedZoneSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseDamagedZoneSkin = value; }
        }

        public bool UseDrainageRadius
        {
            get { return DarcyCompletionModelImpl.UseDrainageRadius; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseDrainageRadius = value; }
        }

        public bool UseFractureFaceSkin
        {
            get { return DarcyCompletionModelImpl.UseFractureFaceSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseFractureFaceSkin = value; }
        }

        public bool UseFractureSkin
        {
            get { return DarcyCompletionModelImpl.UseFractureSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseFractureSkin = value; }
        }

        public bool UseGravelPackSkin
        {
            get { return DarcyCompletionModelImpl.UseGravelPackSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseGravelPackSkin = value; }
        }

        public bool UsePartialPenetrationDeviationSkin
        {
            get { return DarcyCompletionModelImpl.UsePartialPenetrationDeviationSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UsePartialPenetrationDeviationSkin = value; }
        }

        public bool UsePerforationSkin
        {
            get { return DarcyCompletionModelImpl.UsePerforationSkin; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UsePerforationSkin = value; }
        }

        public bool UsePseudoPressureMethod
        {
            get { return DarcyCompletionModelImpl.UsePseudoPressureMethod; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UsePseudoPressureMethod = value; }
        }

        public bool UseRelativePermeability
        {
            get { return DarcyCompletionModelImpl.UseRelativePermeability; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseRelativePermeability = value; }
        }

        public bool UseVogelBelowBubblepoint
        {
            get { return DarcyCompletionModelImpl.UseVogelBelowBubblepoint; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseVogelBelowBubblepoint = value; }
        }

        public bool UseVogelWaterCutCorrection
        {
            get { return DarcyCompletionModelImpl.UseVogelWaterCutCorrection; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.UseVogelWaterCutCorrection = value; }
        }

        public PointCompletionType WellCompletionType
        {
            get { return DarcyCompletionModelImpl.WellCompletionType; }
            set { Util.WriteAccess(this); DarcyCompletionModelImpl.WellCompletionType = value; }
        }

        public new virtual DarcyCompletionModel NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<DarcyCompletionModel>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(DarcyCompletionModel darcyCompletionModel1, DarcyCompletionModel darcyCompletionModel2)
        {
            return OperatorEqualEqualHelper<DarcyCompletionModel>(darcyCompletionModel1, darcyCompletionModel2);
        }

        public static bool operator !=(DarcyCompletionModel darcyCompletionModel1, DarcyCompletionModel darcyCompletionModel2)
        {
            return !(darcyCompletionModel1 == darcyCompletionModel2);
        }

        public override bool Equals(object o)
        {
            var other = o as DarcyCompletionModel;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class DarcyCompletionModelCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
