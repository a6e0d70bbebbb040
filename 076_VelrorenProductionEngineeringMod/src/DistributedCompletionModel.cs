// Written for the build: the facade class DistributedCompletionModel is missing. It is written in the pattern of the
// facades present, from its public interface IDistributedCompletionModel and IImplDistributedCompletionModel: each property reads and writes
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
    public partial class DistributedCompletionModel : CompletionModel, IDistributedCompletionModel
    {
        internal DistributedCompletionModel(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal DistributedCompletionModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplDistributedCompletionModel DistributedCompletionModelImpl
        {
            get { return (IImplDistributedCompletionModel)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplDistributedCompletionModel); }
        }

        public bool CalculateSkin
        {
            get { return DistributedCompletionModelImpl.CalculateSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.CalculateSkin = value; }
        }

        public double CompactedZonePermeability
        {
            get { return DistributedCompletionModelImpl.CompactedZonePermeability; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.CompactedZonePermeability = value; }
        }

        public double CompactedZonePermRatio
        {
            get { return DistributedCompletionModelImpl.CompactedZonePermRatio; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.CompactedZonePermRatio = value; }
        }

        public double CompactedZoneSkin
        {
            get { return DistributedCompletionModelImpl.CompactedZoneSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.CompactedZoneSkin = value; }
        }

        public double CompactedZoneThickness
        {
            get { return DistributedCompletionModelImpl.CompactedZoneThickness; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.CompactedZoneThickness = value; }
        }

        public double CompletionLength
        {
            get { return DistributedCompletionModelImpl.CompletionLength; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.CompletionLength = value; }
        }

        public DistributedCompletionType CompletionModelType
        {
            get { return DistributedCompletionModelImpl.CompletionModelType; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.CompletionModelType = value; }
        }

        public double CompletionVerticalPermRatio
        {
            get { return DistributedCompletionModelImpl.CompletionVerticalPermRatio; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.CompletionVerticalPermRatio = value; }
        }

        public double DamagedZonePermeability
        {
            get { return DistributedCompletionModelImpl.DamagedZonePermeability; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.DamagedZonePermeability = value; }
        }

        public double DamagedZonePermRatio
        {
            get { return DistributedCompletionModelImpl.DamagedZonePermRatio; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.DamagedZonePermRatio = value; }
        }

        public double DamagedZoneSkin
        {
            get { return DistributedCompletionModelImpl.DamagedZoneSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.DamagedZoneSkin = value; }
        }

        public double DamagedZoneThickness
        {
            get { return DistributedCompletionModelImpl.DamagedZoneThickness; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.DamagedZoneThickness = value; }
        }

        public double DeviationSkin
        {
            get { return DistributedCompletionModelImpl.DeviationSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.DeviationSkin = value; }
        }

        public double FluidOFVF
        {
            get { return DistributedCompletionModelImpl.FluidOFVF; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.FluidOFVF = value; }
        }

        public double FluidViscosity
        {
            get { return DistributedCompletionModelImpl.FluidViscosity; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.FluidViscosity = value; }
        }

        public double FracPackSkin
        {
            get { return DistributedCompletionModelImpl.FracPackSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.FracPackSkin = value; }
        }

        public double GasPI
        {
            get { return DistributedCompletionModelImpl.GasPI; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.GasPI = value; }
        }

        public double GasZ
        {
            get { return DistributedCompletionModelImpl.GasZ; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.GasZ = value; }
        }

        public double GravelPackPermeability
        {
            get { return DistributedCompletionModelImpl.GravelPackPermeability; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.GravelPackPermeability = value; }
        }

        public double GravelPackSkin
        {
            get { return DistributedCompletionModelImpl.GravelPackSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.GravelPackSkin = value; }
        }

        public double GravelPackTunnel
        {
            get { return DistributedCompletionModelImpl.GravelPackTunnel; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.GravelPackTunnel = value; }
        }

        public double HorizontalWellLength
        {
            get { return DistributedCompletionModelImpl.HorizontalWellLength; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.HorizontalWellLength = value; }
        }

        public bool IsGasModel
        {
            get { return DistributedCompletionModelImpl.IsGasModel; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.IsGasModel = value; }
        }

        public double LiquidPI
        {
            get { return DistributedCompletionModelImpl.LiquidPI; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.LiquidPI = value; }
        }

        public double LocationEccen
        {
            get { return DistributedCompletionModelImpl.LocationEccen; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.LocationEccen = value; }
        }

        public double LocationXPos
        {
            get { return DistributedCompletionModelImpl.LocationXPos; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.LocationXPos = value; }
        }

        public double LocationYPos
        {
            get { return DistributedCompletionModelImpl.LocationYPos; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.LocationYPos = value; }
        }

        public double LocationZPos
        {
            get { return DistributedCompletionModelImpl.LocationZPos; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.LocationZPos = value; }
        }

        public double ObsoleteCompactedZoneDiameter
        {
            get { return DistributedCompletionModelImpl.ObsoleteCompactedZoneDiameter; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.ObsoleteCompactedZoneDiameter = value; }
        }

        public double ObsoleteDamagedZoneDiameter
        {
            get { return DistributedCompletionModelImpl.ObsoleteDamagedZoneDiameter; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.ObsoleteDamagedZoneDiameter = value; }
        }

        public double PartialPenetrationSkin
        {
            get { return DistributedCompletionModelImpl.PartialPenetrationSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.PartialPenetrationSkin = value; }
        }

        public double PerforationDiameter
        {
            get { return DistributedCompletionModelImpl.PerforationDiameter; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.PerforationDiameter = value; }
        }

        public double PerforationLength
        {
            get { return DistributedCompletionModelImpl.PerforationLength; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.PerforationLength = value; }
        }

        public double PerforationShotDensity
        {
            get { return DistributedCompletionModelImpl.PerforationShotDensity; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.PerforationShotDensity = value; }
        }

        public double PerforationSkin
        {
            get { return DistributedCompletionModelImpl.PerforationSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.PerforationSkin = value; }
        }

        public double PermeabilityX
        {
            get { return DistributedCompletionModelImpl.PermeabilityX; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.PermeabilityX = value; }
        }

        public double PermeabilityY
        {
            get { return DistributedCompletionModelImpl.PermeabilityY; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.PermeabilityY = value; }
        }

        public double PermeabilityZ
        {
            get { return DistributedCompletionModelImpl.PermeabilityZ; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.PermeabilityZ = value; }
        }

        public CompletionRatioType RatioType
        {
            get { return DistributedCompletionModelImpl.RatioType; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.RatioType = value; }
        }

        public double ReservoirExtent
        {
            get { return DistributedCompletionModelImpl.ReservoirExtent; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.ReservoirExtent = value; }
        }

        public double ReservoirThickness
        {
            get { return DistributedCompletionModelImpl.ReservoirThickness; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.ReservoirThickness = value; }
        }

        public double ReservoirXDim
        {
            get { return DistributedCompletionModelImpl.ReservoirXDim; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.ReservoirXDim = value; }
        }

        public double ReservoirYDim
        {
            get { return DistributedCompletionModelImpl.ReservoirYDim; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.ReservoirYDim = value; }
        }

        public double SpecifiedSkin
        {
            get { return DistributedCompletionModelImpl.SpecifiedSkin; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.SpecifiedSkin = value; }
        }

        public bool UseDistributedPI
        {
            get { return DistributedCompletionModelImpl.UseDistributedPI; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.UseDistributedPI = value; }
        }

        public PointCompletionType WellCompletionType
        {
            get { return DistributedCompletionModelImpl.WellCompletionType; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.WellCompletionType = value; }
        }

        public double WellLength
        {
            get { return DistributedCompletionModelImpl.WellLength; }
            set { Util.WriteAccess(this); DistributedCompletionModelImpl.WellLength = value; }
        }

        /// <summary>
        /// Whether the model is one of the two distributed PI types (horizontal or vertical).
        /// </summary>
        public bool IsDistributedPI
        {
            get { return CompletionModelType == DistributedCompletionType.HorizontalPI || CompletionModelType == DistributedCompletionType.VerticalPI; }
        }

        /// <summary>
        /// The measured length of the completion's downhole location; NaN where it has none.
        /// </summary>
        public double CalculatedCompletionLength()
        {
            var location = DownholeLocation;
            return location == null ? double.NaN : location.BottomMeasuredDepth - location.TopMeasuredDepth;
        }

        /// <summary>
        /// The largest effective horizontal well length: the completion's length (validators bound
        /// HorizontalWellLength by it).
        /// </summary>
        public double CalculatedEffectiveHorizontalWellLength()
        {
            return CalculatedCompletionLength();
        }

        /// <summary>
        /// The effective horizontal well length: the entered HorizontalWellLength.
        /// </summary>
        public double GetEffectiveHorizontalWellLength()
        {
            return HorizontalWellLength;
        }

        public new virtual DistributedCompletionModel NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<DistributedCompletionModel>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(DistributedCompletionModel distributedCompletionModel1, DistributedCompletionModel distributedCompletionModel2)
        {
            return OperatorEqualEqualHelper<DistributedCompletionModel>(distributedCompletionModel1, distributedCompletionModel2);
        }

        public static bool operator !=(DistributedCompletionModel distributedCompletionModel1, DistributedCompletionModel distributedCompletionModel2)
        {
            return !(distributedCompletionModel1 == distributedCompletionModel2);
        }

        public override bool Equals(object o)
        {
            var other = o as DistributedCompletionModel;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class DistributedCompletionModelCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
