namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System; using System.Linq;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>DownholeLocationSeabedImplAccessor</b> is the implementation accessor for IImplDownholeLocation mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DownholeLocationSeabedImplAccessor : ImplAccessor<IImplDownholeLocation>, IAbstractEntityImplAccessor<IImplEquipmentLocation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region FIELDS

        /// <summary>For lazy initialization.</summary>
        private static IModel s_metaModel0;

        /// <summary>For lazy initialization.</summary>
        private static ISelectQuery s_selectQuery1;

        /// <summary>For lazy initialization.</summary>
        private static IModel s_metaModel1;

        /// <summary>For lazy initialization.</summary>
        private static ISelectQuery s_selectQuery0;

        private static StringDataModelType s_dataModelType = new StringDataModelType("DownholeLocation");

        #endregion FIELDS

        #region CONSTRUCTORS

        #region PROTECTED

        /// <summary>Initializes a new instance of the <see cref="DownholeLocationSeabedImplAccessor" /> class with all required information.</summary>
        /// <param name="dataSource">The underlying <see cref="OdtDataSource" /> used to pull <see cref="DictionaryObject">DictionaryObjects</see>.</param>
        /// <param name="host">The <see cref="IDomainObjectHost" /> that hosts the underlying <see cref="DictionaryObject">DictionaryObjects</see>.</param>
        /// <param name="associationService">The <see cref="IDomainObjectAssociationService{TDomainObject}" /> instance to be associated with the <see
        ///      cref="ImplAccessor{IImpl}.ImplCache" />.</param>
        private DownholeLocationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
          : base(dataSource, host, associationService)
        {
            this.ImplRemoving += this.OnImplRemoving;
        }

        #endregion PROTECTED

        #endregion CONSTRUCTORS

        #region PROPERTIES

        #region PROTECTED

        /// <summary>Gets the type of the implementation by which the accessor searches the object cache for details.</summary>
        /// <value> The type of the implementation by which the accessor searches the object cache for details.</value>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return s_dataModelType;
            }
        }

        internal bool CallBase_OnImplRemoving(IImplDownholeLocation impl)
        {
            return base.OnImplRemoving(impl);
        }

        #endregion PROTECTED

        #endregion PROPERTIES

        #region METHODS

        #region INTERFACE METHODS

        #region PUBLIC

        /// <summary>Deletes the underlying impl from the database.</summary>
        /// <param name="impl">The impl to delete.</param>
        /// <returns>true if delete successful; false, otherwise.</returns>
        public override bool DeleteImpl(IImplDownholeLocation impl)
        {
            return impl.IsGood && ((DownholeLocationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Returns true if the dictionary object passed in is compatible with this impl accessor to function as a root part for a starfish impl.
        /// </summary>
        /// <param name="obj">Dictionary object being tested</param>
        /// <returns>boolean</returns>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj))
            {
                var selectQuery = getStarfishSelectQuery0(this.OdtDataSource.StarfishMetaModel, AbstractImplAccessor.StarfishQueryFactory);
                var result = this.OdtDataSource.Cache.FindObject(this.DataModelType, this.OdtDataSource, selectQuery, new[] { AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(AbstractImplAccessor.StarfishQueryFactory.CreateDataValue("DownholeLocation")), AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(AbstractImplAccessor.StarfishQueryFactory.CreateDataValue(obj.GetInt("IdentifierNum"), QueryDataTypes.INTEGER, "identifierNum")) }, Cardinality.ZERO_OR_ONE);
                return result.Contains(obj);
            }

            return false;
        }

        #endregion PUBLIC

        #region PROTECTED

        /// <summary>
        /// Gets all <see cref="IDictionaryObjectEx" />s that represent <see cref="DownholeLocation" />s in the datasource identified
        /// by this Accessor.
        /// </summary>
        /// <returns>
        /// a list of all the available dictionary objects of the facade type mapped to the implementation type referenced by this accessor.
        /// </returns>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            var selectQuery = getStarfishSelectQuery(this.OdtDataSource.StarfishMetaModel, AbstractImplAccessor.StarfishQueryFactory);
            return this.OdtDataSource.Cache.FindObject(this.DataModelType, this.OdtDataSource, selectQuery, new[] { AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(AbstractImplAccessor.StarfishQueryFactory.CreateDataValue("DownholeLocation")) }, Cardinality.ZERO_OR_MORE);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        IImplEquipmentLocation IAbstractEntityImplAccessor<IImplEquipmentLocation>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>Answers the appropriate part name and attribute names for a selected field of the fully attributed material view of the  entity.</summary>
        /// <param name="propertyName">Name of the field selected.</param>
        /// <param name="partName">The part name (being the association role name on the part in the materialized schema) that the field belongs to
        ///     or <c>null</c> if it belongs to the root part.</param>
        /// <param name="attributeNames">The name of the attributes (in each part) that the field is mapped to.</param>
        /// <returns><c>true</c> if the name is valid for the entity, otherwise <c>false</c>.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("bottomMeasuredDepth" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "bottomMeasuredDepth" };
                return true;
            }
            else if ("topMeasuredDepth" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "topMeasuredDepth" };
                return true;
            }
            else if ("identifierNum" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "identifierNum" };
                return true;
            }
            else if ("typeOfDownholeLocation" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "subtype" };
                return true;
            }
            else if ("id" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "id" };
                return true;
            }
            else if ("context" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "context" };
                return true;
            }
            else if ("name" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "name" };
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>Fetches all the applicable constraints for the entity (and the appropriate part of it).</summary>
        /// <param name="partName">The name of the part whose associated constraints are to be getService.</param>
        /// <param name="metaModel">The meta model with which the returned constraint objects should be accossiated.</param>
        /// <param name="queryFactory">A factory service object that can be used to create objects of different type.</param>
        /// <param name="getSimpleTableReference">Callback function that can provide specifications for joining tables (parts) together. Role names of parts
        ///     are used as table aliases in queries. This function may return <c>null</c> if an alias representing the parameter
        ///     <paramref name="partName" /> has not been created yet.</param>
        /// <param name="tableReferences">The table references mapping for the table aliases to the <see cref="IEntityDefinition">IEntityDefinition</see> that
        ///     role names on parts represent.</param>
        /// <param name="parameterBindings">The value bindings that the "?" positional parameters in the constains are to be bound against.</param>
        /// <param name="conditions">The potentially registerable constraint or part join objects.</param>
        /// <param name="joins">The registered part-to-part joins.</param>
        /// <param name="otherAttributes">The attributes whose values are to be fetched, but are mapped to a class in its superclass part.</param>
        /// <returns>an array of string arrays</returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity("DownholeLocation");
            ISimpleTableReference downholelocation = getSimpleTableReference("DownholeLocation", entity);

            return new string[0];
        }

        bool IAbstractEntityImplAccessor<IImplEquipmentLocation>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplDownholeLocation> e)
        {
            DownholeLocation facade = this.Host.Admin.ToFacade<DownholeLocation>(e.Impl);
            var accessor = (Accessor<DownholeLocation, IImplDownholeLocation>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (null != facade && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Returns a new <see cref="IImplDownholeLocation">IImplDownholeLocation</see> based on the initialization values specified.
        /// </summary>
        /// <param name="initValuePairs">
        /// The initial values of the implementation. This parameter is of the form, <code>{"propertyName", value, ...}</code>
        /// </param>
        /// <returns>A new impl. Return a null if the impl cannot be created.</returns>
        protected override IImplDownholeLocation MakeNewImpl(object[] initValuePairs)
        {
            return new DownholeLocationSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        IImplEquipmentLocation IAbstractEntityImplAccessor<IImplEquipmentLocation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>Creates a new <see cref="IImplDownholeLocation">IImplDownholeLocation</see> based on a dictionary object.</summary>
        /// <param name="rootPart">Used to materialize a IImplDownholeLocation from.</param>
        /// <returns>a new impl materialized from the rootPart.</returns>
        protected override IImplDownholeLocation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplDownholeLocation ret = new DownholeLocationSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
            this.ImplCache.Register(ret);
            this.Host.Admin.ToFacade<DownholeLocation>(ret);
            return ret;
        }

        /// <summary>Creates a new instance of a <see cref="AbstractQueryProcessor" /> specialized for the underlying entity type.</summary>
        /// <param name="metaModel">The concrete data model information with which to initialize the instance.</param>
        /// <returns>A new query processor for the entity type managed by the accessor.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        #endregion PROTECTED

        #region PRIVATE

        private static ISelectQuery getStarfishSelectQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (null != s_selectQuery1 && model == s_metaModel1)
            {
                return s_selectQuery1;
            }

            IEntityDefinition entityDef = model.GetEntity("DownholeLocation");
            ISimpleTableReference table = factory.CreateSimpleTableReference(entityDef, "downholelocation");
            IAttributeExpression attrExpr = factory.CreateAttributeExpression(false, false, new[] { factory.CreateAttributeOperand(entityDef.GetAttribute("id"), table) });
            s_selectQuery1 = factory.CreateSelectQuery(attrExpr, table, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entityDef.GetAttribute("subtype"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "subtype", 0)), null);
            s_metaModel1 = model;
            return s_selectQuery1;
        }

        private static ISelectQuery getStarfishSelectQuery0(IModel model, IStructuredQueryFactory factory)
        {
            if (null != s_selectQuery0 && model == s_metaModel0)
            {
                return s_selectQuery0;
            }

            IEntityDefinition entityDef = model.GetEntity("DownholeLocation");
            ISimpleTableReference table = factory.CreateSimpleTableReference(entityDef, "downholelocation");
            IAttributeExpression attrExpr = factory.CreateAttributeExpression(false, false, new[] { factory.CreateAttributeOperand(entityDef.GetAttribute("id"), table) });
            s_selectQuery0 = factory.CreateSelectQuery(attrExpr, table, factory.CreateBinaryConditional(factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entityDef.GetAttribute("subtype"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "subtype", 0)), LogicalOperator.AND, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entityDef.GetAttribute("identifierNum"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "identifierNum", 0))), null);
            s_metaModel0 = model;
            return s_selectQuery0;
        }

        #endregion PRIVATE

        #endregion INTERFACE METHODS

        #endregion METHODS

        /// <summary>Used to create an instance of this class with a specific name (for tabulation).</summary>
        /// <param name="dataSource">The data source whose content is used to find and create the various native and special objects referred to.</param>
        /// <param name="host">The domain host with which to register the found and instantiated objects.</param>
        /// <param name="associationService">The <see cref="IDomainObjectAssociationService{TDomainObject}" /> instance to be associated with the <see
        ///      cref="ImplAccessor{IImpl}.ImplCache" />.</param>
        /// <returns>An ImplAccessor instance.</returns>
        internal static DownholeLocationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new DownholeLocationSeabedImplAccessor(dataSource, host, associationService);
        }

        #region SUB CLASSES

        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentLocationSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            protected override string RootEntityTypeName
            {
                get
                {
                    return "DownholeLocation";
                }
            }

            #region PROTECTED

            protected IConditional GetBottomMeasuredDepth(DownholeLocationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference downholelocation = this.GetSimpleTableReference("downholelocation", this.Model.GetEntity("DownholeLocation"));
                if (criteria.BottomMeasuredDepth.Operator == PredicateOperator.IS_NULL || criteria.BottomMeasuredDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(downholelocation.QueryEntity.GetAttribute("bottomMeasuredDepth"), downholelocation), criteria.BottomMeasuredDepth.Operator);
                    return conditional;
                }
                else if (criteria.BottomMeasuredDepth.Operator != PredicateOperator.BETWEEN && criteria.BottomMeasuredDepth.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(downholelocation.QueryEntity.GetAttribute("bottomMeasuredDepth"), downholelocation), criteria.BottomMeasuredDepth.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "bottomMeasuredDepth"));
                    if (criteria.BottomMeasuredDepth.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BottomMeasuredDepth.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BottomMeasuredDepth.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            protected IConditional GetTopMeasuredDepth(DownholeLocationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference downholelocation = this.GetSimpleTableReference("downholelocation", this.Model.GetEntity("DownholeLocation"));
                if (criteria.TopMeasuredDepth.Operator == PredicateOperator.IS_NULL || criteria.TopMeasuredDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(downholelocation.QueryEntity.GetAttribute("topMeasuredDepth"), downholelocation), criteria.TopMeasuredDepth.Operator);
                    return conditional;
                }
                else if (criteria.TopMeasuredDepth.Operator != PredicateOperator.BETWEEN && criteria.TopMeasuredDepth.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(downholelocation.QueryEntity.GetAttribute("topMeasuredDepth"), downholelocation), criteria.TopMeasuredDepth.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "topMeasuredDepth"));
                    if (criteria.TopMeasuredDepth.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TopMeasuredDepth.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TopMeasuredDepth.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            #endregion PROTECTED

            #region PUBLIC

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition downholelocation = this.Model.GetEntity("DownholeLocation");
                return new[] { StarfishQueryFactory.CreateAttributeOperand(downholelocation.GetAttribute("id"), this.GetSimpleTableReference("downholelocation", downholelocation)) };
            }

            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory starfishQueryFactory = new StructuredQueryFactory();
                var criteria = (DownholeLocationAccessor.QueryCriteria)xcriteria;
                bool isQuerySatisfiable = true;

                if (null != criteria.TopMeasuredDepth)
                {
                    if (null != criteria.TopMeasuredDepth.Operator)
                    {
                        this.AddIfNonNull(conditions, this.GetTopMeasuredDepth(criteria, parameterBindings));
                    }

                    ISimpleTableReference downholelocation0 = this.GetSimpleTableReference("downholelocation", this.Model.GetEntity("DownholeLocation"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(downholelocation0.QueryEntity.GetAttribute("topMeasuredDepth"), downholelocation0), criteria.TopMeasuredDepth.Ordering, criteria.TopMeasuredDepth.OrderRank);
                }

                if (null != criteria.BottomMeasuredDepth)
                {
                    if (null != criteria.BottomMeasuredDepth.Operator)
                    {
                        this.AddIfNonNull(conditions, this.GetBottomMeasuredDepth(criteria, parameterBindings));
                    }

                    ISimpleTableReference downholelocation0 = this.GetSimpleTableReference("downholelocation", this.Model.GetEntity("DownholeLocation"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(downholelocation0.QueryEntity.GetAttribute("bottomMeasuredDepth"), downholelocation0), criteria.BottomMeasuredDepth.Ordering, criteria.BottomMeasuredDepth.OrderRank);
                }

                isQuerySatisfiable = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                this.TableReferences["downholelocation"] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity("DownholeLocation"), "downholelocation");
                {
                    IEntityDefinition downholelocation0 = this.Model.GetEntity("DownholeLocation");
                    ISimpleTableReference downholelocation = this.GetSimpleTableReference("downholelocation", downholelocation0);
                    conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(downholelocation0.GetAttribute("subtype"), downholelocation), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "subtype", 0)));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("DownholeLocation")));
                }

                return isQuerySatisfiable;
            }

            #endregion PUBLIC

            #region FIELDS

            private static string[] ms_ConcreteSubtypeNames = new[] { "DownholeLocation" };

            #endregion FIELDS
        }

        #endregion SUB CLASSES
    }
}
