/*
 * Manages the objects behind a VFP Tables Operation in the Seabed data store: it builds
 * VFPTablesOperationSeabedImpl instances, registers them in the impl cache, deletes them, and maps
 * property names to attribute names on the SingleBranchOperation table. Outside the class,
 * instances are built only through Create, because the constructor is private. The constructor
 * hooks the ImplRemoving event so that the facade accessor can veto any removal. Deletion runs
 * through three checks in order: the impl's validity, the impl's own Delete, then the base
 * DeleteImpl. The explicit interface members let this accessor answer lookups and creation
 * requests made through the SingleBranchOperation, Operation and ModelItem impl interfaces.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// 
    //  Object Type Name: VFPTablesOperation
    //  Object Label Name: VFP Tables Operation
    //  Wrapper class name: VFPTablesOperationSeabedImplAccessor
    /// </summary>

    [Description("<b>VFPTablesOperationSeabedImplAccessor</b> is the implementation accessor for IImplVFPTablesOperation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class VFPTablesOperationSeabedImplAccessor:
        ImplAccessor<IImplVFPTablesOperation>, 
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>,IAbstractEntityImplAccessor<IImplOperation>,IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Private Fields

        /// <summary>
        /// One static instance is shared by every accessor of this type and handed out unchanged by
        /// DataModelType, so all accessors report the same data model type.
        /// </summary>
        private static readonly StringDataModelType m_oDataModelType = new StringDataModelType(DomainEntities.VFPTablesOperation);

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is private, so instances come from Create.
        /// </summary>
        private VFPTablesOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here means every accessor built through Create applies the facade veto
            // in OnImplRemoving, with no extra setup by the caller.
            this.ImplRemoving += this.OnImplRemoving;
		}

		/// <summary>
		/// This is the only way to build an accessor from outside the class, and it is limited to
		/// the same assembly. It passes all three arguments through to the base constructor
		/// unchanged.
		/// </summary>
		internal static VFPTablesOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new VFPTablesOperationSeabedImplAccessor(dataSource, host, associationService);
		}

		#endregion

		/// <summary>
		/// This calls the base class's single-argument OnImplRemoving, not the two-argument event
		/// handler declared below, and passes its bool result back to the internal caller.
		/// </summary>
		internal bool RaiseImplRemoving(IImplVFPTablesOperation impl)
		{
			return base.OnImplRemoving(impl);
		}

		#region Overridden Public Functions (For AbstractImplAccessor<IImplVFPTablesOperation>)
		/// <summary>
		/// ImplRemoving handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplVFPTablesOperation> e)
        {
			// The facade is fetched for the impl being removed. If none is returned, the handler
			// below leaves the removal uncancelled.
			VFPTablesOperation facade = Host.Admin.ToFacade<VFPTablesOperation>(e.Impl);
			// The direct cast runs before the null check on the facade. It throws
			// InvalidCastException if the host hands back a facade accessor of another type.
			Accessor<VFPTablesOperation, IImplVFPTablesOperation> facadeAccessor = (Accessor<VFPTablesOperation,IImplVFPTablesOperation>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null)
            {
				// If the facade accessor answers false, the event is marked cancelled, so the impl
				// is kept.
				if (!facadeAccessor.OnFacadeDeleting(facade))
					e.SetCancelled();
            }
        }

		/// <summary>
		/// The impl is registered in ImplCache before ToFacade is called, and only then is it
		/// returned. The ToFacade result is discarded, so the call is kept only for its effect on
		/// the host.
		/// </summary>
		protected override IImplVFPTablesOperation MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplVFPTablesOperation newImpl = new VFPTablesOperationSeabedImpl(this.Cache, this, this.DataSource, rootPart);
			this.ImplCache.Register(newImpl);
			Host.Admin.ToFacade<VFPTablesOperation>(newImpl);
			return newImpl;
		}
        /// <summary>
        /// Unlike the rootPart overload, this one neither registers the new impl in ImplCache nor
        /// calls ToFacade; it only constructs it from the init value pairs.
        /// </summary>
        protected override IImplVFPTablesOperation MakeNewImpl(object[] initValuePairs)
        {
            return new VFPTablesOperationSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }



        /// <summary>
        /// This returns the nested QueryProcessor below, built on the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Delete an impl.
        /// </summary>
        /// <param name="impl">Impl to be deleted</param>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool DeleteImpl(IImplVFPTablesOperation impl)
        {
            // The && chain stops at the first false. If an impl is not IsGood, false comes back
            // without touching the store, and if the impl's own Delete fails, base.DeleteImpl is
            // never reached. The cast throws InvalidCastException for an impl of any other class.
            return impl.IsGood &&
                   ((VFPTablesOperationSeabedImpl)impl).Delete() &&
                base.DeleteImpl(impl);
        }
        #endregion

        #region Overridden Public Functions (For AbstractImplAccessor)

        /// <summary>
        /// Returns the Seabed data model type name name.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                // This returns the shared static field, so the value is the same for every
                // instance.
                return m_oDataModelType;
            }
        }

        /// <summary>
        /// Get the data object part name and attribute name for a lets property name
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="partName"></param>
        /// <param name="attributeNames"></param>
        /// <returns></returns>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
			// Each branch below matches one property name with string equality, which is
			// case-sensitive and ordinal. It leaves partName null and returns a new one-element
			// array holding the mapped attribute name. Most attribute names follow their property
			// names, but not all of them do. For example, SPName maps to DATASTRING.
			if(PropertyDescriptors.SingleBranchOperationSPName == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationDATASTRING };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationEdge == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationEDGE };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationName == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationNAME };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationDescription == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationDESCRIPTION };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationFromModel == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationFROMMODEL };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationEnabled == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationENABLED };
				return true;
			}
			// Here the names diverge: the FolderId property is stored in the FOLDERTAG attribute.
			if(PropertyDescriptors.SingleBranchOperationFolderId == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationFOLDERTAG };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationDateCreated == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationDATECREATED };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationModifiedDate == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationMODIFIEDDATE };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationLink == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationLINK };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationConflicttype == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationCONFLICTTYPE };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationBinVersion == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationBinVersion };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationErrorMessage == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationERRORMESSAGE };
				return true;
			}
			// The conduit parameters property is stored in the PARAMSDATA attribute, and
			// NumberPoints below is stored in NUMPOINTS.
			if(PropertyDescriptors.SingleBranchOperationConduitParameteristics == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationPARAMSDATA };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationDownstreamParameteristics == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationDOWNSTREAMPARAMS };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationUpstreamParameteristics == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationUPSTREAMPARAMS };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationNumberPoints == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationNUMPOINTS };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationCalculationType == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationCALCULATIONTYPE };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationOBJECTTYPE == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationOBJECTTYPE };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationREQUIREDOBJID == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationREQUIREDOBJID };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationVBALLOWED == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationVBALLOWED };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationBGCOLOR == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationBGCOLOR };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationTextColor == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationTEXTCOLOR };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationTextFont == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationTEXTFONT };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationbTextBold == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationBTEXTBOLD };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationbTextItalic == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationBTEXTITALIC };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationbTextUnderline == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationBTEXTUNDERLINE };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationbTextStrikeOut == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationBTEXTSTRIKEOUT };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationIntegerEngineId == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationINTEGERENGINEID };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationLastUpdatedBy == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationLASTUPDATEDBY };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationLastUpdateType == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationLASTUPDATETYPE };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationLastModelDataUpdateDate == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationLASTMODELDATAUPDATEDATE };
				return true;
			}
			if(PropertyDescriptors.SingleBranchOperationLastFlagsUpdateDate == propertyName)
			{
				partName = null;
				attributeNames = new string[] { AttributeNames.SingleBranchOperationLASTFLAGSUPDATEDATE };
				return true;
			}

			// Any name not matched above, including null, goes to the base class, which sets the
			// out values and the return value for it.
			return base.GetPartAndAttributeForProperty (propertyName, out partName, out attributeNames);
        }

        #endregion
        #region Implementation of GetPartConditionsAndParameters
        /// <summary>
        /// The VFPTablesOperation entity definition is looked up and passed with the
        /// SingleBranchOperation table name to the table reference delegate. After that, nothing is
        /// added to the parameter bindings, conditions, joins or other attributes, and an empty
        /// array is returned.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(
		string partName, 
		IModel metaModel,
		IStructuredQueryFactory queryFactory,
		ImplAccessor<IImplVFPTablesOperation>.GetSimpleTableReference getSimpleTableReference,
		IDictionary<string, ISimpleTableReference> tableReferences,
		IList<IValueOperand> parameterBindings, 
		IList<IConditional> conditions, 
		IList<IJoinedTableReference> joins, 
		IList<string> otherAttributes)
        {
			IEntityDefinition domainModelBASE = metaModel.GetEntity(DomainEntities.VFPTablesOperation);
			ISimpleTableReference tableDataObject = getSimpleTableReference(TableNames.SingleBranchOperation, domainModelBASE);
			// An empty array means this part contributes no extra condition or parameter strings,
			// whatever partName is.
			return new string[0];
		}

        #endregion

		/// <summary>
		/// These explicit interface members forward to the class's own HasImpl, GetImpl and
		/// MakeNewImpl. An IImplVFPTablesOperation is returned wherever the SingleBranchOperation,
		/// Operation or ModelItem impl interface is asked for.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId durableId) { return HasImpl(durableId); }
		bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId durableId) { return HasImpl(durableId); }
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId) { return HasImpl(durableId); }
		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId durableId) { return GetImpl(durableId); }
		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId durableId) { return GetImpl(durableId); }
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId) { return GetImpl(durableId); }
		/// <summary>
		/// Creation through any of the three interfaces uses the rootPart overload, so the new impl
		/// is registered in ImplCache and passed to ToFacade, just as in a direct call.
		/// </summary>
		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart); }
		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart); }
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart); }
		#region QueryProcessor

		[ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
			public QueryProcessor(IModel metaModel) : base(metaModel) { }
			/// <summary>
			/// The root entity is VFPTablesOperation, the same entity used for DataModelType and in
			/// GetPartConditionsAndParameters.
			/// </summary>
			protected override string RootEntityTypeName { get { return DomainEntities.VFPTablesOperation; } }

			#region Implementation of GetConcreteSubtypeNames
			protected override string[] GetConcreteSubtypeNames() 
            { 
                    // The shared ms_ConcreteSubtypeNames array itself is returned, not a copy, so
                    // every caller receives the same array instance.
                    return ms_ConcreteSubtypeNames; 
            }

			#endregion
		}
		#endregion
    }
}
