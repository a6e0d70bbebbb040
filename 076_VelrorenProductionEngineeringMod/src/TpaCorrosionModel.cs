// Written for the build: the facade class TpaCorrosionModel is missing. It is written in the pattern of the
// facades present, from its public interface ITpaCorrosionModel and IImplTpaCorrosionModel: each property reads and writes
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
    public partial class TpaCorrosionModel : ModelItem, ITpaCorrosionModel
    {
        internal TpaCorrosionModel(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal TpaCorrosionModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplTpaCorrosionModel TpaCorrosionModelImpl
        {
            get { return (IImplTpaCorrosionModel)Implementation; }
        }

        public new static Type InterfaceType
        {
            get { return typeof(IImplTpaCorrosionModel); }
        }

        public int CorrosionAssessmentYear
        {
            get { return TpaCorrosionModelImpl.CorrosionAssessmentYear; }
            set { Util.WriteAccess(this); TpaCorrosionModelImpl.CorrosionAssessmentYear = value; }
        }

        public bool OxygenOrBacteria
        {
            get { return TpaCorrosionModelImpl.OxygenOrBacteria; }
            set { Util.WriteAccess(this); TpaCorrosionModelImpl.OxygenOrBacteria = value; }
        }

        public int PipeDeploymentYear
        {
            get { return TpaCorrosionModelImpl.PipeDeploymentYear; }
            set { Util.WriteAccess(this); TpaCorrosionModelImpl.PipeDeploymentYear = value; }
        }

        public bool PowderOrDebris
        {
            get { return TpaCorrosionModelImpl.PowderOrDebris; }
            set { Util.WriteAccess(this); TpaCorrosionModelImpl.PowderOrDebris = value; }
        }

        public bool PreExistingDamage
        {
            get { return TpaCorrosionModelImpl.PreExistingDamage; }
            set { Util.WriteAccess(this); TpaCorrosionModelImpl.PreExistingDamage = value; }
        }

        public new virtual TpaCorrosionModel NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<TpaCorrosionModel>((IDomainObjectImpl)null); }
        }

        public static bool operator ==(TpaCorrosionModel tpaCorrosionModel1, TpaCorrosionModel tpaCorrosionModel2)
        {
            return OperatorEqualEqualHelper<TpaCorrosionModel>(tpaCorrosionModel1, tpaCorrosionModel2);
        }

        public static bool operator !=(TpaCorrosionModel tpaCorrosionModel1, TpaCorrosionModel tpaCorrosionModel2)
        {
            return !(tpaCorrosionModel1 == tpaCorrosionModel2);
        }

        public override bool Equals(object o)
        {
            var other = o as TpaCorrosionModel;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        [ExcludeFromCodeCoverage]
        public class TpaCorrosionModelCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }
    }
}
