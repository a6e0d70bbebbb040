// Written for the build: the facade accessor of PipeHeatTransfer is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplPipeHeatTransfer.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    [ExcludeFromCodeCoverage]
    public class PipeHeatTransferAccessor : Accessor<PipeHeatTransfer, IImplPipeHeatTransfer>
    {
        private PipeHeatTransferAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static PipeHeatTransferAccessor Create(IDomainObjectHost host)
        {
            return new PipeHeatTransferAccessor(host);
        }

        public new static PipeHeatTransferAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (PipeHeatTransferAccessor)Accessor<PipeHeatTransfer, IImplPipeHeatTransfer>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Gets strongly typed values for property 'CoatingProperties'.
        /// </summary>
        public static IEnumerable<CoatingHeatTransfer> PrimeCoatingProperties(IEnumerable<PipeHeatTransfer> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "CoatingProperties", propertyNames).Cast<CoatingHeatTransfer>();
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override PipeHeatTransfer Materialize(IImplPipeHeatTransfer domainObjectImpl)
        {
            return new PipeHeatTransfer(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<PipeHeatTransfer> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<PipeHeatTransfer> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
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
            public QueryConstraint<CoatingHeatTransfer> CoatingProperties;
            public QueryConstraint<double> GroundConductivity;
            public QueryConstraint<bool> IncludeInsideFilmCoeff;
            public QueryConstraint<bool> IsUCalculated;
            public QueryConstraint<double> PipeBurialDepth;
            public QueryConstraint<double> PipeConductivity;
            public QueryConstraint<double> SurroundingFluidVelocity;
            public QueryConstraint<GeothermalSurvey> Survey;
            public QueryConstraint<double> UCoeffUser;
            public QueryConstraint<double> UCoeffUserAir;
            public QueryConstraint<double> UCoeffUserWater;
            public QueryConstraint<bool> UseThermalSurvey;
            public QueryConstraint<PipeSurrounding> UType;
            public QueryConstraint<PipeSurrounding> UTypeAir;
            public QueryConstraint<PipeSurrounding> UTypeWater;
        }
    }
}
