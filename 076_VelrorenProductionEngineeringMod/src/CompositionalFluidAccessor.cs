// Written for the build: the facade accessor of CompositionalFluid is missing. It is written in the pattern of
// the accessors present; its query criteria are the properties of IImplCompositionalFluid.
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
    public class CompositionalFluidAccessor : Accessor<CompositionalFluid, IImplCompositionalFluid>
    {
        private CompositionalFluidAccessor(IDomainObjectHost host) : base(host)
        {
        }

        internal static CompositionalFluidAccessor Create(IDomainObjectHost host)
        {
            return new CompositionalFluidAccessor(host);
        }

        public new static CompositionalFluidAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (CompositionalFluidAccessor)Accessor<CompositionalFluid, IImplCompositionalFluid>.GetFacadeAccessor(host);
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {  }; }
        }

        public override CompositionalFluid Materialize(IImplCompositionalFluid domainObjectImpl)
        {
            return new CompositionalFluid(this, domainObjectImpl);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public ICollection<CompositionalFluid> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<CompositionalFluid> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : FluidAccessor.QueryCriteria
        {
            public QueryConstraint<double> BariumIon;
            public QueryConstraint<double> BicarbonateIon;
            public QueryConstraint<double> BromideIon;
            public QueryConstraint<double> CalciumIon;
            public QueryConstraint<double> ChlorideIon;
            public QueryConstraint<FluidComponentFraction> ComponentFractions;
            public QueryConstraint<FluidUnitFraction> ComponentFractionType;
            public QueryConstraint<EmulsionCollection> EmulsionData;
            public QueryConstraint<double> IronIon;
            public QueryConstraint<EmulsionViscosityMethod> LiquidViscosityCalc;
            public QueryConstraint<double> MagnesiumIon;
            public QueryConstraint<double> PotassiumIon;
            public QueryConstraint<double> Richardsonkoiw;
            public QueryConstraint<double> Richardsonkwio;
            public QueryConstraint<double> SaltWaterDensity;
            public QueryConstraint<SaltWaterDensityType> SaltWaterDensityType;
            public QueryConstraint<double> SaltWaterSalinity;
            public QueryConstraint<double> SaltWaterTemperature;
            public QueryConstraint<bool> ShowAllComponents;
            public QueryConstraint<double> SodiumIon;
            public QueryConstraint<double> StrontiumIon;
            public QueryConstraint<double> SulphateIon;
            public QueryConstraint<double> TotalDissolvedSolids;
            public QueryConstraint<bool> UseBraunerUllmanEquation;
            public QueryConstraint<double> UserWatercutCutOff;
            public QueryConstraint<bool> UseTunedFractions;
            public QueryConstraint<double> VandUserk1;
            public QueryConstraint<double> VandUserk2;
        }
    }
}
