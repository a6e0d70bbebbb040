/*
 * Connects the MFLFluid domain type to the Seabed data store. The accessor creates, finds, deletes
 * and vetoes the removal of IImplMFLFluid implementations, and its nested QueryProcessor turns
 * query criteria into conditions, parameter bindings and orderings over the ms_EntityName entity
 * under the table alias "Base_1". Instances come only from Create, whose private constructor hooks
 * HandleImplRemoving so the facade's accessor can cancel a removal. GetPartAndAttributeForProperty
 * translates domain property names into store attribute names and passes unknown names to the
 * base. Each query helper reserves a parameter index equal to the current binding count and then
 * appends exactly one value, which keeps conditions and bindings aligned across helpers and the
 * base processor.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

using DomainObjectServices = Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Description("<b>MFLFluidSeabedImplAccessor</b> is the implementation accessor for IImplMFLFluid mapped to the Seabed data store.")]
    public partial class MFLFluidSeabedImplAccessor : ImplAccessor<IImplMFLFluid>
        , IAbstractEntityImplAccessor<IImplFileBasedFluid>
        , IAbstractEntityImplAccessor<IImplFluid>
        , IAbstractEntityImplAccessor<IImplNamedItem>
        , IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region private and internal methods

        /// <summary>
        /// Handles the ImplRemoving event raised for an implementation about to be removed. It
        /// resolves the implementation's MFLFluid facade and that facade's accessor, and cancels
        /// the removal when the accessor's OnFacadeDeleting refuses it. When no facade is found,
        /// the event is left uncancelled and the removal goes ahead.
        /// </summary>
        private void HandleImplRemoving(object sender
            , ImplDeletingEventArgs<IImplMFLFluid> e) 
        {
            // The facade and its accessor are both looked up from the same e.Impl, so the veto is
            // asked of the accessor that owns this particular facade.
            var facade = Host.Admin.ToFacade<MFLFluid>(e.Impl);
            // The cast requires the host to return an Accessor<MFLFluid, IImplMFLFluid> for this
            // implementation; any other accessor type throws InvalidCastException here, before the
            // null check on the facade.
            var accessor = (Accessor<MFLFluid, IImplMFLFluid>)Host.Admin.GetFacadeAccessor(e.Impl);
            // The facade null test comes first, so OnFacadeDeleting runs only when a facade
            // exists. It returns false to veto the deletion.
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                // Marks the event as cancelled so the base removal logic can see the veto; the
                // handler does nothing else to stop the deletion.
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Gives internal callers access to the base OnImplRemoving. That call raises ImplRemoving
        /// and so runs HandleImplRemoving, and this method passes back whatever result the base
        /// reports.
        /// </summary>
        internal bool RaiseImplRemoving(IImplMFLFluid impl)
        {
            return OnImplRemoving(impl);
        }

        #endregion private and internal methods

        #region private data members

        /// <summary>
        /// Private so that Create is the only way to construct the accessor. The data source, host
        /// and association service go straight to the ImplAccessor base, which exposes them as
        /// DataSource, Host and the caches used below.
        /// </summary>
        private MFLFluidSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribed in the constructor so every instance can veto removals from the moment it
            // exists. Any ImplRemoving raised later, including through RaiseImplRemoving, reaches
            // HandleImplRemoving.
            ImplRemoving += HandleImplRemoving;
        }

        /// <summary>
        /// One StringDataModelType built from ms_EntityName and shared by all instances through the
        /// DataModelType override below.
        /// </summary>
        private static readonly StringDataModelType ms_DataModelType = new StringDataModelType(ms_EntityName);
        protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }

        #endregion private data members



        #region static methods

        /// <summary>
        /// Factory that stands in for the private constructor; it builds a new, independent
        /// accessor on every call and keeps no registry of instances.
        /// </summary>
        internal static MFLFluidSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new MFLFluidSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion

        #region IAbstractEntityImplAccessor implementation

        /// <summary>
        /// Each explicit GetImpl below forwards to the typed GetImpl. The IImplMFLFluid result
        /// converts implicitly to IImplModelItem, IImplNamedItem, IImplFluid and
        /// IImplFileBasedFluid, so one lookup serves all four abstract-entity views.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        IImplFileBasedFluid IAbstractEntityImplAccessor<IImplFileBasedFluid>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Maps a domain property name to the store attribute that holds it. The comparison is
        /// ordinal and case-sensitive, and the first matching branch wins. Every branch here sets
        /// partName to null, gives a single-element attribute list and returns true. For example,
        /// "DisplayName" yields partName null and attributeNames ["name"]. Names not listed here
        /// are resolved by the base implementation.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // The store attribute names are fixed strings, and several differ from their property
            // names. When a property is renamed, only the left-hand string of its branch must
            // change.
            if ("DefaultWaterDensity" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "water_density" };
                return true;
            }

            if ("EmulsionConstantDissipation" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "emulsion_constantdissipation" };
                return true;
            }

            if ("EmulsionData" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "emulsion_data" };
                return true;
            }

            if ("EmulsionMethodFirstIndex" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "emulsion_methodfirstindex" };
                return true;
            }

            if ("EmulsionMethodSecondIndex" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "emulsion_methodsecondindex" };
                return true;
            }

            // The attribute name here does not follow the property name, so searching the store
            // schema for the property name will not find it.
            if ("IncreaseFrictionFactorOnVSL" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "incr_factors_on_visc_success" };
                return true;
            }

            // The three Richardson properties map one-to-one onto attributes of the same
            // lower-cased name, and the query helpers below use the same names "richardsonkoiw"
            // and "richardsonkwio".
            if ("Richardsonkod" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "richardsonkod" };
                return true;
            }

            if ("Richardsonkoiw" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "richardsonkoiw" };
                return true;
            }

            if ("Richardsonkwio" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "richardsonkwio" };
                return true;
            }

            // The same attribute, "brauner_ullman_for_cutoff", is used by
            // GetUseBraunerUllmanEquation and by the ordering in MakeQueryFromCriteria. The three
            // places must change together.
            if ("UseBraunerUllmanEquation" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "brauner_ullman_for_cutoff" };
                return true;
            }

            // The same attribute, "manual_cut_off", is filtered and ordered on in the
            // QueryProcessor, so a rename here must also be made there.
            if ("UserWatercutCutOff" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "manual_cut_off" };
                return true;
            }

            // VandUserk1 and VandUserk2 map to the linear and quadratic coefficient attributes
            // that GetVandUserk1 and GetVandUserk2 query.
            if ("VandUserk1" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "visc_linear_coeff" };
                return true;
            }

            if ("VandUserk2" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "visc_quadratic_coeff" };
                return true;
            }

            // "viscosity_calculation_method" is also the attribute GetLiquidViscosityCalc filters
            // on, and its values are stored as strings produced by
            // MFLFluidSeabedImpl.ConvertToString.
            if ("LiquidViscosityCalc" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "viscosity_calculation_method" };
                return true;
            }

            // Description, DisplayName, DomainId, DurableId, EditingMode, Id and OwnershipCode are
            // handled here as well, even though the names suggest inherited properties. Because
            // this override runs first, these mappings take precedence over whatever the base
            // would return.
            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "description" };
                return true;
            }

            if ("DisplayName" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "name" };
                return true;
            }

            if ("DomainId" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "domain_id" };
                return true;
            }

            // DurableId and Id both resolve to the single attribute "id", which is also the only
            // primary-key operand returned by GetPrimaryKeyAttributes.
            if ("DurableId" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "id" };
                return true;
            }

            if ("EditingMode" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "sys_editing_mode" };
                return true;
            }

            if ("Id" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "id" };
                return true;
            }

            if ("OwnershipCode" == propertyName)
            {
                partName = null;
                attributeNames = new[]{ "sys_ownership_code" };
                return true;
            }


            // Unmatched names fall through to the base, which fills both out parameters and
            // decides the return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Supplies the extra conditions and parameters needed to join a named part. It looks up
        /// the entity and its "Base_1" table reference, but no part name has a case in the switch.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory
            , GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings
            , IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition contributingEntity;
            ISimpleTableReference contributingEntity_TableReference;


            contributingEntity = metaModel.GetEntity("MFLFuid_0000");
            contributingEntity_TableReference = getSimpleTableReference("Base_1", contributingEntity);

            switch (partName)
            {
            }

            // The result is an empty array for every partName, so this accessor adds no
            // part-specific conditions, joins or attributes to the lists it receives.
            return new string[] { };
        }

        /// <summary>
        /// The explicit HasImpl forwards let a caller holding any of the four abstract-entity
        /// accessor interfaces ask whether an MFLFluid implementation exists for a DurableId; all
        /// of them give the typed HasImpl answer.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplFileBasedFluid>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        bool IAbstractEntityImplAccessor<IImplFluid>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        /// <summary>
        /// The explicit MakeNewImpl forwards go to the protected root-part overload, so
        /// registration and facade creation happen the same way whichever interface is used.
        /// </summary>
        IImplFileBasedFluid IAbstractEntityImplAccessor<IImplFileBasedFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Wraps an existing root dictionary part in a new MFLFluidSeabedImpl bound to this
        /// accessor's cache and data source. It then registers the new implementation in ImplCache
        /// and builds its facade before returning. The IDictionaryObjectEx argument is cast to
        /// IDictionaryObject, so a root part that does not implement that interface throws
        /// InvalidCastException.
        /// </summary>
        protected override IImplMFLFluid MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplMFLFluid impl = new MFLFluidSeabedImpl(Cache, this,
                DataSource, (IDictionaryObject)rootPart);
            // Registration comes before the facade is built, so the implementation is already in
            // ImplCache when Host.Admin.ToFacade sees it.
            ImplCache.Register(impl);
            Host.Admin.ToFacade<MFLFluid>(impl);// dangling impl - build the facade so that it shares the impl's hosting index.
            return impl;
        }

        /// <summary>
        /// Builds an implementation from initial value pairs. Unlike the root-part overload, this
        /// path neither registers the result in ImplCache nor builds a facade here.
        /// </summary>
        protected override IImplMFLFluid MakeNewImpl(object[] initValuePairs)
        {
            return new MFLFluidSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model; processors are not
        /// cached by this accessor.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes in three short-circuited stages. An implementation that is not IsGood returns
        /// false untouched. If the store-side Delete returns false, the base DeleteImpl is never
        /// reached. Only when both succeed does the base removal run, and its result is returned.
        /// </summary>
        public override bool DeleteImpl(IImplMFLFluid impl)
        {
            // The cast assumes the implementation was made by this accessor; any other
            // IImplMFLFluid type throws InvalidCastException after IsGood has passed.
            return impl.IsGood && ((MFLFluidSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion IAbstractEntityImplAccessor implementation

        #region QueryProcessor

        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : FileBasedFluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// All query state, including Model and the table references, lives in the
            /// FileBasedFluidSeabedImplAccessor.QueryProcessor base built from metaModel.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel) { }

            /// <summary>
            /// Queries are rooted at the ms_EntityName entity, the same name used for DataModelType
            /// and for every "Base_1" table lookup in this class.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return ms_EntityName; }
            }

            /// <summary>
            /// A single-element list, so MFLFluid is the only concrete subtype this processor
            /// reports. The same array instance is returned on every call.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new[] { ms_EntityName };
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            #region per-attribute query modification methods
            /// <summary>
            /// Builds the condition for the LiquidViscosityCalc criterion against
            /// "viscosity_calculation_method". IS_NULL and IS_NOT_NULL become a unary predicate
            /// with no parameter. BETWEEN and NOT_BETWEEN return null, which AddIfNonNull in
            /// MakeQueryFromCriteria skips, so that criterion has no effect. Every other operator
            /// becomes a binary predicate with one NVARCHAR parameter, whose value is the enum
            /// converted to its stored string form.
            /// </summary>
            protected IConditional GetLiquidViscosityCalc(MFLFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // Entity and table reference are looked up on every call rather than cached, so
                // they always reflect the current Model and the "Base_1" reference held by the
                // base.
                IEntityDefinition entity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference table = GetSimpleTableReference("Base_1", entity);

                // Unary null checks need no bound value, so this branch leaves parameterBindings
                // unchanged.
                if (criteria.LiquidViscosityCalc.Operator == PredicateOperator.IS_NULL
                    || criteria.LiquidViscosityCalc.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("viscosity_calculation_method")
                        , table), criteria.LiquidViscosityCalc.Operator);
                    return conditional;
                }
                else if (criteria.LiquidViscosityCalc.Operator != PredicateOperator.BETWEEN
                    && criteria.LiquidViscosityCalc.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand's index is the binding count before the value is
                    // added, and the value is appended just below. For example, with two bindings
                    // already present the operand gets index 2 and the viscosity value becomes
                    // binding 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("viscosity_calculation_method")
                            , table), criteria.LiquidViscosityCalc.Operator
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Value_ContributingEntity_LiquidViscosityCalc"));
                    // A non-null set list means a multi-value comparison such as IN, and then one
                    // array value is bound. Otherwise the single constraint value is bound. Either
                    // way exactly one binding is appended.
                    if (criteria.LiquidViscosityCalc.SetConstraintValues != null)
                    {
                        var values = new string[criteria.LiquidViscosityCalc.SetConstraintValues.Count];
                        // The set list must actually be a List<EmulsionViscosityMethod>; another
                        // IList implementation throws InvalidCastException. Each element is
                        // converted in order, so a set of three methods produces a string array of
                        // length three.
                        var v = (List<EmulsionViscosityMethod>)criteria.LiquidViscosityCalc.SetConstraintValues;
                        for (int i = 0; i < criteria.LiquidViscosityCalc.SetConstraintValues.Count; ++i)
                        {
                            values[i] = MFLFluidSeabedImpl.ConvertToString(v[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // The singleton value goes through the same ConvertToString as set
                        // elements, so single and multi-value filters compare against the same
                        // stored text.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(MFLFluidSeabedImpl.ConvertToString(criteria.LiquidViscosityCalc.SingletonConstraintValue))));
                    }
                    return conditional;
                }

                // the enumerate check case between / notbetween, which is not supported
                return conditional;
            }


            /// <summary>
            /// Same operator handling as GetLiquidViscosityCalc, applied to "richardsonkoiw" with a
            /// DOUBLE parameter and no value conversion. BETWEEN and NOT_BETWEEN yield null, so the
            /// criterion is dropped.
            /// </summary>
            protected IConditional GetRichardsonkoiw(MFLFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                IEntityDefinition entity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference table = GetSimpleTableReference("Base_1", entity);

                if (criteria.Richardsonkoiw.Operator == PredicateOperator.IS_NULL
                    || criteria.Richardsonkoiw.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("richardsonkoiw")
                        , table), criteria.Richardsonkoiw.Operator);
                    return conditional;
                }
                else if (criteria.Richardsonkoiw.Operator != PredicateOperator.BETWEEN
                    && criteria.Richardsonkoiw.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("richardsonkoiw")
                            , table), criteria.Richardsonkoiw.Operator
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Value_ContributingEntity_Richardsonkoiw"));
                    // Set values are cast straight to double[]; a set list of any other concrete
                    // type throws InvalidCastException here.
                    if (criteria.Richardsonkoiw.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[]) criteria.Richardsonkoiw.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton is bound as it is, with no conversion, because the DOUBLE
                        // parameter takes the numeric value directly.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.Richardsonkoiw.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                // the enumerate check case between / notbetween, which is not supported
                return conditional;
            }


            /// <summary>
            /// Mirrors GetRichardsonkoiw for "richardsonkwio": a DOUBLE parameter, a double[] cast
            /// for sets, and null for BETWEEN or NOT_BETWEEN.
            /// </summary>
            protected IConditional GetRichardsonkwio(MFLFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                IEntityDefinition entity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference table = GetSimpleTableReference("Base_1", entity);

                if (criteria.Richardsonkwio.Operator == PredicateOperator.IS_NULL
                    || criteria.Richardsonkwio.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("richardsonkwio")
                        , table), criteria.Richardsonkwio.Operator);
                    return conditional;
                }
                else if (criteria.Richardsonkwio.Operator != PredicateOperator.BETWEEN
                    && criteria.Richardsonkwio.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("richardsonkwio")
                            , table), criteria.Richardsonkwio.Operator
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Value_ContributingEntity_Richardsonkwio"));
                    if (criteria.Richardsonkwio.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.Richardsonkwio.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.Richardsonkwio.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                // the enumerate check case between / notbetween, which is not supported
                return conditional;
            }


            /// <summary>
            /// Filters "brauner_ullman_for_cutoff", which is stored as an integer, so the boolean
            /// criterion is bound as an INTEGER parameter. Each bool is converted through
            /// NamedItemSeabedImpl.ConvertToInt32Internal, for both set and singleton values.
            /// </summary>
            protected IConditional GetUseBraunerUllmanEquation(MFLFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                IEntityDefinition entity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference table = GetSimpleTableReference("Base_1", entity);

                if (criteria.UseBraunerUllmanEquation.Operator == PredicateOperator.IS_NULL
                    || criteria.UseBraunerUllmanEquation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("brauner_ullman_for_cutoff")
                        , table), criteria.UseBraunerUllmanEquation.Operator);
                    return conditional;
                }
                else if (criteria.UseBraunerUllmanEquation.Operator != PredicateOperator.BETWEEN
                    && criteria.UseBraunerUllmanEquation.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("brauner_ullman_for_cutoff")
                            , table), criteria.UseBraunerUllmanEquation.Operator
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value_ContributingEntity_UseBraunerUllmanEquation"));
                    if (criteria.UseBraunerUllmanEquation.SetConstraintValues != null)
                    {
                        // The result array is sized from the set count, and the set list itself
                        // must be a List<bool> for the cast below to succeed.
                        var values = new Int32[criteria.UseBraunerUllmanEquation.SetConstraintValues.Count];
                        var v = (List<bool>)criteria.UseBraunerUllmanEquation.SetConstraintValues;
                        for (int i = 0; i < criteria.UseBraunerUllmanEquation.SetConstraintValues.Count; ++i)
                        {
                            values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(v[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // The singleton goes through the same Int32 conversion as the set
                        // elements, so both forms compare against identical stored integers.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseBraunerUllmanEquation.SingletonConstraintValue))));
                    }
                    return conditional;
                }

                // the enumerate check case between / notbetween, which is not supported
                return conditional;
            }


            /// <summary>
            /// Builds the filter on "manual_cut_off" with a DOUBLE parameter, handling operators
            /// exactly as GetRichardsonkoiw does.
            /// </summary>
            protected IConditional GetUserWatercutCutOff(MFLFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                IEntityDefinition entity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference table = GetSimpleTableReference("Base_1", entity);

                if (criteria.UserWatercutCutOff.Operator == PredicateOperator.IS_NULL
                    || criteria.UserWatercutCutOff.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("manual_cut_off")
                        , table), criteria.UserWatercutCutOff.Operator);
                    return conditional;
                }
                else if (criteria.UserWatercutCutOff.Operator != PredicateOperator.BETWEEN
                    && criteria.UserWatercutCutOff.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("manual_cut_off")
                            , table), criteria.UserWatercutCutOff.Operator
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Value_ContributingEntity_UserWatercutCutOff"));
                    if (criteria.UserWatercutCutOff.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.UserWatercutCutOff.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.UserWatercutCutOff.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                // the enumerate check case between / notbetween, which is not supported
                return conditional;
            }


            /// <summary>
            /// Builds the filter on "visc_linear_coeff" with a DOUBLE parameter. Null checks are
            /// unary, BETWEEN and NOT_BETWEEN yield null, and every other operator binds one value
            /// or one double[].
            /// </summary>
            protected IConditional GetVandUserk1(MFLFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                IEntityDefinition entity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference table = GetSimpleTableReference("Base_1", entity);

                if (criteria.VandUserk1.Operator == PredicateOperator.IS_NULL
                    || criteria.VandUserk1.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("visc_linear_coeff")
                        , table), criteria.VandUserk1.Operator);
                    return conditional;
                }
                else if (criteria.VandUserk1.Operator != PredicateOperator.BETWEEN
                    && criteria.VandUserk1.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("visc_linear_coeff")
                            , table), criteria.VandUserk1.Operator
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Value_ContributingEntity_VandUserk1"));
                    if (criteria.VandUserk1.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.VandUserk1.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.VandUserk1.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                // the enumerate check case between / notbetween, which is not supported
                return conditional;
            }


            /// <summary>
            /// Builds the filter on "visc_quadratic_coeff", the companion of GetVandUserk1, with
            /// the same DOUBLE binding rules.
            /// </summary>
            protected IConditional GetVandUserk2(MFLFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                IEntityDefinition entity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference table = GetSimpleTableReference("Base_1", entity);

                if (criteria.VandUserk2.Operator == PredicateOperator.IS_NULL
                    || criteria.VandUserk2.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("visc_quadratic_coeff")
                        , table), criteria.VandUserk2.Operator);
                    return conditional;
                }
                else if (criteria.VandUserk2.Operator != PredicateOperator.BETWEEN
                    && criteria.VandUserk2.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("visc_quadratic_coeff")
                            , table), criteria.VandUserk2.Operator
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Value_ContributingEntity_VandUserk2"));
                    if (criteria.VandUserk2.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.VandUserk2.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.VandUserk2.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                // the enumerate check case between / notbetween, which is not supported
                return conditional;
            }


            /// <summary>
            /// Builds the condition for the EmulsionData reference. The store holds it in
            /// "emulsion_data" as the integer "emulsion_coll_key" of the referenced emulsion
            /// collection. Only IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN are
            /// handled. Every other operator, and a criterion with no operator, reaches the final
            /// return null, which makes MakeQueryFromCriteria return false.
            /// </summary>
            protected IConditional GetEmulsionData(MFLFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference table = GetSimpleTableReference("Base_1", entity);
                IModel model = Model;

                // Unlike the scalar helpers, the attribute here comes from the entity definition
                // rather than from table.QueryEntity, though the "Base_1" table reference is still
                // used as the operand's table.
                if (criteria.EmulsionData.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("emulsion_data"), table)
                        , PredicateOperator.IS_NULL);

                    return conditional;
                }

                if (criteria.EmulsionData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("emulsion_data"), table)
                        , PredicateOperator.IS_NOT_NULL);

                    return conditional;
                }

                // Equality compares the stored key against one bound integer, so the criterion's
                // singleton value is what gets bound.
                if (criteria.EmulsionData.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("emulsion_data"), table),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value_ContributingEntity_EmulsionData")
                    );
                    // The domain object is turned into its EmulsionCollectionSeabedImpl, and the
                    // key is read from its root part. The referenced object must therefore resolve
                    // to that implementation type, and its root part must carry an
                    // "emulsion_coll_key" integer.
                    int value = ((EmulsionCollectionSeabedImpl)ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue)).GetRootPart().GetInt("emulsion_coll_key");
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value)));
                    return conditional;
                }
                if (criteria.EmulsionData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("emulsion_data"), table),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value_ContributingEntity_EmulsionData")
                    );
                    int value = ((EmulsionCollectionSeabedImpl)ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue)).GetRootPart().GetInt("emulsion_coll_key");
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value)));
                    return conditional;
                }

                // IN binds either an int array built from the set values or, when no set is given,
                // a single key. The parameter index is reserved before the value is added, as in
                // the scalar helpers.
                if (criteria.EmulsionData.Operator == PredicateOperator.IN)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("emulsion_data"), table),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value_ContributingEntity_EmulsionData")
                    );

                    if (criteria.EmulsionData.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.EmulsionData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.EmulsionData.SetConstraintValues.Count; ++i)
                        {
                            // Keys are resolved element by element in set order, so a set of three
                            // collections binds an int array of three keys in the same order.
                            values[i] = ((EmulsionCollectionSeabedImpl)ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SetConstraintValues[i])).GetRootPart().GetInt("emulsion_coll_key");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        int value = ((EmulsionCollectionSeabedImpl)ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue)).GetRootPart().GetInt("emulsion_coll_key");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value)));
                    }
                    return conditional;
                }
                // NOT_IN follows the same set-or-singleton binding as IN; only the predicate
                // operator differs.
                if (criteria.EmulsionData.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("emulsion_data"), table),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value_ContributingEntity_EmulsionData")
                    );
                    if (criteria.EmulsionData.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.EmulsionData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.EmulsionData.SetConstraintValues.Count; ++i)
                        {
                            values[i] = ((EmulsionCollectionSeabedImpl)ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SetConstraintValues[i])).GetRootPart().GetInt("emulsion_coll_key");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        int value = ((EmulsionCollectionSeabedImpl)ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue)).GetRootPart().GetInt("emulsion_coll_key");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value)));
                    }
                    return conditional;
                }

                // the enumerate check case between / notbetween, which is not supported
                return null;
            }
            #endregion per-attribute query modification methods

            /// <summary>
            /// Returns a single operand, the "id" attribute of the "Base_1" table, to identify rows
            /// of this entity; this is the same attribute that DurableId and Id map to.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entity = Model.GetEntity(ms_EntityName);
                return new IOperand[] {
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("id"), GetSimpleTableReference("Base_1", entity))
                };
            }

            /// <summary>
            /// Adds this type's own criteria to the shared condition and binding lists, then hands
            /// over to the base for inherited criteria and returns the base's result. The
            /// properties are processed in a fixed order, and each helper appends its binding as it
            /// goes, so that order sets the parameter positions.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The cast requires the caller to pass MFLFluidAccessor.QueryCriteria; any other
                // criteria type throws InvalidCastException.
                MFLFluidAccessor.QueryCriteria criteria = (MFLFluidAccessor.QueryCriteria)xcriteria;

                bool boolAssuranceMatching = true;
                // A null criterion is skipped entirely. A criterion with no operator adds no
                // condition, but for most properties its ordering is still applied.
                if (criteria.LiquidViscosityCalc != null)
                {
                    if (criteria.LiquidViscosityCalc.Operator != null)
                        AddIfNonNull(conditions, GetLiquidViscosityCalc(criteria, parameterBindings));
                    // Ordering on LiquidViscosityCalc is not built; any Ordering other than None
                    // throws NotImplementedException, after the filter condition has already been
                    // added.
                    if (criteria.LiquidViscosityCalc.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // For the scalar properties from here on, the filter and the ordering are
                // independent: the ordering is passed to AddOrderingIfNotNone with the criterion's
                // OrderRank even when no operator is set.
                if (criteria.UseBraunerUllmanEquation != null)
                {
                    if (criteria.UseBraunerUllmanEquation.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseBraunerUllmanEquation(criteria, parameterBindings));
                    }
                    // The "Base_1" reference fetched here is the same alias the filter helpers
                    // use, so orderings and conditions address the same table.
                    ISimpleTableReference tableReference = GetSimpleTableReference("Base_1", Model.GetEntity(ms_EntityName)); ;
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("brauner_ullman_for_cutoff"), tableReference)
                        , criteria.UseBraunerUllmanEquation.Ordering,
                        criteria.UseBraunerUllmanEquation.OrderRank);
                }
                if (criteria.UserWatercutCutOff != null)
                {
                    if (criteria.UserWatercutCutOff.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUserWatercutCutOff(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference = GetSimpleTableReference("Base_1", Model.GetEntity(ms_EntityName)); ;
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("manual_cut_off"), tableReference)
                        , criteria.UserWatercutCutOff.Ordering,
                        criteria.UserWatercutCutOff.OrderRank);
                }
                if (criteria.VandUserk1 != null)
                {
                    if (criteria.VandUserk1.Operator != null)
                    {
                        AddIfNonNull(conditions, GetVandUserk1(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference = GetSimpleTableReference("Base_1", Model.GetEntity(ms_EntityName)); ;
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("visc_linear_coeff"), tableReference)
                        , criteria.VandUserk1.Ordering,
                        criteria.VandUserk1.OrderRank);
                }
                if (criteria.VandUserk2 != null)
                {
                    if (criteria.VandUserk2.Operator != null)
                    {
                        AddIfNonNull(conditions, GetVandUserk2(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference = GetSimpleTableReference("Base_1", Model.GetEntity(ms_EntityName)); ;
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("visc_quadratic_coeff"), tableReference)
                        , criteria.VandUserk2.Ordering,
                        criteria.VandUserk2.OrderRank);
                }
                if (criteria.Richardsonkoiw != null)
                {
                    if (criteria.Richardsonkoiw.Operator != null)
                    {
                        AddIfNonNull(conditions, GetRichardsonkoiw(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference = GetSimpleTableReference("Base_1", Model.GetEntity(ms_EntityName)); ;
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("richardsonkoiw"), tableReference)
                        , criteria.Richardsonkoiw.Ordering,
                        criteria.Richardsonkoiw.OrderRank);
                }
                if (criteria.Richardsonkwio != null)
                {
                    if (criteria.Richardsonkwio.Operator != null)
                    {
                        AddIfNonNull(conditions, GetRichardsonkwio(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference = GetSimpleTableReference("Base_1", Model.GetEntity(ms_EntityName)); ;
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("richardsonkwio"), tableReference)
                        , criteria.Richardsonkwio.Ordering,
                        criteria.Richardsonkwio.OrderRank);
                }
                // EmulsionData is handled differently: its helper is called even when no operator
                // is set, and a null condition aborts the whole query build.
                if (criteria.EmulsionData != null)
                {
                    IConditional conditional = GetEmulsionData(criteria, parameterBindings);
                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        // Returning false here skips the base criteria and the ordering check.
                        // Conditions and bindings added by earlier blocks stay in the lists the
                        // caller passed in.
                        return false;
                    }
                    // As with LiquidViscosityCalc, ordering by the EmulsionData reference throws
                    // NotImplementedException rather than being applied.
                    if (criteria.EmulsionData.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // The base processes the inherited criteria after this type's own, so its
                // parameter indices continue from the current binding count, and its boolean
                // result becomes this method's result.
                boolAssuranceMatching = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // After the base has run, the "Base_1" entry in TableReferences is replaced with a
                // newly created simple table reference to the same entity.
                TableReferences["Base_1"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(ms_EntityName), "Base_1");
                IEntityDefinition contributingEntity = Model.GetEntity(ms_EntityName);
                ISimpleTableReference contributingEntity_TableReference = GetSimpleTableReference("Base_1", contributingEntity);
                return boolAssuranceMatching;
            }
        }

        #endregion QueryProcessor
    }
}
