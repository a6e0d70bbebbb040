/*
 * Maps a compositional fluid record onto one root data row and exposes its columns as typed
 * properties: doubles, enum values stored as strings, and booleans stored as 0/1 integers. Readers
 * never create the row, while every setter creates it on demand before writing. Two related
 * objects are loaded lazily through two static, parameterised queries and kept in caches: the
 * emulsion collection, reached through the EmulsionDataId column, and the component fractions,
 * which point back at this row's ID. Deletion first collects and locks those children and then
 * defers to the base class. Versioning copies raw column values into a new object, and the
 * visitor-driven pass then copies, resolves or clears each reference according to a per-reference
 * cloning rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Hosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using QueryDataTypes = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Implementation CompositionalFluidSeabedImpl
	[ExcludeFromCodeCoverage()]
	public partial class CompositionalFluidSeabedImpl : FluidSeabedImpl, IImplCompositionalFluid
	{
		#region Static
		#region Conversions
		/// <summary>
		/// Parses a stored column string into the enum through EnumHelper, so any text the helper
		/// cannot match follows that helper's failure behaviour.
		/// </summary>
		public static EmulsionViscosityMethod ConvertToEmulsionViscosityMethod(string originalValue)
		{
			return EnumHelper.FromString<EmulsionViscosityMethod>(originalValue);
		}
		
		public static FluidUnitFraction ConvertToFluidUnitFraction(string originalValue)
		{
			return EnumHelper.FromString<FluidUnitFraction>(originalValue);
		}
		
		public static SaltWaterDensityType ConvertToSaltWaterDensityType(string originalValue)
		{
			return EnumHelper.FromString<SaltWaterDensityType>(originalValue);
		}

		/// <summary>
		/// The three ConvertToString overloads write the enum member name, which is the form the
		/// matching ConvertTo parsers read back in the enum properties below.
		/// </summary>
		public static string ConvertToString(FluidUnitFraction originalValue)
		{
			return originalValue.ToString();
		}
		
		public static string ConvertToString(EmulsionViscosityMethod originalValue)
		{
			return originalValue.ToString();
		}
		
		public static string ConvertToString(SaltWaterDensityType originalValue)
		{
			return originalValue.ToString();
		}

		#endregion
		#region Queries
		/// <summary>
		/// Records the model that Query2 or Query3 was last built against. Both builders share it,
		/// so a cached query is reused only while the same model is passed in.
		/// </summary>
		private static IModel _SeabedQueryModel;

		/// <summary>
		/// Cached query that selects a data object by ID. It is built once per model by Query3.
		/// </summary>
		private static ISelectQuery _Query3;

		/// <summary>
		/// Cached query that selects component-fraction rows whose LeftHandValue equals a given ID.
		/// It is built once per model by Query2.
		/// </summary>
		private static ISelectQuery _Query2;

		#endregion
		#region Schema and Querying Information
/// <summary>
/// Lazily built map from part name to column name to property names. Only the root part, keyed by
/// the empty string, is filled in.
/// </summary>
private static IDictionary<string, IDictionary<string, IList<string>>> _partName2AttributeName2PropertyNameMap;

		#endregion
		#endregion
		#region CTOR+InitMethods
		/// <summary>
		/// Wraps an existing root data row. All state handling is left to the base constructor.
		/// </summary>
		internal CompositionalFluidSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
					
		/// <summary>
		/// Builds the object from name/value init pairs. Their interpretation is left to the base
		/// constructor.
		/// </summary>
		internal CompositionalFluidSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}
		#endregion
		
		#region Attributes
		#region Simple
		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double BariumIon
		{
			get
			{
				// Reads without creating the root part. The result for a missing row is whatever
				// GetDouble returns for a null part.
				return GetDouble(GetRootPart(), "BariumIon");
			}
			set
			{
				// CreateOnDemand makes the first write to a new fluid create its root row, and
				// every setter in this class follows the same pattern.
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "BariumIon", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double BicarbonateIon
		{
			get
			{
				return GetDouble(GetRootPart(), "BicarbonateIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "BicarbonateIon", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double BromideIon
		{
			get
			{
				return GetDouble(GetRootPart(), "BromideIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "BromideIon", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double CalciumIon
		{
			get
			{
				return GetDouble(GetRootPart(), "CalciumIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "CalciumIon", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double ChlorideIon
		{
			get
			{
				return GetDouble(GetRootPart(), "ChlorideIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "ChlorideIon", value);
			}
		}

		/// <summary>
		/// Lazily filled collection. It is emptied by Uncache and refilled on the next read through
		/// OnComponentFractionsCacheUpdate.
		/// </summary>
		private CollectionCache<IImplFluidComponentFraction> _ComponentFractions = new CollectionCache<IImplFluidComponentFraction>();
		[Cached]
				public IDomainObjectCollection<IImplFluidComponentFraction> ComponentFractions
		{
			get
			{
				// The first read, or the first read after an uncache, runs the fraction query.
				// Later reads return the cached collection.
				return _ComponentFractions.Get(OnComponentFractionsCacheUpdate);
			}
		}

		public FluidUnitFraction ComponentFractionType
		{
			get
			{
				// The value is stored as the enum name string and parsed on each read, so every
				// read goes through EnumHelper.FromString.
				return ConvertToFluidUnitFraction(GetString(GetRootPart(), "ComponentFractionType"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateOnDemand), "ComponentFractionType", ConvertToString(value));
			}
		}

		/// <summary>
		/// Holds the resolved emulsion collection. The persisted link is the EmulsionDataId column,
		/// and this field only caches the object it points to.
		/// </summary>
		private CacheReference<IImplEmulsionCollection> _EmulsionData = new CacheReference<IImplEmulsionCollection>();
		[Cached]
				public IImplEmulsionCollection EmulsionData
		{
			get
			{
				return _EmulsionData.Get(OnEmulsionDataCacheUpdate);
			}
			set
			{
				// Runs when the new value differs from the current one, and also whenever null is
				// assigned, even if the link is already empty.
				if (value == null || value != EmulsionData)
                {
			        var oldDataObject = EmulsionData;
			        // Registers the delete handler on the incoming value, so that deleting that
			        // emulsion later uncaches it here.
			        SubscribeToObjectDeleted(value, this, OldEmulsionDataOnCollectionItemDeleted);
			        // Clears the cached reference before the column is rewritten, so the stale
			        // object is not returned while the link changes.
			        _EmulsionData.Uncache();
				    // The ID column is written only for a valid emulsion that has a root row.
				    // Otherwise the link is written as null, for example when the emulsion has not
				    // been stored yet.
				    if (null != value && value.IsGood && ((EmulsionCollectionSeabedImpl)value).GetRootPart() != null)
				    {
						PutColumn(GetRootPart(EntityCreateOption.CreateOnDemand), "EmulsionDataId", ((EmulsionCollectionSeabedImpl)value).GetRootPart().GetInt("ID"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.CreateOnDemand), "EmulsionDataId", null);
					}
					// Puts the assigned object into the cache directly, so the next read does not
					// query by the column just written.
					_EmulsionData.Update(value);
				}
			}
		}
		public override Type InterfaceType
		{
			get
			{
				// Tells the hosting layer which impl interface this object serves, and that
				// interface is the one GetImplAccessor is keyed by in CanDelete.
				return typeof (IImplCompositionalFluid);
			}
		}
		
		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double IronIon
		{
			get
			{
				return GetDouble(GetRootPart(), "IronIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "IronIon", value);
			}
		}

		public EmulsionViscosityMethod LiquidViscosityCalc
		{
			get
			{
				return ConvertToEmulsionViscosityMethod(GetString(GetRootPart(), "LiquidViscosityCalc"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateOnDemand), "LiquidViscosityCalc", ConvertToString(value));
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double MagnesiumIon
		{
			get
			{
				return GetDouble(GetRootPart(), "MagnesiumIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "MagnesiumIon", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double PotassiumIon
		{
			get
			{
				return GetDouble(GetRootPart(), "PotassiumIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "PotassiumIon", value);
			}
		}

		public double Richardsonkoiw
		{
			get
			{
				return GetDouble(GetRootPart(), "Richardsonkoiw");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "Richardsonkoiw", value);
			}
		}

		public double Richardsonkwio
		{
			get
			{
				return GetDouble(GetRootPart(), "Richardsonkwio");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "Richardsonkwio", value);
			}
		}

		public override IDataModelType RootModelType
		{
			get
			{
				// The root part belongs to the shared "Fluid" model type, and a new instance is
				// returned on each read.
				return new StringDataModelType("Fluid");
			}
		}
		
		[Hosting.UnitMeasurementAttribute("Density")]
		public double SaltWaterDensity
		{
			get
			{
				return GetDouble(GetRootPart(), "SaltWaterDensity");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "SaltWaterDensity", value);
			}
		}

		public SaltWaterDensityType SaltWaterDensityType
		{
			get
			{
				return ConvertToSaltWaterDensityType(GetString(GetRootPart(), "SaltWaterDensityType"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateOnDemand), "SaltWaterDensityType", ConvertToString(value));
			}
		}

		[Hosting.UnitMeasurementAttribute("Salinity")]
		public double SaltWaterSalinity
		{
			get
			{
				return GetDouble(GetRootPart(), "SaltWaterSalinity");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "SaltWaterSalinity", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Temperature")]
		public double SaltWaterTemperature
		{
			get
			{
				return GetDouble(GetRootPart(), "SaltWaterTemperature");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "SaltWaterTemperature", value);
			}
		}

		public bool ShowAllComponents
		{
			get
			{
				// Any non-zero stored integer reads as true. For example, a stored 2 gives true,
				// and writing true always stores 1.
				var tmpLogical = GetInt(GetRootPart(), "ShowAllComponents");
				bool result = false;
				if (tmpLogical != 0)
				{
					result = true;
				}
				return result;
			}
			set
			{
				int tmpLogical = 0;
				if (value)
				{
					tmpLogical = 1;
				}
				PutInt(GetRootPart(EntityCreateOption.CreateOnDemand), "ShowAllComponents", tmpLogical);
			}
		}
		
		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double SodiumIon
		{
			get
			{
				return GetDouble(GetRootPart(), "SodiumIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "SodiumIon", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double StrontiumIon
		{
			get
			{
				return GetDouble(GetRootPart(), "StrontiumIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "StrontiumIon", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double SulphateIon
		{
			get
			{
				return GetDouble(GetRootPart(), "SulphateIon");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "SulphateIon", value);
			}
		}

		[Hosting.UnitMeasurementAttribute("Mass_Concentration")]
		public double TotalDissolvedSolids
		{
			get
			{
				return GetDouble(GetRootPart(), "TotalDissolvedSolids");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "TotalDissolvedSolids", value);
			}
		}

		public bool UseBraunerUllmanEquation
		{
			get
			{
				// Same 0/1 encoding as ShowAllComponents: zero is false and every other value is
				// true.
				var tmpLogical = GetInt(GetRootPart(), "UseBraunerUllmanEquation");
				bool result = false;
				if (tmpLogical != 0)
				{
					result = true;
				}
				return result;
			}
			set
			{
				int tmpLogical = 0;
				if (value)
				{
					tmpLogical = 1;
				}
				PutInt(GetRootPart(EntityCreateOption.CreateOnDemand), "UseBraunerUllmanEquation", tmpLogical);
			}
		}

		[Hosting.UnitMeasurementAttribute("Water_Cut")]
		public double UserWatercutCutOff
		{
			get
			{
				return GetDouble(GetRootPart(), "UserWatercutCutOff");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "UserWatercutCutOff", value);
			}
		}

		public bool UseTunedFractions
		{
			get
			{
				// Same 0/1 encoding as the other boolean columns.
				var tmpLogical = GetInt(GetRootPart(), "UseTunedFractions");
				bool result = false;
				if (tmpLogical != 0)
				{
					result = true;
				}
				return result;
			}
			set
			{
				int tmpLogical = 0;
				if (value)
				{
					tmpLogical = 1;
				}
				PutInt(GetRootPart(EntityCreateOption.CreateOnDemand), "UseTunedFractions", tmpLogical);
			}
		}

		public double VandUserk1
		{
			get
			{
				return GetDouble(GetRootPart(), "VandUserk1");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "VandUserk1", value);
			}
		}

		public double VandUserk2
		{
			get
			{
				return GetDouble(GetRootPart(), "VandUserk2");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand), "VandUserk2", value);
			}
		}
		#endregion
		#endregion
		#region UpdateCacheMethods
		
		/// <summary>
		/// Static bridge for the object-deleted event. It casts the target back to this class and
		/// passes the deleted object on as the sender, which the instance handler inspects.
		/// </summary>
		private static void OldComponentFractionsOnCollectionItemDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((CompositionalFluidSeabedImpl)e.TargetObject).OnComponentFractionsCollectionItemDeleted(e.DeletedObject, null);
		}
			
		/// <summary>
		/// Static bridge for deletion of the linked emulsion, which forwards the deleted object to
		/// the instance handler as its sender.
		/// </summary>
		private static void OldEmulsionDataOnCollectionItemDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((CompositionalFluidSeabedImpl)e.TargetObject).OnEmulsionDataCollectionItemDeleted(e.DeletedObject, null);
		}
		
		#endregion
		#region Deletion
		/// <summary>
		/// Decides whether this fluid may be deleted and, when it may, fills objectsToDelete with
		/// its children in the order checked. Entries added before a later refusal stay in the
		/// collection.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			// The accessor hook can veto removal before any child is examined.
			if(!((CompositionalFluidSeabedImplAccessor)GetImplAccessor<IImplCompositionalFluid>(DataSource)).CallOnImplRemoving(this))
			{
				return false;
			}
			// The current transaction is used to lock each child that will be deleted with this
			// fluid.
			var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			if (EmulsionData != null)
            {
				// The emulsion must agree to deletion itself, and its own CanDelete may add
				// further objects to the same collection.
				if (((EmulsionCollectionSeabedImpl)EmulsionData).CanDelete(objectsToDelete))
				{
					txn.Lock(Accessor.Host.Admin.ToFacade(EmulsionData));
					objectsToDelete.Add((AbstractDOGObject)EmulsionData);
				}
				else
				{
					return false;
				}
			}

			// Every fraction must pass its CanDelete check before any of them is locked or added.
			// A single refusal rejects the whole deletion.
			if (_ComponentFractions.TrueForAll(OnComponentFractionsCacheUpdate, impl => ((FluidComponentFractionSeabedImpl)impl).CanDelete(objectsToDelete)))
			{
				// Runs only after all fractions passed, and locks and queues each one, so either
				// all of them or none of them is added here.
				_ComponentFractions.ForEach(OnComponentFractionsCacheUpdate, obj =>
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(obj));
				    objectsToDelete.Add((AbstractDOGObject)obj);
                });
			}
			else
			{
				return false;
			}


			// The base checks run last, after this class's children are already in the collection.
			return base.CanDelete(objectsToDelete);
		}
		/// <summary>
		/// Uncaches the fractions only when the sender's state has the Deleted flag set. Other
		/// state changes that raise the event are ignored.
		/// </summary>
		private void OnComponentFractionsCollectionItemDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx dBase = (IDictionaryObjectEx)sender;
			if ((dBase.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UpdateComponentFractionsCache(true);
			}
		}

		/// <summary>
		/// Builds a fresh collection for this call, so nothing carries over from earlier attempts,
		/// and passes the gathered set to the base Delete only when CanDelete succeeds.
		/// </summary>
		internal override bool Delete()
		{
			var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if(!CanDelete(objectsToDelete))
			{
				return false;
			}
			return base.Delete(objectsToDelete);
		}

		/// <summary>
		/// Same Deleted-flag test as for fractions, applied to the linked emulsion.
		/// </summary>
		private void OnEmulsionDataCollectionItemDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx dBase = (IDictionaryObjectEx)sender;
			if ((dBase.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UpdateEmulsionDataCache(true);
			}
		}

		#endregion
		#region Queries
		/// <summary>
		/// Typed equality defers to object.Equals, so both forms of equality give the same answer.
		/// </summary>
		bool IEquatable<IImplCompositionalFluid>.Equals(IImplCompositionalFluid other)
		{
			return this.Equals((object)other);
		}

		/// <summary>
		/// Cache loader for ComponentFractions. With no root part the ID is DBNull and the result
		/// is null. Otherwise it queries the fraction rows that point at this fluid's ID.
		/// </summary>
		private DomainObjectCollection<IImplFluidComponentFraction> OnComponentFractionsCacheUpdate()
		{
				DomainObjectCollection<IImplFluidComponentFraction> objects;
				var dataObject = GetRootPart();
				var objectId = (dataObject != null)?(object)dataObject.GetInt("ID"):DBNull.Value;
				if (DBNull.Value == objectId)
				{
					objects = null;
				}
				else
				{
					var query = Query2(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
					// The third argument is true only for a row that is already stored. For a new
					// row, !IsNew is false and is passed on to QueryEntities.
					objects = QueryEntities<IImplFluidComponentFraction>((ISimpleTableReference)query.TableReference, query, !dataObject.IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(objectId, QueryDataTypes.INTEGER, "object_id")));
					// Marks the collection as fully loaded, so the cache treats it as complete and
					// does not fetch again.
					objects.CacheState = CollectionCacheState.AllLoaded;
				}
				// Subscribes the delete handler to whatever was loaded, null included, so that
				// deleting a loaded fraction forces a reload.
				SubscribeToObjectDeleted(objects, this, OldComponentFractionsOnCollectionItemDeleted);
				return objects;
		}

		/// <summary>
		/// Cache loader for EmulsionData. The emulsion is looked up by the value stored in the
		/// EmulsionDataId column, and the result stays null when that column is DBNull or the root
		/// part is missing.
		/// </summary>
		private IImplEmulsionCollection OnEmulsionDataCacheUpdate()
		{
				IImplEmulsionCollection emulsions = null;
				
				var dataObject = GetRootPart();
				var objectId = (dataObject != null)?dataObject.Get("EmulsionDataId"):DBNull.Value;
				if (DBNull.Value != objectId)
				{
					var query = Query3(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
					if (emulsions == null)
					{
						// Looks up the single data object whose ID equals the stored link value.
						emulsions = QueryEntity<IImplEmulsionCollection>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(objectId, QueryDataTypes.INTEGER, "object_id")));
					}
				}
				SubscribeToObjectDeleted(emulsions, this, OldEmulsionDataOnCollectionItemDeleted);
				return emulsions;
		}

		#endregion
		#region Relations
		/// <summary>
		/// Builds the column-to-property map once and then returns the same instance on every call.
		/// Most columns map to a property of the same name, while link columns map to the relation
		/// property: EmulsionDataId gives EmulsionData, and both FluidType and FluidLinkId give
		/// FluidLink.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
   		{
	      	if (_partName2AttributeName2PropertyNameMap == null)
			{
				_partName2AttributeName2PropertyNameMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				// The initial capacity matches the 46 entries added below.
				var myMap = new Dictionary<string, IList<string>>(46);
				myMap.Add("ComponentFractionType", new string[]{"ComponentFractionType"});
				myMap.Add("VandUserk2", new string[]{"VandUserk2"});
				myMap.Add("ShowAllComponents", new string[]{"ShowAllComponents"});
				myMap.Add("LiquidViscosityCalc", new string[]{"LiquidViscosityCalc"});
				myMap.Add("UseBraunerUllmanEquation", new string[]{"UseBraunerUllmanEquation"});
				myMap.Add("UserWatercutCutOff", new string[]{"UserWatercutCutOff"});
				myMap.Add("UseTunedFractions", new string[]{"UseTunedFractions"});
				myMap.Add("VandUserk1", new string[]{"VandUserk1"});
				myMap.Add("Richardsonkwio", new string[]{"Richardsonkwio"});
				myMap.Add("Richardsonkoiw", new string[]{"Richardsonkoiw"});
				myMap.Add("PotassiumIon", new string[]{"PotassiumIon"});
				myMap.Add("StrontiumIon", new string[]{"StrontiumIon"});
				myMap.Add("SodiumIon", new string[]{"SodiumIon"});
				myMap.Add("BariumIon", new string[]{"BariumIon"});
				myMap.Add("IronIon", new string[]{"IronIon"});
				myMap.Add("CalciumIon", new string[]{"CalciumIon"});
				myMap.Add("MagnesiumIon", new string[]{"MagnesiumIon"});
				myMap.Add("SulphateIon", new string[]{"SulphateIon"});
				myMap.Add("BromideIon", new string[]{"BromideIon"});
				myMap.Add("ChlorideIon", new string[]{"ChlorideIon"});
				myMap.Add("BicarbonateIon", new string[]{"BicarbonateIon"});
				myMap.Add("TotalDissolvedSolids", new string[]{"TotalDissolvedSolids"});
				myMap.Add("SaltWaterDensityType", new string[]{"SaltWaterDensityType"});
				myMap.Add("SaltWaterDensity", new string[]{"SaltWaterDensity"});
				myMap.Add("SaltWaterSalinity", new string[]{"SaltWaterSalinity"});
				myMap.Add("SaltWaterTemperature", new string[]{"SaltWaterTemperature"});
				myMap.Add("NextVersionId", new string[]{"NextVersionId"});
				myMap.Add("OilDiameter", new string[]{"OilDiameter"});
				myMap.Add("WaterDiameter", new string[]{"WaterDiameter"});
				myMap.Add("MaximumDropletDiameter", new string[]{"MaximumDropletDiameter"});
				myMap.Add("Name", new string[]{"Name"});
				myMap.Add("TemplateFluidId", new string[]{"TemplateFluidId"});
				myMap.Add("ID", new string[]{"ID"});
				// The column and property names differ here: BaseFluidId maps to BaseMaterialId,
				// and PreviousEmulsionFluidId maps to NewEmulsionVersion.
				myMap.Add("BaseFluidId", new string[]{"BaseMaterialId"});
				myMap.Add("PreviousEmulsionFluidId", new string[]{"NewEmulsionVersion"});
				myMap.Add("version", new string[]{"Version"});
				myMap.Add("lastUpdatedDateTime", new string[]{"LastUpdatedDateTime"});
				myMap.Add("EmulsionDataId", new string[]{"EmulsionData"});
				myMap.Add("FluidType", new string[]{"FluidLink"});
				myMap.Add("FluidLinkId", new string[]{"FluidLink"});
				myMap.Add("InjectorId", new string[]{"Injector"});
				myMap.Add("ModelId", new string[]{"Model"});
				myMap.Add("SourceId", new string[]{"Source"});
				myMap.Add("ZoneId", new string[]{"Zone"});
				myMap.Add("UserEquipmentId", new string[]{"UserEquipment"});
				myMap.Add("WellHeadId", new string[]{"WellHead"});
				// Only the root part is registered, under the empty-string key.
				_partName2AttributeName2PropertyNameMap.Add(string.Empty, myMap);
    		}            
       		return _partName2AttributeName2PropertyNameMap;      	
   		}
   		#endregion
		#region Hooks
		/// <summary>
		/// After the base clears its state, both relation caches are dropped, so the next read of
		/// either one queries again.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UpdateEmulsionDataCache(false);
			UpdateComponentFractionsCache(false);
		}
		#endregion
		#region QueryModels
		/// <summary>
		/// Returns the cached ID lookup when it was built for the same model. Otherwise it rebuilds
		/// the query and records the model.
		/// </summary>
		private static ISelectQuery Query3(IModel model, IStructuredQueryFactory factory)
		{
			if(_Query3 != null && model == _SeabedQueryModel)
			{
				return _Query3;
			}
			var tableDef = model.GetEntity("PROD_ENG/DataObject");
			var tableRef = factory.CreateSimpleTableReference(tableDef, "PROD_ENG/DataObject");
			var attributeExp = factory.CreateAttributeExpression (false, false, factory.CreateAttributeOperand(tableDef.GetAttribute("ID"), tableRef));
			// Selects ID where ID equals parameter 0, named object_id. The caller binds that
			// parameter to the stored EmulsionDataId value.
			_Query3 = factory.CreateSelectQuery(attributeExp, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(tableDef.GetAttribute("ID"), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "object_id", 0)), null);

			// The model is recorded after the query is stored. Because Query2 writes the same
			// field, building one query for a new model makes the other one rebuild on its next
			// call.
			_SeabedQueryModel = model;
			return _Query3;
		}

		/// <summary>
		/// Returns the cached fraction query when it was built for the same model, and rebuilds it
		/// otherwise.
		/// </summary>
		private static ISelectQuery Query2(IModel model, IStructuredQueryFactory factory)
		{
			if(_Query2 != null && model == _SeabedQueryModel)
			{
				return _Query2;
			}
			var tableDef = model.GetEntity("PROD_ENG/DataObject");
			// The entity definition is PROD_ENG/DataObject, while the table reference is named
			// PROD_ENG/FluidComponentFraction. The attributes come from the DataObject definition.
			var tableRef = factory.CreateSimpleTableReference(tableDef, "PROD_ENG/FluidComponentFraction");
			var attributeExp = factory.CreateAttributeExpression (false, false, factory.CreateAttributeOperand(tableDef.GetAttribute("LeftHandComponentType"), tableRef), factory.CreateAttributeOperand(tableDef.GetAttribute("LeftHandValue"), tableRef), factory.CreateAttributeOperand(tableDef.GetAttribute("ID"), tableRef));
			// Fractions are matched on LeftHandValue equal to parameter 0, which
			// OnComponentFractionsCacheUpdate binds to this fluid's ID. The query selects
			// LeftHandComponentType, LeftHandValue and ID.
			_Query2 = factory.CreateSelectQuery(attributeExp, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(tableDef.GetAttribute("LeftHandValue"), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "object_id", 0)), null);

			_SeabedQueryModel = model;
			return _Query2;
		}

		#endregion
		/// <summary>
		/// Refuses every part name, so no part can be attached to this object by name.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
    		return false;
		}
		/// <summary>
		/// The isPersisted flag is not read here, so both true and false simply drop the cached
		/// collection.
		/// </summary>
		internal void UpdateComponentFractionsCache (bool isPersisted)
		{
			_ComponentFractions.Uncache();
		}
		
		/// <summary>
		/// As with the fractions, the flag is not read and the cached emulsion is always dropped.
		/// </summary>
		internal void UpdateEmulsionDataCache (bool isPersisted)
		{
			_EmulsionData.Uncache();
		}
		
		/// <summary>
		/// Applies the cloning rules to each reference that is set on this object and writes the
		/// outcome onto implVersion. A null target returns null with nothing done. A reference that
		/// is null here leaves the target's value untouched.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			var anotherVersion = (CompositionalFluidSeabedImpl)implVersion;
			if (anotherVersion == null)
			{
				return null;
			}

			if (EmulsionData != null)
        	{
				// The rule is read from the target version, not from this object, for this
				// reference and for each of the ones below.
				var cloningRule = implVersion.GetCloningRule("EmulsionData", cloningContext);
        		// CopyCollection copies the emulsion through the visitor and links the copy at
        		// once.
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (EmulsionCollectionSeabedImpl)EmulsionData;
	        		anotherVersion.EmulsionData = (IImplEmulsionCollection)visitor.Execute(dataObject, destinationDataSource);
        		}
				// ResolveAfter postpones the link, and the callback sets the target's reference
				// once the visitor resolves the counterpart in the destination data source.
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (EmulsionCollectionSeabedImpl)EmulsionData;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.EmulsionData = (EmulsionCollectionSeabedImpl)obj;} );
        		}
				// DontCopy clears the reference on the target. Any rule other than these three
				// leaves the target's value as it was.
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.EmulsionData = null;
				}
			}
			// Fractions only react to CopyCollection, and have no ResolveAfter or DontCopy branch.
			if (ComponentFractions != null)
        	{
				var cloningRule = implVersion.GetCloningRule("ComponentFractions", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					// Sorting by Id makes the visitor process the fractions in a fixed order. For
					// example, fractions with Ids 7, 3 and 5 are visited as 3, 5 and 7.
					var dataObjects = ComponentFractions.OrderBy(x => x.Id);
					foreach(FluidComponentFractionSeabedImpl dataObject in dataObjects)
					{
						var newDataObject = visitor.Execute(dataObject, destinationDataSource);
					}
        		}
			}
			// FluidLink and the references that follow use the same three-rule pattern as
			// EmulsionData, each cast to its own Seabed implementation type.
			if (this.FluidLink != null)
        	{
				var cloningRule = implVersion.GetCloningRule("FluidLink", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (FluidLinkSeabedImpl)this.FluidLink;
	        		anotherVersion.FluidLink = (IImplFluidLink)visitor.Execute(dataObject, destinationDataSource);
        		}
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (FluidLinkSeabedImpl)this.FluidLink;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.FluidLink = (FluidLinkSeabedImpl)obj;} );
        		}
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.FluidLink = null;
				}
			}
			if (this.Injector != null)
        	{
				var cloningRule = implVersion.GetCloningRule("Injector", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (InjectorSeabedImpl)this.Injector;
	        		anotherVersion.Injector = (IImplInjector)visitor.Execute(dataObject, destinationDataSource);
        		}
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (InjectorSeabedImpl)this.Injector;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.Injector = (InjectorSeabedImpl)obj;} );
        		}
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.Injector = null;
				}
			}
			if (this.Model != null)
        	{
				var cloningRule = implVersion.GetCloningRule("Model", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (ModelSeabedImpl)this.Model;
	        		anotherVersion.Model = (IImplModel)visitor.Execute(dataObject, destinationDataSource);
        		}
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (ModelSeabedImpl)this.Model;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.Model = (ModelSeabedImpl)obj;} );
        		}
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.Model = null;
				}
			}
			if (this.Source != null)
        	{
				var cloningRule = implVersion.GetCloningRule("Source", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (SourceSeabedImpl)this.Source;
	        		anotherVersion.Source = (IImplSource)visitor.Execute(dataObject, destinationDataSource);
        		}
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (SourceSeabedImpl)this.Source;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.Source = (SourceSeabedImpl)obj;} );
        		}
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.Source = null;
				}
			}
			if (this.Zone != null)
        	{
				var cloningRule = implVersion.GetCloningRule("Zone", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (ZoneSeabedImpl)this.Zone;
	        		anotherVersion.Zone = (IImplZone)visitor.Execute(dataObject, destinationDataSource);
        		}
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (ZoneSeabedImpl)this.Zone;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.Zone = (ZoneSeabedImpl)obj;} );
        		}
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.Zone = null;
				}
			}
			if (this.UserEquipment != null)
        	{
				var cloningRule = implVersion.GetCloningRule("UserEquipment", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (UserEquipmentSeabedImpl)this.UserEquipment;
	        		anotherVersion.UserEquipment = (IImplUserEquipment)visitor.Execute(dataObject, destinationDataSource);
        		}
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (UserEquipmentSeabedImpl)this.UserEquipment;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.UserEquipment = (UserEquipmentSeabedImpl)obj;} );
        		}
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.UserEquipment = null;
				}
			}
			if (this.WellHead != null)
        	{
				var cloningRule = implVersion.GetCloningRule("WellHead", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (WellHeadSeabedImpl)this.WellHead;
	        		anotherVersion.WellHead = (IImplWellHead)visitor.Execute(dataObject, destinationDataSource);
        		}
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (WellHeadSeabedImpl)this.WellHead;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.WellHead = (WellHeadSeabedImpl)obj;} );
        		}
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.WellHead = null;
				}
			}
			// TemplateFluid is cast to the base fluid implementation type, so any fluid subtype
			// can serve as the template.
			if (this.TemplateFluid != null)
        	{
				var cloningRule = implVersion.GetCloningRule("TemplateFluid", cloningContext);
        		if (cloningRule == ChasingTechnique.CopyCollection)
        		{
					var dataObject = (FluidSeabedImpl)this.TemplateFluid;
	        		anotherVersion.TemplateFluid = (IImplFluid)visitor.Execute(dataObject, destinationDataSource);
        		}
				if (cloningRule == ChasingTechnique.ResolveAfter)
        		{
					var dataObject = (FluidSeabedImpl)this.TemplateFluid;
	        		visitor.Resolve(dataObject, destinationDataSource, (obj) => {anotherVersion.TemplateFluid = (FluidSeabedImpl)obj;} );
        		}
				if (cloningRule == ChasingTechnique.DontCopy)
				{
        			anotherVersion.TemplateFluid = null;
				}
			}
			return anotherVersion;
		}
		
		/// <summary>
		/// Creates an empty fluid through the facade accessor in the destination data source, with
		/// no init values, and then copies raw column values from this row into the new row.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			CompositionalFluidSeabedImpl newVersion = null;
			var newVersionFacade = ((CompositionalFluidAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			newVersion = (CompositionalFluidSeabedImpl)Accessor.Host.Admin.ToImpl<IImplCompositionalFluid>(newVersionFacade);
			// Without a source root part, nothing is copied and the new version is returned as it
			// was created.
			if (GetRootPart() != null)
			{
				// Creates the new object's row on demand, because the fresh version may not have
				// one yet.
				var newDataObject = newVersion.GetRootPart(EntityCreateOption.CreateOnDemand);
				// VersionInfo is taken from the argument and is not copied from the source row.
				newDataObject.Set("VersionInfo", versionInfo);
				// The copy uses untyped Get and Set, so values, including null, pass through
				// without the property-level conversions.
				newDataObject.Set("BariumIon", GetRootPart().Get("BariumIon"));
				newDataObject.Set("BicarbonateIon", GetRootPart().Get("BicarbonateIon"));
				newDataObject.Set("BromideIon", GetRootPart().Get("BromideIon"));
				newDataObject.Set("CalciumIon", GetRootPart().Get("CalciumIon"));
				newDataObject.Set("ChlorideIon", GetRootPart().Get("ChlorideIon"));
				newDataObject.Set("ComponentFractionType", GetRootPart().Get("ComponentFractionType"));
				newDataObject.Set("IronIon", GetRootPart().Get("IronIon"));
				newDataObject.Set("LiquidViscosityCalc", GetRootPart().Get("LiquidViscosityCalc"));
				newDataObject.Set("MagnesiumIon", GetRootPart().Get("MagnesiumIon"));
				newDataObject.Set("PotassiumIon", GetRootPart().Get("PotassiumIon"));
				newDataObject.Set("Richardsonkoiw", GetRootPart().Get("Richardsonkoiw"));
				newDataObject.Set("Richardsonkwio", GetRootPart().Get("Richardsonkwio"));
				// The ID and the link columns EmulsionDataId, FluidLinkId, InjectorId, ModelId,
				// SourceId, ZoneId, UserEquipmentId and WellHeadId are not in this list.
				// BaseFluidId, TemplateFluidId, ParentFluidId and ComponentSetId are.
				newDataObject.Set("BaseFluidId", GetRootPart().Get("BaseFluidId"));
				newDataObject.Set("deleted", GetRootPart().Get("deleted"));
				newDataObject.Set("NextVersionId", GetRootPart().Get("NextVersionId"));
				newDataObject.Set("OilDiameter", GetRootPart().Get("OilDiameter"));
				newDataObject.Set("PreviousEmulsionFluidId", GetRootPart().Get("PreviousEmulsionFluidId"));
				newDataObject.Set("SaltWaterDensity", GetRootPart().Get("SaltWaterDensity"));
				newDataObject.Set("SaltWaterDensityType", GetRootPart().Get("SaltWaterDensityType"));
				newDataObject.Set("SaltWaterSalinity", GetRootPart().Get("SaltWaterSalinity"));
				newDataObject.Set("SaltWaterTemperature", GetRootPart().Get("SaltWaterTemperature"));
				newDataObject.Set("ShowAllComponents", GetRootPart().Get("ShowAllComponents"));
				newDataObject.Set("SodiumIon", GetRootPart().Get("SodiumIon"));
				newDataObject.Set("StrontiumIon", GetRootPart().Get("StrontiumIon"));
				newDataObject.Set("SulphateIon", GetRootPart().Get("SulphateIon"));
				newDataObject.Set("TotalDissolvedSolids", GetRootPart().Get("TotalDissolvedSolids"));
				newDataObject.Set("UseBraunerUllmanEquation", GetRootPart().Get("UseBraunerUllmanEquation"));
				newDataObject.Set("UserWatercutCutOff", GetRootPart().Get("UserWatercutCutOff"));
				newDataObject.Set("UseTunedFractions", GetRootPart().Get("UseTunedFractions"));
				newDataObject.Set("VandUserk1", GetRootPart().Get("VandUserk1"));
				newDataObject.Set("VandUserk2", GetRootPart().Get("VandUserk2"));
				newDataObject.Set("WaterDiameter", GetRootPart().Get("WaterDiameter"));
				newDataObject.Set("MaximumDropletDiameter", GetRootPart().Get("MaximumDropletDiameter"));
				newDataObject.Set("TemplateFluidId", GetRootPart().Get("TemplateFluidId"));
				newDataObject.Set("Name", GetRootPart().Get("Name"));
				newDataObject.Set("ParentFluidId", GetRootPart().Get("ParentFluidId"));
				newDataObject.Set("ComponentSetId", GetRootPart().Get("ComponentSetId"));
			}
			return newVersion;
		}
				/// <summary>
				/// Replaces the cached fraction collection with the supplied items through
				/// UpdateCollectionCache, passing the same delete handler that the query loader
				/// subscribes.
				/// </summary>
				public virtual void UpdateComponentFractionsCache(IEnumerable<IImplFluidComponentFraction> collection)
		{
			UpdateCollectionCache(_ComponentFractions, collection, OldComponentFractionsOnCollectionItemDeleted);
		}
		
	}
	#endregion
}
