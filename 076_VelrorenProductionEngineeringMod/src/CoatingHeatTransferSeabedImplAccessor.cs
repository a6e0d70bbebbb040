/*
 * Maps coating heat-transfer objects onto the Seabed data store. An accessor creates, registers,
 * deletes and looks up implementation objects. A nested query processor turns typed query criteria
 * into conditions, parameter bindings and orderings. The private constructor is reached through
 * the static Create factory, and it hooks OnImplRemoving so the facade accessor can veto removals.
 * Impls built from a stored root part are registered in the impl cache before their facade is
 * created. Each query helper adds its value to the shared parameter list after taking that list's
 * count as its parameter index, so operands and bindings stay in step.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using StandardDomain;

    using db = Velroren.Production.Engineering.Model.Infrastructure.Data;
    
    /// <summary>
    /// Accessor for the Seabed-backed coating heat-transfer impl. It also implements the model-item
    /// accessor interface, so generic model-item code can fetch, test and create these impls by
    /// durable id or root part.
    /// </summary>
    [Description("<b>CoatingHeatTransferSeabedImplAccessor</b> is the implementation accessor for IImplCoatingHeatTransfer mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class CoatingHeatTransferSeabedImplAccessor : ImplAccessor<IImplCoatingHeatTransfer>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Constructors

        /// <summary>
        /// Private, so instances come through Create. Subscribing to ImplRemoving here means each
        /// instance has the facade veto in place before any impl can be removed through it.
        /// </summary>
        private CoatingHeatTransferSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += OnImplRemoving;
        }

        #endregion

        #region ImplAccessor Members

        /// <summary>
        /// This is the type-name key the base accessor uses for this data model. It is built once
        /// from Constants.TypeName in the static field below.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Lets internal callers run the base class's removal step for an impl and get its bool
        /// result. The call goes straight to the base implementation.
        /// </summary>
        internal bool CallBaseOnImplRemoving(IImplCoatingHeatTransfer impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory used instead of the private constructor. It passes the data source, domain host
        /// and association service unchanged to the base accessor.
        /// </summary>
        internal static CoatingHeatTransferSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new CoatingHeatTransferSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Forwards to the typed GetImpl, so callers holding only the model-item interface reach
        /// the same lookup by durable id.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(db::DurableId durableId)
        {
            return GetImpl(durableId);
        }

        /// <summary>
        /// Forwards to the typed HasImpl for callers holding only the model-item interface.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(db::DurableId durableId)
        {
            return HasImpl(durableId);
        }

        /// <summary>
        /// Maps a facade property name to the storage part and attribute names that hold it. Each
        /// property listed here lives in the root part, so partName is null and the list holds one
        /// name, the matched constant itself. Example: Constants.Thickness yields partName null and
        /// attributeNames { Thickness }. Names not matched here fall through to the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // CoatingHeatTransfer
            { if (Constants.Name == propertyName) { partName = null; attributeNames = new string[] { Constants.Name }; return true; } }
            { if (Constants.ThermalConductivity == propertyName) { partName = null; attributeNames = new string[] { Constants.ThermalConductivity }; return true; } }
            { if (Constants.Thickness == propertyName) { partName = null; attributeNames = new string[] { Constants.Thickness }; return true; } }
            { if (AccessorConstants.IdQueryParameter == propertyName) { partName = null; attributeNames = new string[] { AccessorConstants.IdQueryParameter }; return true; } }
            // PipeElement
            { if (Constants.ParentId == propertyName) { partName = null; attributeNames = new string[] { Constants.ParentId }; return true; } }
            { if (Constants.PipelineComponentId == propertyName) { partName = null; attributeNames = new string[] { Constants.PipelineComponentId }; return true; } }
            { if (Constants.ValueIndex == propertyName) { partName = null; attributeNames = new string[] { Constants.ValueIndex }; return true; } }
            { if (Constants.ExtraFields == propertyName) { partName = null; attributeNames = new string[] { Constants.ExtraFields }; return true; } }
            { if (Constants.CreatedBy == propertyName) { partName = null; attributeNames = new string[] { Constants.CreatedBy }; return true; } }
            // Reached only for names not listed above, so the base type decides where those are
            // stored.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        
        /// <summary>
        /// Gets the conditions and parameters for the part of the object that does
        /// NOT fit in the RootEntity model partition.
        /// Infrastructure determines value of 'partName' from call to
        /// GetPartAndAttributeForProperty().
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string,ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // Resolves the root entity and its table reference under the shared alias. No part
            // conditions are produced, so callers get an empty array.
            IEntityDefinition tableEntity_0 =
                metaModel.GetEntity(Constants.TypeName);
            
            ISimpleTableReference tableRef_0 =
                getSimpleTableReference(WellTrajectory.Alias, tableEntity_0);
            
            // Cannot actually figure out parts unless/until model defines them.
            return new string[0];
        }


        #endregion

        /// <summary>
        /// Builds an impl from init value pairs. Unlike the root-part overload below, this one
        /// neither registers the impl in ImplCache nor requests a facade.
        /// </summary>
        protected override IImplCoatingHeatTransfer MakeNewImpl(object[] initValuePairs)
        {
            return new CoatingHeatTransferSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        protected override IImplCoatingHeatTransfer MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Wraps an existing stored root part in an impl. The order matters: the impl is
            // registered in ImplCache before its facade is requested, so it is already cached when
            // the facade is built.
            IImplCoatingHeatTransfer impl = new CoatingHeatTransferSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);
            
            // The returned facade is discarded. The call is made so that a facade exists once this
            // method returns.
            Host.Admin.ToFacade<CoatingHeatTransfer>((IDomainObjectImpl)impl /* force creation */);
            
            return (IImplCoatingHeatTransfer)impl;
        }

        /// <summary>
        /// Generic model-item code creating from a root part goes through the same
        /// register-then-facade path as the typed overload.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Each call returns a new processor bound to the given meta model. The processor holds
        /// per-query state such as table references and orderings.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        public override bool DeleteImpl(IImplCoatingHeatTransfer impl)
        {
            // Evaluation stops at the first false result. An impl whose IsGood is false returns
            // false without touching storage. The Seabed impl's own Delete must succeed before the
            // base accessor's DeleteImpl runs, so a failed store delete leaves the base
            // bookkeeping untouched.
            return impl.IsGood
                    && ((CoatingHeatTransferSeabedImpl)impl).Delete()
                    && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Handler attached to ImplRemoving event.
        /// Cancels the removal when the facade of the impl exists and its
        /// accessor refuses to delete it.
        /// </summary>
        /// <param name="sender">the event source.</param>
        /// <param name="e">the event data holding the impl that is being removed from its model.</param>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplCoatingHeatTransfer> e)
        {
            // Let the facade accessor veto the removal.
            CoatingHeatTransfer associatedInstance_0
                = Host.Admin.ToFacade<CoatingHeatTransfer>(e.Impl);
                
            // The facade accessor is looked up even when no facade exists. It is only called when
            // the facade is non-null, because the condition checks the instance first.
            Accessor<CoatingHeatTransfer,IImplCoatingHeatTransfer> accessor_0 =
                (Accessor<CoatingHeatTransfer,IImplCoatingHeatTransfer>)
                Host.Admin.GetFacadeAccessor(e.Impl);
            
            // Example: if a facade exists and OnFacadeDeleting returns false, the removal is
            // cancelled. A missing facade, or a true result, lets the removal proceed.
            if (null != associatedInstance_0 && !accessor_0.OnFacadeDeleting(associatedInstance_0))
            {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Shared by all instances of the accessor, built once from the type name and returned by
        /// DataModelType.
        /// </summary>
        private static readonly StringDataModelType ms_DataModelType
            = new StringDataModelType(Constants.TypeName);
        
        #region QueryProcessor

        /// <summary>
        /// Extends the model-item query processor with the coating's own properties. Each of those
        /// properties is read from the root table referenced under WellTrajectory.Alias.
        /// </summary>
        [PublicAPI, ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Holds only the root type name. GetConcreteSubtypeNames returns it as the set of
            /// concrete types this processor queries.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames
               = new string[] { Constants.TypeName };

            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Names the entity the base processor treats as the query root.
            /// </summary>
            protected override string RootEntityTypeName
            { get { return Constants.TypeName; } }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            #region CoatingHeatTransfer property query methods.

            /// <summary>
            /// Builds the condition for the Description criterion, which is compared against the
            /// Name attribute. IS_NULL and IS_NOT_NULL need no value and add no binding. BETWEEN
            /// and NOT_BETWEEN return null, and the caller skips that. Any other operator compares
            /// against a parameter whose index is parameterBindings.Count read before the value is
            /// added, so operand and binding line up.
            /// </summary>
            protected IConditional GetDescription(CoatingHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference rootTable_0 = GetSimpleTableReference(WellTrajectory.Alias, this.Model.GetEntity(Constants.TypeName));
                if (criteria.Description.Operator == PredicateOperator.IS_NULL || criteria.Description.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.Name), rootTable_0), criteria.Description.Operator);
                    return condition;
                }
                else if (criteria.Description.Operator != PredicateOperator.BETWEEN && criteria.Description.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching upper-cases both sides: the column through the
                    // UPPER scalar function, and each supplied value through ToUpper. Example: a
                    // value "Epoxy" is bound as "EPOXY", so it matches a stored "epoxy".
                    if (criteria.Description.IsCaseInsensitive)
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.Name), rootTable_0)), criteria.Description.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, QueryConstants.ParameterPrefix));
                        if (criteria.Description.SetConstraintValues != null)
                        {
                            // The set is copied into a new array before upper-casing, so the
                            // criteria's own values are left as given.
                            var upperCaseArray = new string[criteria.Description.SetConstraintValues.Count];
                            criteria.Description.SetConstraintValues.CopyTo(upperCaseArray, 0);
                            for(int ii = 0; ii < upperCaseArray.Length; ii++)
                            {
                                upperCaseArray[ii] = upperCaseArray[ii].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCaseArray)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.Name), rootTable_0), criteria.Description.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, QueryConstants.ParameterPrefix));
                        // When a set is present, it is bound as one string-array parameter.
                        // Otherwise the single value is bound.
                        if (criteria.Description.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Description.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue)));
                        }
                    }
                    return condition;
                }
                else
                {
                    return condition;
                }
            }

            /// <summary>
            /// Filters on the stored PipeHeatTransferId key column. Only IS_NULL, IS_NOT_NULL,
            /// EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN are handled. Any other operator, including
            /// none, returns null, and MakeQueryFromCriteria then returns false.
            /// </summary>
            protected IConditional GetPipeHeatTransfer(CoatingHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition parentEntity_0 = this.Model.GetEntity(Constants.TypeName);
                ISimpleTableReference parentTable_0 = GetSimpleTableReference(WellTrajectory.Alias, parentEntity_0);
                
                IModel metaModel_0 = this.Model;
                
                // The null tests compare the key column alone and add no parameter binding.
                if (criteria.PipeHeatTransfer.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional condition_0
                        = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand((parentEntity_0.GetAttribute(Constants.PipeHeatTransferId)),
                                parentTable_0),
                        PredicateOperator.IS_NULL);
                    return condition_0;
                }
                else if (criteria.PipeHeatTransfer.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional condition_0
                        = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand((parentEntity_0.GetAttribute(Constants.PipeHeatTransferId)),
                                parentTable_0),
                        PredicateOperator.IS_NOT_NULL);
                    return condition_0;
                }
                else if (criteria.PipeHeatTransfer.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional condition_0
                        = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                    (parentEntity_0.GetAttribute(Constants.PipeHeatTransferId)),
                                    parentTable_0),
                            PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count, QueryDataTypes.INTEGER,
                                    QueryConstants.ParameterPrefix, 0));
                    
                    // The related facade is mapped to its Seabed impl, and its root part is
                    // force-retrieved to read the integer id. The binding therefore holds that
                    // integer, not the object.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(ToImpl<PipeHeatTransferSeabedImpl>(criteria.PipeHeatTransfer.SingletonConstraintValue)
                                .GetRootPart(EntityCreateOption.ForceRetrieve).GetInt(AccessorConstants.IdQueryParameter))));
                    
                    return condition_0;
                }
                else if (criteria.PipeHeatTransfer.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional condition_0
                        = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                    (parentEntity_0.GetAttribute(Constants.PipeHeatTransferId)),
                                    parentTable_0),
                            PredicateOperator.NOT_EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count, QueryDataTypes.INTEGER,
                                    QueryConstants.ParameterPrefix, 0));
                    
                    // Binds the related object's integer id, read from its force-retrieved root
                    // part, the same way as EQUAL_TO.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(ToImpl<PipeHeatTransferSeabedImpl>(criteria.PipeHeatTransfer.SingletonConstraintValue)
                                .GetRootPart(EntityCreateOption.ForceRetrieve).GetInt(AccessorConstants.IdQueryParameter))));

                    return condition_0;
                }
                else if (criteria.PipeHeatTransfer.Operator == PredicateOperator.IN)
                {
                    IConditional condition_0 =
                        StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                    (parentEntity_0.GetAttribute(Constants.PipeHeatTransferId)),
                                    parentTable_0),
                            PredicateOperator.IN,
                            StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count, QueryDataTypes.INTEGER,
                                    QueryConstants.ParameterPrefix, 0));
                    
                    // For IN, each related object in the set is turned into its integer id, in set
                    // order. Example: three related objects give a three-element int array bound
                    // as one parameter. Without a set, the single value's id is bound instead.
                    if (criteria.PipeHeatTransfer.SetConstraintValues != null)
                    {
                        var values = new int[criteria.PipeHeatTransfer.SetConstraintValues.Count];
                        
                        for (int ii = 0; ii < criteria.PipeHeatTransfer.SetConstraintValues.Count; ++ii)
                            values[ii] = ToImpl<PipeHeatTransferSeabedImpl>(((IList<PipeHeatTransfer>)criteria.PipeHeatTransfer.SetConstraintValues)[ii]).GetRootPart(EntityCreateOption.ForceRetrieve).GetInt(AccessorConstants.IdQueryParameter);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PipeHeatTransferSeabedImpl>(criteria.PipeHeatTransfer.SingletonConstraintValue)
                                .GetRootPart(EntityCreateOption.ForceRetrieve).GetInt(AccessorConstants.IdQueryParameter))));
                    }
                    return condition_0;
                }
                else if (criteria.PipeHeatTransfer.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional condition_0 =
                        StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                (parentEntity_0.GetAttribute(Constants.PipeHeatTransferId)),
                                parentTable_0),
                            PredicateOperator.NOT_IN,
                            StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count, QueryDataTypes.INTEGER,
                                    QueryConstants.ParameterPrefix, 0));
                    // NOT_IN builds its id array or single id the same way as IN.
                    if (criteria.PipeHeatTransfer.SetConstraintValues != null)
                    {
                        var values = new int[criteria.PipeHeatTransfer.SetConstraintValues.Count];
                        
                        for (int ii = 0; ii < criteria.PipeHeatTransfer.SetConstraintValues.Count; ++ii)
                            values[ii] = ToImpl<PipeHeatTransferSeabedImpl>(((IList<PipeHeatTransfer>)criteria.PipeHeatTransfer.SetConstraintValues)[ii]).GetRootPart(EntityCreateOption.ForceRetrieve).GetInt(AccessorConstants.IdQueryParameter);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PipeHeatTransferSeabedImpl>(criteria.PipeHeatTransfer.SingletonConstraintValue)
                                .GetRootPart(EntityCreateOption.ForceRetrieve).GetInt(AccessorConstants.IdQueryParameter))));
                    }
                    return condition_0;
                }
                else
                {
                    // A null here tells MakeQueryFromCriteria to stop and report that no query was
                    // made.
                    return null;
                }
            }
            /// <summary>
            /// Same shape as GetDescription, but for the double-valued ThermalConductivity
            /// attribute and without case handling. The null tests bind nothing, and BETWEEN and
            /// NOT_BETWEEN return null.
            /// </summary>
            protected IConditional GetThermalConductivity(CoatingHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference rootTable_0 = GetSimpleTableReference(WellTrajectory.Alias, this.Model.GetEntity(Constants.TypeName));
                if (criteria.ThermalConductivity.Operator == PredicateOperator.IS_NULL || criteria.ThermalConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.ThermalConductivity), rootTable_0), criteria.ThermalConductivity.Operator);
                    return condition;
                }
                else if (criteria.ThermalConductivity.Operator != PredicateOperator.BETWEEN && criteria.ThermalConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.ThermalConductivity), rootTable_0), criteria.ThermalConductivity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, QueryConstants.ParameterPrefix));
                    if (criteria.ThermalConductivity.SetConstraintValues != null)
                    {
                        // A set is bound as one double array cast from the criteria's collection.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ThermalConductivity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ThermalConductivity.SingletonConstraintValue)));
                    }
                    return condition;
                }
                else
                {
                    return condition;
                }
            }

            /// <summary>
            /// Matches GetThermalConductivity step for step, but targets the Thickness attribute.
            /// </summary>
            protected IConditional GetThickness(CoatingHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference rootTable_0 = GetSimpleTableReference(WellTrajectory.Alias, this.Model.GetEntity(Constants.TypeName));
                if (criteria.Thickness.Operator == PredicateOperator.IS_NULL || criteria.Thickness.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.Thickness), rootTable_0), criteria.Thickness.Operator);
                    return condition;
                }
                else if (criteria.Thickness.Operator != PredicateOperator.BETWEEN && criteria.Thickness.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.Thickness), rootTable_0), criteria.Thickness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, QueryConstants.ParameterPrefix));
                    if (criteria.Thickness.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Thickness.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Thickness.SingletonConstraintValue)));
                    }
                    return condition;
                }
                else
                {
                    return condition;
                }
            }
            #endregion

        

            /// <summary>
            /// The key is the single "identifier" attribute of the root entity. It is resolved
            /// under the same alias as the filters, so it refers to the same table.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity(Constants.TypeName);
                return new IOperand[1] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("identifier"), GetSimpleTableReference(WellTrajectory.Alias, entity)) };
            }

            /// <summary>
            /// Applies each non-null criterion in a fixed order: Description, ThermalConductivity,
            /// Thickness, PipeHeatTransfer, and then the base model-item criteria. This order fixes
            /// the order of parameter bindings, which must match the indexes each helper recorded
            /// from parameterBindings.Count.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory_0 = new StructuredQueryFactory();
                
                CoatingHeatTransferAccessor.QueryCriteria criteria =
                    (CoatingHeatTransferAccessor.QueryCriteria)xcriteria;

                bool makeQuery = true;

                // A criterion with no operator still adds its ordering, so a caller can sort by
                // Name without filtering on it.
                if (null != criteria.Description)
                {
                    if(criteria.Description.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetDescription(criteria, parameterBindings));
                    }
                    ISimpleTableReference rootTable_0 = GetSimpleTableReference(WellTrajectory.Alias, this.Model.GetEntity(Constants.TypeName));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.Name), rootTable_0), criteria.Description.Ordering, criteria.Description.OrderRank);
                }
                // ThermalConductivity follows the same pattern: filter only when an operator is
                // set, ordering whenever the criterion exists.
                if (null != criteria.ThermalConductivity)
                {
                    if(criteria.ThermalConductivity.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetThermalConductivity(criteria, parameterBindings));
                    }
                    ISimpleTableReference rootTable_0 = GetSimpleTableReference(WellTrajectory.Alias, this.Model.GetEntity(Constants.TypeName));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.ThermalConductivity), rootTable_0), criteria.ThermalConductivity.Ordering, criteria.ThermalConductivity.OrderRank);
                }
                // Thickness follows the same filter-then-ordering pattern.
                if (null != criteria.Thickness)
                {
                    if(criteria.Thickness.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetThickness(criteria, parameterBindings));
                    }
                    ISimpleTableReference rootTable_0 = GetSimpleTableReference(WellTrajectory.Alias, this.Model.GetEntity(Constants.TypeName));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(rootTable_0.QueryEntity.GetAttribute(Constants.Thickness), rootTable_0), criteria.Thickness.Ordering, criteria.Thickness.OrderRank);
                }
                // Unlike the scalar properties, a PipeHeatTransfer criterion must carry a
                // supported operator. A null condition returns false before the base criteria run,
                // and any ordering other than None throws NotSupportedException.
                if(null != criteria.PipeHeatTransfer)
                {
                    IConditional condition_0 = GetPipeHeatTransfer(criteria, parameterBindings);
                    if (null != condition_0)
                    {
                        this.AddIfNonNull(conditions, condition_0);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.PipeHeatTransfer.Ordering != Ordering.None)
                        throw new System.NotSupportedException();
                }
                
                // The base step's result becomes the return value, replacing the local default of
                // true.
                makeQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After all conditions are built, the alias is set to a newly created table
                // reference for the root entity.
                this.TableReferences[WellTrajectory.Alias] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(Constants.TypeName), WellTrajectory.Alias);

                IEntityDefinition parentEntity = this.Model.GetEntity(Constants.TypeName);
                ISimpleTableReference parentTable = GetSimpleTableReference(WellTrajectory.Alias, parentEntity);

                return makeQuery;
            }
        }
        #endregion
    }
}
