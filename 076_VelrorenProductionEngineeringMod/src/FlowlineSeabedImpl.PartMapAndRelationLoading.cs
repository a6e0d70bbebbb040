/*
 * Builds a cached map from attribute names to property names and loads a flowline's related
 * records through foreign-key values on its root part. The map is built on the first call, stored
 * in partToAttributePropertyPairsMap and returned as the same instance afterwards. Each Load
 * method reads one column from the root part and yields null when the part is missing or the value
 * is DBNull. Otherwise it queries the related entity or collection with that value as an INTEGER
 * operand and subscribes to deletion so the cached result can be dropped. OnUncache clears the
 * base state first and then every related cache.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Implementation of the interface to access properties and relations of the FlowlineSeabed table.
	/// </summary>
	public partial class FlowlineSeabedImpl :
		EquipmentSeabedImpl, IImplFlowline, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFlowline>
	{
		#region Model

		#region Relations

		/// <summary>
		/// Lazy initialisation: the null check means the dictionary is filled only once per
		/// instance, and later calls return the stored map without rebuilding it, so changes to the
		/// entries below take effect only for instances whose map has not yet been built.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap() {
			if (partToAttributePropertyPairsMap == null) {
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();

				// The capacity of 43 equals the number of Add calls below, so the dictionary never
				// resizes while it is filled. Dictionary.Add throws ArgumentException on a
				// duplicate key, so every key expression must yield a distinct name.
				Dictionary<string, IList<string>> attrmap = new Dictionary<string, IList<string>>(43);
				// Each attribute maps to a one-element array of property names. Here and through
				// the next 29 entries, the key and the value come from the same call, so the
				// property name is the attribute name itself.
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 2013), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 2013)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 38256), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 38256)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 60597), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 60597)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 11186), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 11186)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 33871), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 33871)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 30296), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 30296)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 54175), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 54175)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 2632), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 2632)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 63353), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 63353)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 29809), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 29809)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 11606), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 11606)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 15543), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 15543)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 62180), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 62180)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 60254), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 60254)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 52107), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 52107)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 21996), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 21996)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 45732), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 45732)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 20131), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 20131)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 39885), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 39885)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 5333), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 5333)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 12490), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 12490)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 60403), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 60403)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 49433), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 49433)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 33823), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 33823)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 8347), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 8347)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 44803), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 44803)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 12475), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 12475)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 52606), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 52606)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 23461), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 23461)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)});
				// From here to the end, the value comes from a different call than the key, so
				// each attribute maps to a property with another name.
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 50336), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 64642), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 25802)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 47889), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 37841)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 19869), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 62186)});
				// This key uses the same argument that LoadFromNode later passes to rootPart.Get,
				// so the foreign-key column read there is also registered in this map.
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 12662), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 52584)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 26327), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 33686)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 25478), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 44962)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 44189), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 19737)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 27282), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 21632)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 28144), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 42005)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 3726), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 61531)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 42854), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 24167)});
				attrmap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 35141), new string[] {JetBrains.Annotations.dh17u8.mf5ztghr("", 62833)});

				// All 43 pairs sit under one part key, string.Empty; callers that look up any
				// other part key find no entry in this map.
				partToAttributePropertyPairsMap.Add(string.Empty, attrmap);
			}
			return partToAttributePropertyPairsMap;
		}

		#region HeatTransferOptionsId

		/// <summary>
		/// Resolves the heat transfer options row referenced by this flowline, or returns null when
		/// the root part is absent or the reference column holds DBNull.
		/// </summary>
		private IImplHeatTransferOptions LoadHeatTransferOptions() {
			IImplHeatTransferOptions retVal = null;

			object nId = DBNull.Value;
			var rootPart = this.GetRootPart();
			if (rootPart != null)
			{
				// The column read here is the same one registered at the attrmap entry built with
				// argument 25478.
				nId = rootPart.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 25478));
			}
			
			// DBNull.Value is a single shared instance, so this reference comparison reliably
			// detects a database null left by Get or by the initial assignment.
			if (nId != DBNull.Value)
			{
				ISelectQuery q = null;
				q = SelectHeatTransferOptionsByRid(
					this.OdtDataSource.StarfishMetaModel,
				 AbstractDOGObject.StarfishQueryFactory );

				// retVal is still null at this point, so this branch runs whenever an id was
				// found.
				if ( retVal == null )
				{
					// The select query built above is run with nId wrapped as an INTEGER data
					// value. The untyped result is cast to the expected interface, and a missing
					// row leaves retVal as whatever QueryEntity returns.
					retVal = (IImplHeatTransferOptions)
					  this.QueryEntity<IImplHeatTransferOptions>(
							(ISimpleTableReference)( q.TableReference ), q,
							 AbstractDOGObject.StarfishQueryFactory.CreateValueOperand
							( 
								 AbstractDOGObject.StarfishQueryFactory.CreateDataValue
								( 
								nId,
								QueryDataTypes.INTEGER, 
												JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)
								 )
								 ) );
				}
			}

			// The subscription is registered even when retVal is null. When the referenced object
			// is deleted, the handler drops this relation's cached value.
			this.SubscribeToObjectDeleted(retVal, this, UncacheHeatTransferOptionsOnDeletedDispatched);

			return retVal;
		}

		#endregion

		#region TPACorrosionModelId

		/// <summary>
		/// Same steps as LoadHeatTransferOptions, reading the column registered with argument 44189
		/// and querying the TPA corrosion model table.
		/// </summary>
		private IImplTpaCorrosionModel LoadTpaCorrosionModel() {
			IImplTpaCorrosionModel retVal = null;

			object nId = DBNull.Value;
			var rootPart = this.GetRootPart();
			if (rootPart != null)
			{
				nId = rootPart.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 44189));
			}
			
			if (nId != DBNull.Value)
			{
				ISelectQuery q = null;
				q = SelectTpaCorrosionModelByRid(
					this.OdtDataSource.StarfishMetaModel,
				 AbstractDOGObject.StarfishQueryFactory );

				if ( retVal == null )
				{
					retVal = (IImplTpaCorrosionModel)
					  this.QueryEntity<IImplTpaCorrosionModel>(
							(ISimpleTableReference)( q.TableReference ), q,
							 AbstractDOGObject.StarfishQueryFactory.CreateValueOperand
							( 
								 AbstractDOGObject.StarfishQueryFactory.CreateDataValue
								( 
								nId,
								QueryDataTypes.INTEGER, 
												JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)
								 )
								 ) );
				}
			}

			this.SubscribeToObjectDeleted(retVal, this, UncacheTpaCorrosionModelOnDeletedDispatched);

			return retVal;
		}

		#endregion

		#region FromNodeId

		/// <summary>
		/// Same steps as LoadHeatTransferOptions, but the value read from the root part selects a
		/// pipe record. The deletion handler used is the pipe one, which OnUncache also clears
		/// through UncachePipe.
		/// </summary>
		private IImplPipe LoadFromNode() {
			IImplPipe retVal = null;

			object nId = DBNull.Value;
			var rootPart = this.GetRootPart();
			if (rootPart != null)
			{
				nId = rootPart.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 12662));
			}
			
			if (nId != DBNull.Value)
			{
				ISelectQuery q = null;
				q = SelectPipeByRid(
					this.OdtDataSource.StarfishMetaModel,
				 AbstractDOGObject.StarfishQueryFactory );

				if ( retVal == null )
				{
					retVal = (IImplPipe)
					  this.QueryEntity<IImplPipe>(
							(ISimpleTableReference)( q.TableReference ), q,
							 AbstractDOGObject.StarfishQueryFactory.CreateValueOperand
							( 
								 AbstractDOGObject.StarfishQueryFactory.CreateDataValue
								( 
								nId,
								QueryDataTypes.INTEGER, 
												JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)
								 )
								 ) );
				}
			}

			this.SubscribeToObjectDeleted(retVal, this, UncachePipeOnDeletedDispatched);

			return retVal;
		}

		#endregion

		#region TopligPointsId

		/// <summary>
		/// Unlike the single-entity loaders, this one returns a collection of simple geographic
		/// surveys selected by the flowline's value. It returns null rather than an empty
		/// collection when the root part is missing or the value is DBNull.
		/// </summary>
		private DomainObjectCollection<IImplSimpleGeographicSurvey> LoadTopologyPoints()
		{
			// The root part is cast to IDictionaryObjectEx to reach GetInt and IsNew, which the
			// other loaders do not use.
			var rootPart = ((IDictionaryObjectEx)this.GetRootPart());
			object nId = DBNull.Value;
			if (rootPart != null)
			{
				// This reads the column registered with argument 1541 in the attribute map.
				nId = rootPart.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541));
			}

			DomainObjectCollection<IImplSimpleGeographicSurvey> ret;
			if (DBNull.Value == nId)
				ret = null;
			else
			{ 
				ISelectQuery q = SelectSimpleGeographicSurveysByFlowlineOid(
					this.OdtDataSource.StarfishMetaModel,
				 AbstractDOGObject.StarfishQueryFactory );

				// fetchCoupled is false while the root part is new and true once it is not, and it
				// is passed straight to QueryEntities.
				var fetchCoupled = !rootPart.IsNew;
				 										
				// The value is unboxed with (int) before being wrapped as an INTEGER operand.
				// After the query returns, its CacheState is set to LowerBoundIncluded on the
				// returned collection only.
				ret = this.QueryEntities<IImplSimpleGeographicSurvey>((ISimpleTableReference)(q.TableReference), q, fetchCoupled,
				 									 AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
								 AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
								(int)nId,
								QueryDataTypes.INTEGER, 
												JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)
								 )
								 ));
				 								ret.CacheState = CollectionCacheState.LowerBoundIncluded;
												
			}
			// As in the single-entity loaders, the deletion subscription is made even when ret is
			// null.
			this.SubscribeToObjectDeleted(ret, this, UncacheSimpleGeographicSurveysOnDeletedDispatched);

			return ret;
		}

		#endregion

		#endregion

		#endregion

		/// <summary>
		/// The base class uncaches first, then each related cache is cleared with false. Four of
		/// these calls pair with the loaders above: TpaCorrosionModel, HeatTransferOptions, Pipe
		/// and SimpleGeographicSurveys. Their names also match the deletion handlers those loaders
		/// subscribe, so a new relation needs both a loader subscription and a call here.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheDetailedGeographicSurveys(false);
			UncacheFlowlineGeothermalSurveys(false);
			UncacheFlowCorrelation(false);
			UncacheDeWaardCorrosionModel(false);
			UncacheMAOPModel(false);
			UncacheTpaCorrosionModel(false);
			UncacheBasicDeviationSurveys(false);
			UncacheHeatTransferOptions(false);
			UncachePipe(false);
			UncacheSimpleGeographicSurveys(false);
		}
	}
}
