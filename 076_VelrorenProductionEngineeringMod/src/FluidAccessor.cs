namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


    /// <summary>
    /// Facade accessor class for type Fluid
    /// </summary>
    [Description("Facade accessor for Fluid")]
    [ExcludeFromCodeCoverage]
    public class FluidAccessor : Accessor<Fluid, IImplFluid>
    {
        #region NullFluid implementation


        private class NullFluid : Fluid
        {
            [ExcludeFromCodeCoverage]
            public NullFluid(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
        }


        #endregion


        private FluidAccessor(IDomainObjectHost host) : base(host) { }


        internal static FluidAccessor CreateFacadeAccessor(IDomainObjectHost host)
        {
            return new FluidAccessor(host);
        }


        public new static FluidAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (FluidAccessor)Accessor<Fluid, IImplFluid>.GetFacadeAccessor(host);
        }


        /// <summary>
        /// Query Criteria class for Fluid
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {
            public QueryConstraint<string> Comment;
            public QueryConstraint<bool> IsTemplate;
            public QueryConstraint<bool> IsBuiltinTemplate;
            public QueryConstraint<bool> HasOverride;
            public QueryConstraint<FluidLink> FluidLink;
            public QueryConstraint<Injector> Injector;
            public QueryConstraint<Model> Model;
            public QueryConstraint<Source> Source;
            public QueryConstraint<Zone> Zone;
            public QueryConstraint<UserEquipment> UserEquipment;
            public QueryConstraint<WellHead> WellHead;
            public QueryConstraint<Fluid> TemplateFluid;
        }


        public new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource,
            FluidAccessor.QueryCriteria criteria,
            out global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }


        public override Fluid Materialize(IImplFluid domainObjectImpl)
        {
            if (domainObjectImpl.IsGood)
                throw new InvalidOperationException("4WQC/RAL+Wn5Mw==");
            else
                return new NullFluid(this, domainObjectImpl);
        }


        public new ICollection<Fluid> Query(INuDataSource dataSource, FluidAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }


        public new ICollection<Fluid> Query(INuDataSource dataSource, FluidAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }


        public new int QueryCount(INuDataSource dataSource, FluidAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }


        #region Abstract Property Overrides Getters & Setters


        /// <summary>
        /// Gets the collection of immediate subtypes
        /// </summary>
        protected override IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new[]
                {
                    typeof(BlackOilFluid),
                    typeof(CompositionalFluid),
                    typeof(FileBasedFluid),
                    typeof(SteamFluid)
                };
            }
        }


        #endregion
    }
}
