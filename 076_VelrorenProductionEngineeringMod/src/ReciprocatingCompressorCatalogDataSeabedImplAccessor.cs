namespace Velroren.Production.Engineering.Model.StandardDomain
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

using ReferencedReciprocatingCompressorCatalogData = Velroren.Production.Engineering.Model.StandardDomain.ReciprocatingCompressorCatalogData;
    /// <summary>
    /// <b>ReciprocatingCompressorCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplReciprocatingCompressorCatalogData mapped to the Seabed data store.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods")]
    [ExcludeFromCodeCoverage]
    [Description("<b>ReciprocatingCompressorCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplReciprocatingCompressorCatalogData mapped to the Seabed data store.")]    
    public partial class ReciprocatingCompressorCatalogDataSeabedImplAccessor : ImplAccessor<IImplReciprocatingCompressorCatalogData>, IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private static IModel ms_QueryModel;
        private static ISelectQuery ms_SimpleRootSearch1SelectQuery;
        private static ISelectQuery ms_SimpleRootSearch2SelectQuery;

        private ReciprocatingCompressorCatalogDataSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            :
            base(dataSource, host, associationService)
        {
            ImplRemoving += OnFacadeBeingRemoved;
        }
        
        private void OnFacadeBeingRemoved(object sender, ImplDeletingEventArgs<IImplReciprocatingCompressorCatalogData> args)
        {
            var facade = Host.Admin.ToFacade<ReciprocatingCompressorCatalogData>(args.Impl);
            var accessor = (Accessor<ReciprocatingCompressorCatalogData, IImplReciprocatingCompressorCatalogData>)Host.Admin.GetFacadeAccessor(args.Impl);

            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                args.SetCancelled();
            }
        }

        internal bool UnRegisterFromRemoveProcess(IImplReciprocatingCompressorCatalogData impl)
        {
            return base.OnImplRemoving(impl);
        }		

        /// <summary>Gets the type of the data model in the data store.</summary>
        /// <value>The type of the data model.</value>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        /// <summary>Creates a new ReciprocatingCompressorCatalogDataSeabedImplAccessor instance.</summary>
        /// <param name="dataSource">The data source of the Seabed data store.</param>
        /// <param name="host">The domain object host.</param>
        /// <param name="associationService">The domain object association service.</param>
        internal static ReciprocatingCompressorCatalogDataSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ReciprocatingCompressorCatalogDataSeabedImplAccessor(dataSource, host, associationService);           
        }

        /// <summary>
        /// Finds all instances of ReciprocatingCompressorCatalogData matching the given query model in the data store.</summary>
        /// <returns>Each Table corresponds to one distinct instance of ReciprocatingCompressorCatalogData matching the given query model in the data store.</returns>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            var selectQuery = GetSimpleRootSearch1SelectQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, selectQuery, new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(R_ENTITY_TYPE_NAME))}, Cardinality.ZERO_OR_MORE);            
        }

        /// <summary>
        /// Gets the implementation of the entity based on the given durable identifier.
        /// </summary>
        /// <param name="objectId">The durable identifier</param>
        /// <returns>Returns the implementation of the entity.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId objectId)
        {
            return GetImpl(objectId);
        }  

        /// <summary>
        /// Gets the implementation of the entity based on the given durable identifier
        /// </summary>
        /// <param name="objectId">The durable identifier</param>
        /// <returns>Returns the implementation of the entity</returns>
        IImplBaseCatalogPumpData IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.GetImpl(DurableId objectId)
        {
            return GetImpl(objectId);
        }        

        /// <summary>Returns the part (and attribute names) of the given Starfish entity that should be wrapped by the given bridge property.
        /// </summary>
        /// <param name="propertyName">The name of the bridge property.</param>
        /// <param name="partName">The nominal part name, if null then this is a (nominal) singleton part case; otherwise, it is a (nominal) collection case.</param>
        /// <param name="attributeNames">Attribute names specified by this bridge property, a non-null list indicates nominal single attribute access and a null list indicates nominal all attributes access.</param>
        /// <returns>>true if this bridge property could be mapped to a Starfish entity part; false otherwise.</returns>
        /// <remarks><para>This method should be generated for each concrete ImplAccessor class.</para></remarks>
        protected override bool GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames)
        {
            if ("AbsMinSuctionPressure_MemberData" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "AbsMinSuctionPressure_MemberData" };
                return true;
            }

            if ("AbsMaxCapacity_MemberData" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "AbsMaxCapacity_MemberData" };
                return true;
            }

            if ("NumberStages_MemberData" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "NumberStages_MemberData" };
                return true;
            }

            if ("InterstageTemperature_MemberData" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "InterstageTemperature_MemberData" };
                return true;
            }

            if ("LofTestRate2" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "LofTestRate2" };
                return true;
            }

            if ("LofTestHead1" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "LofTestHead1" };
                return true;
            }

            if ("LofTestHead2" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "LofTestHead2" };
                return true;
            }

            if ("LofRatedRate" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "LofRatedRate" };
                return true;
            }

            if ("MaxRPM" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "MaxRPM" };
                return true;
            }

            if (R___OBJID__ == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { R___OBJID__ };
                return true;
            }

            if ("Rhp" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "Rhp" };
                return true;
            }

            if ("AbsMinSuctionPressure" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "AbsMinSuctionPressure" };
                return true;
            }

            if ("TestSpeed" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "TestSpeed" };
                return true;
            }

            if ("RatedBhp" == propertyName)
            {
                // nominally a part-of (singleton) case, but we're mapped to a root part
                partName = null;
                attributeNames = new String[] { "RatedBhp" };
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);           
        }

        /// <summary>
        /// Returns the conditions and parameters (if any) for all parts of DataObject nominally affected by operations on the ClassObject associated with the given partName.
        /// </summary>
        /// <param name="partName">The name of a part.</param>
        /// <param name="metaModel">The metamodel of the domain.</param>
        /// <param name="queryFactory">The factory object used to create queries and query elements.</param>
        /// <param name="getSimpleTableReference">A method which returns a cached simple table reference instance to the given entity.</param>
        /// <param name="tableReferences">A list of active (previously created) table references.</param>
        /// <param name="parameterBindings">A list of parameter bindings that will be interleaved with conditions to construct the Where-Conditional of a query.</param>
        /// <param name="conditions">An array of conditions each corresponding to a part of the Group of define by groupClassName, value may be NULL if group doesn't remain constant.</param>
        /// <param name="joins">A list of entities joined by this starfish layer.</param>
        /// <param name="otherAttributes">properties which are mapped to the root part implicitly</param>
        /// <returns>An array of named parameters, which when combined with parameters in other property applicability queries results in a query list that can be passed to the ObjectServices API.</returns>
        /// <remarks><para>This method should be generated for each concrete ImplAccessor class.</para></remarks>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplReciprocatingCompressorCatalogData>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {

            var entity = metaModel.GetEntity(R_ENTITY_TYPE_NAME);

            var tableReference = getSimpleTableReference("mem", entity);
        
            return new string[0];
        }

        /// <summary>
        /// Determines whether an implementation exists for the given durable identifier.
        /// </summary>
        /// <param name="objectId">The durable identifier</param>
        /// <returns>True if an implementation exists; otherwise false.</returns>
        bool IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.HasImpl(DurableId objectId)
        {
            return HasImpl(objectId);
        }

        /// <summary>
        /// Determines whether an implementation exists for the given durable identifier.
        /// </summary>
        /// <param name="objectId">The durable identifier</param>
        /// <returns>True if an implementation exists; otherwise false.</returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId objectId)
        {
            return HasImpl(objectId);
        }

        
		/// <summary>
		/// Processes the deletion of impl object from Repository.
		/// </summary>
		/// <param name="impl">The impl object to progress.</param>
		/// <returns>Whether the corresponding instance should be deleted.</returns>
		public override bool DeleteImpl(IImplReciprocatingCompressorCatalogData impl)
		{
		    return impl.IsGood && ((ReciprocatingCompressorCatalogDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}
                
        /// <summary>
        /// Determines whether the given dictionary object corresponding to an optional child part (i.e. a collection) is a valid member collection.
        /// </summary>
        /// <param name="obj">The dictionary object to be tested for membership in this collection class.</param>
        /// <returns>True if the given dictionary object is a compatible member of this collection class or false if it is not.</returns>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {            
            if (base.IsCompatibleRootPart(obj) == false) 
                return false;
                        
            var selectQuery = GetSimpleRootSearch2SelectQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            return  OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, selectQuery, new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(R_ENTITY_TYPE_NAME)), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj.GetInt(R___OBJID__), QueryDataTypes.INTEGER, QueryDataTypes.INTEGER.ToString()))}, Cardinality.ZERO_OR_ONE).Contains(obj);

        }         

        /// <summary>
        /// Creates and returns a new implementation based on the given rootPart.
        /// </summary>
        /// <param name="initValuePairs">An array of format [property name]-[value] for at least each non-nullable property of this entity.</param>
        /// <returns>The newly created implementation.</returns>
        protected override IImplReciprocatingCompressorCatalogData MakeNewImpl(object[] initValuePairs)
        {
            return new ReciprocatingCompressorCatalogDataSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Creates and returns a new implementation based on the given rootPart.
        /// </summary>
        /// <param name="rootPart">The root part object of the entity.</param>
        /// <returns>The newly created implementation.</returns>
        IImplBaseCatalogPumpData IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Creates and returns a new implementation based on the given rootPart.
        /// </summary>
        /// <param name="rootPart">The root part object of the entity.</param>
        /// <returns>The newly created implementation.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Creates and returns a new implementation based on the given rootPart.
        /// </summary>
        /// <param name="rootPart">The root part object of the entity.</param>
        /// <returns>The newly created implementation.</returns>
        protected override IImplReciprocatingCompressorCatalogData MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplReciprocatingCompressorCatalogData impl = new ReciprocatingCompressorCatalogDataSeabedImpl(Cache, this,DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);
            var facade = Host.Admin.ToFacade<ReciprocatingCompressorCatalogData>(impl);
            return impl;
        }

		/// <summary>
        /// Creates a new instance of a query processor for this entity.
        /// </summary>       
        /// <returns>A new QueryProcessor</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        private static ISelectQuery GetSimpleRootSearch1SelectQuery(IModel metaModel, IStructuredQueryFactory factory)
        {
            if (ms_SimpleRootSearch1SelectQuery != null && metaModel == ms_QueryModel)
                return ms_SimpleRootSearch1SelectQuery;
            
            var entity = metaModel.GetEntity(R_ENTITY_TYPE_NAME);
            
            var entityTableReference = factory.CreateSimpleTableReference(entity, ReciprocatingCompressorCatalogDataAccessor.QueryCriteria.ROOT_TABLE_NAME);
            var criteriaAttributeExpression = factory.CreateAttributeExpression( false, false, new IOperand[]{factory.CreateAttributeOperand(entity.GetAttribute(R___OBJID__), entityTableReference)}); 

			ms_SimpleRootSearch1SelectQuery = factory.CreateSelectQuery(criteriaAttributeExpression, entityTableReference, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(CLASS_OBJECT_NAME), entityTableReference), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, QueryDataTypes.VARCHAR.ToString(), 0)), null);

            ms_QueryModel = metaModel;
            return ms_SimpleRootSearch1SelectQuery;            
        }        

        private static ISelectQuery GetSimpleRootSearch2SelectQuery(IModel metaModel, IStructuredQueryFactory factory)
        {
            if (ms_SimpleRootSearch2SelectQuery != null && metaModel == ms_QueryModel)
                return ms_SimpleRootSearch2SelectQuery;
            
            var entity = metaModel.GetEntity(R_ENTITY_TYPE_NAME);
            
            var entityTableReference = factory.CreateSimpleTableReference(entity, ReciprocatingCompressorCatalogDataAccessor.QueryCriteria.ROOT_TABLE_NAME);
            var criteriaAttributeExpression = factory.CreateAttributeExpression( false, false, new IOperand[]{factory.CreateAttributeOperand(entity.GetAttribute(R___OBJID__), entityTableReference)}); 

			ms_SimpleRootSearch2SelectQuery = factory.CreateSelectQuery(criteriaAttributeExpression, entityTableReference, factory.CreateBinaryConditional(factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(CLASS_OBJECT_NAME), entityTableReference), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, QueryDataTypes.VARCHAR.ToString(), 0)), LogicalOperator.AND, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(R___OBJID__), entityTableReference), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(1, QueryDataTypes.INTEGER, QueryDataTypes.INTEGER.ToString(), 0))), null);

            ms_QueryModel = metaModel;
            return ms_SimpleRootSearch2SelectQuery;            
        }        


        private static StringDataModelType ms_DataModelType = new StringDataModelType("ReciprocatingCompressorCatalogData");

		/// <summary>
        /// QueryProcessor class responsible for making queries corresponding to a given selection criteria (bridge layer query object).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods")]
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : BaseCatalogPumpDataSeabedImplAccessor.QueryProcessor
        {
			/// <summary>
            /// Creates a new query processor for this entity.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Gets the entity type name of the entity the accessor defined over directly (the "root" entity).
            /// </summary>
            /// <returns>The name of the entity type.</returns>
            protected override string RootEntityTypeName
            {
                get
                {
                    return R_ENTITY_TYPE_NAME;
                }
            }

            protected IConditional GetAbsMaxCapacity(ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
				IConditional conditional = null;  
                var tableRef = GetSimpleTableReference("mem", Model.GetEntity(R_ENTITY_TYPE_NAME));

				if ((criteria.AbsMaxCapacity.Operator == PredicateOperator.IS_NULL) || (criteria.AbsMaxCapacity.Operator == PredicateOperator.IS_NOT_NULL))
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AbsMaxCapacity_MemberData"), tableRef), criteria.AbsMaxCapacity.Operator);
					return conditional;
				}
				else if ((criteria.AbsMaxCapacity.Operator != PredicateOperator.BETWEEN) && (criteria.AbsMaxCapacity.Operator != PredicateOperator.NOT_BETWEEN))
				{
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AbsMaxCapacity_MemberData"), tableRef),
					criteria.AbsMaxCapacity.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, QueryDataTypes.DOUBLE.ToString()));
					
					if (criteria.AbsMaxCapacity.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.AbsMaxCapacity.SetConstraintValues)));
					else					
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AbsMaxCapacity.SingletonConstraintValue)));
					
					return conditional;
				}
                
                return conditional;                
            }

            protected IConditional GetAbsMinSuctionPressure(ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
				IConditional conditional = null;  
                var tableRef = GetSimpleTableReference("mem", Model.GetEntity(R_ENTITY_TYPE_NAME));

				if ((criteria.AbsMinSuctionPressure.Operator == PredicateOperator.IS_NULL) || (criteria.AbsMinSuctionPressure.Operator == PredicateOperator.IS_NOT_NULL))
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AbsMinSuctionPressure_MemberData"), tableRef), criteria.AbsMinSuctionPressure.Operator);
					return conditional;
				}
				else if ((criteria.AbsMinSuctionPressure.Operator != PredicateOperator.BETWEEN) && (criteria.AbsMinSuctionPressure.Operator != PredicateOperator.NOT_BETWEEN))
				{
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AbsMinSuctionPressure_MemberData"), tableRef),
					criteria.AbsMinSuctionPressure.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, QueryDataTypes.DOUBLE.ToString()));
					
					if (criteria.AbsMinSuctionPressure.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.AbsMinSuctionPressure.SetConstraintValues)));
					else					
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AbsMinSuctionPressure.SingletonConstraintValue)));
					
					return conditional;
				}
                
                return conditional;                
            }

            protected override String[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }                        
            
            protected IConditional GetInterstageTemperature(ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
				IConditional conditional = null;  
                var tableRef = GetSimpleTableReference("mem", Model.GetEntity(R_ENTITY_TYPE_NAME));

				if ((criteria.InterstageTemperature.Operator == PredicateOperator.IS_NULL) || (criteria.InterstageTemperature.Operator == PredicateOperator.IS_NOT_NULL))
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InterstageTemperature_MemberData"), tableRef), criteria.InterstageTemperature.Operator);
					return conditional;
				}
				else if ((criteria.InterstageTemperature.Operator != PredicateOperator.BETWEEN) && (criteria.InterstageTemperature.Operator != PredicateOperator.NOT_BETWEEN))
				{
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InterstageTemperature_MemberData"), tableRef),
					criteria.InterstageTemperature.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, QueryDataTypes.DOUBLE.ToString()));
					
					if (criteria.InterstageTemperature.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.InterstageTemperature.SetConstraintValues)));
					else					
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InterstageTemperature.SingletonConstraintValue)));
					
					return conditional;
				}
                
                return conditional;                
            }

            protected IConditional GetNumberStages(ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
				IConditional conditional = null;  
                var tableRef = GetSimpleTableReference("mem", Model.GetEntity(R_ENTITY_TYPE_NAME));

				if ((criteria.NumberStages.Operator == PredicateOperator.IS_NULL) || (criteria.NumberStages.Operator == PredicateOperator.IS_NOT_NULL))
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("NumberStages_MemberData"), tableRef), criteria.NumberStages.Operator);
					return conditional;
				}
				else if ((criteria.NumberStages.Operator != PredicateOperator.BETWEEN) && (criteria.NumberStages.Operator != PredicateOperator.NOT_BETWEEN))
				{
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("NumberStages_MemberData"), tableRef),
					criteria.NumberStages.Operator,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, QueryDataTypes.INTEGER.ToString()));
					
					if (criteria.NumberStages.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.NumberStages.SetConstraintValues)));
					else					
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NumberStages.SingletonConstraintValue)));
					
					return conditional;
				}
                
                return conditional;                
            }            
            
            protected IConditional GetPerformanceCurves(ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
				IEntityDefinition entity = Model.GetEntity(R_ENTITY_TYPE_NAME);
				ISimpleTableReference tableRef = GetSimpleTableReference("mem", entity);
				IModel metaModel = Model;

                return null;
            }                        
            
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entity = Model.GetEntity(R_ENTITY_TYPE_NAME);
                return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(R___OBJID__), GetSimpleTableReference("mem", entity))};
            }
			
            /// <summary>
            /// Returns whether or not the given selection criteria are applicable to this entity and its subtypes, if any.
            /// </summary>
            /// <param name="criteria">The criteria (bridge layer query object).</param>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {                   
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                
                ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria = (ReciprocatingCompressorCatalogDataAccessor.QueryCriteria) xcriteria;
                 
                Boolean retVal = true;
                
                if (criteria.AbsMinSuctionPressure != null)
                {
                    if (criteria.AbsMinSuctionPressure.Operator != null)
                        AddIfNonNull(conditions, GetAbsMinSuctionPressure(criteria, parameterBindings));
                    
                    var absMinSuctionPressure_MemberData_tableReference = GetSimpleTableReference("mem", Model.GetEntity(R_ENTITY_TYPE_NAME));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(absMinSuctionPressure_MemberData_tableReference.QueryEntity.GetAttribute("AbsMinSuctionPressure_MemberData"), absMinSuctionPressure_MemberData_tableReference), criteria.AbsMinSuctionPressure.Ordering, criteria.AbsMinSuctionPressure.OrderRank);
                   
                }
  
                if (criteria.AbsMaxCapacity != null)
                {
                    if (criteria.AbsMaxCapacity.Operator != null)
                        AddIfNonNull(conditions, GetAbsMaxCapacity(criteria, parameterBindings));
                    
                    var absMaxCapacity_MemberData_tableReference = GetSimpleTableReference("mem", Model.GetEntity(R_ENTITY_TYPE_NAME));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(absMaxCapacity_MemberData_tableReference.QueryEntity.GetAttribute("AbsMaxCapacity_MemberData"), absMaxCapacity_MemberData_tableReference), criteria.AbsMaxCapacity.Ordering, criteria.AbsMaxCapacity.OrderRank);
                   
                }
  
                if (criteria.NumberStages != null)
                {
                    if (criteria.NumberStages.Operator != null)
                        AddIfNonNull(conditions, GetNumberStages(criteria, parameterBindings));
                    
                    var numberStages_MemberData_tableReference = GetSimpleTableReference("mem", Model.GetEntity(R_ENTITY_TYPE_NAME));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(numberStages_MemberData_tableReference.QueryEntity.GetAttribute("NumberStages_MemberData"), numberStages_MemberData_tableReference), criteria.NumberStages.Ordering, criteria.NumberStages.OrderRank);
                   
                }
  
                if (criteria.InterstageTemperature != null)
                {
                    if (criteria.InterstageTemperature.Operator != null)
                        AddIfNonNull(conditions, GetInterstageTemperature(criteria, parameterBindings));
                    
                    var interstageTemperature_MemberData_tableReference = GetSimpleTableReference("mem", Model.GetEntity(R_ENTITY_TYPE_NAME));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(interstageTemperature_MemberData_tableReference.QueryEntity.GetAttribute("InterstageTemperature_MemberData"), interstageTemperature_MemberData_tableReference), criteria.InterstageTemperature.Ordering, criteria.InterstageTemperature.OrderRank);
                   
                }
  
                if (criteria.PerformanceCurves != null)
                {
                    if (criteria.PerformanceCurves.Operator != null)
                        AddIfNonNull(conditions, GetPerformanceCurves(criteria, parameterBindings));

					if (criteria.PerformanceCurves.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.NONE)
						throw new NotImplementedException();
				}
                
                retVal = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                
                TableReferences["mem"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(R_ENTITY_TYPE_NAME), "mem");

                var classEntity = Model.GetEntity(R_ENTITY_TYPE_NAME);
                var classTableReference = GetSimpleTableReference("mem", classEntity);
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(classEntity.GetAttribute(CLASS_OBJECT_NAME), classTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, QueryDataTypes.VARCHAR.ToString(), 0)));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(R_ENTITY_TYPE_NAME)));
               
                return retVal;
            }
        
		
			private static String[] ms_ConcreteSubtypeNames = new String[]{R_ENTITY_TYPE_NAME};
        }
    }
}
