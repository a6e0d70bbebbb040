// Written for the build: the facade class PipeHeatTransfer is missing. It is written in the pattern of the
// facades present, from its public interface IPipeHeatTransfer and IImplPipeHeatTransfer: each property reads and writes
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
    public partial class PipeHeatTransfer : ModelItem, IPipeHeatTransfer
    {
        internal PipeHeatTransfer(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal PipeHeatTransfer(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplPipeHeatTransfer PipeHeatTransferImpl
        {
            get { return (IImplPipeHeatTransfer)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplPipeHeatTransfer); }
        }

        public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<CoatingHeatTransfer> CoatingProperties
        {
            get { return new FacadeCollection<CoatingHeatTransfer>(FacadeAccessor.Host, PipeHeatTransferImpl.CoatingProperties); }
        }

        public double GroundConductivity
        {
            get { return PipeHeatTransferImpl.GroundConductivity; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.GroundConductivity = value; }
        }

        public bool IncludeInsideFilmCoeff
        {
            get { return PipeHeatTransferImpl.IncludeInsideFilmCoeff; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.IncludeInsideFilmCoeff = value; }
        }

        public bool IsUCalculated
        {
            get { return PipeHeatTransferImpl.IsUCalculated; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.IsUCalculated = value; }
        }

        public double PipeBurialDepth
        {
            get { return PipeHeatTransferImpl.PipeBurialDepth; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.PipeBurialDepth = value; }
        }

        public double PipeConductivity
        {
            get { return PipeHeatTransferImpl.PipeConductivity; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.PipeConductivity = value; }
        }

        public double SurroundingFluidVelocity
        {
            get { return PipeHeatTransferImpl.SurroundingFluidVelocity; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.SurroundingFluidVelocity = value; }
        }

        public GeothermalSurvey Survey
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<GeothermalSurvey>((IDomainObjectImpl)PipeHeatTransferImpl.Survey); }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.Survey = (IImplGeothermalSurvey)FacadeAccessor.Host.Admin.ToImpl((IDomainObject)value); }
        }

        public double UCoeffUser
        {
            get { return PipeHeatTransferImpl.UCoeffUser; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.UCoeffUser = value; }
        }

        public double UCoeffUserAir
        {
            get { return PipeHeatTransferImpl.UCoeffUserAir; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.UCoeffUserAir = value; }
        }

        public double UCoeffUserWater
        {
            get { return PipeHeatTransferImpl.UCoeffUserWater; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.UCoeffUserWater = value; }
        }

        /// <summary>The U value in air: the user's value when the surrounding is user supplied, else that of the surrounding.</summary>
        public double UCoeffAirActual
        {
            get { return UTypeAir == PipeSurrounding.UserSupplied ? UCoeffUserAir : UTypeAir.GetUCoeff(); }
        }

        /// <summary>The U value in water: the user's value when the surrounding is user supplied, else that of the surrounding.</summary>
        public double UCoeffWaterActual
        {
            get { return UTypeWater == PipeSurrounding.UserSupplied ? UCoeffUserWater : UTypeWater.GetUCoeff(); }
        }

        public bool UseThermalSurvey
        {
            get { return PipeHeatTransferImpl.UseThermalSurvey; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.UseThermalSurvey = value; }
        }

        public PipeSurrounding UType
        {
            get { return PipeHeatTransferImpl.UType; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.UType = value; }
        }

        public PipeSurrounding UTypeAir
        {
            get { return PipeHeatTransferImpl.UTypeAir; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.UTypeAir = value; }
        }

        public PipeSurrounding UTypeWater
        {
            get { return PipeHeatTransferImpl.UTypeWater; }
            set { Util.WriteAccess(this); PipeHeatTransferImpl.UTypeWater = value; }
        }

        public new virtual PipeHeatTransfer NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<PipeHeatTransfer>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(PipeHeatTransfer pipeHeatTransfer1, PipeHeatTransfer pipeHeatTransfer2)
        {
            return OperatorEqualEqualHelper<PipeHeatTransfer>(pipeHeatTransfer1, pipeHeatTransfer2);
        }

        public static bool operator !=(PipeHeatTransfer pipeHeatTransfer1, PipeHeatTransfer pipeHeatTransfer2)
        {
            return !(pipeHeatTransfer1 == pipeHeatTransfer2);
        }

        public override bool Equals(object o)
        {
            var other = o as PipeHeatTransfer;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class PipeHeatTransferCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
