/*
 * Typed facade over the generic Accessor base for fluids, adding static lookups of single
 * fluid-table attributes by fixed column name and a criteria class with fluid-specific
 * constraints. Construction is private and reached through CreateFacadeAccessor, GetFacadeAccessor
 * casts the accessor the base returns for a host, and GetQuery, Query and QueryCount forward the
 * typed criteria unchanged to the base. Unlike the other two accessors in this set it declares no
 * event wrappers. It also lists four immediate subtypes and keeps a private Fluid subclass,
 * NullFluid, that only this accessor can construct.
 */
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


        /// <summary>
        /// Private subclass of Fluid that adds nothing but a constructor; because it is private,
        /// only FluidAccessor can create or name it.
        /// </summary>
        private class NullFluid : Fluid
        {
            /// <summary>
            /// Takes the untyped IDomainObjectImpl rather than IImplFluid, so whatever
            /// implementation object it gets is passed straight to the Fluid base constructor
            /// together with the accessor.
            /// </summary>
            [ExcludeFromCodeCoverage]
            public NullFluid(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
        }


        #endregion


        /// <summary>
        /// Private; instances are built only through CreateFacadeAccessor.
        /// </summary>
        private FluidAccessor(IDomainObjectHost host) : base(host) { }

        // The attributes of the fluid table that a fluid link query orders by; a fluid link
        // stores these values in columns of the same names (FluidLinkSeabedImpl).
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetReservoirPressureAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("RESERVOIR_PRESSURE");
        /// <summary>
        /// Each of these helpers asks the given entity definition for one attribute by a fixed
        /// column name and returns the result as is; nothing here checks that the entity actually
        /// defines that attribute.
        /// </summary>
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetReservoirTemperatureAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("RESERVOIR_TEMPERATURE");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetUseTestDataAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("USE_TEST_DATA");
        /// <summary>
        /// The column name looked up here is USE_CONING, not a name spelled like the method, so
        /// changing either the method or the table must keep this literal in step.
        /// </summary>
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetUseConingDataAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("USE_CONING");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetConedGasSGAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("CONED_GAS_SG");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetGORAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("GOR");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetOGRAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("OGR");
        /// <summary>
        /// GLR, LGR, GWR and WGR below are looked up the same way, each by its exact upper-case
        /// column string.
        /// </summary>
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetGLRAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("GLR");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetLGRAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("LGR");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetGWRAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("GWR");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetWGRAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("WGR");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetWaterCutAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("WATER_CUT");
        /// <summary>
        /// The last two helpers look up the USE_FLUID_OVERRIDES and OVERRIDES_INITIALIZED columns,
        /// following the same fixed-name pattern as the ones above.
        /// </summary>
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetUseFluidOverridesAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("USE_FLUID_OVERRIDES");
        internal static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition GetOverridesInitializedAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity) => entity.GetAttribute("OVERRIDES_INITIALIZED");


        internal static FluidAccessor CreateFacadeAccessor(IDomainObjectHost host)
        {
            // Builds a new accessor on every call; it does no caching itself.
            return new FluidAccessor(host);
        }


        public new static FluidAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // Casts whatever the base returns for this host to FluidAccessor; a null result stays
            // null and an accessor of another class throws InvalidCastException.
            return (FluidAccessor)Accessor<Fluid, IImplFluid>.GetFacadeAccessor(host);
        }


        /// <summary>
        /// Query Criteria class for Fluid
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Extends the named-item criteria with fluid-specific constraints; Comment constrains
            /// a string and the three fields below constrain boolean flags.
            /// </summary>
            public QueryConstraint<string> Comment;
            public QueryConstraint<bool> IsTemplate;
            public QueryConstraint<bool> IsBuiltinTemplate;
            public QueryConstraint<bool> HasOverride;
            /// <summary>
            /// The remaining fields each constrain the fluid by one related domain type, with
            /// TemplateFluid constraining it by another Fluid.
            /// </summary>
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
            // Hides the base GetQuery so only FluidAccessor.QueryCriteria is accepted here;
            // parameterBindings is whatever the base call assigns.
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
            // The two-argument form passes no property-name list; the three-argument overload
            // below forwards one unchanged.
            return base.Query(dataSource, criteria);
        }


        public new ICollection<Fluid> Query(INuDataSource dataSource, FluidAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            // propertyNames reaches the base untouched, so its handling lives entirely in the base
            // query.
            return base.Query(dataSource, criteria, propertyNames);
        }


        public new int QueryCount(INuDataSource dataSource, FluidAccessor.QueryCriteria criteria)
        {
            // Forwards the same typed criteria to the base count.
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
                // A new four-element array is built on every read, so callers never share one
                // instance; as an array it is fixed-size and Add or Remove throw
                // NotSupportedException. A fluid subtype left out of this list is not reported
                // here.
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
