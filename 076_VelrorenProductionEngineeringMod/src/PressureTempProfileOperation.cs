// Written for the build: the facade class PressureTempProfileOperation is missing. It is written in the pattern of the
// facades present, from its public interface IPressureTempProfileOperation and IImplPressureTempProfileOperation: each property reads and writes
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
    public partial class PressureTempProfileOperation : SingleBranchOperation, IPressureTempProfileOperation, Extension.IOperationInletPressure, Extension.IOperationOutletPressure
    {
        internal PressureTempProfileOperation(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal PressureTempProfileOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplPressureTempProfileOperation PressureTempProfileOperationImpl
        {
            get { return (IImplPressureTempProfileOperation)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplPressureTempProfileOperation); }
        }

        public DefaultProfilePlot DefaultProfilePlotOption
        {
            get { return PressureTempProfileOperationImpl.DefaultProfilePlotOption; }
            set { Util.WriteAccess(this); PressureTempProfileOperationImpl.DefaultProfilePlotOption = value; }
        }

        public FlowRateType FlowRateType
        {
            get { return PressureTempProfileOperationImpl.FlowRateType; }
            set { Util.WriteAccess(this); PressureTempProfileOperationImpl.FlowRateType = value; }
        }

        public double GasFlowRate
        {
            get { return PressureTempProfileOperationImpl.GasFlowRate; }
            set { Util.WriteAccess(this); PressureTempProfileOperationImpl.GasFlowRate = value; }
        }

        public double InletPressure
        {
            get { return PressureTempProfileOperationImpl.InletPressure; }
            set { Util.WriteAccess(this); PressureTempProfileOperationImpl.InletPressure = value; }
        }

        public double LiquidFlowRate
        {
            get { return PressureTempProfileOperationImpl.LiquidFlowRate; }
            set { Util.WriteAccess(this); PressureTempProfileOperationImpl.LiquidFlowRate = value; }
        }

        public double MassFlowRate
        {
            get { return PressureTempProfileOperationImpl.MassFlowRate; }
            set { Util.WriteAccess(this); PressureTempProfileOperationImpl.MassFlowRate = value; }
        }

        public double OutletPressure
        {
            get { return PressureTempProfileOperationImpl.OutletPressure; }
            set { Util.WriteAccess(this); PressureTempProfileOperationImpl.OutletPressure = value; }
        }

        public new virtual PressureTempProfileOperation NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<PressureTempProfileOperation>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(PressureTempProfileOperation pressureTempProfileOperation1, PressureTempProfileOperation pressureTempProfileOperation2)
        {
            return OperatorEqualEqualHelper<PressureTempProfileOperation>(pressureTempProfileOperation1, pressureTempProfileOperation2);
        }

        public static bool operator !=(PressureTempProfileOperation pressureTempProfileOperation1, PressureTempProfileOperation pressureTempProfileOperation2)
        {
            return !(pressureTempProfileOperation1 == pressureTempProfileOperation2);
        }

        public override bool Equals(object o)
        {
            var other = o as PressureTempProfileOperation;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class PressureTempProfileOperationCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
