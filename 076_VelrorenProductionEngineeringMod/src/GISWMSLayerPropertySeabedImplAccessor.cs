using JetBrains.Annotations;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    
    using Operand = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand;


    /// <summary>
    /// <b>GISWMSLayerPropertySeabedImplAccessor</b> is the implementation accessor for IImplGISWMSLayerProperty
    /// mapped to the Seabed data store. 
    /// </summary>
    [Description("<b>GISWMSLayerPropertySeabedImplAccessor</b> is the implementation accessor for IImplGISWMSLayerProperty mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class GISWMSLayerPropertySeabedImplAccessor : ImplAccessor<IImplGISWMSLayerProperty>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region fields
        private static StringDataModelType ms_DataModelType = new StringDataModelType("GISWMSLayerProperty");
        #endregion

        #region private methods
        private GISWMSLayerPropertySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += OnImplDeleting;
        }

        /// <summary>
        /// Gets corresponding DataModelType instance.
        /// </summary>
        /// <value>
        /// The data model type.
        /// </value>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return GISWMSLayerPropertySeabedImplAccessor.ms_DataModelType;
            }
        }

        internal bool OnOnImplRemoving(IImplGISWMSLayerProperty impl)
        {
            return this.OnImplRemoving(impl);
        }

        private void OnImplDeleting(object sender, ImplDeletingEventArgs<IImplGISWMSLayerProperty> e)
        {
            GISWMSLayerProperty facade = this.Host.Admin.ToFacade<GISWMSLayerProperty>((IDomainObjectImpl)e.Impl);
            Accessor<GISWMSLayerProperty, IImplGISWMSLayerProperty> accessor = (Accessor<GISWMSLayerProperty, IImplGISWMSLayerProperty>)this.Host.Admin.GetFacadeAccessor((IDomainObjectImpl)e.Impl);
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }
        #endregion

        #region methods
        internal static GISWMSLayerPropertySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new GISWMSLayerPropertySeabedImplAccessor(dataSource, host, associationService);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// Gets the part name in data structure and attribute names for specified property name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="partName">Name of the part where the property data are mapped.</param>
        /// <param name="attributeNames">List of attribute names which provide data for this property.</param>
        /// <returns>
        /// True if the required data for the property are mapped to the underlying structured data source,
        /// otherwise, false.
        /// </returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (PropertyEnum.URL.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(29148) }; return true;
            }

            if (PropertyEnum.CRS.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(28663) }; return true;
            }

            if (PropertyEnum.ServerVersion.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(30237) }; return true;
            }

            if (PropertyEnum.Format.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(29433) }; return true;
            }

            if (PropertyEnum.Layers.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(125) }; return true;
            }

            if (PropertyEnum.Id.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(44384) }; return true;
            }

            if (PropertyEnum.ModelItem.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(19454) }; return true;
            }

            if (PropertyEnum.Transparent.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(3040) }; return true;
            }

            if (PropertyEnum.Tiled.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(2099) }; return true;
            }

            if (PropertyEnum.VendorSpecific.ToString() == propertyName)
            {
                partName = null;
                attributeNames = new string[] { CNV_U.A(43361) }; return true;
            }


            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Gets the database specific constraint conditions and parameter bindings for a particular part.
        /// If there are multiple tables mapped into an object implementation, the primary one is the one the object's
        /// identifiers are generated from.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="metaModel">The meta model.</param>
        /// <param name="queryFactory">The query factory object.</param>
        /// <param name="getSimpleTableReference">The method to get the table reference object.</param>
        /// <param name="tableReferences">The dictionary of existing table references.</param>
        /// <param name="parameterBindings">The parameter bindings.</param>
        /// <param name="conditions">The conditions.</param>
        /// <param name="joins">List of join key pairs for the joined tables.</param>
        /// <param name="otherAttributes">The other attributes.</param>
        /// <returns>Return the object's array of substitution parameters.</returns>
        protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity(CNV_U.A(6852));
            ISimpleTableReference tableRef = getSimpleTableReference(CNV_U.A(42432), entity);

            if (string.IsNullOrEmpty(partName)) { }
            return new string[] { };
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        protected override IImplGISWMSLayerProperty MakeNewImpl(object[] initValuePairs)
        {
            return new GISWMSLayerPropertySeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        protected override IImplGISWMSLayerProperty MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplGISWMSLayerProperty impl = new GISWMSLayerPropertySeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
            this.ImplCache.Register(impl);
            this.Host.Admin.ToFacade<GISWMSLayerProperty>((IDomainObjectImpl)impl);
            return impl;
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        protected override AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        public override bool DeleteImpl(IImplGISWMSLayerProperty impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((GISWMSLayerPropertySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        #endregion methods
    }
}
