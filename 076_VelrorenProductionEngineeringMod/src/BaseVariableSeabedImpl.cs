using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.AppMetricsCommon;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using Infrastructure.Toolkit;
	using Infrastructure.Toolkit.Common;
	using Infrastructure.Toolkit.Query;
	using Infrastructure.DictionaryCache;
	using JetBrains.Annotations;
	using IDictionaryObjectEx = Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx;
	using ObjectDeletedDispatchedEventArgs = Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>Server-side seabed implementation for the BaseVariable domain object.</summary>
	[ExcludeFromCodeCoverage]
	public abstract class BaseVariableSeabedImpl : ModelItemSeabedImpl, IImplBaseVariable, IEquatable<IImplBaseVariable>, IEquatable<IImplModelItem>, Infrastructure.Data.INuIdentifiable, Infrastructure.Hosting.Bridge.IDomainObjectImpl
	{
		internal BaseVariableSeabedImpl(Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		internal BaseVariableSeabedImpl(Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Infrastructure.Data.INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		#region private
		/// <summary>Supports the CachedAttribute on the BaseObject property.</summary>
		private Infrastructure.Toolkit.Common.CacheReference<IImplNamedItem> _BaseObject = new Infrastructure.Toolkit.Common.CacheReference<IImplNamedItem>();
	
		/// <summary>Supports the CachedAttribute on the PropertyOwner property.</summary>
		private Infrastructure.Toolkit.Common.CacheReference<IImplModelItem> _PropertyOwner = new Infrastructure.Toolkit.Common.CacheReference<IImplModelItem>();
	
		/// <summary>Supports the CachedAttribute on the ValuesRange property.</summary>
		private Infrastructure.Toolkit.Common.CacheReference<IImplRange> _ValuesRange = new Infrastructure.Toolkit.Common.CacheReference<IImplRange>();

		/// <summary>Attribute name for parent relationship BaseObject</summary>
		private const string _BaseObjectEntityName = "BaseObject";
		/// <summary>Attribute name for parent relationship PropertyOwner</summary>
		private const string _PropertyOwnerEntityName = "PropertyOwner";
		/// <summary>Attribute name for parent relationship ValuesRange</summary>
		private const string _ValuesRangeEntityName = "ValuesRange";

		/// <summary>Attribute that receives the version information of a new version.</summary>
		private const string _VersionInfoAttributeName = "UNREADABLE_VERSION_ATTRIBUTE";

		/// <summary>Attributes copied from the root part into a new version.</summary>
		private static readonly string[] _VersionCopiedAttributeNames = new string[]
		{
			"DisplayName",
			"PropertyName",
			"UnitMeasurementName",
			"Units",
			"Values",
			"ValuesType",
			"UNREADABLE_ATTRIBUTE_1",
			"UNREADABLE_ATTRIBUTE_2",
			"AdditionalInformation",
			"_SaveContainer",
			"UNREADABLE_ATTRIBUTE_3"
		};

		private static IDictionary<string, IDictionary<string, IList<string>>> m_PartToAttributeMaps;
		#endregion private	
		#region public
		/// <summary>Returns the enum value of a string representation of a SensValuesType.</summary>
		/// <param name="originalValue">The original string value.</param>
		/// <returns>The enum value of the string.</returns> 
		public static SensValuesType ConvertToSensValuesType(string originalValue) { return  EnumHelper.FromString<SensValuesType>( originalValue  ); }
		/// <summary>Returns the string representatin of the given SensValuesType.</summary>
		/// <param name="originalValue">SensValuesType enum value.</param>
		/// <returns>The string represenation of the SensValuesType.</returns> 
		public static string ConvertToString(SensValuesType originalValue ) { return  originalValue.ToString( ); }

		#region Properties
		/// <summary>The associated base object.</summary>
		[Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplNamedItem BaseObject
		{
			get
			{
				return _BaseObject.Get(GetBaseObject);
			}
			set
			{
				if (value == null || value != BaseObject)
				{
					var t_current = BaseObject;
					base.SubscribeToObjectDeleted((Infrastructure.Hosting.Bridge.IDomainObjectImpl)value, this, OnUsBaseObjectDeleted);
					_BaseObject.Uncache();
					if (value != null && ((Infrastructure.Hosting.Bridge.IDomainObjectImpl)value).IsGood)
					{
						base.SetAssocParent(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), ((NamedItemSeabedImpl)value).GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), _BaseObjectEntityName);
					}
					else
					{
						base.RemoveAssocParent(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), (Infrastructure.Toolkit.DataObjectManagement.DataObject)null, _BaseObjectEntityName);
					}
					_BaseObject.Update(value);
				}
			}
		}

		/// <summary>The display name.</summary>
		public string DisplayName
		{
			get { return this.GetString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE), "DisplayName"); }
			set { this.PutString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), "DisplayName", value, false, 255); }
		}

		/// <summary>The implementation interface type.</summary>
		public override Type InterfaceType
		{
			get { return typeof(IImplBaseVariable); }
		}

		/// <summary>The property name.</summary>
		public string PropertyName
		{
			get { return this.GetString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE), "PropertyName"); }
			set { this.PutString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), "PropertyName", value, false, 255); }
		}

		/// <summary>The model item owning the property.</summary>
		[Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplModelItem PropertyOwner
		{
			get
			{
				return _PropertyOwner.Get(GetPropertyOwner);
			}
			set
			{
				if (value == null || value != PropertyOwner)
				{
					var t_current = PropertyOwner;
					base.SubscribeToObjectDeleted((Infrastructure.Hosting.Bridge.IDomainObjectImpl)value, this, OnUsPropertyOwnerDeleted);
					_PropertyOwner.Uncache();
					if (value != null && ((Infrastructure.Hosting.Bridge.IDomainObjectImpl)value).IsGood)
					{
						base.SetAssocParent(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), ((ModelItemSeabedImpl)value).GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), _PropertyOwnerEntityName);
					}
					else
					{
						base.RemoveAssocParent(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), (Infrastructure.Toolkit.DataObjectManagement.DataObject)null, _PropertyOwnerEntityName);
					}
					_PropertyOwner.Update(value);
				}
			}
		}

		/// <summary>The data model type of the root part.</summary>
		public override Infrastructure.DictionaryCache.IDataModelType RootModelType
		{
			get { return new Infrastructure.DictionaryCache.StringDataModelType(Infrastructure.Hosting.ObjectId.TypeNameOf(base.DurableId)); }
		}

		/// <summary>The unit measurement name.</summary>
		public string UnitMeasurementName
		{
			get { return this.GetString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE), "UnitMeasurementName"); }
			set { this.PutString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), "UnitMeasurementName", value, false, 255); }
		}

		/// <summary>The units.</summary>
		public string Units
		{
			get { return this.GetString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE), "Units"); }
			set { this.PutString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), "Units", value, false, 255); }
		}

		/// <summary>The values.</summary>
		public string Values
		{
			get { return this.GetString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE), "Values"); }
			set { this.PutString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), "Values", value, false, 255); }
		}

		/// <summary>The range of the values.</summary>
		[Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplRange ValuesRange
		{
			get
			{
				return _ValuesRange.Get(GetValuesRange);
			}
			set
			{
				if (value == null || value != ValuesRange)
				{
					var t_current = ValuesRange;
					base.SubscribeToObjectDeleted((Infrastructure.Hosting.Bridge.IDomainObjectImpl)value, this, OnUsValuesRangeDeleted);
					_ValuesRange.Uncache();
					if (value != null && ((Infrastructure.Hosting.Bridge.IDomainObjectImpl)value).IsGood && ((RangeSeabedImpl)value).GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE) != null)
					{
						this.PutColumn(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), _ValuesRangeEntityName, (object)((RangeSeabedImpl)value).GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE).GetInt("ID"));
					}
					else
					{
						this.PutColumn(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), _ValuesRangeEntityName, (object)null);
					}
					_ValuesRange.Update(value);
				}
			}
		}

		/// <summary>The type of the values.</summary>
		public SensValuesType ValuesType
		{
			get { return ConvertToSensValuesType(this.GetString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE), "ValuesType")); }
			set { this.PutString(base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE), "ValuesType", ConvertToString(value), false, 64); }
		}
		#endregion Properties

        #region Override methods
		/// <summary>Handles when one of our associated parent objects gets deleted.</summary>
		private static void OnUsBaseObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e) 
       	{  
			var a_imp = ((BaseVariableSeabedImpl)e.TargetObject);
			a_imp.ProcessOnDeleteBaseObject( e.DeletedObject, null );
		}	

		/// <summary>Handles when one of our associated parent objects gets deleted.</summary>
		private static void OnUsValuesRangeDeleted(object sender, ObjectDeletedDispatchedEventArgs e) 
       	{  
			var a_imp = ((BaseVariableSeabedImpl)e.TargetObject);
			a_imp.ProcessOnDeleteValuesRange( e.DeletedObject, null );
		}	

		/// <summary>Handles when one of our associated parent objects gets deleted.</summary>
		private static void OnUsPropertyOwnerDeleted(object sender, ObjectDeletedDispatchedEventArgs e) 
       	{  
			var a_imp = ((BaseVariableSeabedImpl)e.TargetObject);
			a_imp.ProcessOnDeletePropertyOwner( e.DeletedObject, null );
		}	

		/// <summary>Handle when an associated object is deleted.</summary>
		private void ProcessOnDeleteBaseObject( object sender, EventArgs e ) 
		{
			var a_dpart = (Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) sender;
			if (((int)a_dpart.State & (int)Infrastructure.Toolkit.DataObjectManagement.DictionaryObjectState.DELETED) == (int)Infrastructure.Toolkit.DataObjectManagement.DictionaryObjectState.DELETED )
			{	// Uncache the associated object.
				this.InvalidateBaseObject( true ); 
			}
        }
		/// <summary>Handle when an associated object is deleted.</summary>
		private void ProcessOnDeleteValuesRange( object sender, EventArgs e ) 
		{
			var a_dpart = (Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) sender;
			if (((int)a_dpart.State & (int)Infrastructure.Toolkit.DataObjectManagement.DictionaryObjectState.DELETED) == (int)Infrastructure.Toolkit.DataObjectManagement.DictionaryObjectState.DELETED )
			{	// Uncache the associated object.
				this.InvalidateValuesRange( true ); 
			}
        }
		/// <summary>Handle when an associated object is deleted.</summary>
		private void ProcessOnDeletePropertyOwner( object sender, EventArgs e ) 
		{
			var a_dpart = (Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) sender;
			if (((int)a_dpart.State & (int)Infrastructure.Toolkit.DataObjectManagement.DictionaryObjectState.DELETED) == (int)Infrastructure.Toolkit.DataObjectManagement.DictionaryObjectState.DELETED )
			{	// Uncache the associated object.
				this.InvalidatePropertyOwner( true ); 
			}
        }

		/// <summary>Determines if the object can be deleted.</summary>
		/// <param name="seenList">A list of objects already visited.</param>
		/// <returns>True if the object can be deleted.</returns>
        internal override bool CanDelete( Infrastructure.Toolkit.Common.DomainObjectCollection<Infrastructure.Toolkit.Common.AbstractDOGObject> seenList)
		{		
			// Turn off cascading deletes for segregated indicator values set owner.
			if( ((BaseVariableSeabedImplAccessor)this.GetImplAccessor<IImplBaseVariable>( this.DataSource )).CallOnImplRemoving( this ) == false )
			{
				return false;
			}

			// Get the current transaction.
			Infrastructure.Transaction.INuTransaction tx = Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(Infrastructure.Toolkit.DataObjectManagement.OdtTransactionManager.DefaultCurrentContext);		

			if (ValuesRange != null) 
			{
				if( ((RangeSeabedImpl)ValuesRange ).CanDelete( seenList ) == true )
				{
					// Lock the associtiated object.
					tx.Lock(base.Accessor.Host.Admin.ToFacade((Infrastructure.Hosting.Bridge.IDomainObjectImpl)ValuesRange ));
					seenList.Add((Infrastructure.Toolkit.Common.AbstractDOGObject)ValuesRange );
				}
				else
				{
					return false;
				}
			}

			return base.CanDelete(seenList);
		}

		/// <summary>Deletes the object.</summary>
		/// <returns>True if the deletion succeeded.</returns>
		internal override bool Delete()
		{
			var seenList = Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
		
			// Call CanDelete to determine if the object can be deleted.
			if (CanDelete(seenList)==false)
			{
				return false;
			}
		 
			return base.Delete(seenList);
		}

		/// <summary>Determines whether this object equals the given object.</summary>
		/// <param name="other">The object to compare with.</param>
		/// <returns>True if both are equal.</returns>
		bool IEquatable<IImplBaseVariable>.Equals(IImplBaseVariable other)
		{
			return this.Equals((object)other);
		}

		/// <summary>Applies the visitor to the associated objects according to their cloning rules.</summary>
		/// <param name="visitor">The visitor.</param>
		/// <param name="implVersion">The version receiving the associations.</param>
		/// <param name="cloningContext">The cloning context.</param>
		/// <param name="destinationDataSource">The destination data source.</param>
		/// <returns>The updated version, or null if it is not a BaseVariable.</returns>
		public override Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, Infrastructure.Data.INuDataSource destinationDataSource)
		{
			var t_version = implVersion as BaseVariableSeabedImpl;
			if (t_version == null)
			{
				return null;
			}
			Infrastructure.Toolkit.Common.ChasingTechnique t_technique;
			if (BaseObject != null)
			{
				t_technique = implVersion.GetCloningRule(_BaseObjectEntityName, cloningContext);
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.CLONE)
				{
					t_version.BaseObject = (IImplNamedItem)visitor.Execute((NamedItemSeabedImpl)BaseObject, destinationDataSource);
				}
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.RESOLVE)
				{
					visitor.Resolve((NamedItemSeabedImpl)BaseObject, destinationDataSource, obj => { t_version.BaseObject = (NamedItemSeabedImpl)obj; });
				}
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.NULLIFY)
				{
					t_version.BaseObject = null;
				}
			}
			if (ValuesRange != null)
			{
				t_technique = implVersion.GetCloningRule("ValuesRangeID", cloningContext);
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.CLONE)
				{
					t_version.ValuesRange = (IImplRange)visitor.Execute((RangeSeabedImpl)ValuesRange, destinationDataSource);
				}
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.RESOLVE)
				{
					visitor.Resolve((RangeSeabedImpl)ValuesRange, destinationDataSource, obj => { t_version.ValuesRange = (RangeSeabedImpl)obj; });
				}
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.NULLIFY)
				{
					t_version.ValuesRange = null;
				}
			}
			if (PropertyOwner != null)
			{
				t_technique = implVersion.GetCloningRule(_PropertyOwnerEntityName, cloningContext);
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.CLONE)
				{
					t_version.PropertyOwner = (IImplModelItem)visitor.Execute((ModelItemSeabedImpl)PropertyOwner, destinationDataSource);
				}
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.RESOLVE)
				{
					visitor.Resolve((ModelItemSeabedImpl)PropertyOwner, destinationDataSource, obj => { t_version.PropertyOwner = (ModelItemSeabedImpl)obj; });
				}
				if (t_technique == Infrastructure.Toolkit.Common.ChasingTechnique.NULLIFY)
				{
					t_version.PropertyOwner = null;
				}
			}
			return t_version;
		}

		/// <summary>Creates a new version of this object and copies its attributes into it.</summary>
		/// <param name="visitor">The visitor.</param>
		/// <param name="versionInfo">The version information stored in the new version.</param>
		/// <param name="destinationDataSource">The destination data source.</param>
		/// <returns>The new version.</returns>
		public override Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, Infrastructure.Data.INuDataSource destinationDataSource)
		{
			var t_accessor = (BaseVariableAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this);
			Infrastructure.Hosting.IDomainObject t_facade = t_accessor.Create(destinationDataSource, new object[0], true);
			var t_newversion = (BaseVariableSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplBaseVariable>(t_facade);
			if (base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE) != null)
			{
				Infrastructure.DictionaryCache.IDictionaryObject t_target = t_newversion.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.CREATE);
				t_target.Set(_VersionInfoAttributeName, versionInfo);
				foreach (string t_name in _VersionCopiedAttributeNames)
				{
					t_target.Set(t_name, base.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE).Get(t_name));
				}
			}
			return t_newversion;
		}
        #endregion Override methods
		#region "structured attribute initialier methods"
		/// <summary>Initializer for the CachedAttribute BaseObject.</summary>
		private IImplNamedItem GetBaseObject()
		{
			Infrastructure.Toolkit.Common.DomainObjectCollection<IImplNamedItem> t_assocobjectcollection = base.GetAssocParents<IImplNamedItem>(this.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE),_BaseObjectEntityName);
			IImplNamedItem t_objectitem = null;
			if ( t_assocobjectcollection != null )
			{
				if(t_assocobjectcollection.Count == 1 )
				{
					t_objectitem = t_assocobjectcollection[0];
				}
				else if( t_assocobjectcollection.Count > 1 )
				{	// If we get back more that one we have a cardinality error. 
					base.ThrowDataStoreCardinalityError( _BaseObjectEntityName, 1, t_assocobjectcollection );
				}
			}
			SubscribeToObjectDeleted((Infrastructure.Hosting.Bridge.IDomainObjectImpl)t_objectitem, this, OnUsBaseObjectDeleted );
			return t_objectitem;
		}
		/// <summary>Initializer for the CachedAttribute ValuesRange.</summary>
		private IImplRange GetValuesRange()
		{
			Infrastructure.DictionaryCache.IDictionaryObject t_assocrdpart = this.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE);
			object t_fkval = t_assocrdpart == null ? DBNull.Value : t_assocrdpart.Get( _ValuesRangeEntityName ); 
			IImplRange t_objectitem = null;
			if ( t_fkval != DBNull.Value ) 
			{ 
				Infrastructure.Toolkit.Query.ISelectQuery t_query = null;
				t_query = GetQuery(this.OdtDataSource.StarfishMetaModel, Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				t_objectitem = QueryEntity<IImplRange>((Infrastructure.Toolkit.Query.ISimpleTableReference)t_query.TableReference, t_query, Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(t_fkval, Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "fk")));
			}
			SubscribeToObjectDeleted((Infrastructure.Hosting.Bridge.IDomainObjectImpl)t_objectitem, this, OnUsValuesRangeDeleted );
			return t_objectitem;
		}
		/// <summary>Initializer for the CachedAttribute PropertyOwner.</summary>
		private IImplModelItem GetPropertyOwner()
		{
			Infrastructure.Toolkit.Common.DomainObjectCollection<IImplModelItem> t_assocobjectcollection = base.GetAssocParents<IImplModelItem>(this.GetRootPart(Infrastructure.Toolkit.Common.EntityCreateOption.DO_NOT_CREATE),_PropertyOwnerEntityName);
			IImplModelItem t_objectitem = null;
			if ( t_assocobjectcollection != null )
			{
				if(t_assocobjectcollection.Count == 1 )
				{
					t_objectitem = t_assocobjectcollection[0];
				}
				else if( t_assocobjectcollection.Count > 1 )
				{	// If we get back more that one we have a cardinality error. 
					base.ThrowDataStoreCardinalityError( _PropertyOwnerEntityName, 1, t_assocobjectcollection );
				}
			}
			SubscribeToObjectDeleted((Infrastructure.Hosting.Bridge.IDomainObjectImpl)t_objectitem, this, OnUsPropertyOwnerDeleted );
			return t_objectitem;
		}
		#endregion "structured attribute initialier methods"

		#region "protected methods"
		/// <summary>Gets the sub-entity mapping table.</summary>
		/// <returns>The sub-entity dictionary.</returns>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if( m_PartToAttributeMaps == null )
			{
				m_PartToAttributeMaps = new Dictionary<string, IDictionary<string, IList<string>>>( );
				var q_Part1 = new Dictionary<string, IList<string>>( 12 );
				q_Part1.Add("DisplayName", new string[] {"DisplayName"});
				q_Part1.Add("ValuesType", new string[] {"ValuesType"});
				q_Part1.Add("UnitMeasurementName", new string[] {"UnitMeasurementName"});
				q_Part1.Add("Values", new string[] {"Values"});
				q_Part1.Add("Units", new string[] {"Units"});
				q_Part1.Add("PropertyName", new string[] {"PropertyName"});
				q_Part1.Add("ID", new string[] {"ID"});
				q_Part1.Add("_SaveContainer", new string[] {"_SAVECONTAINER"});
				q_Part1.Add("AdditionalInformation", new string[] {"ADDITIONALINFORMATION"});
				q_Part1.Add("BaseObject", new string[] {"BaseObjectID"});
				q_Part1.Add("PropertyOwner", new string[] {"PropertyOwnerID"});
				q_Part1.Add("ValuesRange", new string[] {"ValuesRangeID"});
				m_PartToAttributeMaps.Add(string.Empty, q_Part1 );
			}
			return m_PartToAttributeMaps;
		}
		/// <summary>Called when this object is uncached.</summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			// uncaching basic attributes in the data part
			InvalidateBaseObject(false);
			InvalidateValuesRange(false);
			InvalidatePropertyOwner(false);
		}	

		#endregion "protected methods"
		/// <summary>Returns the query.</summary>
		/// <param name="Model">The structured query model.</param>
		/// <param name="structuredQueryFactory">The application's structured query factory.</param>
		private static Infrastructure.Toolkit.Query.ISelectQuery GetQuery( Infrastructure.Toolkit.Query.IModel Model, Infrastructure.Toolkit.Query.IStructuredQueryFactory structuredQueryFactory )
		{
			if( _SelectQuery != null && (Model == _SelectQueryMDMap ) ) { return _SelectQuery; }
			Infrastructure.Toolkit.Query.IEntityDefinition t_entity = Model.GetEntity("SCMBaseVariable");
			Infrastructure.Toolkit.Query.ISimpleTableReference t_table = structuredQueryFactory.CreateSimpleTableReference( t_entity, "UNREADABLE_TABLE_ALIAS" ) ;
			Infrastructure.Toolkit.Query.IAttributeExpression t_query = structuredQueryFactory.CreateAttributeExpression(false, false, structuredQueryFactory.CreateAttributeOperand(t_entity.GetAttribute("ID"), t_table));
			_SelectQuery = structuredQueryFactory.CreateSelectQuery(t_query, t_table, structuredQueryFactory.CreateBinaryPredicate(structuredQueryFactory.CreateAttributeOperand(t_entity.GetAttribute("ID"), t_table), Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, structuredQueryFactory.CreateParameterOperand(0, Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "fk", 0)), null);
			_SelectQueryMDMap = Model;
			return _SelectQuery;
		}

		#region Query support fields
		/// <summary>Partial table filter query.</summary>
		private static Infrastructure.Toolkit.Query.ISelectQuery _SelectQuery;
		/// <summary>The structured query Model when the query was created.</summary>
		private static Infrastructure.Toolkit.Query.IModel _SelectQueryMDMap;
		#endregion Query support fields
	
		/// <summary>Sets the value of the attribute in the PartName table.</summary>
		/// <param name="partName">The table </param>
		/// <param name="part">A data object manager part.</param>
		/// <returns>Always false because this implementation does not resolve parts by name.</returns>
		protected override bool SetPartByName(string partName, Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
		{
		   return false;
		}
		internal void InvalidateBaseObject( bool loadAssociations )
		{			
			_BaseObject.Uncache();
		}

		internal void InvalidatePropertyOwner( bool loadAssociations )
		{			
			_PropertyOwner.Uncache();
		}

		internal void InvalidateValuesRange( bool loadAssociations )
		{			
			_ValuesRange.Uncache();
		}
        #endregion public

	}
}
