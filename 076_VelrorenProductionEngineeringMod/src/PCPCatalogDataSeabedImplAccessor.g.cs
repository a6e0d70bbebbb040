namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Common.Diagnostics;
    
    
    ////////////////////////////////////////////////////
    // IMPL
    ////////////////////////////////////////////////////
    
    [Description(@"<b>PCPCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplPCPCatalogData mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class PCPCatalogDataSeabedImplAccessor
        : ImplAccessor<IImplPCPCatalogData>, IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Private Constants
        static ISelectQuery m_FindByPrimaryKeyQuery = null;
        
        static StringDataModelType _stringDataModelType = new StringDataModelType(@"PCPCatalogDataSeabed");
        static IntegerDataModelType _integerDataModelType = new IntegerDataModelType();
        #endregion

        /// <summary>
        ///	Construct new instance for given data source and host.
        ///	Called by IDomaineObjectAccessor.Construct method.
        /// </summary>
        private PCPCatalogDataSeabedImplAccessor(
            OdtDataSource dataSource, IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += implRemovingHandler;
        }
    
    	#region Properties
    
    	protected override StringDataModelType DataModelType 
    	{ 
    	    get 
    	    {
    	        return _stringDataModelType;
    	    }
    	}
        #endregion

        /// <summary>
        /// Broadcast the deleting of an implementation
        /// </summary>
        /// <param name="impl"></param>
        internal bool notifyImplRemoving(IImplPCPCatalogData impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Construct a new accessor given the data source, host, and an instance of the association service
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="host"></param>
        /// <param name="associationService"></param>
        internal static PCPCatalogDataSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new PCPCatalogDataSeabedImplAccessor(dataSource, host, associationService);
        }
    
        #region Find Methods

    	/// <summary>
    	/// Answer a list of dictionary objectsthat are this collection.
    	/// </summary>
    	/// <returns></returns>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            ISelectQuery query = GetFindByPrimaryKeyQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource,
			    query,
			    new IValueOperand[] {StarfishQueryFactory.CreateValueOperand(
				    StarfishQueryFactory.CreateDataValue(@"PCPCatalogDataSeabed"))},
			    Cardinality.ZERO_OR_MORE );
	    }

	#endregion

	#region Implementation of IAbstractEntityImplAccessor<IImplModelItem>

		/// <summary>
		/// Answer the results from GetImpl.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
	#endregion

	#region Implementation of IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>

		/// <summary>
		/// Answer the results from GetImpl.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        IImplBaseCatalogPumpData IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
	#endregion

	#region Part List and Criteria To Model Queries
	/// <summary>
	/// find part and attribute for property
	/// </summary>
	/// <param name="propertyName"></param>
	/// <param name="partName"></param>
	/// <param name="attributeNames"></param>
	/// <returns></returns>
	protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
	{
		if ("sbPCPName" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "sbPCPName" };
			return true;
		}
		if ("sbPCPModel" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "sbPCPModel" };
			return true;
		}
		if ("sbPCPManufacturer" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "sbPCPManufacturer" };
			return true;
		}
		if ("sbOutsideDiameter" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "sbOutsideDiameter" };
			return true;
		}
		if ("NominalTubingSize" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "NominalTubingSize" };
			return true;
		}
		if ("DurableId" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "DurableId" };
			return true;
		}
		if ("PerformanceCurve" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "PumpCurveId" };
			return true;
		}
		if ("Type" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "PCPPumpType" };
			return true;
		}
		if ("BaseType" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "BaseType" };
			return true;
		}
		if ("Purpose" == propertyName)
		{
			partName = null;
			attributeNames = new string[] { "PumpPurpose" };
			return true;
		}
		return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
	}
	
	/// <summary>
	/// Implements part list and criteria to model queries
	/// </summary>
	/// <param name="partName"></param>
	/// <param name="metaModel"></param>
	/// <param name="queryFactory"></param>
	/// <param name="getSimpleTableReference"></param>
	/// <param name="tableReferences"></param>
	/// <param name="parameterBindings"></param>
	/// <param name="conditions"></param>
	/// <param name="joins"></param>
	/// <param name="otherAttributes"></param>
	/// <returns></returns>
	protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
	    IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
		IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    {
        IEntityDefinition edef = metaModel.GetEntity("PCPCatalogDataSeabed");
		ISimpleTableReference root = getSimpleTableReference("R0", edef);
		return new string[] { };
	}
	#endregion

	#region Implementation of IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>

		/// <summary>
		/// Answer the results from HasImpl.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        bool IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
	#endregion

	#region Implementation of IAbstractEntityImplAccessor<IImplModelItem>

		/// <summary>
		/// Answer the results from HasImpl.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
	#endregion

	#region Implementation of IAbstractEntityImplAccessor<IImplPCPCatalogData>

    /// <summary>
    /// Check whether the deleting operation will be stopped or not
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void implRemovingHandler(object sender, ImplDeletingEventArgs<IImplPCPCatalogData> args)
    {
        PCPCatalogData referringFacade = Host.Admin.ToFacade<PCPCatalogData>(args.Impl);
        Accessor<PCPCatalogData, IImplPCPCatalogData> objectAccessor = (Accessor<PCPCatalogData, IImplPCPCatalogData>)Host.Admin.GetFacadeAccessor(args.Impl);
        if (referringFacade != null)
        {
            if (!objectAccessor.OnFacadeDeleting(referringFacade))
            {
                args.SetCancelled();
            }
        }
    }

        /// <summary>
        /// Construct a new instance of a seabed impl with initial values
        /// </summary>
        /// <param name="initValuePairs"></param>
        /// <returns></returns>
        protected override IImplPCPCatalogData MakeNewImpl(object[] initValuePairs)
        {
            return new PCPCatalogDataSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
	#endregion

	#region Implementation of IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>

		/// <summary>
		/// Answer the results from MakeNewImpl.
		/// </summary>
		/// <param name="rootPart"></param>
		/// <returns></returns>
        IImplBaseCatalogPumpData IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
	#endregion

	#region Implementation of IAbstractEntityImplAccessor<IImplModelItem>

		/// <summary>
		/// Answer the results from MakeNewImpl.
		/// </summary>
		/// <param name="rootPart"></param>
		/// <returns></returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
	#endregion

	#region Implementation of IAbstractEntityImplAccessor<IImplPCPCatalogData>

        /// <summary>
        /// Construct a new instance of a seabed impl without writing to the datastore (used by the fetch operation)
        /// </summary>
        /// <param name="rootPart"></param>
        /// <returns></returns>
        protected override IImplPCPCatalogData MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplPCPCatalogData impl = new PCPCatalogDataSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            //register the impl so that future finds will return the new object.
            ImplCache.Register(impl);
            //Can't remove this following line which creates a facade for the impl, otherwise it will cause there is no
            //facade when there is a property changed event. We should not use Host.DomainObjectServices.<Facade>Runtime.New
            //as this will cause the relationship adding twice.
            Host.Admin.ToFacade<PCPCatalogData>(impl);
            return impl;
        }
        #endregion

        /// <summary>
        /// Construct a seabed specific query processor
        /// </summary>
        /// <param name="metaModel"></param>
        /// <returns></returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
        /// <summary>
        /// Lazy loaded query
        /// </summary>
        static ISelectQuery m_FindByPrimaryKeyWithTypeQuery0 = null;
        #region Implementation of IImplAccessor<IImplPCPCatalogData,PCPCatalogData>
        /// <summary>
        /// Queries used by the find methods
        /// </summary>
        static ISelectQuery GetFindByPrimaryKeyQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (m_FindByPrimaryKeyQuery != null && metaModel == m_FindByPrimaryKeyQueryMetaModel)
            {
                return m_FindByPrimaryKeyQuery;
            }
            IEntityDefinition entityDefinition = metaModel.GetEntity("PCPCatalogDataSeabed");
            ISimpleTableReference structuredQueryFactory = queryFactory.CreateSimpleTableReference(entityDefinition, "R0");
            IAttributeExpression list = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{
                queryFactory.CreateAttributeOperand((IAttributeDefinition)entityDefinition.GetAttribute("DurableId"), structuredQueryFactory)});
            m_FindByPrimaryKeyQuery = queryFactory.CreateSelectQuery(list, structuredQueryFactory, queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand((IAttributeDefinition)entityDefinition.GetAttribute("sbClass"), structuredQueryFactory),
                PredicateOperator.EQUAL_TO, 
                queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, _stringDataModelType.Type, 0)),
                null);
            m_FindByPrimaryKeyQueryMetaModel = metaModel;
            return m_FindByPrimaryKeyQuery;
        }
        /// <summary>
        /// Queries used by the find methods
        /// </summary>
        static ISelectQuery GetFindByPrimaryKeyWithTypeQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (m_FindByPrimaryKeyWithTypeQuery0 != null && metaModel == m_FindByPrimaryKeyQueryMetaModel)
            {
                return m_FindByPrimaryKeyWithTypeQuery0;
            }
            IEntityDefinition entityDefinition = metaModel.GetEntity("PCPCatalogDataSeabed");
            ISimpleTableReference structuredQueryFactory = queryFactory.CreateSimpleTableReference(entityDefinition, "R0");
            IAttributeExpression list = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{
                queryFactory.CreateAttributeOperand((IAttributeDefinition)entityDefinition.GetAttribute("DurableId"), structuredQueryFactory)});
            m_FindByPrimaryKeyWithTypeQuery0 = queryFactory.CreateSelectQuery(list, structuredQueryFactory, queryFactory.CreateBinaryConditional(
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand((IAttributeDefinition)entityDefinition.GetAttribute("sbClass"), structuredQueryFactory), 
                    PredicateOperator.EQUAL_TO, 
                    queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, _stringDataModelType.Type, 0)), LogicalOperator.AND,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand((IAttributeDefinition)entityDefinition.GetAttribute("DurableId"), structuredQueryFactory),
                    PredicateOperator.EQUAL_TO,
                    queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, _integerDataModelType.Type, 0))),
                null);
            m_FindByPrimaryKeyQueryMetaModel = metaModel;
            return m_FindByPrimaryKeyWithTypeQuery0;
        }

        #endregion
        /// <summary>
        /// Attempt to delete a seabed impl
        /// </summary>
        /// <param name="impl"></param>
        /// <returns></returns>
        public override bool DeleteImpl(IImplPCPCatalogData impl)
        {
            return impl.IsGood && ((PCPCatalogDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        /// <summary>
        /// Lazy loaded query
        /// </summary>
        static IModel m_FindByPrimaryKeyQueryMetaModel;
        /// <summary>
        /// Check whether the rootPart can find by the given query
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj))
            {
                ISelectQuery query = GetFindByPrimaryKeyWithTypeQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource,
                    query,
                    new IValueOperand[] {
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(@"PCPCatalogDataSeabed")),
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(obj.GetInt("DurableId"), QueryDataTypes.INTEGER, _integerDataModelType.Type))
                    },
                    Cardinality.ZERO_OR_ONE).Contains(obj);
            }
            return false;
        }

    #region Nested Type: QueryProcessor

        /// <summary>
        /// Perform a mapping between the query model and the query factory
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : BaseCatalogPumpDataSeabedImplAccessor.QueryProcessor
        {
            #region Construction and Destruction
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }
            #endregion
    
	    #region Properties
    	
    	protected override string RootEntityTypeName 
    	{ 
    		get 
    		{
    	        return @"PCPCatalogDataSeabed";
            }
    	}
        #endregion

            #region Private/Protected Methods

            /// <summary>
            /// Answer the names of the concrete nested subtypes of the queried type.
            /// </summary>
            /// <returns></returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Handle query criteria for "PerformanceCurve"
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetPerformanceCurve(PCPCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = Model.GetEntity("PCPCatalogDataSeabed");
                ISimpleTableReference variable = GetSimpleTableReference("R0", entity);
                var model = Model;
                return null;
            }
		
            #region Implementation of AbstractQueryProcessor
            /// <summary>
            /// Answer the list of attribute operands suitable for use in an entity's primary Key
            /// </summary>
            /// <returns></returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity("PCPCatalogDataSeabed");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)entity.GetAttribute("DurableId"), GetSimpleTableReference("R0", entity) ) };
            }
            /// <summary>
            /// Add criteria related to this entity and all of its subentities, and related entities.
            /// </summary>
            /// <param name="xcriteria"></param>
            /// <param name="conditions"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                PCPCatalogDataAccessor.QueryCriteria criteria =(PCPCatalogDataAccessor.QueryCriteria)xcriteria;
                // Ignore entt type criteria we take care of that elsewhere...
                bool retVal = true;
                // search for 'PerformanceCurve'...
                if (criteria.PerformanceCurve != null)
                {
                    if (criteria.PerformanceCurve.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPerformanceCurve(criteria, parameterBindings));
                    }
                    if (criteria.PerformanceCurve.Ordering != Ordering.Unordered)
                    {
                        throw new NotSupportedException();
                    }
                }
                retVal = base.MakeQueryFromCriteria(criteria, conditions, parameterBindings);
                TableReferences["R0"] = QueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("PCPCatalogDataSeabed"), "R0");
                IEntityDefinition entity = Model.GetEntity("PCPCatalogDataSeabed");
                ISimpleTableReference root = GetSimpleTableReference("R0", entity);
                conditions.Add(QueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                    QueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        (IAttributeDefinition)entity.GetAttribute("sbClass"), root), 
                        PredicateOperator.EQUAL_TO,
                        QueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, _stringDataModelType.Type, 0)));
                parameterBindings.Add(QueryProcessor.StarfishQueryFactory.CreateValueOperand(
                    QueryProcessor.StarfishQueryFactory.CreateDataValue("PCPCatalogDataSeabed")));
                return retVal;
            }
		#endregion

            #endregion

            #region Private Constants

	    private static string[] ms_ConcreteSubtypeNames = new[]
        {
			@"PCPCatalogDataSeabed",
		};
		#endregion
        }
        #endregion
    }
}
