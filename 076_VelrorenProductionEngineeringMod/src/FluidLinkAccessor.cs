/*
 * Gives typed access to FluidLink domain objects held by an IDomainObjectHost, on top of the
 * generic Accessor base. The query, count and query-building calls take a
 * FluidLinkAccessor.QueryCriteria, whose fields constrain FluidLink properties, and hand it
 * unchanged to the matching base method. Materialize wraps an implementation in the private
 * NullFluidLink only when its IsGood is false. The static Prime methods get the host through
 * NuSystem, look up this accessor and prime related fluids, inflow models or completion models for
 * a batch of links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for FluidLink")]
    public partial class FluidLinkAccessor : Accessor<FluidLink, IImplFluidLink>
    {


        /// <summary>
        /// Private, so instances come only from CreateAccessor; the host goes straight to the base
        /// accessor.
        /// </summary>
        private FluidLinkAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get 
            {
                // A new array is built on every read, so no caller can change a shared list.
                // Perforation is the only immediate subtype listed.
                Type[] subtypes = new Type[] { 
                    typeof(Perforation)
                    };
                return subtypes;
            }
        }

        internal static FluidLinkAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new FluidLinkAccessor(host);
        }

        public static FluidLinkAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base returns the accessor registered for this host. The cast throws
            // InvalidCastException if that accessor is non-null and of another type.
            return (FluidLinkAccessor)Accessor<FluidLink, IImplFluidLink>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Hides the base overload with one that takes the FluidLink criteria. The upcast only
        /// picks the base signature, so the query and its parameter bindings come straight from the
        /// base.
        /// </summary>
        new public ISelectQuery GetQuery(INuDataSource dataSource, FluidLinkAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        public override FluidLink Materialize(IImplFluidLink domainObjectImpl)
        {
            // An implementation whose IsGood is true is rejected here. Only one that is not good
            // reaches the NullFluidLink wrapper below.
            if (domainObjectImpl.IsGood)
            {
                throw new InvalidOperationException(@"");
            }

            return new NullFluidLink(this, domainObjectImpl);
        }

        new public ICollection<FluidLink> Query(INuDataSource dataSource, FluidLinkAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// Same as the overload above, but propertyNames is passed on to the base to limit which
        /// properties are loaded.
        /// </summary>
        new public ICollection<FluidLink> Query(INuDataSource dataSource, FluidLinkAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }

        /// <summary>
        /// Counts matches with the same criteria handling that Query uses.
        /// </summary>
        new public int QueryCount(INuDataSource dataSource, FluidLinkAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains the FluidLink property of the same name. Constraints inherited
            /// from the Equipment criteria can be set alongside these.
            /// </summary>
            public QueryConstraint<double> ReservoirPressure;
            public QueryConstraint<double> ReservoirTemperature;
            public QueryConstraint<CompletionTestType> CompletionTestType;
            public QueryConstraint<bool> UseTestData;
            public QueryConstraint<bool> UseConingData;
            public QueryConstraint<double> ConedGasSG;
            public QueryConstraint<GasOilRatioType> UseGasRatio;
            public QueryConstraint<GasWaterRatioType> UseWaterRatio;
            public QueryConstraint<double> GOR;
            public QueryConstraint<double> OGR;
            public QueryConstraint<double> GLR;
            public QueryConstraint<double> LGR;
            public QueryConstraint<double> GWR;
            public QueryConstraint<double> WGR;
            public QueryConstraint<double> WaterCut;
            public QueryConstraint<bool> UseFluidOverrides;
            public QueryConstraint<bool> OverridesInitialized;
            public QueryConstraint<CompletionModel> CompModel;
            public QueryConstraint<GravelPack> Gravel;
            public QueryConstraint<BlackOilFluid> AssociatedBlackOilFluid;
            public QueryConstraint<CompositionalFluid> AssociatedCompositionalFluid;
            public QueryConstraint<MFLFluid> AssociatedMFLFluid;
            public QueryConstraint<CompletionModel> InflowModels;
            public QueryConstraint<CompletionTestPoint> TestData;
            public QueryConstraint<CompletionConingPoint> ConingData;
            public QueryConstraint<Fluid> Fluids;
        }

        /// <summary>
        /// A minimal concrete FluidLink with no members of its own, built by Materialize for
        /// implementations that are not good.
        /// </summary>
        private class NullFluidLink : FluidLink
        {   
            [ExcludeFromCodeCoverage]
            public NullFluidLink(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl)
            {
            }
        }
        #region Property chain optimization
        /// <summary>
        /// Method uses to prime a collection of domain-objects based on the 
        /// list of property-names given.  If property-names is null, or 
        /// empty a default set of path-objects will be primed.
        /// </summary>
        /// <param name="objects">Collection of objects to prime</param>
        /// <returns>The primed fluids.</returns>
        public static System.Collections.Generic.IEnumerable<Fluid> PrimeFluids(System.Collections.Generic.IEnumerable<FluidLink> objects, params string[] propertyNames)
        {
            // Copied once so that both relationship primes work on the same snapshot and the
            // source sequence is enumerated only once.
            var list = objects.ToList();
            var associated = GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(list, AssociatedFluidProperty, propertyNames).Cast<Fluid>();
            var attached = GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(list, AttachedFluidProperty, propertyNames).Cast<Fluid>();
            // Associated fluids come first, then attached ones. Concat keeps duplicates, so a
            // fluid reached through both relationships appears twice.
            return associated.Concat(attached);
        }

        /// <summary>
        /// Method uses to prime a collection of domain-objects based on the 
        /// list of property-names given.  If property-names is null, or 
        /// empty a default set of path-objects will be primed.
        /// </summary>
        /// <param name="objects">Collection of objects to prime</param>
        /// <returns>The primed inflow models.</returns>
        public static System.Collections.Generic.IEnumerable<CompletionModel> PrimeInflowModels(System.Collections.Generic.IEnumerable<FluidLink> objects, params string[] propertyNames)
        {
            // Unlike PrimeFluids, the input sequence is passed through without first being copied
            // to a list.
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, InflowModelsProperty, propertyNames).Cast<CompletionModel>();
        }

        /// <summary>
        /// Method uses to prime the completion models of a collection of 
        /// domain-objects with the default set of properties.
        /// </summary>
        /// <param name="objects">Collection of objects to prime</param>
        /// <returns>The non-null completion models of the given objects.</returns>
        public static System.Collections.Generic.IEnumerable<CompletionModel> PrimeCompModel(System.Collections.Generic.IEnumerable<FluidLink> objects, params string[] propertyNames)
        {
            // Links with no completion model are dropped. For example, with three links where one
            // has a null CompModel, two models are primed and returned.
            var list = objects.Select(x => x.CompModel).Where(x => x != null).ToList();
            // Null is passed as the property list, so the default set is primed whatever
            // propertyNames holds. The returned handle is disposed when the block exits, before
            // the caller receives the list.
            using (var disp = FacadeAccessor.PrimeProperties<CompletionModel>(list, null))
            {
            return list;
            }
        }
        #endregion
    }
}
