#pragma warning disable 1591
#pragma warning disable 169

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;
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
    /// <b>NetworkDiagramLayerPropertySeabedImplAccessor</b> is the implementation accessor for IImplNetworkDiagramLayerProperty mapped to the Seabed data store.
    /// </summary>
    [Description("<b>NetworkDiagramLayerPropertySeabedImplAccessor</b> is the implementation accessor for IImplNetworkDiagramLayerProperty mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class NetworkDiagramLayerPropertySeabedImplAccessor
        :   ImplAccessor<IImplNetworkDiagramLayerProperty>
        ,   IAbstractEntityImplAccessor<IImplModelProperty>
        ,   IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Initializes an instance of the <see cref="NetworkDiagramLayerPropertySeabedImplAccessor"/> class.
        /// </summary>
        /// <param name="dataSource">The Store this accessor serves.</param>
        /// <param name="host">The <see cref="IDomainObjectHost"/>.</param>
        /// <param name="associationService">An <see cref="IDomainObjectAssociationService<AbstractDOGObject>"/>.</param>
        private NetworkDiagramLayerPropertySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {

            this.ImplRemoving += this.HandleImplRemoving;
        }


        /// <summary>
        /// Gets the <see cref="StringDataModelType"/>.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Notifies the base accessor that the given impl is being removed.
        /// </summary>
        /// <param name="newImpl">The <see cref="IImplNetworkDiagramLayerProperty"/> being removed.</param>
        /// <returns>True if successful.</returns>
        internal new bool OnImplRemoving(IImplNetworkDiagramLayerProperty newImpl)
        {
            return base.OnImplRemoving(newImpl);
        }


        /// <summary>
        /// Construct a AbstractImplAccessor instance.
        /// </summary>
        /// <param name="dataSource">The Store this instantiator serves.</param>
        /// <param name="host">The host.</param>
        /// <param name="associationService">The association service to interface with other impl accessors.</param>
        /// <returns>A new NetworkDiagramLayerPropertySeabedImplAccessor.</returns>
        internal new static NetworkDiagramLayerPropertySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
        {
            return new NetworkDiagramLayerPropertySeabedImplAccessor(dataSource, host, associationService);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return this.GetImpl(durableId);
        }
        /// <summary>
        /// Gets the <see cref="IImplModelProperty"/> by its <see cref="DurableId"/>.
        /// </summary>
        /// <param name="durableId">The <see cref="DurableId"/>.</param>
        /// <returns>The <see cref="IImplModelProperty"/> or null if not known by this accessor.</returns>
        IImplModelProperty IAbstractEntityImplAccessor<IImplModelProperty>.GetImpl(DurableId durableId)
        {
            return this.GetImpl(durableId);
        }
        /// <summary>
        /// From the name of the property determine the corresponding database table part name, attribute name and whether it is virtual or not
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="partName">The name of the part for this property, SEABED will always return empty string here</param>
        /// <param name="attributeNames">Set to the name of the attribute this property maps to, SEABED will return empty string in this case</param>
        /// <returns>False if this accessor does not recognize the property and true otherwise</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out global::System.Collections.Generic.IList<string> attributeNames)
        {
            if (PropertyNameIsVisible == propertyName)
            {
                partName = null;
                attributeNames = new string[] { PropertyNameIsVisible };
                return true;
            }
            else if (PropertyNameLayerType == propertyName)
            {
                partName = null;
                attributeNames = new string[] { PropertyNameLayerType };
                return true;
            }
            else if (PropertyNameContainer == propertyName)
            {
                partName = null;
                attributeNames = new string[] { PropertyNameContainer };
                return true;
            }
            else if (PropertyNameBeingAdded == propertyName)
            {
                partName = null;
                attributeNames = new string[] { PropertyNameBeingAdded };
                return true;
            }
            else if (PropertyNameDbId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { PropertyNameDbId };
                return true;
            }
            else if (PropertyNamePrivate == propertyName)
            {
                partName = null;
                attributeNames = new string[] { AttributeNamePrivate };
                return true;
            }
            else if (PropertyNamePrivateBeingAdded == propertyName)
            {
                partName = null;
                attributeNames = new string[] { AttributeNameContainerDbId };
                return true;
            }
            else if (PropertyNamePrivateDbId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { AttributeNameNetworkDiagramLayerDbId };
                return true;
            }
            else if (PropertyNamePrivateLayerType == propertyName)
            {
                partName = null;
                attributeNames = new string[] { AttributeNameNetworkLayerTypeDbId };
                return true;
            }
            else if (PropertyNameContainerDbId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { PropertyNameContainerDbId };
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Gets the part conditions and parameter bindings.
        /// </summary>
        /// <param name="partName">The part name.</param>
        /// <param name="metaModel">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <param name="getSimpleTableReference">The get simple table reference.</param>
        /// <param name="tableReferences">The table references.</param>
        /// <param name="parameterBindings">The parameter bindings.</param>
        /// <param name="conditions">The conditions.</param>
        /// <param name="joins">The joins.</param>
        /// <param name="otherAttributes">The other attributes.</param>
        /// <returns>
        /// The <see cref="T:System.String[]" />.
        /// </returns>
        protected override string[] GetPartConditionsAndParameters(
            string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            ImplAccessor<IImplNetworkDiagramLayerProperty>.GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            IEntityDefinition rootTable = metaModel.GetEntity("NetworkDiagramLayerProperty");
            ISimpleTableReference rootTableReference = getSimpleTableReference(RootTableAlias, rootTable);

            return new string[0];
        }

        /// <summary>
        /// Determines whether this accessor has an impl for the specified durable id.
        /// </summary>
        /// <param name="durableId">The durable id.</param>
        /// <returns>
        ///   <c>true</c> if this accessor has an impl for the specified durable id; otherwise, <c>false</c>.
        /// </returns>
        bool IAbstractEntityImplAccessor<IImplModelProperty>.HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
        /// <summary>
        /// Called by the Admin when an Impl is going to be deleted.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplNetworkDiagramLayerProperty>"/> instance containing the event data.</param>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplNetworkDiagramLayerProperty> e)
        {
            NetworkDiagramLayerProperty facade = this.Host.Admin.ToFacade<NetworkDiagramLayerProperty>(e.Impl);

            Accessor<NetworkDiagramLayerProperty, IImplNetworkDiagramLayerProperty> facadeAccessor = (Accessor<NetworkDiagramLayerProperty, IImplNetworkDiagramLayerProperty>) this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }


        /// <summary>
        /// Makes a new impl from the given root part.
        /// </summary>
        /// <param name="rootPart">The data containing the data for the root part.</param>
        /// <returns>
        /// The <see cref="IImplModelProperty"/>.
        /// </returns>
        IImplModelProperty IAbstractEntityImplAccessor<IImplModelProperty>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Makes a new impl.
        /// </summary>
        /// <param name="initValuePairs">The initial value pairs.</param>
        /// <returns>
        /// The <see cref="IImplNetworkDiagramLayerProperty"/>.
        /// </returns>
        protected override IImplNetworkDiagramLayerProperty MakeNewImpl(object[] initValuePairs)
        {
            return new NetworkDiagramLayerPropertySeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }
        /// <summary>
        /// Makes a new impl.
        /// </summary>
        /// <param name="rootPart">The data containing the data for the root part.</param>
        /// <returns>
        /// The <see cref="IImplModelItem"/>.
        /// </returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }


        /// <summary>
        /// Creates and instantiates a new requested object for the given partial parts.
        /// </summary>
        /// <param name="rootPart">The data containing the data for the root part.</param>
        /// <returns>
        /// The <see cref="IImplNetworkDiagramLayerProperty" /> that was made.
        /// </returns>
        protected override IImplNetworkDiagramLayerProperty MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplNetworkDiagramLayerProperty instance = new NetworkDiagramLayerPropertySeabedImpl(this.Cache, this, this.DataSource, (IDictionaryObject)rootPart);

            this.ImplCache.Register(instance);

            this.Host.Admin.ToFacade<NetworkDiagramLayerProperty>(instance);

            return instance;
        }


        /// <summary>
        /// Makes the query processor.
        /// </summary>
        /// <param name="metaModel">The meta model.</param>
        /// <returns>
        /// The <see cref="AbstractQueryProcessor" />.
        /// </returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes the impl.
        /// </summary>
        /// <param name="impl">The impl.</param>
        /// <returns>
        ///   <c>true</c> if the impl was deleted; otherwise, <c>false</c>.
        /// </returns>
        public override bool DeleteImpl(IImplNetworkDiagramLayerProperty impl)
        {
            return impl.IsGood && ((NetworkDiagramLayerPropertySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        private static StringDataModelType ms_DataModelType = new StringDataModelType("NetworkDiagramLayerProperty");

        /// <summary>
        /// <b>QueryProcessor</b> generates query objects from NetworkDiagramLayerPropertyAccessor's <see cref="NetworkDiagramLayerPropertyAccessor.QueryCriteria"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : ModelPropertySeabedImplAccessor.QueryProcessor
        {
            private static string[] ms_ConcreteSubtypeNames = new string[] { "NetworkDiagramLayerProperty" };

            /// <summary>
            /// Initializes a new instance of the <see cref="QueryProcessor"/> class.
            /// </summary>
            /// <param name="metaModel">The meta model.</param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Gets the name of the root entity type.
            /// </summary>
            /// <value>
            /// The name of the root entity type.
            /// </value>
            protected override string RootEntityTypeName
            {
                get { return "NetworkDiagramLayerProperty"; }
            }

            /// <summary>
            /// Gets the concrete subtype names.
            /// </summary>
            /// <returns>The names.</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Process a IsVisibleCriterion.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>
            /// A <see cref="IConditional" />.
            /// </returns>
            protected IConditional GetIsVisible(NetworkDiagramLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference rootTableReference = this.GetSimpleTableReference(RootTableAlias, this.Model.GetEntity(RootEntityTypeName));

                if (criteria.IsVisible.Operator == PredicateOperator.IS_NULL
                    || criteria.IsVisible.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute(PropertyNameIsVisible), rootTableReference), criteria.IsVisible.Operator);
                    return predicate;
                }
                else if (criteria.IsVisible.Operator == PredicateOperator.BETWEEN
                    || criteria.IsVisible.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    // BETWEEN and NOT BETWEEN are not implemented i.e. SetConstraintValues
                }
                else
                {
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute(PropertyNameIsVisible), rootTableReference),
                        criteria.IsVisible.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "@IsVisible"));
                    if (criteria.IsVisible.SetConstraintValues != null)
                    {
                        Int32[] intValues = new Int32[criteria.IsVisible.SetConstraintValues.Count];
                        List<bool> values = (List<bool>) criteria.IsVisible.SetConstraintValues;
                        for (int i = 0; i < criteria.IsVisible.SetConstraintValues.Count; i++)
                        {
                            intValues[i] = NetworkDiagramLayerPropertySeabedImpl.ConvertToInt32Internal(values[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NetworkDiagramLayerPropertySeabedImpl.ConvertToInt32Internal(criteria.IsVisible.SingletonConstraintValue))));
                    }
                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Process a LayerTypeCriterion.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>
            /// A <see cref="IConditional" />.
            /// </returns>
            protected IConditional GetLayerType(NetworkDiagramLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference rootTableReference = this.GetSimpleTableReference(RootTableAlias, this.Model.GetEntity(RootEntityTypeName));

                if (criteria.LayerType.Operator == PredicateOperator.IS_NULL
                    || criteria.LayerType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute(PropertyNameLayerType), rootTableReference), criteria.LayerType.Operator);
                    return predicate;
                }
                else if (criteria.LayerType.Operator == PredicateOperator.BETWEEN
                    || criteria.LayerType.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    // BETWEEN and NOT BETWEEN are not implemented i.e. SetConstraintValues
                }
                else
                {
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute(PropertyNameLayerType), rootTableReference),
                        criteria.LayerType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "@LayerType"));
                    if (criteria.LayerType.SetConstraintValues != null)
                    {
                        String[] stringValues = new String[criteria.LayerType.SetConstraintValues.Count];
                        List<NetworkLayerType> values = (List<NetworkLayerType>) criteria.LayerType.SetConstraintValues;
                        for (int i = 0; i < criteria.LayerType.SetConstraintValues.Count; i++)
                        {
                            stringValues[i] = values[i].ToString();
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(stringValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LayerType.SingletonConstraintValue.ToString())));
                    }
                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Gets the primary key attributes.
            /// </summary>
            /// <returns>
            /// A <see cref="IOperand" /> array.
            /// </returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition rootTable = this.Model.GetEntity(RootEntityTypeName);
                IOperand[] operands = new IOperand[]
                                      {
                                          StarfishQueryFactory.CreateAttributeOperand(
                                          rootTable.GetAttribute(PropertyNameDbId),
                                          this.GetSimpleTableReference(RootTableAlias, rootTable))
                                      };

                return operands;
            }

            /// <summary>
            /// Changes this instance from a query criteria.
            /// </summary>
            /// <param name="xcriteria">The criteria.</param>
            /// <param name="conditions">The conditions.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>
            /// The status of success as a bool.
            /// </returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

                NetworkDiagramLayerPropertyAccessor.QueryCriteria criteria = (NetworkDiagramLayerPropertyAccessor.QueryCriteria) xcriteria;

                bool result = true;

                if (criteria.IsVisible != null)
                {
                    if (criteria.IsVisible.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetIsVisible(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference = this.GetSimpleTableReference(RootTableAlias, this.Model.GetEntity(RootEntityTypeName));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(PropertyNameIsVisible), tableReference), criteria.IsVisible.Ordering, criteria.IsVisible.OrderRank);
                }
                if (criteria.LayerType != null)
                {
                    if (criteria.LayerType.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetLayerType(criteria, parameterBindings));
                    }
                    if (criteria.LayerType.Ordering != Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                {
                    this.TableReferences[RootTableAlias] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(RootEntityTypeName), RootTableAlias);
                    IEntityDefinition parentTable = this.Model.GetEntity(RootEntityTypeName);
                    ISimpleTableReference parentTableReference = this.GetSimpleTableReference(RootTableAlias, parentTable);
                }

                return result;
            }
        }
    }
}
