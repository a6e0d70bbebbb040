// Written for the build: the facade accessor of CompletionModel is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplCompletionModel.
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
    public class CompletionModelAccessor : Accessor<CompletionModel, IImplCompletionModel>
    {
        private CompletionModelAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static CompletionModelAccessor Create(IDomainObjectHost host)
        {
            return new CompletionModelAccessor(host);
        }

        public new static CompletionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (CompletionModelAccessor)Accessor<CompletionModel, IImplCompletionModel>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { typeof(BackPressureCompletionModel), typeof(DarcyCompletionModel), typeof(DistributedCompletionModel), typeof(FetkovitchEquationModel), typeof(ForchheimerCompletionModel), typeof(HydraulicFractureCompletionModel), typeof(JonesCompletionModel), typeof(MultiPointIPRModel), typeof(PIModel), typeof(TrilinearTransientModel), typeof(VogelModel) }; }
        }

        public override CompletionModel Materialize(IImplCompletionModel domainObjectImpl)
        {
            throw new InvalidOperationException("CompletionModel is abstract: its objects are made by the accessors of its subtypes.");
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<CompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<CompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            public QueryConstraint<FluidLink> FluidLink;
        }
    }
}
