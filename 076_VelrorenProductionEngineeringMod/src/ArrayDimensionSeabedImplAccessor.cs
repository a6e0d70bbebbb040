namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>ArrayDimensionSeabedImplAccessor</b> is the implementation accessor for IImplArrayDimension mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ArrayDimensionSeabedImplAccessor : ImplAccessor<IImplArrayDimension>
    {
        /// <summary>
        /// Data model type
        /// </summary>
        private static readonly StringDataModelType ms_DataModelType = 
            new StringDataModelType(ArrayDimensionSeabedImpl.ConcreteClassName);

        #region Constructors

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="dataSource">Data source</param>
        /// <param name="host">Domain object host</param>
        /// <param name="associationService">Association service</param>
        private ArrayDimensionSeabedImplAccessor(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            this.ImplRemoving +=
                (sender, args) =>
                {
                    ArrayDimension domainObject = 
                        this.Host.Admin.ToFacade<ArrayDimension>(args.Impl);
                    Accessor<ArrayDimension, IImplArrayDimension> facadeAccessor =
                        (Accessor<ArrayDimension, IImplArrayDimension>)this.Host.Admin.GetFacadeAccessor(args.Impl);
                    if (domainObject != null && !facadeAccessor.OnFacadeDeleting(domainObject))
                    {
                        args.SetCancelled();
                    }
                };
        }

        #endregion

        /// <summary>
        /// Gets the associated data model type
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        #region ObjectAccessor Implementation

        /// <summary>
        /// Implements the delegate called on impl delete
        /// </summary>
        /// <param name="impl">Domain object implementation</param>
        /// <returns>True if delete is allowed; false if delete is cancelled</returns>
        internal bool OnImplRemoving(IImplArrayDimension impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Static delegate class factory method.
        /// </summary>
        /// <param name="dataSource">The data source object.</param>
        /// <param name="host">Domain object host</param>
        /// <param name="associationService">Domain object association service</param>
        /// <returns>Impl accessor</returns>
        internal static ArrayDimensionSeabedImplAccessor Create(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ArrayDimensionSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Resolve the attribute name given a concrete-class property.
        /// </summary>
        /// <param name="propertyName">The concrete-class property name.</param>
        /// <param name="partName">The metadata table name or alias for attribute retrieval.</param>
        /// <param name="attributeNames">The related attribute names for multiple record tables.</param>
        /// <returns>True if successful. False otherwise.</returns>
        protected override bool GetPartAndAttributeForProperty(
            string propertyName, 
            out string partName, 
            out IList<string> attributeNames)
        {
            if (propertyName == "Id")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_IdRow;
                return true;
            }
            if (propertyName == "InsertUser")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_InsertUserRow;
                return true;
            }
            if (propertyName == "InsertDate")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_InsertDateRow;
                return true;
            }
            if (propertyName == "UpdateUser")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_UpdateUserRow;
                return true;
            }
            if (propertyName == "UpdateDate")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_UpdateDateRow;
                return true;
            }
            if (propertyName == "Name")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_NameRow;
                return true;
            }
            if (propertyName == "Index")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_IndexRow;
                return true;
            }
            if (propertyName == "DictionaryKey")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_DictionaryKeyRow;
                return true;
            }
            if (propertyName == "Description")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_DescriptionRow;
                return true;
            }
            if (propertyName == "Measurement")
            {
                partName = null;
                attributeNames = ArrayDimensionSeabedImpl.ms_MeasurementRow;
                return true;
            }
            if (propertyName == "TabularDataItem")
            {
                partName = null;
                attributeNames = new string[] { "TabularDataItem" };
                return true;
            }
            partName = string.Empty;
            attributeNames = new List<string>();
            return false;
        }

        /// <summary>
        /// Resolves part conditions as defined by entity tables.
        /// </summary>
        /// <param name="partName">The metadata table name or alias for attribute retrieval.</param>
        /// <param name="metaModel">The structured data query meta model from the SeabedQueryFactoryContext.</param>
        /// <param name="queryFactory">The structured data query factory class.</param>
        /// <param name="getSimpleTableReference">The associated parent delegate.</param>
        /// <param name="tableReferences">Existing table references created from resolve attribute name.</param>
        /// <param name="parameterBindings">Specify multiple table record constraints.</param>
        /// <param name="conditions">Conditions produced by the part.</param>
        /// <param name="joins">Join to tables (merge into existing as necessary - by the base class).</param>
        /// <param name="otherAttributes">Other attribute columns</param>
        /// <returns>String array of constraint conditions.</returns>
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
            // No Part Predications Here. Singular/Base Part (Implementation)
            // Binary/Extended Part is cached and used if present.
            IEntityDefinition myPartEntity = metaModel.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName);
            ISimpleTableReference myPartTableReference = getSimpleTableReference(ArrayDimensionSeabedImpl.ms_ConcreteAlias, myPartEntity);
            return new string[0];
        }

        /// <summary>
        /// Creates a new implementation from initial values.
        /// </summary>
        /// <param name="initValuePairs">Initial property name and value pairs.</param>
        /// <returns>The new implementation.</returns>
        protected override IImplArrayDimension MakeNewImpl(object[] initValuePairs)
        {
            return new ArrayDimensionSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Creates a new implementation over an existing root part and registers it.
        /// </summary>
        /// <param name="rootPart">The root data part.</param>
        /// <returns>The new implementation.</returns>
        protected override IImplArrayDimension MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplArrayDimension impl = new ArrayDimensionSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
            this.ImplCache.Register(impl);
            this.Host.Admin.ToFacade<ArrayDimension>(impl);
            return impl;
        }

        /// <summary>
        /// Creates the query processor for this accessor.
        /// </summary>
        /// <param name="metaModel">The structured data query meta model.</param>
        /// <returns>The query processor.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes the implementation from the data store.
        /// </summary>
        /// <param name="impl">Domain object implementation</param>
        /// <returns>True if deleted.</returns>
        public override bool DeleteImpl(IImplArrayDimension impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((ArrayDimensionSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion
    }
}
