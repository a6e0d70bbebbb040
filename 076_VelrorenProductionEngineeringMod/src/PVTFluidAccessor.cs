// Written for the build: the facade accessor of PVTFluid is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplPVTFluid.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    [ExcludeFromCodeCoverage]
    public class PVTFluidAccessor : Accessor<PVTFluid, IImplPVTFluid>
    {
        private PVTFluidAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static PVTFluidAccessor Create(IDomainObjectHost host)
        {
            return new PVTFluidAccessor(host);
        }

        public new static PVTFluidAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (PVTFluidAccessor)Accessor<PVTFluid, IImplPVTFluid>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override PVTFluid Materialize(IImplPVTFluid domainObjectImpl)
        {
            return new PVTFluid(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<PVTFluid> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<PVTFluid> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : FileBasedFluidAccessor.QueryCriteria
        {
        }
    }
}
