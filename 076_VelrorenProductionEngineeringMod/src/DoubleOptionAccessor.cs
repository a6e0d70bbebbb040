// Written for the build: the facade accessor of DoubleOption is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplDoubleOption.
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
    public class DoubleOptionAccessor : Accessor<DoubleOption, IImplDoubleOption>
    {
        private DoubleOptionAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static DoubleOptionAccessor Create(IDomainObjectHost host)
        {
            return new DoubleOptionAccessor(host);
        }

        public new static DoubleOptionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DoubleOptionAccessor)Accessor<DoubleOption, IImplDoubleOption>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override DoubleOption Materialize(IImplDoubleOption domainObjectImpl)
        {
            return new DoubleOption(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<DoubleOption> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<DoubleOption> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : DoubleOptionBaseAccessor.QueryCriteria
        {
        }
    }
}
