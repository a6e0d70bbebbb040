// Written for the build: the facade class WellCalibrationParameter is missing. It is written in the pattern of the
// facades present, from its public interface IWellCalibrationParameter and IImplWellCalibrationParameter: each property reads and writes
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
    public partial class WellCalibrationParameter : ModelItem, IWellCalibrationParameter
    {
        internal WellCalibrationParameter(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal WellCalibrationParameter(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplWellCalibrationParameter WellCalibrationParameterImpl
        {
            get { return (IImplWellCalibrationParameter)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplWellCalibrationParameter); }
        }

        public bool Calibrate
        {
            get { return WellCalibrationParameterImpl.Calibrate; }
            set { Util.WriteAccess(this); WellCalibrationParameterImpl.Calibrate = value; }
        }

        public string ParameterKey
        {
            get { return WellCalibrationParameterImpl.ParameterKey; }
            set { Util.WriteAccess(this); WellCalibrationParameterImpl.ParameterKey = value; }
        }

        public WellCalibrationOperation WellCalibrationOperation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationOperation>((IDomainObjectImpl)WellCalibrationParameterImpl.WellCalibrationOperation); }
            set { Util.WriteAccess(this); WellCalibrationParameterImpl.WellCalibrationOperation = (IImplWellCalibrationOperation)FacadeAccessor.Host.Admin.ToImpl((IDomainObject)value); }
        }

        public new virtual WellCalibrationParameter NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationParameter>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(WellCalibrationParameter wellCalibrationParameter1, WellCalibrationParameter wellCalibrationParameter2)
        {
            return OperatorEqualEqualHelper<WellCalibrationParameter>(wellCalibrationParameter1, wellCalibrationParameter2);
        }

        public static bool operator !=(WellCalibrationParameter wellCalibrationParameter1, WellCalibrationParameter wellCalibrationParameter2)
        {
            return !(wellCalibrationParameter1 == wellCalibrationParameter2);
        }

        public override bool Equals(object o)
        {
            var other = o as WellCalibrationParameter;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class WellCalibrationParameterCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
