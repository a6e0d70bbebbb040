#pragma warning disable 1591

using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [System.ComponentModel.Description(@"<b>SSSVSeabedImplAccessor</b> is the implementation accessor for IImplSSSV mapped to the Seabed data store.")]
    public partial class SSSVSeabedImplAccessor : ImplAccessor<IImplSSSV>, IAbstractEntityImplAccessor<IImplEquipment> , IAbstractEntityImplAccessor<IImplNamedItem> , IAbstractEntityImplAccessor<IImplModelItem> 
    {
    	#region Private Fields
    	
    	private static readonly StringDataModelType ms_ConcreteImplType = new StringDataModelType(@"SSSV");
    		    
        #endregion
         
        
    	#region Constructors
    	
        private SSSVSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, 
		                               IDomainObjectAssociationService<AbstractDOGObject> associationService) : 
    			base(dataSource, host, associationService)
    	{
            //Subscribe to events which are raised by this Impl Accessor
    		ImplRemoving += On_ImplRemoving;
    	}
    	#endregion
    	    	
    	#region Public and Protected Properties
        
    	/// <summary>
    	/// Gets the concrete entity implementation type of the data objects represented
    	/// by this accessor.
    	/// </summary>
     	protected override StringDataModelType DataModelType
     	{
            get
            {
                return ms_ConcreteImplType;
            }
     	}   
    	
        /// <summary>
        /// Invokes the default OnImplRemoving implementation
        /// </summary>
        internal bool TriggerOnRemoved(IImplSSSV impl)
        {
            return this.OnImplRemoving(impl);
        }

    	#endregion
    	
    	#region Public Static Methods

    	internal static SSSVSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,
    			IDomainObjectAssociationService<AbstractDOGObject> associationService)
    	{
    		 return new SSSVSeabedImplAccessor(dataSource, host, associationService);  
    	}
    	#endregion     
        #region IAbstractEntityImplAccessor<IImplModelItem> implementation
        
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableID)
        {
        	return GetImpl(durableID);
        }
        #endregion
        #region IAbstractEntityImplAccessor<IImplNamedItem> implementation
        
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableID)
        {
        	return GetImpl(durableID);
        }
        #endregion
        #region IAbstractEntityImplAccessor<IImplEquipment> implementation
        
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId durableID)
        {
        	return GetImpl(durableID);
        }
        #endregion
    	#region Protected Methods
    	  
    	protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    	{
            if ((("RefKey") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"RefKey"};
		        return true;
			}
            if ((("Val") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"Val"};
		        return true;
			}
            if ((("Name") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"Name"};
		        return true;
			}
            if ((("ID") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"ID"};
		        return true;
			}
            if (("SSSVType") == propertyName)
			{    
		        partName = null;
		        attributeNames = new string[]{"SSSVType"};
		        return true;
			}
            if ((("Name") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"Name"};
		        return true;
			}
            if ((("PermAttr") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"PermAttr"};
		        return true;
			}
            if ((("MaxBore") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"MaxBore"};
		        return true;
			}
            if ((("TestPress") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"TestPress"};
		        return true;
			}
            if ((("WorkPress") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"WorkPress"};
		        return true;
			}
            if ((("Flag") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"Flag"};
		        return true;
			}
            if ((("Description") == propertyName))
			{    
		        partName = null;
		        attributeNames = new string[]{"Description"};
		        return true;
			}
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
    	protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, 
    	        IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, 
    	        IDictionary<string, ISimpleTableReference> tableReferences,  
    	        IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    	{
    	    var entity = metaModel.GetEntity("SSSV");
    	    var tableReference = getSimpleTableReference("model", entity);
    		return new string[0];
    	}
    	
    	#endregion
    	

    	
    	#region ImplAccessor Interface Implementations
    	 
        /// <summary>
        /// Returns whether an object with the specified DurableId exists in this AbstractDOGObject
        /// journal dictionary or bean cache.
        /// </summary>
        /// <param name="durableId">DurableId of entity</param>
        /// <returns> 
        /// True, if an object with that DurableId exists in this AbstractDOGObject journal dictionary
        /// or bean cache  
        /// </returns>
        bool IAbstractEntityImplAccessor<IImplEquipment> .HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
        /// <summary>
        /// Returns whether an object with the specified DurableId exists in this AbstractDOGObject
        /// journal dictionary or bean cache.
        /// </summary>
        /// <param name="durableId">DurableId of entity</param>
        /// <returns> 
        /// True, if an object with that DurableId exists in this AbstractDOGObject journal dictionary
        /// or bean cache  
        /// </returns>
        bool IAbstractEntityImplAccessor<IImplNamedItem> .HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
        /// <summary>
        /// Returns whether an object with the specified DurableId exists in this AbstractDOGObject
        /// journal dictionary or bean cache.
        /// </summary>
        /// <param name="durableId">DurableId of entity</param>
        /// <returns> 
        /// True, if an object with that DurableId exists in this AbstractDOGObject journal dictionary
        /// or bean cache  
        /// </returns>
        bool IAbstractEntityImplAccessor<IImplModelItem> .HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
    	#endregion

        
     	private void On_ImplRemoving(object sender, ImplDeletingEventArgs<IImplSSSV> eventArgs)
     	{
     		SSSV facade = this.Host.Admin.ToFacade<SSSV>(eventArgs.Impl);
     		// Defer to the accessor of the facade we are acting on
     		Accessor<SSSV, IImplSSSV> accessor = (Accessor<SSSV, IImplSSSV>) Host.Admin.GetFacadeAccessor(eventArgs.Impl);
     		
     		if(facade != null && !accessor.OnFacadeDeleting(facade)) eventArgs.SetCancelled();
     	}
     	
    	#region Abstract Member Implementations

    	/// <summary>
        /// Creates a new SSSVImpl instance. Using Host, stores the new SSSVImpl and SSSVFacade instance in the DOG.
        /// </summary>
        /// <param name="rootPart">Root part of the dictionary to create the implementation around</param>
        protected override IImplSSSV MakeNewImpl(IDictionaryObjectEx rootPart)
        {                   
            // Create the impl and register it in the cache before creating the facade to
            // avoid recursion (with the facade constructor in this case)
            IImplSSSV impl = new SSSVSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);

        	// Create facade now to ensure that is linked in DOG object
        	this.Host.Admin.ToFacade<SSSV>(impl);
        
            return impl;
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
         
   		/// <summary>
        /// Returns new data access implementation (bean) of SSSV facade.<br/>
        /// </summary>
        protected override IImplSSSV MakeNewImpl(object[] initValuePairs)
        {
            return new SSSVSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
                		
        /// <summary>
        /// Returns the new query processor instance for SSSVSeabedImplAccessor
        /// </summary>
        /// <returns>QueryProcessor</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
        #endregion
       

        public override bool DeleteImpl(IImplSSSV impl)
        {
            return (impl.IsGood && ((SSSVSeabedImpl)impl).Delete() && base.DeleteImpl(impl));
        }

    } //end of class
} //end of namespace
    #pragma warning restore 1591
