// Written for the build: the facade class FileBasedFluid is missing. It is written in the pattern of the
// facades present, from its public interface IFileBasedFluid and IImplFileBasedFluid: each property reads and writes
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
    public abstract partial class FileBasedFluid : Fluid, IFileBasedFluid
    {
        internal FileBasedFluid(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal FileBasedFluid(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplFileBasedFluid FileBasedFluidImpl
        {
            get { return (IImplFileBasedFluid)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplFileBasedFluid); }
        }

        public global::System.IO.Stream FluidData
        {
            get { return FileBasedFluidImpl.FluidData; }
        }

        public string FluidFileName
        {
            get { return FileBasedFluidImpl.FluidFileName; }
            set { Util.WriteAccess(this); FileBasedFluidImpl.FluidFileName = value; }
        }

        public new virtual FileBasedFluid NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<FileBasedFluid>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(FileBasedFluid fileBasedFluid1, FileBasedFluid fileBasedFluid2)
        {
            return OperatorEqualEqualHelper<FileBasedFluid>(fileBasedFluid1, fileBasedFluid2);
        }

        public static bool operator !=(FileBasedFluid fileBasedFluid1, FileBasedFluid fileBasedFluid2)
        {
            return !(fileBasedFluid1 == fileBasedFluid2);
        }

        public override bool Equals(object o)
        {
            var other = o as FileBasedFluid;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class FileBasedFluidCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
