/*
 * Connects tabular data item entities to the Seabed data store. It builds implementation objects,
 * maps facade property names to stored attribute names, deletes items and turns query criteria
 * into conditions and parameter bindings. Instances come only from the static Create factory, and
 * the constructor hooks the removal event so a facade can veto deletion. Impls built from a root
 * part are registered in the impl cache and given a facade straight away. The nested query
 * processor turns the index array criterion into a predicate on the array id column, binds the ids
 * of the referenced array dimension impls, and then hands the rest to the base processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Serialization;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    
    
    /// <summary>
    /// <b>TabularDataItemSeabedImplAccessor</b> is the implementation accessor for IImplTabularDataItem mapped to the Seabed data store.
    /// </summary>
    [System.ComponentModel.Description(@"<b>TabularDataItemSeabedImplAccessor</b> is the implementation accessor for IImplTabularDataItem mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage()]
    public partial class TabularDataItemSeabedImplAccessor : ImplAccessor<IImplTabularDataItem>, IAbstractEntityImplAccessor<IImplDataItem> {
        
        /// <summary>
        /// The constructor is private, so each instance is made through Create. That means every
        /// accessor has HandleImplDeleting attached to ImplRemoving before any impl can be removed
        /// through it.
        /// </summary>
        private TabularDataItemSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : 
                base(dataSource, host, associationService) {
            this.ImplRemoving += this.HandleImplDeleting;
        }
        
        /// <summary>
        /// Every instance returns the same static data model type, built once from ENTITY_NAME.
        /// </summary>
        protected override StringDataModelType DataModelType {
            get {
                return ms_DataModelType;
            }
        }
        
        /// <summary>
        /// Makes the protected base removal notification callable from internal code and returns
        /// the base result unchanged.
        /// </summary>
        internal bool OnImplRemoving(IImplTabularDataItem impl) {
            return base.OnImplRemoving(impl);
        }
        
        internal static TabularDataItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
            return new TabularDataItemSeabedImplAccessor(dataSource, host, associationService);
        }
        
        /// <summary>
        /// The concrete impl converts implicitly to the interface's return type, so callers holding
        /// only the abstract data item view get the same object as the typed GetImpl.
        /// </summary>
        IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.GetImpl(DurableId id) {
            return this.GetImpl(id);
        }
        
        /// <summary>
        /// Each known property maps to the attribute of the same name on the root part, shown by a
        /// null part name. For example, NORM_CENTERBOARD_WIDTH yields partName null, attributeNames
        /// { NORM_CENTERBOARD_WIDTH } and true. Each measurement and its unit are separate
        /// attributes, so a value and its unit are always resolved by two separate calls.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
            if ((ID == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        ID};
                return true;
            }
            if ((NORM_CHESTY_HOLE_SIZE == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        NORM_CHESTY_HOLE_SIZE};
                return true;
            }
            if ((NORM_CHESTY_HOLE_SIZE_UNIT == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        NORM_CHESTY_HOLE_SIZE_UNIT};
                return true;
            }
            if ((NORM_CENTERBOARD_LENGTH == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        NORM_CENTERBOARD_LENGTH};
                return true;
            }
            if ((NORM_CENTERBOARD_LENGTH_UNIT == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        NORM_CENTERBOARD_LENGTH_UNIT};
                return true;
            }
            if ((NORM_CENTERBOARD_WIDTH == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        NORM_CENTERBOARD_WIDTH};
                return true;
            }
            if ((NORM_CENTERBOARD_WIDTH_UNIT == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        NORM_CENTERBOARD_WIDTH_UNIT};
                return true;
            }
            if ((NORM_CENTERBOARD_HEIGHT == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        NORM_CENTERBOARD_HEIGHT};
                return true;
            }
            if ((NORM_CENTERBOARD_HEIGHT_UNIT == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        NORM_CENTERBOARD_HEIGHT_UNIT};
                return true;
            }
            if ((DATA_ITEM_TYPE == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        DATA_ITEM_TYPE};
                return true;
            }
            if ((KEY == propertyName)) {
                partName = null;
                attributeNames = new string[] {
                        KEY};
                return true;
            }
            // Any name not matched above, including properties inherited from the data item level,
            // is resolved by the base accessor.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        
        /// <summary>
        /// The subtype entity and its table reference are resolved through the supplied delegate.
        /// The method adds no conditions, joins, parameters or attributes, and the empty array
        /// tells the caller there is nothing more to fetch for this part.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplTabularDataItem>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
            IEntityDefinition subTypeEntity = metaModel.GetEntity(ENTITY_NAME);
            ISimpleTableReference subTypeTableReference = getSimpleTableReference(EntityMapping.TABLE_ID, subTypeEntity);
            // No attributes to add, return empty list.
            return new string[0];
        }
        
        /// <summary>
        /// Forwards to the typed HasImpl so the abstract data item view answers the same way.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplDataItem>.HasImpl(DurableId id) {
            return this.HasImpl(id);
        }
        
        /// <summary>
        /// The impl is about to be removed.
        /// Cancel the removal if the facade objects to being deleted.
        /// </summary>
        private void HandleImplDeleting(object sender, ImplDeletingEventArgs<IImplTabularDataItem> e) {
            // Admin.ToFacade<T>(object) creates an instance if necessary.
            // Used just to clean up associations with this.
            TabularDataItem entity = this.Host.Admin.ToFacade<TabularDataItem>(e.Impl);
            // The facade accessor is looked up for the same impl and cast to the tabular data item
            // accessor type, so a facade accessor of another type would fail the cast here.
            Accessor<TabularDataItem, IImplTabularDataItem> accessor = ((Accessor<TabularDataItem, IImplTabularDataItem>)(this.Host.Admin.GetFacadeAccessor(e.Impl)));
            // Removal is cancelled only when a facade exists and its accessor returns false from
            // OnFacadeDeleting. With no facade, the removal goes ahead.
            if (((entity != null) 
                        && !accessor.OnFacadeDeleting(entity))) {
                // Interceptor methods overrule core logic
                e.SetCancelled();
                return;
            }
        }
        
        /// <summary>
        /// Unlike the root-part overload, this path neither registers the new impl in the impl
        /// cache nor creates its facade.
        /// </summary>
        protected override IImplTabularDataItem MakeNewImpl(object[] initValuePairs) {
            return new TabularDataItemSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }
        
        /// <summary>
        /// Wraps an existing dictionary root part in a Seabed impl. The cast assumes the extended
        /// root part also implements the plain dictionary object interface.
        /// </summary>
        protected override IImplTabularDataItem MakeNewImpl(IDictionaryObjectEx rootPart) {
            IImplTabularDataItem impl = new TabularDataItemSeabedImpl(this.Cache, this, this.DataSource, ((Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)(rootPart)));
            // The impl is registered in the impl cache, and its facade is created, before it is
            // returned, so a caller never gets an unregistered impl from this overload.
            this.ImplCache.Register(impl);
            // Pre-create Facade to receive update events which may come from derived data...
            this.Host.Admin.ToFacade<TabularDataItem>(impl);
            return impl;
        }
        
        /// <summary>
        /// Forwards to the registering overload, so impls made through the abstract interface are
        /// cached and given a facade in the same way.
        /// </summary>
        IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return this.MakeNewImpl(rootPart);
        }
        
        /// <summary>
        /// Each call builds a new processor over the given meta model. The processor keeps its own
        /// table references and is not shared.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
            return new QueryProcessor(metaModel);
        }
        
        /// <summary>
        /// The steps short-circuit in order. An impl that is not good is never deleted and gives
        /// false. Otherwise the Seabed impl's own Delete runs first, and base.DeleteImpl runs only
        /// when that succeeds. The cast requires the impl to be a TabularDataItemSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplTabularDataItem impl) {
            return ((impl.IsGood 
                        && (((TabularDataItemSeabedImpl)(impl)).Delete() && base.DeleteImpl(impl)) == true));
        }
        
        /// <summary>
        /// Shared by all accessor instances through the DataModelType property.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType(ENTITY_NAME);
        
        /// <summary>
        /// Query processor
        /// </summary>
        [ExcludeFromCodeCoverage()]
        internal partial class QueryProcessor : DataItemSeabedImplAccessor.QueryProcessor {
            
            /// <summary>
            /// Passes the meta model through to the data item processor, which supplies the shared
            /// criteria handling.
            /// </summary>
            public QueryProcessor(IModel metaModel) : 
                    base(metaModel) {
            }
            
            /// <summary>
            /// Queries are rooted at this entity rather than at the parent data item entity.
            /// </summary>
            protected override string RootEntityTypeName {
                get {
                    return ENTITY_NAME;
                }
            }
            
            /// <summary>
            /// Returns the shared static array, which lists only this entity as a concrete subtype.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames() {
                return ms_ConcreteSubtypeNames;
            }
            
            /// <summary>
            /// Translates the IndexArray criterion into a predicate on the ARRAY_ID column. IS_NULL
            /// and IS_NOT_NULL need no parameter. The comparison operators bind the integer ID read
            /// from each referenced array dimension impl's root part, without creating that part.
            /// Any other operator gives null.
            /// </summary>
            protected IConditional GetIndexArray(TabularDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition entity = base.Model.GetEntity(ENTITY_NAME);
                ISimpleTableReference entityReference = base.GetSimpleTableReference(EntityMapping.TABLE_ID, entity);
                IModel metaModel = base.Model;
                if ((criteria.IndexArray.Operator == PredicateOperator.IS_NULL)) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ARRAY_ID), entityReference), PredicateOperator.IS_NULL);
                }
                if ((criteria.IndexArray.Operator == PredicateOperator.IS_NOT_NULL)) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ARRAY_ID), entityReference), PredicateOperator.IS_NOT_NULL);
                }
                if ((criteria.IndexArray.Operator == PredicateOperator.EQUAL_TO)) {
                    // The parameter index is taken from parameterBindings.Count before the value
                    // is added, so it points at the slot filled next. With two existing bindings,
                    // the operand gets index 2 and the ID lands at position 2.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ARRAY_ID), entityReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, PARAMETER_INDEX));
                    // The constraint value is converted to its Seabed array dimension impl, and
                    // its stored integer ID is bound, not the object itself.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<ArrayDimensionSeabedImpl>(criteria.IndexArray.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreation).GetInt(ID))));
                    return result;
                }
                if ((criteria.IndexArray.Operator == PredicateOperator.NOT_EQUAL_TO)) {
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ARRAY_ID), entityReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, PARAMETER_INDEX));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<ArrayDimensionSeabedImpl>(criteria.IndexArray.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreation).GetInt(ID))));
                    return result;
                }
                if ((criteria.IndexArray.Operator == PredicateOperator.IN)) {
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ARRAY_ID), entityReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, PARAMETER_INDEX));
                    // When a set of values is given, all the IDs are bound together as one integer
                    // array parameter. Otherwise the single constraint value is bound as a scalar
                    // under the same IN operand.
                    if ((criteria.IndexArray.SetConstraintValues != null)) {
                        // The array is sized to the set, so an empty set binds an empty integer
                        // array.
                        int[] intValues = new int[criteria.IndexArray.SetConstraintValues.Count];
                        for (int i = 0; (i < criteria.IndexArray.SetConstraintValues.Count); i = (i + 1)) {
                            intValues[i] = this.ToImpl<ArrayDimensionSeabedImpl>(criteria.IndexArray.SetConstraintValues[i]).GetRootPart(EntityCreateOption.NoCreation).GetInt(ID);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<ArrayDimensionSeabedImpl>(criteria.IndexArray.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreation).GetInt(ID))));
                    }
                    return result;
                }
                // Mirrors the IN branch, with the same set-or-singleton choice, but uses NOT_IN.
                if ((criteria.IndexArray.Operator == PredicateOperator.NOT_IN)) {
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ARRAY_ID), entityReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, PARAMETER_INDEX));
                    if ((criteria.IndexArray.SetConstraintValues != null)) {
                        int[] intValues = new int[criteria.IndexArray.SetConstraintValues.Count];
                        for (int i = 0; (i < criteria.IndexArray.SetConstraintValues.Count); i = (i + 1)) {
                            intValues[i] = this.ToImpl<ArrayDimensionSeabedImpl>(criteria.IndexArray.SetConstraintValues[i]).GetRootPart(EntityCreateOption.NoCreation).GetInt(ID);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<ArrayDimensionSeabedImpl>(criteria.IndexArray.SingletonConstraintValue).GetRootPart(EntityCreateOption.NoCreation).GetInt(ID))));
                    }
                    return result;
                }
                // A null result makes MakeQueryFromCriteria return false before the base criteria
                // are applied.
                return null;
            }
            
            /// <summary>
            /// Resolves the entity and its table reference, then returns null. AddIfNonNull in
            /// MakeQueryFromCriteria therefore adds no condition for a ValueArrays operator.
            /// </summary>
            protected IConditional GetValueArrays(TabularDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition entity = base.Model.GetEntity(ENTITY_NAME);
                ISimpleTableReference entityReference = base.GetSimpleTableReference(EntityMapping.TABLE_ID, entity);
                IModel metaModel = base.Model;
                return null;
            }
            
            /// <summary>
            /// The primary key is the single ID column on the entity's table reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes() {
                IEntityDefinition entity = base.Model.GetEntity(ENTITY_NAME);
                return new IOperand[] {
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ID), base.GetSimpleTableReference(EntityMapping.TABLE_ID, entity))};
            }
            
            /// <summary>
            /// Processes criteria in a fixed order: index array, then value arrays, then the base
            /// data item criteria. Conditions and bindings are added to the caller's lists as each
            /// step runs, so an early return or exception leaves the earlier additions in place.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                TabularDataItemAccessor.QueryCriteria criteria = ((TabularDataItemAccessor.QueryCriteria)(xcriteria));
                bool success = true;
                // A criterion object left null means no filter on the index array.
                if ((criteria.IndexArray != null)) {
                    IConditional condition = this.GetIndexArray(criteria, parameterBindings);
                    if ((condition != null)) {
                        this.AddIfNonNull(conditions, condition);
                    }
                    else {
                        // Calculated attribute could not be mapped
                        return false;
                    }
                    // Any ordering request throws, and it does so after the condition has already
                    // been added to the list.
                    if ((criteria.IndexArray.Ordering != Ordering.NO_ORDERING)) {
                        throw new NotImplementedException();
                    }
                }
                if ((criteria.ValueArrays != null)) {
                    // Only a criterion with an operator is translated. A criterion that only asks
                    // for ordering goes on to the check below.
                    if ((criteria.ValueArrays.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetValueArrays(criteria, parameterBindings));
                    }
                    // As with the index array, any ordering on value arrays throws
                    // NotImplementedException.
                    if ((criteria.ValueArrays.Ordering != Ordering.NO_ORDERING)) {
                        throw new NotImplementedException();
                    }
                }
                // The overall result is the base result, because every earlier failure returns
                // before this point.
                success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // After the base runs, the TABLE_ID entry is replaced with a new simple table
                // reference for this entity, so later query building uses this entity's table
                // under that id.
                this.TableReferences[EntityMapping.TABLE_ID] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(ENTITY_NAME), EntityMapping.TABLE_ID);
                IEntityDefinition entity = this.Model.GetEntity(ENTITY_NAME);
                ISimpleTableReference entityReference = this.GetSimpleTableReference(EntityMapping.TABLE_ID, entity);
                return success;
            }
            
            /// <summary>
            /// A single entry, because no subtypes of this entity are queried.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {
                    ENTITY_NAME};
        }
    }
}
