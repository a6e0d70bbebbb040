/*
 * Builds the accessor for ModelItem data. Create passes the data source, host and association
 * service straight to the ImplAccessor base. One data model type instance is shared by every
 * accessor. A relation map keyed by local relation name is built on first read and then reused.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelItemSeabedImplAccessor : ImplAccessor<IImplModelItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Private/internal methods
        
        /// <summary>
        /// Private, so instances come only from the Create factory below.
        /// </summary>
        private ModelItemSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
        }

        internal static ModelItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ModelItemSeabedImplAccessor(dataSource, host, associationService);
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Static and read-only, so every accessor reports the same type object.
        /// </summary>
        private static readonly StringDataModelType s_dataModelType = new StringDataModelType("ModelItem");
        protected override StringDataModelType DataModelType { get {return s_dataModelType;} }
        #endregion
		#region Composition and Navigation Relations
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelItem>>> _implAccessorsByRelationLocalName;
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelItem>>> _ImplAccessorsByRelationLocalName
	    {
		    get 
		    { 
			    // The null check skips the map build once a map is stored.
			    if (_implAccessorsByRelationLocalName == null)
                    System.Threading.Interlocked.CompareExchange(ref _implAccessorsByRelationLocalName, KeywordToAccessorMap(), null);
			    return _implAccessorsByRelationLocalName;
	    	}
	    }
        /// <summary>
        /// Lets code in this assembly call the base removal hook, returning its result unchanged.
        /// </summary>
        internal bool OnImplRemoving(IImplModelItem instance)
        {
            return base.OnImplRemoving(instance);
        }
        #endregion
        
    }
}
