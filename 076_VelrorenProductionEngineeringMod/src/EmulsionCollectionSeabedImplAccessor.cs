using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Data store specific
    /// <summary>
    /// <b>EmulsionCollectionSeabedImplAccessor</b> is the implementation accessor for IImplEmulsionCollection mapped to the
    /// Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class EmulsionCollectionSeabedImplAccessor : ImplAccessor<IImplEmulsionCollection>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Initializes a new instace of the <see cref="EmulsionCollectionSeabedImplAccessor"/> class based on an
        /// <see cref="OdtDataSource"/>.
        /// </summary>
        /// <param name="dataSource">Data source containing the implementation objects.</param>
        /// <param name="host">Host of the domain objects.</param>
        /// <param name="associationService">Service handling the associations between domain objects.</param>
        private EmulsionCollectionSeabedImplAccessor(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += OnDeleting;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="EmulsionCollectionSeabedImplAccessor"/> class.
        /// </summary>
        /// <param name="dataSource">Data source containing the implementation objects.</param>
        /// <param name="host">Host of the domain objects.</param>
        /// <param name="associationService">Service handling the associations between domain objects.</param>
        /// <returns>The new accessor.</returns>
        internal static EmulsionCollectionSeabedImplAccessor Create(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new EmulsionCollectionSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Raises the removing notification for the specified impl.
        /// </summary>
        /// <param name="impl">The impl being removed.</param>
        /// <returns>The result of the base notification.</returns>
        internal bool CallOnImplRemoving(IImplEmulsionCollection impl)
        {
            return base.OnImplRemoving(impl);
        }

        #region Overrides

        /// <summary>
        /// Gets the data model type of the entity.
        /// </summary>
        protected override StringDataModelType DataModelType => ms_DataModelType;

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// <para>This method is called to return the name of the part that holds the specified property.</para>
        /// </summary>
        /// <param name="propertyName">Name of the property for which the part is needed.</param>
        /// <param name="partName">Upon return it is the name of the part containing the property value.  If this is an
        /// empty string it means that the property is contained directly under the primary object.</param>
        /// <param name="attributeNames">
        /// <para>List of attribute names that correspond to the property.  There will usually be these cases:</para>
        /// <list type="table">
        /// <item>
        /// <term>Null</term>
        /// <description>This is the usual case, indicating that the property value resides in an attribute of the same
        /// name as the property.</description>
        /// </item>
        /// <item>
        /// <term>One-element table holding empty string</term>
        /// <description>This is the case for properties that are the container of the part having the attributes.  For
        /// example a structure property or a property implemented as a subtable.  It means the part should be looked up
        /// but that no attributes should be retrieved.</description>
        /// </item>
        /// <item>
        /// <term>One-element table holding other string</term>
        /// <description>This case uses an alternative attribute name; just use that name instead of the property name
        /// when reading values from the part
        /// </description>
        /// </item>
        /// <item>
        /// <term>Multi-element table</term>
        /// <description>Used for UTM properties for which the individual values come from multiple attributes</description>
        /// </item>
        /// </list>
        /// </param>
        /// <returns>True if the property has a table.</returns>
        protected override bool GetPartAndAttributeForProperty(
            string propertyName,
            out string partName,
            out IList<string> attributeNames)
        {
            if (propertyName == "Id")
            {
                partName = null;
                attributeNames = new[] { "Id" };
                return true;
            }

            if (propertyName == EmulsionCollection.ViscosityModelPropertyName)
            {
                partName = null;
                attributeNames = new[] { "Id" + "_viscosity_model" };
                return true;
            }

            if (propertyName == EmulsionCollection.InversionPointNearOilPropertyName)
            {
                partName = null;
                attributeNames = new[] { "Id" + "_ip_near_oil" };
                return true;
            }

            if (propertyName == EmulsionCollection.InversionPointNearOilExpPropertyName)
            {
                partName = null;
                attributeNames = new[] { "Id" + "_ip_near_oil_exp" };
                return true;
            }

            if (propertyName == EmulsionCollection.InversionPointNearWaterPropertyName)
            {
                partName = null;
                attributeNames = new[] { "Id" + "_ip_near_water" };
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// <para>This method is called to get the conditions and optionally parameter bindings for joining the part with
        /// the name of the given name.</para>
        /// </summary>
        /// <param name="partName">Name of part for which to get the conditions that will be used for the join.</param>
        /// <param name="metaModel">Model containing the metadata structures used.</param>
        /// <param name="queryFactory">Query factory used to generate interfaces.</param>
        /// <param name="getSimpleTableReference">Function for getting the simple table reference for primary entity
        /// type.</param>
        /// <param name="tableReferences">Dictionary of all table references for the primary entity, indexed by a target
        /// entity name that is unique within the scope of the given primary entity.</param>
        /// <param name="parameterBindings">List that the method may use for holding value operands that are parameter
        /// bindings.</param>
        /// <param name="conditions">List that the method may use for holding conditionals that transform to conditions
        /// suitable for the WHERE clause of the SQL statement.</param>
        /// <param name="joins">List that the method may use for holding joined table references that need to be added to
        /// the SQL join clause.</param>
        /// <param name="otherAttributes">List that the method may use for holding any other attribute names that need to
        /// be retrieved besides the primary key attributes.</param>
        /// <returns>Sequence of join conditions.</returns>
        protected override string[] GetPartConditionsAndParameters(
            string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            var primaryEntity = metaModel.GetEntity(EmulsionCollection.EntityTypeName);

            // Entity table reference.
            var entityTableReference = getSimpleTableReference(EmulsionCollection.EntityTable, primaryEntity);

            // Add where conditions and joins based on additional parts.
            if (string.IsNullOrEmpty(partName))
            {
                // Nothing to add to conditions.
                return new string[0];
            }

            // No other parts.
            return new string[0];
        }

        /// <summary>
        /// <para>This method is called to determine if the impl with the specified durable ID exists.</para>
        /// </summary>
        /// <param name="id">Durable ID to check.</param>
        /// <returns>True if the impl exists.</returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Cancel the removal if we are still referenced by a user defined container
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ImplDeletingEventArgs{T}"/> instance containing the event
        /// data.</param>
        private void OnDeleting(object sender, ImplDeletingEventArgs<IImplEmulsionCollection> e)
        {
            var facadeObject = this.Host.Admin.ToFacade<EmulsionCollection>(e.Impl);
            var facadeObject_accessor =
                (Accessor<EmulsionCollection, IImplEmulsionCollection>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (facadeObject != null &&
                !facadeObject_accessor.OnFacadeDeleting(facadeObject))
            {
                e.SetCancelled();
                return;
            }
        }

        /// <summary>
        /// <para>This method is called to factory a new impl object requested by the client given the initial values of
        /// properties that should be set.</para>
        /// </summary>
        /// <param name="initValuePairs">List of initial values property name pairs.</param>
        /// <returns>The new object.</returns>
        protected override IImplEmulsionCollection MakeNewImpl(object[] initValuePairs)
        {
            return new EmulsionCollectionSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// <para>This method is called to factory a new impl object requested by the generic infrastructure layer upon
        /// creating a new entity.</para>
        /// </summary>
        /// <param name="rootPart">Root dictionary object to contain the new object.</param>
        /// <returns>New impl object.</returns>
        protected override IImplEmulsionCollection MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var impl = new EmulsionCollectionSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
            this.ImplCache.Register(impl);
            this.Host.Admin.ToFacade<EmulsionCollection>(impl);
            return impl;
        }

        /// <summary>
        /// <para>This method is called to factory a new impl object requested by the generic infrastructure layer upon
        /// creating a new entity.</para>
        /// </summary>
        /// <param name="rootPart">Root dictionary object to contain the new object.</param>
        /// <returns>New impl.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// <para>This method is called to make a query hander object that knows how to handle queries.</para>
        /// </summary>
        /// <param name="metaModel">The model containing the metadata.</param>
        /// <returns>Query handler object.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes the specified impl from the data cache.
        /// </summary>
        /// <param name="impl">The impl to be deleted.</param>
        public override bool DeleteImpl(IImplEmulsionCollection impl)
        {
            if (impl.IsGood)
            {
                return ((EmulsionCollectionSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
            }
            return false;
        }

        #endregion

        #region Variables

        private static StringDataModelType ms_DataModelType = new StringDataModelType(EmulsionCollection.EntityTypeName);

        #endregion

        /// <summary>
        /// <b>QueryProcessor</b> is responsible for preparing queries for an entity and holds state for the duration of
        /// the building of one query.
        /// </summary>
        #region Nested type: QueryProcessor
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="QueryProcessor"/> class.
            /// </summary>
            /// <param name="metaModel">Metamodel used.</param>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            /// <summary>
            /// Gets the name of the root entity type.
            /// </summary>
            protected override string RootEntityTypeName => EmulsionCollection.EntityTypeName;

            /// <summary>
            /// Should be overridden by subclasses to define the names of the non-abstract key family's concrete sub-types.
            /// </summary>
            /// <returns>Set of names, sorted alphabetically, and including the root type name.</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Gets the Points query Conditional.
            /// </summary>
            /// <param name="criteria">The query criteria.</param>
            /// <param name="parameterBindings">The parameter bindings list.</param>
            /// <returns>The conditional or null</returns>
            protected IConditional GetPoints(
                EmulsionCollectionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                var primaryEntity = this.Model.GetEntity(EmulsionCollection.EntityTypeName);

                // Entity table reference.
                var entityTableReference = this.GetSimpleTableReference(EmulsionCollection.EntityTable, primaryEntity);

                return null;
            }

            /// <summary>
            /// <para>
            /// This method creates primary key attributes, if primary key attributes should not be the default DurableId,
            /// property override it in the implementation.
            /// </para>
            /// </summary>
            /// <returns>Sequence of attribute operands.</returns>
            public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
            {
                var primaryEntity = this.Model.GetEntity(EmulsionCollection.EntityTypeName);
                var attributes = new IOperand[]
                    {
                        StarfishQueryFactory.CreateAttributeOperand(primaryEntity.GetAttribute("Id"),
                            this.GetSimpleTableReference(EmulsionCollection.EntityTable, primaryEntity))
                    };
                return attributes;
            }

            /// <summary>
            /// Creates the query conditions from the query criteria.
            /// </summary>
            /// <param name="xcriteria">Query criteria.</param>
            /// <param name="conditions">List of conditions to be returned.</param>
            /// <param name="parameterBindings">List of paramaters (values to be passed to query).</param>
            /// <returns>True, if the criteria is able to be processed on this system or lower ones.</returns>
            public override bool MakeQueryFromCriteria(
                AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings)
            {
                var queryFactory = new StructuredQueryFactory();

                var criteria = (EmulsionCollectionAccessor.QueryCriteria)xcriteria;

                var actuallyCanProcess = true;

                // Property Points
                if (criteria.Points != null)
                {
                    if (criteria.Points.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetPoints(criteria, parameterBindings));
                    }

                    if (criteria.Points.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }

                actuallyCanProcess &= base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Note: Make sure we have all the tables we need

                this.TableReferences[EmulsionCollection.EntityTable] = StarfishQueryFactory.CreateSimpleTableReference(
                   this.Model.GetEntity(EmulsionCollection.EntityTypeName),
                   EmulsionCollection.EntityTable);

                // Entity table reference.
                var primaryEntity = this.Model.GetEntity(EmulsionCollection.EntityTypeName);
                var entityTableReference = this.GetSimpleTableReference(EmulsionCollection.EntityTable, primaryEntity);

                return actuallyCanProcess;
            }

            #region Variables

            private static string[] ms_ConcreteSubtypeNames = new[] { EmulsionCollection.EntityTypeName };

            #endregion
        }
        #endregion
    }

    #endregion
}
