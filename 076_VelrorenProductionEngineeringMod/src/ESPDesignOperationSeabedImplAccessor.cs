/*
 * Connects the ESP design operation entity to the Seabed data store. It maps facade properties
 * onto storage attributes, creates and deletes impl objects, and turns query criteria into query
 * conditions. The accessor is built through Create and hooks its own ImplRemoving event, so the
 * facade's accessor can cancel a removal. It answers GetImpl, HasImpl and MakeNewImpl for the
 * entity's three abstract base impl types by forwarding to its own typed members. Its nested
 * QueryProcessor walks a QueryCriteria object one property at a time, adding a conditional for
 * each operator it handles and appending the matching bound values to parameterBindings in that
 * same order, before letting the single-branch-operation processor handle inherited criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ESPDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplESPDesignOperation mapped to the Seabed data store.
    /// </summary>
    [Description("<b>ESPDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplESPDesignOperation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class ESPDesignOperationSeabedImplAccessor : ImplAccessor<IImplESPDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Fields

        /// <summary>
        /// Shared by every instance and returned by DataModelType, so every accessor of this kind
        /// reports the same StringDataModelType object, built once from the type name
        /// "ESPDesignOperation".
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType("ESPDesignOperation");

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come only from Create. The three dependencies go unchanged to
        /// ImplAccessor, and the body adds the one piece of setup this class needs of its own, the
        /// removal handler.
        /// </summary>
        private ESPDesignOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here means every accessor, from the moment it exists, sends each
            // ImplRemoving event through HandleImplRemoving. Without it the facade accessor's
            // OnFacadeDeleting would never be asked, and a removal could not be cancelled from the
            // facade side.
            ImplRemoving += HandleImplRemoving;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Overrides the base property with the shared static value, so the model type is never
        /// rebuilt per call and is identical across accessors.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lets code inside the assembly fire the protected removal notification for a given impl.
        /// The bool is passed straight back from OnImplRemoving; the handler subscribed in the
        /// constructor is the place in this class that can mark that event cancelled.
        /// </summary>
        internal bool RaiseImplRemoving(IImplESPDesignOperation impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory used in place of the private constructor. Each call builds a new accessor, with
        /// its own handler subscription, over the given data source, host and association service.
        /// </summary>
        internal static ESPDesignOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ESPDesignOperationSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// The explicit GetImpl implementations for IImplModelItem, IImplOperation and
        /// IImplSingleBranchOperation all forward to the one typed GetImpl. A lookup by DurableId
        /// through any abstract base type therefore returns the same object a direct call would. No
        /// cast is needed because IImplESPDesignOperation converts implicitly to each of those
        /// types.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Same forwarding as the IImplModelItem version, reached through the IImplOperation
        /// contract.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Same forwarding again, for callers that hold the single-branch-operation contract.
        /// </summary>
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Maps a facade property name to where its value lives in storage. For each property known
        /// here, the out partName is null, attributeNames holds exactly one attribute and the
        /// method returns true. Any other name goes to the base version. The tests run one after
        /// another in a fixed chain, so the first match decides the result.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // string.Equals is called on the literal, so a null propertyName gives false rather
            // than throwing. The comparison is ordinal and case sensitive: "outletPressure" with a
            // lower-case first letter falls through to the base.
            if ("OutletPressure".Equals(propertyName))
            {
                partName = null;
                // The attribute name equals the property name for every entry except
                // PumpCatalogData. Renaming a storage attribute means editing both the literal in
                // this chain and the matching GetAttribute call in QueryProcessor.
                attributeNames = new[] { "OutletPressure" };
                return true;
            }
            else if ("DesignProductionRate".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "DesignProductionRate" };
                return true;
            }
            else if ("PumpDepth".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpDepth" };
                return true;
            }
            else if ("DesignFrequency".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "DesignFrequency" };
                return true;
            }
            else if ("HasGasSeparator".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "HasGasSeparator" };
                return true;
            }
            else if ("GasSeparatorEfficiency".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "GasSeparatorEfficiency" };
                return true;
            }
            else if ("UseStageByStageCalc".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "UseStageByStageCalc" };
                return true;
            }
            else if ("HeadFactor".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "HeadFactor" };
                return true;
            }
            else if ("FlowrateFactor".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "FlowrateFactor" };
                return true;
            }
            else if ("PowerFactor".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PowerFactor" };
                return true;
            }
            else if ("UseViscosityCorrection".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "UseViscosityCorrection" };
                return true;
            }
            else if ("ViscosityCorrectionType".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "ViscosityCorrectionType" };
                return true;
            }
            else if ("PumpReference".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpReference" };
                return true;
            }
            else if ("PumpManufacturer".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpManufacturer" };
                return true;
            }
            else if ("PumpModel".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpModel" };
                return true;
            }
            else if ("PumpDiameter".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpDiameter" };
                return true;
            }
            else if ("PumpMaxFlowRate".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpMaxFlowRate" };
                return true;
            }
            else if ("PumpMinFlowRate".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpMinFlowRate" };
                return true;
            }
            else if ("PumpBaseFrequency".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpBaseFrequency" };
                return true;
            }
            else if ("PumpOperatingFrequency".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpOperatingFrequency" };
                return true;
            }
            else if ("PumpSeries".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpSeries" };
                return true;
            }
            else if ("PumpNumberStages".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "PumpNumberStages" };
                return true;
            }
            else if ("ReplacePumps".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "ReplacePumps" };
                return true;
            }
            else if ("PumpCatalogData".Equals(propertyName))
            {
                partName = null;
                // PumpCatalogData is the one property whose storage attribute has a different
                // name. It is kept in DeviceId, the same column that GetPumpCatalogData compares
                // with catalog object ids.
                attributeNames = new[] { "DeviceId" };
                return true;
            }
            // Reached only when none of the names above matched. The base then sets both out
            // values and the return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Returns an empty array for every partName and adds nothing to parameterBindings,
        /// conditions, joins or otherAttributes. This entity therefore contributes no extra
        /// per-part query pieces beyond what QueryProcessor builds.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            var entity = metaModel.GetEntity("ESPDesignOperation");
            var tableReference = getSimpleTableReference("esp_table", entity);
            return new string[0];
        }

        /// <summary>
        /// HasImpl for the three abstract base types forwards to the typed HasImpl, so existence
        /// checks give the same answer whichever contract the caller holds.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Handler for ImplRemoving. It finds the facade that wraps the impl being removed, gets
        /// that facade's accessor and asks whether deletion may proceed. A false answer marks args
        /// cancelled. A null facade or a true answer lets removal go on untouched.
        /// </summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplESPDesignOperation> args)
        {
            // ToFacade maps the impl to its ESPDesignOperation facade. The result may be null,
            // which the test below handles by skipping the veto.
            ESPDesignOperation facade = Host.Admin.ToFacade<ESPDesignOperation>(args.Impl);
            // The cast fixes the accessor to the ESPDesignOperation and IImplESPDesignOperation
            // pair. That typed accessor is what exposes OnFacadeDeleting taking the facade.
            var accessor = (Accessor<ESPDesignOperation, IImplESPDesignOperation>)Host.Admin.GetFacadeAccessor(args.Impl);
            // Because of &&, OnFacadeDeleting runs only when a facade exists. A missing facade
            // never reaches the accessor and never cancels.
            if (facade != null && accessor.OnFacadeDeleting(facade) == false)
            {
                // Cancelling is the only change the handler makes. It never removes or restores
                // anything itself.
                args.SetCancelled();
            }
        }

        /// <summary>
        /// Builds an impl over an existing root part. The impl receives the cache, this accessor,
        /// the data source and the part. It is registered in ImplCache and passed to ToFacade
        /// before it is returned, so later lookups through the cache can find this same object.
        /// </summary>
        protected override IImplESPDesignOperation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // rootPart is cast first to the DataObject class and then to IDictionaryObject, so it
            // must be a DataObject at run time. Any other IDictionaryObjectEx throws
            // InvalidCastException here, before anything is registered.
            IImplESPDesignOperation result = new ESPDesignOperationSeabedImpl(Cache, this, DataSource, (IDictionaryObject)(DataObject)rootPart);
            // Registration happens before the facade call. Keeping that order means the impl is
            // already in ImplCache when ToFacade runs.
            ImplCache.Register(result);
            // The returned facade is discarded, so this call matters only for what ToFacade does
            // inside the host.
            Host.Admin.ToFacade<ESPDesignOperation>(result);
            return result;
        }

        /// <summary>
        /// Forwarders for the abstract base contracts call the typed MakeNewImpl. Registration and
        /// the facade call therefore happen the same way whichever contract creates the impl.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Same forwarding for the single-branch-operation contract.
        /// </summary>
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Builds an impl from initial value pairs. Unlike the root-part overload, this one neither
        /// registers the result in ImplCache nor calls ToFacade.
        /// </summary>
        protected override IImplESPDesignOperation MakeNewImpl(object[] initValuePairs)
        {
            return new ESPDesignOperationSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Same forwarding for the IImplModelItem contract, ending in the root-part MakeNewImpl
        /// with its cache registration.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model, so no processor
        /// instance is reused between calls.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletion runs in three short-circuit steps. An impl that is not IsGood returns false at
        /// once. Otherwise the Seabed impl deletes its own data, and the base DeleteImpl runs only
        /// if that returns true. The cast requires every impl passed here to be an
        /// ESPDesignOperationSeabedImpl, as MakeNewImpl produces.
        /// </summary>
        public override bool DeleteImpl(IImplESPDesignOperation impl)
        {
            return impl.IsGood && ((ESPDesignOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion

        #region Inner Classes

        /// <summary>
        /// Translates an ESPDesignOperationAccessor.QueryCriteria into conditionals, bound
        /// parameter values and orderings over the esp_table alias. It reuses the
        /// single-branch-operation processor for everything inherited.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            #region Fields

            /// <summary>
            /// The single entry means this processor reports ESPDesignOperation as its only
            /// concrete subtype.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { "ESPDesignOperation" };

            #endregion

            #region Constructors

            /// <summary>
            /// Passes the meta model to the base and keeps no state of its own.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            #endregion

            #region Properties

            /// <summary>
            /// Names the root entity for the base processor. It matches the entity that every
            /// method here looks up for the esp_table alias.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "ESPDesignOperation"; }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns the shared static array itself, not a copy, so a caller that changed an
            /// element would change it for every processor.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the condition for the DesignFrequency criterion. IS_NULL and IS_NOT_NULL give
            /// a unary predicate with no parameter. BETWEEN and NOT_BETWEEN give no conditional,
            /// and the method returns null. Every other operator compares the column with one
            /// DOUBLE parameter and appends exactly one value operand to parameterBindings.
            /// MakeQueryFromCriteria calls this only when the criterion and its Operator are both
            /// non-null.
            /// </summary>
            protected IConditional GetDesignFrequency(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                // Every method here asks for the alias esp_table on the ESPDesignOperation entity,
                // so all their conditions name the same table alias.
                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                // A null test needs no value, so parameterBindings is left unchanged in this
                // branch and later parameter indices are not shifted.
                if (criteria.DesignFrequency.Operator == PredicateOperator.IS_NULL ||
                    criteria.DesignFrequency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("DesignFrequency"), queryTable),
                        criteria.DesignFrequency.Operator);

                }

                // Non-null comparison case.
                else
                {
                    // Range operators fall outside both branches: conditional stays null, nothing
                    // is bound, and the caller's AddIfNonNull receives null.
                    if (criteria.DesignFrequency.Operator != PredicateOperator.BETWEEN &&
                    criteria.DesignFrequency.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // The parameter operand's index is read from parameterBindings.Count
                        // before the value is added, so it points at the slot the value is about
                        // to fill. With two bindings already present, the operand gets index 2 and
                        // the value below lands at position 2. Adding the value first would put
                        // every operand one index past its value.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("DesignFrequency"), queryTable),
                                    criteria.DesignFrequency.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.DesignFrequency.SetConstraintValues != null)
                        {
                            // SetConstraintValues is checked first, so whenever a set is present
                            // it is bound, even for a single-value operator. The set must be a
                            // double[] at run time for the cast to succeed, and the whole array
                            // becomes one value operand.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.DesignFrequency.SetConstraintValues)));
                        }
                        else
                        {
                            // With no set, the single double is bound instead. Either way exactly
                            // one binding is added for the conditional, which keeps the indices of
                            // later criteria in step.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.DesignFrequency.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                // Reached for the two null tests, returning the unary predicate, and for BETWEEN
                // or NOT_BETWEEN, returning null.
                return conditional;
            }

            /// <summary>
            /// Same construction as GetDesignFrequency, on the DesignProductionRate attribute with
            /// DOUBLE values. DesignProductionRate is the second criterion MakeQueryFromCriteria
            /// visits. If OutletPressure bound one value into an empty list and this one uses
            /// EQUAL_TO with a singleton, its operand takes index 1 and its value is the second
            /// binding.
            /// </summary>
            protected IConditional GetDesignProductionRate(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.DesignProductionRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.DesignProductionRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("DesignProductionRate"), queryTable),
                        criteria.DesignProductionRate.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.DesignProductionRate.Operator != PredicateOperator.BETWEEN &&
                    criteria.DesignProductionRate.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("DesignProductionRate"), queryTable),
                                    criteria.DesignProductionRate.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.DesignProductionRate.SetConstraintValues != null)
                        {
                            // Set values for this attribute must be a double[] to pass the cast;
                            // they are bound as one array under the index taken above.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.DesignProductionRate.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.DesignProductionRate.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on the FlowrateFactor attribute. FlowrateFactor is visited right
            /// after HeadFactor. If HeadFactor used IS_NOT_NULL, it bound nothing, so this operand
            /// takes the index that HeadFactor would otherwise have used.
            /// </summary>
            protected IConditional GetFlowrateFactor(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.FlowrateFactor.Operator == PredicateOperator.IS_NULL ||
                    criteria.FlowrateFactor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("FlowrateFactor"), queryTable),
                        criteria.FlowrateFactor.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.FlowrateFactor.Operator != PredicateOperator.BETWEEN &&
                    criteria.FlowrateFactor.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("FlowrateFactor"), queryTable),
                                    criteria.FlowrateFactor.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.FlowrateFactor.SetConstraintValues != null)
                        {
                            // A FlowrateFactor set arrives as double[] and adds a single binding
                            // however many values it holds.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.FlowrateFactor.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.FlowrateFactor.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on GasSeparatorEfficiency. It is handled right after HasGasSeparator,
            /// which binds integers, so adjacent bindings in the list can differ in type while each
            /// operand carries the type of its own attribute.
            /// </summary>
            protected IConditional GetGasSeparatorEfficiency(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.GasSeparatorEfficiency.Operator == PredicateOperator.IS_NULL ||
                    criteria.GasSeparatorEfficiency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("GasSeparatorEfficiency"), queryTable),
                        criteria.GasSeparatorEfficiency.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.GasSeparatorEfficiency.Operator != PredicateOperator.BETWEEN &&
                    criteria.GasSeparatorEfficiency.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("GasSeparatorEfficiency"), queryTable),
                                    criteria.GasSeparatorEfficiency.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.GasSeparatorEfficiency.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.GasSeparatorEfficiency.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.GasSeparatorEfficiency.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Boolean criterion on an integer column. The operand is typed INTEGER, and every
            /// bool, single or in a set, passes through OperationSeabedImpl.ConvertToInt32Internal
            /// before binding. The null tests and the BETWEEN/NOT_BETWEEN exclusion work as in the
            /// double-valued methods.
            /// </summary>
            protected IConditional GetHasGasSeparator(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.HasGasSeparator.Operator == PredicateOperator.IS_NULL ||
                    criteria.HasGasSeparator.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("HasGasSeparator"), queryTable),
                        criteria.HasGasSeparator.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.HasGasSeparator.Operator != PredicateOperator.BETWEEN &&
                    criteria.HasGasSeparator.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("HasGasSeparator"), queryTable),
                                    criteria.HasGasSeparator.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                        // Sanity / null check
                        if (criteria.HasGasSeparator.SetConstraintValues != null)
                        {
                            // The int array is sized from the set's Count, so an empty set binds
                            // an empty array instead of skipping the binding; the index taken
                            // above is still filled.
                            var dbData = new int[criteria.HasGasSeparator.SetConstraintValues.Count];
                            // The set must be a List<bool> at run time for this cast. Reading it
                            // by index keeps the int array in the same order as the criterion's
                            // values.
                            var boolTypeList = (List<bool>)criteria.HasGasSeparator.SetConstraintValues;

                            for (var i = 0; i < criteria.HasGasSeparator.SetConstraintValues.Count; ++i)
                            {
                                // Each value goes through
                                // OperationSeabedImpl.ConvertToInt32Internal, so the query
                                // compares the column with that helper's integer form of the bool
                                // rather than with a bool.
                                dbData[i] = OperationSeabedImpl.ConvertToInt32Internal(boolTypeList[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(dbData)));
                        }
                        else
                        {
                            // A single bool is converted by the same helper, so single and set
                            // forms of the criterion produce matching integers.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.HasGasSeparator.SingletonConstraintValue))));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on HeadFactor. An IN criterion holding three doubles adds one array
            /// binding, so parameterBindings grows by one, not three, and the next criterion's
            /// index moves by one.
            /// </summary>
            protected IConditional GetHeadFactor(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.HeadFactor.Operator == PredicateOperator.IS_NULL ||
                    criteria.HeadFactor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("HeadFactor"), queryTable),
                        criteria.HeadFactor.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.HeadFactor.Operator != PredicateOperator.BETWEEN &&
                    criteria.HeadFactor.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("HeadFactor"), queryTable),
                                    criteria.HeadFactor.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.HeadFactor.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.HeadFactor.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.HeadFactor.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on OutletPressure. It is the first criterion MakeQueryFromCriteria
            /// visits, so with an empty parameterBindings its operand gets index 0.
            /// </summary>
            protected IConditional GetOutletPressure(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.OutletPressure.Operator == PredicateOperator.IS_NULL ||
                    criteria.OutletPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("OutletPressure"), queryTable),
                        criteria.OutletPressure.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.OutletPressure.Operator != PredicateOperator.BETWEEN &&
                    criteria.OutletPressure.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("OutletPressure"), queryTable),
                                    criteria.OutletPressure.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.OutletPressure.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.OutletPressure.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.OutletPressure.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on PowerFactor. A NOT_BETWEEN criterion here, like BETWEEN, returns
            /// null with no binding, so a range filter on this attribute adds nothing to the
            /// conditions.
            /// </summary>
            protected IConditional GetPowerFactor(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PowerFactor.Operator == PredicateOperator.IS_NULL ||
                    criteria.PowerFactor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PowerFactor"), queryTable),
                        criteria.PowerFactor.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PowerFactor.Operator != PredicateOperator.BETWEEN &&
                    criteria.PowerFactor.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PowerFactor"), queryTable),
                                    criteria.PowerFactor.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.PowerFactor.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.PowerFactor.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.PowerFactor.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on PumpBaseFrequency. Its binding precedes PumpOperatingFrequency's,
            /// because MakeQueryFromCriteria visits it first.
            /// </summary>
            protected IConditional GetPumpBaseFrequency(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpBaseFrequency.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpBaseFrequency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpBaseFrequency"), queryTable),
                        criteria.PumpBaseFrequency.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpBaseFrequency.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpBaseFrequency.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpBaseFrequency"), queryTable),
                                    criteria.PumpBaseFrequency.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.PumpBaseFrequency.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.PumpBaseFrequency.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.PumpBaseFrequency.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Condition for the PumpCatalogData reference, which is stored in DeviceId. IS_NULL
            /// and IS_NOT_NULL test the column directly. EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN
            /// compare it with INTEGER parameters holding catalog object ids. Any other operator,
            /// or a null Operator, returns null, which MakeQueryFromCriteria turns into a false
            /// result. Unlike the other methods, each operator has its own early return.
            /// </summary>
            protected IConditional GetPumpCatalogData(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var entity = Model.GetEntity("ESPDesignOperation");

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                // Special case of IS_NULL
                if (criteria.PumpCatalogData.Operator == PredicateOperator.IS_NULL)
                {
                    // No parameter is bound for the null tests, so parameterBindings.Count is the
                    // same on leaving these two paths as on entry.
                    var isNullCondition = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DeviceId"), queryTable),
                    PredicateOperator.IS_NULL);

                    return isNullCondition;
                }

                // Special case of IS_NOT_NULL
                if (criteria.PumpCatalogData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var isNullCondition = StarfishQueryFactory.CreatePredicate(
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DeviceId"), queryTable),
                    PredicateOperator.IS_NOT_NULL);

                    return isNullCondition;
                }

                // Non-null comparison case.
                if (criteria.PumpCatalogData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // EQUAL_TO reads only the singleton. Any set the criterion holds is ignored on
                    // this path, unlike in the value-typed methods.
                    var binaryCondition = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DeviceId"), queryTable),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                    // The bound value comes from converting the catalog facade to its
                    // ESPCatalogDataSeabedImpl, taking its root part with
                    // EntityCreateOption.Create and reading the integer DurableId attribute.
                    // DeviceId is compared with that id.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.PumpCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("DurableId"))));

                    return binaryCondition;
                }

                if (criteria.PumpCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // NOT_EQUAL_TO mirrors EQUAL_TO with only the operator changed, and binds the
                    // same single id.
                    var binaryCondition = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DeviceId"), queryTable),
                    PredicateOperator.NOT_EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.PumpCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("DurableId"))));

                    return binaryCondition;
                }

                // IN accepts either a set or, when SetConstraintValues is null, a single catalog
                // object. Both cases bind exactly one value operand.
                if (criteria.PumpCatalogData.Operator == PredicateOperator.IN)
                {
                    var binaryCondition = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DeviceId"), queryTable),
                    PredicateOperator.IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                    if (criteria.PumpCatalogData.SetConstraintValues != null)
                    {
                        var dbData = new int[criteria.PumpCatalogData.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.PumpCatalogData.SetConstraintValues.Count; ++i)
                        {
                            // The set is read as IList<ESPCatalogData>, and each object becomes
                            // its DurableId at the same position. With three catalog objects, the
                            // array holds their three ids in order, bound as one parameter.
                            dbData[i] = ToImpl<ESPCatalogDataSeabedImpl>(((IList<ESPCatalogData>)criteria.PumpCatalogData.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.Create).GetInt("DurableId");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(dbData)));
                    }
                    else
                    {
                        // Without a set, IN binds one id, so the test behaves like a one-element
                        // list.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.PumpCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("DurableId"))));
                    }

                    return binaryCondition;
                }

                // NOT_IN is the IN path with the operator reversed; the id conversion and the
                // set-or-single choice are the same.
                if (criteria.PumpCatalogData.Operator == PredicateOperator.NOT_IN)
                {
                    var binaryCondition = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DeviceId"), queryTable),
                    PredicateOperator.NOT_IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                    if (criteria.PumpCatalogData.SetConstraintValues != null)
                    {
                        var dbData = new int[criteria.PumpCatalogData.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.PumpCatalogData.SetConstraintValues.Count; ++i)
                        {
                            dbData[i] = ToImpl<ESPCatalogDataSeabedImpl>(((IList<ESPCatalogData>)criteria.PumpCatalogData.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.Create).GetInt("DurableId");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(dbData)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.PumpCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("DurableId"))));
                    }

                    return binaryCondition;
                }

                // Reached for every operator not tested above. Nothing has been bound at this
                // point, so returning null leaves parameterBindings as it was.
                return null;
            }

            /// <summary>
            /// DOUBLE pattern on PumpDepth, the third criterion visited. IS_NULL here produces a
            /// predicate on the column alone, and the next criterion's index is not moved.
            /// </summary>
            protected IConditional GetPumpDepth(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpDepth.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpDepth"), queryTable),
                        criteria.PumpDepth.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpDepth.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpDepth.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpDepth"), queryTable),
                                    criteria.PumpDepth.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.PumpDepth.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.PumpDepth.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.PumpDepth.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on PumpDiameter. An EQUAL_TO criterion that also carries a set binds
            /// the set, because the set is checked before the singleton.
            /// </summary>
            protected IConditional GetPumpDiameter(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpDiameter.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpDiameter.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpDiameter"), queryTable),
                        criteria.PumpDiameter.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpDiameter.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpDiameter.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpDiameter"), queryTable),
                                    criteria.PumpDiameter.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.PumpDiameter.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.PumpDiameter.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.PumpDiameter.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Text criterion on PumpManufacturer, bound as NVARCHAR. Null tests and the range
            /// exclusion work as for numeric attributes. For the remaining operators,
            /// IsCaseInsensitive chooses between comparing the raw column and comparing
            /// UPPER(column) with values uppercased in C#.
            /// </summary>
            protected IConditional GetPumpManufacturer(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpManufacturer.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpManufacturer.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpManufacturer"), queryTable),
                        criteria.PumpManufacturer.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpManufacturer.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpManufacturer.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // Both sides must be uppercased for the match to ignore case. UPPER is
                        // applied to the column in the query, and each value goes through
                        // string.ToUpper before binding, so a criterion value "abc" and stored
                        // values "ABC" or "Abc" compare equal.
                        if (criteria.PumpManufacturer.IsCaseInsensitive)
                        {
                            conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpManufacturer"), queryTable)),
                                criteria.PumpManufacturer.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));

                            if (criteria.PumpManufacturer.SetConstraintValues != null)
                            {
                                // The values are copied into a new array, sized from Count, before
                                // uppercasing, so the criterion's own collection is left as the
                                // caller gave it.
                                var upperCaseStringArray = new string[criteria.PumpManufacturer.SetConstraintValues.Count];
                                criteria.PumpManufacturer.SetConstraintValues.CopyTo(upperCaseStringArray, 0);

                                for (var i = 0; i < upperCaseStringArray.Length; i++)
                                {
                                    // Each element is replaced in place in the copy; a null
                                    // element would make ToUpper throw NullReferenceException.
                                    upperCaseStringArray[i] = upperCaseStringArray[i].ToUpper();
                                }

                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(upperCaseStringArray)));
                            }
                            else
                            {
                                // The singleton is uppercased the same way. A null singleton would
                                // throw from ToUpper, so this path needs a value.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.PumpManufacturer.SingletonConstraintValue.ToUpper())));
                            }
                        }
                        else
                        {
                            // Case-sensitive path: the column is compared as stored and the values
                            // are bound unchanged.
                            conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpManufacturer"), queryTable),
                                        criteria.PumpManufacturer.Operator,
                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                            if (criteria.PumpManufacturer.SetConstraintValues != null)
                            {
                                // Here the set is cast straight to string[] without copying, so it
                                // must be a string[] at run time.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((string[])criteria.PumpManufacturer.SetConstraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.PumpManufacturer.SingletonConstraintValue)));
                            }
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on PumpMaxFlowRate. Filtering on both flow-rate limits needs this
            /// criterion and PumpMinFlowRate, each adding its own binding, with this one first.
            /// </summary>
            protected IConditional GetPumpMaxFlowRate(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpMaxFlowRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpMaxFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpMaxFlowRate"), queryTable),
                        criteria.PumpMaxFlowRate.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpMaxFlowRate.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpMaxFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpMaxFlowRate"), queryTable),
                                    criteria.PumpMaxFlowRate.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.PumpMaxFlowRate.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.PumpMaxFlowRate.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.PumpMaxFlowRate.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on PumpMinFlowRate, visited directly after PumpMaxFlowRate. Its
            /// binding therefore follows that one whenever both have a non-null, non-range
            /// operator.
            /// </summary>
            protected IConditional GetPumpMinFlowRate(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpMinFlowRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpMinFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpMinFlowRate"), queryTable),
                        criteria.PumpMinFlowRate.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpMinFlowRate.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpMinFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpMinFlowRate"), queryTable),
                                    criteria.PumpMinFlowRate.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.PumpMinFlowRate.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.PumpMinFlowRate.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.PumpMinFlowRate.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Same case handling as GetPumpManufacturer, applied to PumpModel. When
            /// IsCaseInsensitive is set, the query compares UPPER(PumpModel) with uppercased copies
            /// of the values.
            /// </summary>
            protected IConditional GetPumpModel(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpModel.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpModel"), queryTable),
                        criteria.PumpModel.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpModel.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpModel.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        if (criteria.PumpModel.IsCaseInsensitive)
                        {
                            conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpModel"), queryTable)),
                                criteria.PumpModel.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));

                            if (criteria.PumpModel.SetConstraintValues != null)
                            {
                                // The copy means uppercasing never alters the caller's PumpModel
                                // criterion. That criterion can therefore be reused for a later
                                // query unchanged.
                                var upperCaseStringArray = new string[criteria.PumpModel.SetConstraintValues.Count];
                                criteria.PumpModel.SetConstraintValues.CopyTo(upperCaseStringArray, 0);

                                for (var i = 0; i < upperCaseStringArray.Length; i++)
                                {
                                    upperCaseStringArray[i] = upperCaseStringArray[i].ToUpper();
                                }

                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(upperCaseStringArray)));
                            }
                            else
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.PumpModel.SingletonConstraintValue.ToUpper())));
                            }
                        }
                        else
                        {
                            conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpModel"), queryTable),
                                        criteria.PumpModel.Operator,
                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                            // Without case folding, a PumpModel set must already be a string[] to
                            // pass the cast.
                            if (criteria.PumpModel.SetConstraintValues != null)
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((string[])criteria.PumpModel.SetConstraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.PumpModel.SingletonConstraintValue)));
                            }
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Integer attribute. The operand is typed INTEGER and a set must be an int[]. No
            /// conversion step is needed, unlike the bool attributes that also bind INTEGER.
            /// </summary>
            protected IConditional GetPumpNumberStages(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpNumberStages.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpNumberStages.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpNumberStages"), queryTable),
                        criteria.PumpNumberStages.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpNumberStages.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpNumberStages.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpNumberStages"), queryTable),
                                    criteria.PumpNumberStages.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                        // Sanity / null check
                        if (criteria.PumpNumberStages.SetConstraintValues != null)
                        {
                            // The int[] is bound as it is, one array for the whole set.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((int[])criteria.PumpNumberStages.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.PumpNumberStages.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// DOUBLE pattern on PumpOperatingFrequency. Its binding comes after
            /// PumpBaseFrequency's and before PumpSeries's in visiting order.
            /// </summary>
            protected IConditional GetPumpOperatingFrequency(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpOperatingFrequency.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpOperatingFrequency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpOperatingFrequency"), queryTable),
                        criteria.PumpOperatingFrequency.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpOperatingFrequency.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpOperatingFrequency.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpOperatingFrequency"), queryTable),
                                    criteria.PumpOperatingFrequency.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));

                        // Sanity / null check
                        if (criteria.PumpOperatingFrequency.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.PumpOperatingFrequency.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.PumpOperatingFrequency.SingletonConstraintValue)));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Case handling as in GetPumpManufacturer, on PumpReference. Case-insensitive matching
            /// uppercases both the column and copies of the values.
            /// </summary>
            protected IConditional GetPumpReference(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpReference.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpReference.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpReference"), queryTable),
                        criteria.PumpReference.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpReference.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpReference.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        if (criteria.PumpReference.IsCaseInsensitive)
                        {
                            conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpReference"), queryTable)),
                                criteria.PumpReference.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));

                            if (criteria.PumpReference.SetConstraintValues != null)
                            {
                                // A PumpReference set is copied and each element uppercased; the
                                // copy, not the original, is bound.
                                var upperCaseStringArray = new string[criteria.PumpReference.SetConstraintValues.Count];
                                criteria.PumpReference.SetConstraintValues.CopyTo(upperCaseStringArray, 0);

                                for (var i = 0; i < upperCaseStringArray.Length; i++)
                                {
                                    upperCaseStringArray[i] = upperCaseStringArray[i].ToUpper();
                                }

                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(upperCaseStringArray)));
                            }
                            else
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.PumpReference.SingletonConstraintValue.ToUpper())));
                            }
                        }
                        else
                        {
                            conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpReference"), queryTable),
                                        criteria.PumpReference.Operator,
                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                            if (criteria.PumpReference.SetConstraintValues != null)
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((string[])criteria.PumpReference.SetConstraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.PumpReference.SingletonConstraintValue)));
                            }
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Case handling as in GetPumpManufacturer, on PumpSeries. An IsCaseInsensitive
            /// criterion with value "xy" binds "XY" against UPPER(PumpSeries).
            /// </summary>
            protected IConditional GetPumpSeries(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.PumpSeries.Operator == PredicateOperator.IS_NULL ||
                    criteria.PumpSeries.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpSeries"), queryTable),
                        criteria.PumpSeries.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.PumpSeries.Operator != PredicateOperator.BETWEEN &&
                    criteria.PumpSeries.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        if (criteria.PumpSeries.IsCaseInsensitive)
                        {
                            conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpSeries"), queryTable)),
                                criteria.PumpSeries.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));

                            if (criteria.PumpSeries.SetConstraintValues != null)
                            {
                                var upperCaseStringArray = new string[criteria.PumpSeries.SetConstraintValues.Count];
                                criteria.PumpSeries.SetConstraintValues.CopyTo(upperCaseStringArray, 0);

                                for (var i = 0; i < upperCaseStringArray.Length; i++)
                                {
                                    upperCaseStringArray[i] = upperCaseStringArray[i].ToUpper();
                                }

                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(upperCaseStringArray)));
                            }
                            else
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.PumpSeries.SingletonConstraintValue.ToUpper())));
                            }
                        }
                        else
                        {
                            conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpSeries"), queryTable),
                                        criteria.PumpSeries.Operator,
                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                            if (criteria.PumpSeries.SetConstraintValues != null)
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((string[])criteria.PumpSeries.SetConstraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.PumpSeries.SingletonConstraintValue)));
                            }
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Bool-to-integer pattern as in GetHasGasSeparator, on ReplacePumps. The values go
            /// through the same OperationSeabedImpl helper.
            /// </summary>
            protected IConditional GetReplacePumps(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.ReplacePumps.Operator == PredicateOperator.IS_NULL ||
                    criteria.ReplacePumps.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("ReplacePumps"), queryTable),
                        criteria.ReplacePumps.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.ReplacePumps.Operator != PredicateOperator.BETWEEN &&
                    criteria.ReplacePumps.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("ReplacePumps"), queryTable),
                                    criteria.ReplacePumps.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                        // Sanity / null check
                        if (criteria.ReplacePumps.SetConstraintValues != null)
                        {
                            var dbData = new int[criteria.ReplacePumps.SetConstraintValues.Count];
                            // A ReplacePumps set must be a List<bool>; the int array keeps its
                            // order.
                            var boolTypeList = (List<bool>)criteria.ReplacePumps.SetConstraintValues;

                            for (var i = 0; i < criteria.ReplacePumps.SetConstraintValues.Count; ++i)
                            {
                                dbData[i] = OperationSeabedImpl.ConvertToInt32Internal(boolTypeList[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(dbData)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.ReplacePumps.SingletonConstraintValue))));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Bool-to-integer pattern on UseStageByStageCalc, with INTEGER operands and converted
            /// values.
            /// </summary>
            protected IConditional GetUseStageByStageCalc(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.UseStageByStageCalc.Operator == PredicateOperator.IS_NULL ||
                    criteria.UseStageByStageCalc.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("UseStageByStageCalc"), queryTable),
                        criteria.UseStageByStageCalc.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.UseStageByStageCalc.Operator != PredicateOperator.BETWEEN &&
                    criteria.UseStageByStageCalc.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("UseStageByStageCalc"), queryTable),
                                    criteria.UseStageByStageCalc.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                        // Sanity / null check
                        if (criteria.UseStageByStageCalc.SetConstraintValues != null)
                        {
                            var dbData = new int[criteria.UseStageByStageCalc.SetConstraintValues.Count];
                            var boolTypeList = (List<bool>)criteria.UseStageByStageCalc.SetConstraintValues;

                            for (var i = 0; i < criteria.UseStageByStageCalc.SetConstraintValues.Count; ++i)
                            {
                                dbData[i] = OperationSeabedImpl.ConvertToInt32Internal(boolTypeList[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(dbData)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.UseStageByStageCalc.SingletonConstraintValue))));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Bool-to-integer pattern on UseViscosityCorrection. Single and set values are
            /// converted by the same helper, so both give the same integers.
            /// </summary>
            protected IConditional GetUseViscosityCorrection(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.UseViscosityCorrection.Operator == PredicateOperator.IS_NULL ||
                    criteria.UseViscosityCorrection.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("UseViscosityCorrection"), queryTable),
                        criteria.UseViscosityCorrection.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.UseViscosityCorrection.Operator != PredicateOperator.BETWEEN &&
                    criteria.UseViscosityCorrection.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("UseViscosityCorrection"), queryTable),
                                    criteria.UseViscosityCorrection.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));

                        // Sanity / null check
                        if (criteria.UseViscosityCorrection.SetConstraintValues != null)
                        {
                            var dbData = new int[criteria.UseViscosityCorrection.SetConstraintValues.Count];
                            var boolTypeList = (List<bool>)criteria.UseViscosityCorrection.SetConstraintValues;

                            for (var i = 0; i < criteria.UseViscosityCorrection.SetConstraintValues.Count; ++i)
                            {
                                dbData[i] = OperationSeabedImpl.ConvertToInt32Internal(boolTypeList[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(dbData)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.UseViscosityCorrection.SingletonConstraintValue))));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// Enum criterion stored as text. The operand is NVARCHAR, and each
            /// ViscosityCorrectionFactors value is turned into a string by
            /// ESPDesignOperationSeabedImpl.ConvertToString, so the query sees that helper's text
            /// form. No case-insensitive option is offered for this attribute.
            /// </summary>
            protected IConditional GetViscosityCorrectionType(ESPDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));

                if (criteria.ViscosityCorrectionType.Operator == PredicateOperator.IS_NULL ||
                    criteria.ViscosityCorrectionType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // handles both "is null" and "is not null"
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("ViscosityCorrectionType"), queryTable),
                        criteria.ViscosityCorrectionType.Operator);

                }

                // Non-null comparison case.
                else
                {
                    if (criteria.ViscosityCorrectionType.Operator != PredicateOperator.BETWEEN &&
                    criteria.ViscosityCorrectionType.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("ViscosityCorrectionType"), queryTable),
                                    criteria.ViscosityCorrectionType.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));

                        // Sanity / null check
                        if (criteria.ViscosityCorrectionType.SetConstraintValues != null)
                        {
                            var dbData = new string[criteria.ViscosityCorrectionType.SetConstraintValues.Count];
                            // The set must be a List<ViscosityCorrectionFactors>; the output
                            // strings keep the list order.
                            var enumTypeList = (List<ViscosityCorrectionFactors>)criteria.ViscosityCorrectionType.SetConstraintValues;

                            for (var i = 0; i < criteria.ViscosityCorrectionType.SetConstraintValues.Count; ++i)
                            {
                                dbData[i] = ESPDesignOperationSeabedImpl.ConvertToString(enumTypeList[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(dbData)));
                        }
                        else
                        {
                            // A single enum value is converted the same way before binding.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(ESPDesignOperationSeabedImpl.ConvertToString(criteria.ViscosityCorrectionType.SingletonConstraintValue))));
                        }

                        return conditional;
                    }
                }

                return conditional;
            }

            /// <summary>
            /// The primary key is the single DurableId attribute of esp_table, returned as a
            /// one-element operand array.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entity = Model.GetEntity("ESPDesignOperation");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DurableId"), GetSimpleTableReference("esp_table", entity)) };
            }

            /// <summary>
            /// Walks the criteria in a fixed order, OutletPressure first and PumpCatalogData last.
            /// It adds at most one conditional per criterion to conditions, appends that
            /// criterion's values to parameterBindings, then passes the same lists to the base
            /// processor for inherited criteria. Each Get method reads parameterBindings.Count when
            /// it builds its operand, so this order decides the parameter indices: starting from an
            /// empty list, OutletPressure EQUAL_TO and PumpDepth EQUAL_TO get indices 0 and 1.
            /// Returns false early for an unhandled PumpCatalogData operator.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The criteria object must be an ESPDesignOperationAccessor.QueryCriteria; any
                // other type makes the cast throw InvalidCastException.
                var criteria = (ESPDesignOperationAccessor.QueryCriteria)xcriteria;
                var success = true;
                // A null criterion means the property takes no part in the query, neither as a
                // filter nor for sorting.
                if (criteria.OutletPressure != null)
                {
                    // With a criterion but no Operator, no condition or binding is added, yet the
                    // ordering below still runs, so a criterion can be used for sorting alone.
                    if (criteria.OutletPressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOutletPressure(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    // Ordering and OrderRank are passed with an operand on the same esp_table
                    // column. The rank goes through untouched, so ranking across criteria is left
                    // to AddOrderingIfNotNone.
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("OutletPressure"), queryTable),
                        criteria.OutletPressure.Ordering,
                        criteria.OutletPressure.OrderRank);
                }
                // If OutletPressure bound a value, DesignProductionRate's operand index is one
                // higher than it would be otherwise.
                if (criteria.DesignProductionRate != null)
                {
                    if (criteria.DesignProductionRate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDesignProductionRate(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("DesignProductionRate"), queryTable),
                        criteria.DesignProductionRate.Ordering,
                        criteria.DesignProductionRate.OrderRank);
                }
                if (criteria.PumpDepth != null)
                {
                    if (criteria.PumpDepth.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpDepth(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpDepth"), queryTable),
                        criteria.PumpDepth.Ordering,
                        criteria.PumpDepth.OrderRank);
                }
                if (criteria.DesignFrequency != null)
                {
                    if (criteria.DesignFrequency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDesignFrequency(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("DesignFrequency"), queryTable),
                        criteria.DesignFrequency.Ordering,
                        criteria.DesignFrequency.OrderRank);
                }
                // HasGasSeparator binds an int. If OutletPressure, DesignProductionRate, PumpDepth
                // and DesignFrequency each bound one value into an empty list, its operand takes
                // index 4.
                if (criteria.HasGasSeparator != null)
                {
                    if (criteria.HasGasSeparator.Operator != null)
                    {
                        AddIfNonNull(conditions, GetHasGasSeparator(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("HasGasSeparator"), queryTable),
                        criteria.HasGasSeparator.Ordering,
                        criteria.HasGasSeparator.OrderRank);
                }
                if (criteria.GasSeparatorEfficiency != null)
                {
                    if (criteria.GasSeparatorEfficiency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetGasSeparatorEfficiency(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("GasSeparatorEfficiency"), queryTable),
                        criteria.GasSeparatorEfficiency.Ordering,
                        criteria.GasSeparatorEfficiency.OrderRank);
                }
                if (criteria.UseStageByStageCalc != null)
                {
                    if (criteria.UseStageByStageCalc.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseStageByStageCalc(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("UseStageByStageCalc"), queryTable),
                        criteria.UseStageByStageCalc.Ordering,
                        criteria.UseStageByStageCalc.OrderRank);
                }
                if (criteria.HeadFactor != null)
                {
                    if (criteria.HeadFactor.Operator != null)
                    {
                        AddIfNonNull(conditions, GetHeadFactor(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("HeadFactor"), queryTable),
                        criteria.HeadFactor.Ordering,
                        criteria.HeadFactor.OrderRank);
                }
                if (criteria.FlowrateFactor != null)
                {
                    if (criteria.FlowrateFactor.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFlowrateFactor(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("FlowrateFactor"), queryTable),
                        criteria.FlowrateFactor.Ordering,
                        criteria.FlowrateFactor.OrderRank);
                }
                if (criteria.PowerFactor != null)
                {
                    if (criteria.PowerFactor.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPowerFactor(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PowerFactor"), queryTable),
                        criteria.PowerFactor.Ordering,
                        criteria.PowerFactor.OrderRank);
                }
                if (criteria.UseViscosityCorrection != null)
                {
                    if (criteria.UseViscosityCorrection.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseViscosityCorrection(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("UseViscosityCorrection"), queryTable),
                        criteria.UseViscosityCorrection.Ordering,
                        criteria.UseViscosityCorrection.OrderRank);
                }
                if (criteria.PumpReference != null)
                {
                    if (criteria.PumpReference.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpReference(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpReference"), queryTable),
                        criteria.PumpReference.Ordering,
                        criteria.PumpReference.OrderRank);
                }
                if (criteria.PumpManufacturer != null)
                {
                    if (criteria.PumpManufacturer.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpManufacturer(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpManufacturer"), queryTable),
                        criteria.PumpManufacturer.Ordering,
                        criteria.PumpManufacturer.OrderRank);
                }
                if (criteria.PumpModel != null)
                {
                    if (criteria.PumpModel.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpModel(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpModel"), queryTable),
                        criteria.PumpModel.Ordering,
                        criteria.PumpModel.OrderRank);
                }
                if (criteria.PumpDiameter != null)
                {
                    if (criteria.PumpDiameter.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpDiameter(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpDiameter"), queryTable),
                        criteria.PumpDiameter.Ordering,
                        criteria.PumpDiameter.OrderRank);
                }
                if (criteria.PumpMaxFlowRate != null)
                {
                    if (criteria.PumpMaxFlowRate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpMaxFlowRate(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpMaxFlowRate"), queryTable),
                        criteria.PumpMaxFlowRate.Ordering,
                        criteria.PumpMaxFlowRate.OrderRank);
                }
                if (criteria.PumpMinFlowRate != null)
                {
                    if (criteria.PumpMinFlowRate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpMinFlowRate(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpMinFlowRate"), queryTable),
                        criteria.PumpMinFlowRate.Ordering,
                        criteria.PumpMinFlowRate.OrderRank);
                }
                if (criteria.PumpBaseFrequency != null)
                {
                    if (criteria.PumpBaseFrequency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpBaseFrequency(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpBaseFrequency"), queryTable),
                        criteria.PumpBaseFrequency.Ordering,
                        criteria.PumpBaseFrequency.OrderRank);
                }
                if (criteria.PumpOperatingFrequency != null)
                {
                    if (criteria.PumpOperatingFrequency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpOperatingFrequency(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpOperatingFrequency"), queryTable),
                        criteria.PumpOperatingFrequency.Ordering,
                        criteria.PumpOperatingFrequency.OrderRank);
                }
                if (criteria.PumpSeries != null)
                {
                    if (criteria.PumpSeries.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpSeries(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpSeries"), queryTable),
                        criteria.PumpSeries.Ordering,
                        criteria.PumpSeries.OrderRank);
                }
                if (criteria.PumpNumberStages != null)
                {
                    if (criteria.PumpNumberStages.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPumpNumberStages(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("PumpNumberStages"), queryTable),
                        criteria.PumpNumberStages.Ordering,
                        criteria.PumpNumberStages.OrderRank);
                }
                if (criteria.ReplacePumps != null)
                {
                    if (criteria.ReplacePumps.Operator != null)
                    {
                        AddIfNonNull(conditions, GetReplacePumps(criteria, parameterBindings));
                    }

                    // Add ordering
                    var queryTable = GetSimpleTableReference("esp_table", Model.GetEntity("ESPDesignOperation"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("ReplacePumps"), queryTable),
                        criteria.ReplacePumps.Ordering,
                        criteria.ReplacePumps.OrderRank);
                }
                // For ViscosityCorrectionType only the condition is built here; no ordering is
                // added.
                if (criteria.ViscosityCorrectionType != null)
                {
                    if (criteria.ViscosityCorrectionType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetViscosityCorrectionType(criteria, parameterBindings));
                    }

                    if (criteria.ViscosityCorrectionType.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // PumpCatalogData is checked without first testing Operator. GetPumpCatalogData
                // returns null for any operator outside its six cases. That null ends the whole
                // method with false before the base runs, while conditions and bindings from
                // earlier criteria remain in the lists.
                if (criteria.PumpCatalogData != null)
                {

                    // Set/SingletonConstraintValues can never be null for an object typed criterion.
                    var isNullOrNotNull = GetPumpCatalogData(criteria, parameterBindings);
                    if (isNullOrNotNull != null)
                    {
                        // The result is non-null on this path, so it is always added.
                        AddIfNonNull(conditions, isNullOrNotNull);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.PumpCatalogData.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // The base call runs after all of this class's criteria. Conditions and bindings
                // for inherited criteria therefore come after this class's entries, and their
                // parameter indices start where this class stopped.
                success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // ESPDesignOperation table reference exists already. Initialize table reference as non-join.
                TableReferences["esp_table"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("ESPDesignOperation"), "esp_table");
                var entity = Model.GetEntity("ESPDesignOperation");
                var tableReference = GetSimpleTableReference("esp_table", entity);
                // Returns exactly what the base MakeQueryFromCriteria returned.
                return success;
            }

            #endregion
        }

        #endregion
    }
}
