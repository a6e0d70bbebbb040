// Written for the build: the facade class WellCalibrationScalarItem is missing. It is written in the pattern of the
// facades present, from its public interface IWellCalibrationScalarItem and IImplWellCalibrationScalarItem: each property reads and writes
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
    public partial class WellCalibrationScalarItem : ModelItem, IWellCalibrationScalarItem
    {
        internal WellCalibrationScalarItem(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal WellCalibrationScalarItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplWellCalibrationScalarItem WellCalibrationScalarItemImpl
        {
            get { return (IImplWellCalibrationScalarItem)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplWellCalibrationScalarItem); }
        }

        public double DoubleValue
        {
            get { return WellCalibrationScalarItemImpl.DoubleValue; }
            set { Util.WriteAccess(this); WellCalibrationScalarItemImpl.DoubleValue = value; }
        }

        public string ParameterKey
        {
            get { return WellCalibrationScalarItemImpl.ParameterKey; }
            set { Util.WriteAccess(this); WellCalibrationScalarItemImpl.ParameterKey = value; }
        }

        public WellCalibrationTestData WellCalibrationTestData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationTestData>((IDomainObjectImpl)WellCalibrationScalarItemImpl.WellCalibrationTestData); }
            set { Util.WriteAccess(this); WellCalibrationScalarItemImpl.WellCalibrationTestData = (IImplWellCalibrationTestData)FacadeAccessor.Host.Admin.ToImpl((IDomainObject)value); }
        }

        public new virtual WellCalibrationScalarItem NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<WellCalibrationScalarItem>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(WellCalibrationScalarItem wellCalibrationScalarItem1, WellCalibrationScalarItem wellCalibrationScalarItem2)
        {
            return OperatorEqualEqualHelper<WellCalibrationScalarItem>(wellCalibrationScalarItem1, wellCalibrationScalarItem2);
        }

        public static bool operator !=(WellCalibrationScalarItem wellCalibrationScalarItem1, WellCalibrationScalarItem wellCalibrationScalarItem2)
        {
            return !(wellCalibrationScalarItem1 == wellCalibrationScalarItem2);
        }

        public override bool Equals(object o)
        {
            var other = o as WellCalibrationScalarItem;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class WellCalibrationScalarItemCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
