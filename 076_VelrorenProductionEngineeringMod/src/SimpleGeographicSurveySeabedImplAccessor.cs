namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>SimpleGeographicSurveySeabedImplAccessor</b> is the implementation accessor for IImplSimpleGeographicSurvey mapped to the Seabed data store.
    /// </summary>
    /// <remarks>
    /// <p>
    ///   <note type="implementnotes">
    ///   Do not edit the contents of this file.  This file was automatically generated to mediate access to data store named Seabed
    ///   for the <em>SimpleGeographicSurvey</em> subtype of the <em>GeographicSurvey</em> entity.
    ///   </note>
    /// </p>
    /// </remarks>
    [Description("<b>SimpleGeographicSurveySeabedImplAccessor</b> is the implementation accessor for IImplSimpleGeographicSurvey mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class SimpleGeographicSurveySeabedImplAccessor :
        ImplAccessor<IImplSimpleGeographicSurvey>,
        IAbstractEntityImplAccessor<IImplGeographicSurvey>,
        IAbstractEntityImplAccessor<IImplDeviationSurvey>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Constructs a <see cref="SimpleGeographicSurveySeabedImplAccessor"/> instance.
        /// </summary>
        /// <param name="dataSource">An already opened and populated data source instance.</param>
        /// <param name="host">The host instance associated with this accessor.</param>
        /// <param name="associationService">
        /// Provider of entity associations, some of which may not be exposed by the Domain Object Model (and therefore not by an accessor).
        /// </param>
        private SimpleGeographicSurveySeabedImplAccessor(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += this.ImplRemovingHandler;
        }

        /// <exclude/>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : GeographicSurveySeabedImplAccessor.QueryProcessor
        {
            private static string[] ms_ConcreteSubtypeNames =
                new string[]
                {
                    "SimpleGeographicSurvey"
                };

            public QueryProcessor(IModel metaModel): base(metaModel)
            {
            }

            protected override string RootEntityTypeName => "SimpleGeographicSurvey";

            protected override string[] GetConcreteSubtypeNames() => SimpleGeographicSurveySeabedImplAccessor.QueryProcessor.ms_ConcreteSubtypeNames;

            protected IConditional GetFlowline(SimpleGeographicSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entityDefinition = (IEntityDefinition)Model.GetEntity("SimpleGeographicSurvey");
                ISimpleTableReference tableRef = GetSimpleTableReference("ST190", entityDefinition);
                IModel model = Model;
                if (criteria.Flowline.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TS595"), tableRef),
                        PredicateOperator.IS_NULL);
                    return (IConditional)condition;
                }
                if (criteria.Flowline.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TS595"), tableRef),
                        PredicateOperator.IS_NOT_NULL);
                    return (IConditional)condition;
                }
                if (criteria.Flowline.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TS595"), tableRef),
                        PredicateOperator.EQUAL_TO,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, string.Empty, 0));
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                          ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("119"))));
                    return (IConditional)condition;
                }
                if (criteria.Flowline.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TS595"), tableRef),
                        PredicateOperator.NOT_EQUAL_TO,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, string.Empty, 0));
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                          ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("119"))));
                    return (IConditional)condition;
                }
                if (criteria.Flowline.Operator == PredicateOperator.IN)
                {
                    IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TS595"), tableRef),
                        PredicateOperator.IN,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, string.Empty, 0));
                    if (criteria.Flowline.SetConstraintValues != null)
                    {
                        int[] resultList = new int[criteria.Flowline.SetConstraintValues.Count];
                        for (int index = 0; index < criteria.Flowline.SetConstraintValues.Count; ++index)
                        {
                            resultList[index] = ToImpl<FlowlineSeabedImpl>(((IList<Flowline>)criteria.Flowline.SetConstraintValues)[index]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("119");
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(resultList)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                              ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("119"))));
                    }
                    return (IConditional)condition;
                }
                if (criteria.Flowline.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TS595"), tableRef),
                        PredicateOperator.NOT_IN,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, string.Empty, 0));
                    if (criteria.Flowline.SetConstraintValues != null)
                    {
                        int[] resultList = new int[criteria.Flowline.SetConstraintValues.Count];
                        for (int index = 0; index < criteria.Flowline.SetConstraintValues.Count; ++index)
                        {
                            resultList[index] = ToImpl<FlowlineSeabedImpl>(((IList<Flowline>)criteria.Flowline.SetConstraintValues)[index]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("119");
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(resultList)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                              ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("119"))));
                    }
                    return (IConditional)condition;
                }
                return null;
            }

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityDefinition = (IEntityDefinition)Model.GetEntity("SimpleGeographicSurvey");
                return new IOperand[1]
                {
                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        entityDefinition.GetAttribute("TS592"),
                        GetSimpleTableReference("ST190", entityDefinition))
                };
            }

            public override bool MakeQueryFromCriteria(
                AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                SimpleGeographicSurveyAccessor.QueryCriteria criteria = (SimpleGeographicSurveyAccessor.QueryCriteria)xcriteria;
                bool noSortRequired = true;
                if (criteria.Flowline != null)
                {
                    IConditional condition = GetFlowline(criteria, parameterBindings);
                    if (condition != null)
                    {
                        AddIfNonNull(conditions, condition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.Flowline.Ordering != Ordering.NotOrdered)
                    {
                        throw new NotImplementedException();
                    }
                }
                noSortRequired = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                TableReferences["ST190"] =
                    AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(
                        Model.GetEntity("SimpleGeographicSurvey"),
                        "ST190");
                IEntityDefinition metaE = (IEntityDefinition)Model.GetEntity("SimpleGeographicSurvey");
                ISimpleTableReference tableRef = GetSimpleTableReference("ST190", metaE);
                return noSortRequired;
            }
        }

        /// <exclude/>
        private static StringDataModelType ms_DataModelType = new StringDataModelType("SimpleGeographicSurvey");

        /// <exclude/>
        protected override StringDataModelType DataModelType => ms_DataModelType;

        /// <exclude/>
        internal bool RaiseImplRemoving(IImplSimpleGeographicSurvey impl) => OnImplRemoving(impl);

        /// <exclude/>
        internal static SimpleGeographicSurveySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) => new SimpleGeographicSurveySeabedImplAccessor(dataSource, host, associationService);

        #region Entity Model listener implementations
        #region IAbstractEntityImplAccessor - IModelItem listener methods
        /// <exclude/>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId) => GetImpl(durableId);
        #endregion IAbstractEntityImplAccessor - IModelItem listener methods
        #region IAbstractEntityImplAccessor - IDeviationSurvey listener methods
        /// <exclude/>
        IImplDeviationSurvey IAbstractEntityImplAccessor<IImplDeviationSurvey>.GetImpl(DurableId durableId) => GetImpl(durableId);
        #endregion IAbstractEntityImplAccessor - IDeviationSurvey listener methods
        #region IAbstractEntityImplAccessor - IGeographicSurvey listener methods
        /// <exclude/>
        IImplGeographicSurvey IAbstractEntityImplAccessor<IImplGeographicSurvey>.GetImpl(DurableId durableId) => GetImpl(durableId);
        #endregion IAbstractEntityImplAccessor - IGeographicSurvey listener methods
        #endregion Entity Model listener implementations

        /// <exclude/>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Property - Name
            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS601" };
                return true;
            }

            // Property - Remarks
            if ("Remarks" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS602" };
                return true;
            }

            // Property - Md
            if ("Md" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS596" };
                return true;
            }

            // Property - Easting
            if ("Easting" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS593" };
                return true;
            }

            // Property - Azim
            if ("Azim" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS594" };
                return true;
            }

            // Property - Inc
            if ("Inc" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS597" };
                return true;
            }

            // Property - Tvd
            if ("Tvd" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS603" };
                return true;
            }

            // Property - Northing
            if ("Northing" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS598" };
                return true;
            }

            // Property - Dogleg
            if ("Dogleg" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS599" };
                return true;
            }

            // Property - Tortuosity
            if ("Tortuosity" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS604" };
                return true;
            }

            // Property - DoglegSeverity
            if ("DoglegSeverity" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS600" };
                return true;
            }

            // Property - DatumElevation
            if ("DatumElevation" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS605" };
                return true;
            }

            // Property - Quality
            if ("Quality" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "TS606" };
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <exclude/>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,	IList<IValueOperand> parameterBindings,	IList<IConditional> conditions,	IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition metaE = (IEntityDefinition)metaModel.GetEntity("SimpleGeographicSurvey");
            ISimpleTableReference tableRef = getSimpleTableReference("ST190", metaE);
            if (string.IsNullOrEmpty(partName))
            {
                return new string[0];
            }
            return new string[0];
        }

        /// <exclude/>
        bool IAbstractEntityImplAccessor<IImplGeographicSurvey>.HasImpl(DurableId durableId) => HasImpl(durableId);

        /// <exclude/>
        bool IAbstractEntityImplAccessor<IImplDeviationSurvey>.HasImpl(DurableId durableId) => HasImpl(durableId);

        /// <exclude/>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId) => HasImpl(durableId);

        /// <exclude/>
        private void ImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplSimpleGeographicSurvey> args)
        {
            SimpleGeographicSurvey facade = Host.Admin.ToFacade<SimpleGeographicSurvey>(args.Impl);
            Accessor<SimpleGeographicSurvey, IImplSimpleGeographicSurvey> accessor =
                (Accessor<SimpleGeographicSurvey, IImplSimpleGeographicSurvey>)Host.Admin.GetFacadeAccessor(args.Impl);
            if (facade != null
                && !accessor.OnFacadeDeleting(facade))
            {
                args.SetCancelled();
            }
        }

        /// <exclude/>
        protected override IImplSimpleGeographicSurvey MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplSimpleGeographicSurvey impl = new SimpleGeographicSurveySeabedImpl(Cache, this, DataSource, (IDictionaryObject)(DataObject)rootPart);
            ImplCache.Register(impl);
            // Force a facade to be created
            Host.Admin.ToFacade<SimpleGeographicSurvey>(impl);
            return impl;
        }

        /// <exclude/>
        IImplGeographicSurvey IAbstractEntityImplAccessor<IImplGeographicSurvey>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);

        /// <exclude/>
        IImplDeviationSurvey IAbstractEntityImplAccessor<IImplDeviationSurvey>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);

        /// <exclude/>
        protected override IImplSimpleGeographicSurvey MakeNewImpl(object[] initValuePairs) => new SimpleGeographicSurveySeabedImpl(Cache, this, DataSource, initValuePairs);

        /// <exclude/>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);

        /// <exclude/>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) => new QueryProcessor(metaModel);

        /// <exclude/>
		public override bool DeleteImpl(IImplSimpleGeographicSurvey impl)
        {
            return impl.IsGood && ((SimpleGeographicSurveySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
    }
}
