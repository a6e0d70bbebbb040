// Written for the build: the facade accessor of Pump is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplPump.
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
    public class PumpAccessor : Accessor<Pump, IImplPump>
    {
        private PumpAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static PumpAccessor Create(IDomainObjectHost host)
        {
            return new PumpAccessor(host);
        }

        public new static PumpAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (PumpAccessor)Accessor<Pump, IImplPump>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { typeof(Compressor), typeof(Expander), typeof(GenericPump) }; }
        }

        public override Pump Materialize(IImplPump domainObjectImpl)
        {
            throw new InvalidOperationException("Pump is abstract: its objects are made by the accessors of its subtypes.");
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<Pump> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<Pump> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            public QueryConstraint<BaseCatalogPumpData> CatalogData;
            public QueryConstraint<double> Efficiency;
            public QueryConstraint<double> Power;
            public QueryConstraint<double> Pressure;
            public QueryConstraint<double> PressureDifferential;
            public QueryConstraint<double> PressureRatio;
            public QueryConstraint<bool> UseCurves;
        }
    }
}
