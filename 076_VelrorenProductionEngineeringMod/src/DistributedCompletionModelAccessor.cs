// Written for the build: the facade accessor of DistributedCompletionModel is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplDistributedCompletionModel.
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
    public class DistributedCompletionModelAccessor : Accessor<DistributedCompletionModel, IImplDistributedCompletionModel>
    {
        private DistributedCompletionModelAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static DistributedCompletionModelAccessor Create(IDomainObjectHost host)
        {
            return new DistributedCompletionModelAccessor(host);
        }

        public new static DistributedCompletionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DistributedCompletionModelAccessor)Accessor<DistributedCompletionModel, IImplDistributedCompletionModel>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override DistributedCompletionModel Materialize(IImplDistributedCompletionModel domainObjectImpl)
        {
            return new DistributedCompletionModel(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<DistributedCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<DistributedCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
        {
            public QueryConstraint<bool> CalculateSkin;
            public QueryConstraint<double> CompactedZonePermeability;
            public QueryConstraint<double> CompactedZonePermRatio;
            public QueryConstraint<double> CompactedZoneSkin;
            public QueryConstraint<double> CompactedZoneThickness;
            public QueryConstraint<double> CompletionLength;
            public QueryConstraint<DistributedCompletionType> CompletionModelType;
            public QueryConstraint<double> CompletionVerticalPermRatio;
            public QueryConstraint<double> DamagedZonePermeability;
            public QueryConstraint<double> DamagedZonePermRatio;
            public QueryConstraint<double> DamagedZoneSkin;
            public QueryConstraint<double> DamagedZoneThickness;
            public QueryConstraint<double> DeviationSkin;
            public QueryConstraint<double> FluidOFVF;
            public QueryConstraint<double> FluidViscosity;
            public QueryConstraint<double> FracPackSkin;
            public QueryConstraint<double> GasPI;
            public QueryConstraint<double> GasZ;
            public QueryConstraint<double> GravelPackPermeability;
            public QueryConstraint<double> GravelPackSkin;
            public QueryConstraint<double> GravelPackTunnel;
            public QueryConstraint<double> HorizontalWellLength;
            public QueryConstraint<bool> IsGasModel;
            public QueryConstraint<double> LiquidPI;
            public QueryConstraint<double> LocationEccen;
            public QueryConstraint<double> LocationXPos;
            public QueryConstraint<double> LocationYPos;
            public QueryConstraint<double> LocationZPos;
            public QueryConstraint<double> ObsoleteCompactedZoneDiameter;
            public QueryConstraint<double> ObsoleteDamagedZoneDiameter;
            public QueryConstraint<double> PartialPenetrationSkin;
            public QueryConstraint<double> PerforationDiameter;
            public QueryConstraint<double> PerforationLength;
            public QueryConstraint<double> PerforationShotDensity;
            public QueryConstraint<double> PerforationSkin;
            public QueryConstraint<double> PermeabilityX;
            public QueryConstraint<double> PermeabilityY;
            public QueryConstraint<double> PermeabilityZ;
            public QueryConstraint<CompletionRatioType> RatioType;
            public QueryConstraint<double> ReservoirExtent;
            public QueryConstraint<double> ReservoirThickness;
            public QueryConstraint<double> ReservoirXDim;
            public QueryConstraint<double> ReservoirYDim;
            public QueryConstraint<double> SpecifiedSkin;
            public QueryConstraint<bool> UseDistributedPI;
            public QueryConstraint<PointCompletionType> WellCompletionType;
            public QueryConstraint<double> WellLength;
        }
    }
}
