// Written for the build: the facade class WellCalibrationParameterFactor is missing. It is written in the pattern of the
// facades present, from its public interface IWellCalibrationParameterFactor and IImplWellCalibrationParameterFactor: each property reads and writes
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
    public partial class WellCalibrationParameterFactor : ModelItem, IWellCalibrationParameterFactor
    {
        internal WellCalibrationParameterFactor(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal WellCalibrationParameterFactor(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplWellCalibrationParameterFactor WellCalibrationParameterFactorImpl
        {
            get { return (IImplWellCalibrationParameterFactor)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplWellCalibrationParameterFactor); }
        }

        public double InitialValue
        {
            get { return WellCalibrationParameterFactorImpl.InitialValue; }
            set { Util.WriteAccess(this); WellCalibrationParameterFactorImpl.InitialValue = value; }
        }

        public double MaxValue
        {
            get { return WellCalibrationParameterFactorImpl.MaxValue; }
            set { Util.WriteAccess(this); WellCalibrationParameterFactorImpl.MaxValue = value; }
        }

        public double MinValue
        {
            get { return WellCalibrationParameterFactorImpl.MinValue; }
            set { Util.WriteAccess(this); WellCalibrationParameterFactorImpl.MinValue = value; }
        }

        public string ParameterKey
        {
            get { return WellCalibrationParameterFactorImpl.ParameterKey; }
            set { Util.WriteAccess(this); WellCalibrationParameterFactorImpl.ParameterKey = value; }
        }

        public WellCalibrationTestData WellCalibrationTestData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationTestData>((IDomainObjectImpl)WellCalibrationParameterFactorImpl.WellCalibrationTestData); }
            set { Util.WriteAccess(this); WellCalibrationParameterFactorImpl.WellCalibrationTestData = (IImplWellCalibrationTestData)FacadeAccessor.Host.Admin.ToImpl((IDomainObject)value); }
        }

        public new virtual WellCalibrationParameterFactor NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationParameterFactor>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(WellCalibrationParameterFactor wellCalibrationParameterFactor1, WellCalibrationParameterFactor wellCalibrationParameterFactor2)
        {
            return OperatorEqualEqualHelper<WellCalibrationParameterFactor>(wellCalibrationParameterFactor1, wellCalibrationParameterFactor2);
        }

        public static bool operator !=(WellCalibrationParameterFactor wellCalibrationParameterFactor1, WellCalibrationParameterFactor wellCalibrationParameterFactor2)
        {
            return !(wellCalibrationParameterFactor1 == wellCalibrationParameterFactor2);
        }

        public override bool Equals(object o)
        {
            var other = o as WellCalibrationParameterFactor;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class WellCalibrationParameterFactorCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
