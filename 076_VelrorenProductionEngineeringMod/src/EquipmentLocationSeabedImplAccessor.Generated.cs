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
 
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// 
	/// <b>EquipmentLocationSeabedImplAccessor</b> is the implementation accessor for <see cref="Velroren.Production.Engineering.Model.StandardDomain.IImplEquipmentLocation"/> mapped to the Seabed data store.
	/// 
	[Description("<b>EquipmentLocationSeabedImplAccessor</b> is the implementation accessor for IImplEquipmentLocation mapped to the Seabed data store.")][ExcludeFromCodeCoverage]
	public partial class EquipmentLocationSeabedImplAccessor : ImplAccessor<IImplEquipmentLocation>, IAbstractEntityImplAccessor<IImplEquipmentLocation>, IAbstractEntityImplAccessor<IImplModelItem>
	{

		private Dictionary<System.String, IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>>> m_concreteSubtypeImplAccessorByRootPartType;
 		private EquipmentLocationSeabedImplAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) : base(dataSource, host, associationService) {
		}

		/// 
		/// The data model type
		/// 
		protected override StringDataModelType DataModelType
		{
			get
			{
				return dataModelType;
			}
		}

		/// 
		/// <b>Lookup</b> dictionary to resolve the weakly bound implementation accessor for a subtype
		/// <b>Key</b>: The top-level type of the <b>UKMDictionaryObject</b>, e.g. DownholeLocation
		/// <b>Value</b>: The impl accessor of the subtype that uses the top-level part or a delegating derived part
		/// 
		private Dictionary<System.String, IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>>> concreteSubtypeImplAccessorByRootPartType
		{
			get
			{
				if (m_concreteSubtypeImplAccessorByRootPartType == null)
				{
					System.Threading.Interlocked.CompareExchange(ref this.m_concreteSubtypeImplAccessorByRootPartType, CreateConcreteSubtypeImplAccessorLookup(), null);
				}
				return m_concreteSubtypeImplAccessorByRootPartType;
			}
		}

		internal bool OnImplRemovingInProxy(global::Velroren.Production.Engineering.Model.StandardDomain.IImplEquipmentLocation impl)
		{
			return base.OnImplRemoving(impl);
		}

		// Static factory method
		internal static EquipmentLocationSeabedImplAccessor Create(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
		{
			return new EquipmentLocationSeabedImplAccessor(dataSource, host, associationService);
		}

		/// 
		/// Returns a Dictionary to resolve the weakly bound execution context accessor for a subtype.
		/// <b>Key</b>: The short name of the Seabed dictionary type of the <b>UKMDictionaryObject</b>, e.g "DownholeLocation
		/// <b>Value</b>: The weakly bound Execution Context accessor of the subtype that uses the top-level part or a derived part
		/// 
		private Dictionary<System.String, IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>>> CreateConcreteSubtypeImplAccessorLookup()
		{
			var weakLookup = new Dictionary<System.String, IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>>>();
			weakLookup.Add("DownholeLocation", new IAbstractEntityImplAccessor<IImplEquipmentLocation>[] { (IAbstractEntityImplAccessor<IImplEquipmentLocation>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(global::Velroren.Production.Engineering.Model.StandardDomain.IImplDownholeLocation)) });
			weakLookup.Add("SurfaceLocation", new IAbstractEntityImplAccessor<IImplEquipmentLocation>[] { (IAbstractEntityImplAccessor<IImplEquipmentLocation>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(global::Velroren.Production.Engineering.Model.StandardDomain.IImplSurfaceLocation)) });
			return weakLookup;
		}

		private IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>> GetImplAccessorsForDictionaryType(System.String dictionaryType)
		{
			return concreteSubtypeImplAccessorByRootPartType[dictionaryType];
		}

		#region IAbstractEntityImplAccessor<IModelItem> Members

		global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}

		#endregion

		#region IAbstractEntityImplAccessor<IEquipmentLocation> Members

		global::Velroren.Production.Engineering.Model.StandardDomain.IImplEquipmentLocation IAbstractEntityImplAccessor<IImplEquipmentLocation>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}

		#endregion

		/// 
		/// Retrieves the XML Schema Attribute that corresponds to the named property of
		/// the XML Entity manipulated by this accessor.
		/// 
		/// The name of the property.
		/// The name of the part that stores the requested relationship.
		/// The name(s) of the attribute(s) that hold the relationship data.
		/// True if the property is a relationship, false if not.
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if ("Id" == propertyName)
			{
				partName = null;
				attributeNames = new [] { "Id" };
				return true;
			}

			if ("AccountabilityMatrix" == propertyName)
			{
				partName = null;
				attributeNames = new [] { "AemId" };
				return true;
			}
			if ("Identifier" == propertyName)
			{
				partName = null;
				attributeNames = new [] { "Name" };
				return true;
			}
			if ("DomainObjectType" == propertyName)
			{
				partName = null;
				attributeNames = new [] { "Type" };
				return true;
			}
			if ("State" == propertyName)
			{
				partName = null;
				attributeNames = new [] { "RecordStatus" };
				return true;
			}

			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
				IEntityDefinition entity = metaModel.GetEntity("EquipmentLocation");
				ISimpleTableReference tableRef = getSimpleTableReference("Part_EquipmentLocation", entity);
			return new string[0];
		}

		bool IAbstractEntityImplAccessor<IImplEquipmentLocation>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}

		/// 
		/// Make a new concrete instance from a top-level item in a <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.UKMDictionaryObject"/>, derived from scratch.
		/// Only the top-level item has a valid dictionary type, not any derivatives of it, so only
		/// the top-level item can be used to determine the derived concrete type to return.
		/// 
		/// @param value : A top-level item in a <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.UKMDictionaryObject"/>  that must be compatible with any returned item
		/// 
		/// @return an initialized mml node if successful
		/// 
		protected override IImplEquipmentLocation MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			//Discover the most derived node possible
			string elementType = rootPart.Type.ToString();
			IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>> implAccessors = GetImplAccessorsForDictionaryType(elementType);
			for (int i = 0; i < implAccessors.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplEquipmentLocation> implAccessor = implAccessors[i];
				if (implAccessor.IsCompatibleRootPart(rootPart))
				{
					IImplEquipmentLocation newImpl = implAccessor.MakeNewImpl(rootPart);
					if (newImpl != null)
					{
						return newImpl;
					}
				}
			}
			return null;
		}

		IImplEquipmentLocation IAbstractEntityImplAccessor<IImplEquipmentLocation>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		protected override IImplEquipmentLocation MakeNewImpl(object[] initValuePairs)
		{
			throw new NotSupportedException("The 'MakeNewImpl' operation is not supported on abstract entities.");
		}
		
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// 
		/// Create a new implementation for an existing stored entity.	Called by the implementation for <see cref="ImplAccessor.GetImplForExternalDataSourceViaIdBridge(IDomainObjectBridge)"/> when only a bridge instance is available
		/// 
		/// @param rootPart : A top-level item in a <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.UKMDictionaryObject"/> that must be compatible with any returned item
		/// 
		/// @return an initialized mml node if successful
		/// 
		public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
		{
			//Discover the most derived node possible
			string elementType = rootPart.Type.ToString();
			IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>> implAccessors = GetImplAccessorsForDictionaryType(elementType);
			for (int i = 0; i < implAccessors.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplEquipmentLocation> implAccessor = implAccessors[i];
				if (implAccessor.IsCompatibleRootPart(rootPart))
				{
					IDomainObjectImpl newImpl = implAccessor.CreateImpl(rootPart);
					if (newImpl != null)
					{
						return newImpl;
					}
				}
			}
			return null;
		}

		public override bool DeleteImpl(IImplEquipmentLocation impl)
		{
			bool isDone = impl.IsGood && ((EquipmentLocationSeabedImpl)impl).Delete();
			return isDone && base.DeleteImpl(impl);
		}

		/// 
		/// Get the impl with the specified identity or null
		/// 
		/// @param durableId : The id to retrieve
		/// 
		/// @return the implementation if successful
		/// 
		public override IImplEquipmentLocation GetImpl(DurableId durableId)
		{
			string elementType = ObjectId.TypeNameOf(durableId);
			IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>> implAccessors = GetImplAccessorsForDictionaryType(elementType);
			for (int i = 0; i < implAccessors.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplEquipmentLocation> implAccessor = implAccessors[i];
				IImplEquipmentLocation impl = implAccessor.GetImpl(durableId);
				if (impl != null)
				{
					return impl;
				}
			}
			return null;
		}

		/// 
		/// Check if an instance with the specified identity exists
		/// 
		/// @param durableId : The id to check
		/// 
		/// @return the true if successful
		/// 
		public override bool HasImpl(DurableId durableId)
		{
			//For every immplementation that corresponds to a Dictionary Type that can hold a derived instance
			string elementType = ObjectId.TypeNameOf(durableId);
			IList<IAbstractEntityImplAccessor<IImplEquipmentLocation>> implAccessors = GetImplAccessorsForDictionaryType(elementType);
			for (int i = 0; i < implAccessors.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplEquipmentLocation> implAccessor = implAccessors[i];
				if (implAccessor.HasImpl(durableId))
					return true;
			}
			return false;
		}

		public override bool IsCompatibleRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx obj)
		{
			if (obj.Type.ToString() == "DownholeLocation")
			{
				return true;
			}
			if (obj.Type.ToString() == "SurfaceLocation")
			{
				return true;
			}
			return false;
		}

		private static StringDataModelType dataModelType = new StringDataModelType("EquipmentLocation");

		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			private static string[] ms_ConcreteSubtypeNames =  { "DownholeLocation", "SurfaceLocation" };

			public QueryProcessor(IModel metaModel)
								: base(metaModel)
			{
			}

			protected override string RootEntityTypeName
			{
				get
				{
					return "EquipmentLocation";
				}
			}

			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity("EquipmentLocation");
				return new IOperand[] {
																							 StarfishQueryFactory.CreateAttributeOperand(
																							entity.GetAttribute("Id"),
																							GetSimpleTableReference("Part_EquipmentLocation",entity)),
																							 };					
			}

			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				EquipmentLocationAccessor.QueryCriteria criteria = (EquipmentLocationAccessor.QueryCriteria)xcriteria;
				bool isSuccessful = true;
				isSuccessful = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				return isSuccessful;
			}
		} // Inner class QueryProcessor
	} // End of class EquipmentLocationSeabedImplAccessor
} // End of namespace
