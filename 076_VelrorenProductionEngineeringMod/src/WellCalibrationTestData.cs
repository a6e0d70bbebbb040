// Written for the build: the facade class WellCalibrationTestData is missing. It is written in the pattern of the
// facades present, from its public interface IWellCalibrationTestData and IImplWellCalibrationTestData: each property reads and writes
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
    public partial class WellCalibrationTestData : ModelItem, IWellCalibrationTestData
    {
        internal WellCalibrationTestData(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal WellCalibrationTestData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplWellCalibrationTestData WellCalibrationTestDataImpl
        {
            get { return (IImplWellCalibrationTestData)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplWellCalibrationTestData); }
        }

        public string Comments
        {
            get { return WellCalibrationTestDataImpl.Comments; }
            set { Util.WriteAccess(this); WellCalibrationTestDataImpl.Comments = value; }
        }

        public DateTime Date
        {
            get { return WellCalibrationTestDataImpl.Date; }
            set { Util.WriteAccess(this); WellCalibrationTestDataImpl.Date = value; }
        }

        public bool IsActive
        {
            get { return WellCalibrationTestDataImpl.IsActive; }
            set { Util.WriteAccess(this); WellCalibrationTestDataImpl.IsActive = value; }
        }

        public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<WellCalibrationParameterFactor> ParameterFactors
        {
            get { return new FacadeCollection<WellCalibrationParameterFactor>(FacadeAccessor.Host, WellCalibrationTestDataImpl.ParameterFactors); }
        }

        public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<WellCalibrationScalarItem> TestDataPoints
        {
            get { return new FacadeCollection<WellCalibrationScalarItem>(FacadeAccessor.Host, WellCalibrationTestDataImpl.TestDataPoints); }
        }

        public WellCalibrationOperation WellCalibrationOperation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationOperation>((IDomainObjectImpl)WellCalibrationTestDataImpl.WellCalibrationOperation); }
            set { Util.WriteAccess(this); WellCalibrationTestDataImpl.WellCalibrationOperation = (IImplWellCalibrationOperation)FacadeAccessor.Host.Admin.ToImpl((IDomainObject)value); }
        }

        public new virtual WellCalibrationTestData NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationTestData>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(WellCalibrationTestData wellCalibrationTestData1, WellCalibrationTestData wellCalibrationTestData2)
        {
            return OperatorEqualEqualHelper<WellCalibrationTestData>(wellCalibrationTestData1, wellCalibrationTestData2);
        }

        public static bool operator !=(WellCalibrationTestData wellCalibrationTestData1, WellCalibrationTestData wellCalibrationTestData2)
        {
            return !(wellCalibrationTestData1 == wellCalibrationTestData2);
        }

        public override bool Equals(object o)
        {
            var other = o as WellCalibrationTestData;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class WellCalibrationTestDataCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
