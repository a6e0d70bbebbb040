/*
 * Builds a shared lookup from attribute names to property names, finds the parent equipment and
 * source objects from data stored on the root part, and clears cached related objects. Both query
 * methods subscribe a deletion callback for whatever they return, null included. The deletion
 * handlers below clear their matching cache only while the sender's state has the Deleting flag
 * set. OnUncache clears the base class caches first and then twelve related-object caches of this
 * class.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class WellHeadSeabedImpl : EquipmentSeabedImpl, IImplWellHead, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplWellHead>
	{
		/// <summary>
		/// Returns a static map that is built on the first call and reused by every later call, so
		/// all instances share one copy. Its only outer key is string.Empty, and each inner key
		/// maps to a single-element list.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			// A null field means the map has not been built yet; once it is assigned, this branch
			// is skipped for the life of the type.
			if (s_partToAttributePropertyPairsMap == null)
			{
				s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				// The capacity of 52 equals the number of Add calls below, so the inner dictionary
				// does not grow while it is filled. Adding a repeated key would throw
				// ArgumentException, so keys added here must stay distinct.
				Dictionary<string, IList<string>> dictionary = new Dictionary<string, IList<string>>(52);
				// In the first 36 entries, the key and its single value are produced by identical
				// calls.
				dictionary.Add(dh17u8.mf5ztghr("", 38253), new string[1]
				{
					dh17u8.mf5ztghr("", 38253)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 7883), new string[1]
				{
					dh17u8.mf5ztghr("", 7883)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 43655), new string[1]
				{
					dh17u8.mf5ztghr("", 43655)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 3852), new string[1]
				{
					dh17u8.mf5ztghr("", 3852)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 3457), new string[1]
				{
					dh17u8.mf5ztghr("", 3457)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 32071), new string[1]
				{
					dh17u8.mf5ztghr("", 32071)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 11606), new string[1]
				{
					dh17u8.mf5ztghr("", 11606)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 39441), new string[1]
				{
					dh17u8.mf5ztghr("", 39441)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 44803), new string[1]
				{
					dh17u8.mf5ztghr("", 44803)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 16688), new string[1]
				{
					dh17u8.mf5ztghr("", 16688)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 15910), new string[1]
				{
					dh17u8.mf5ztghr("", 15910)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 29727), new string[1]
				{
					dh17u8.mf5ztghr("", 29727)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 39288), new string[1]
				{
					dh17u8.mf5ztghr("", 39288)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 10775), new string[1]
				{
					dh17u8.mf5ztghr("", 10775)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 27923), new string[1]
				{
					dh17u8.mf5ztghr("", 27923)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 22840), new string[1]
				{
					dh17u8.mf5ztghr("", 22840)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 58163), new string[1]
				{
					dh17u8.mf5ztghr("", 58163)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 18657), new string[1]
				{
					dh17u8.mf5ztghr("", 18657)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 10364), new string[1]
				{
					dh17u8.mf5ztghr("", 10364)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 51029), new string[1]
				{
					dh17u8.mf5ztghr("", 51029)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 6019), new string[1]
				{
					dh17u8.mf5ztghr("", 6019)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 10647), new string[1]
				{
					dh17u8.mf5ztghr("", 10647)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 3012), new string[1]
				{
					dh17u8.mf5ztghr("", 3012)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 38823), new string[1]
				{
					dh17u8.mf5ztghr("", 38823)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 31248), new string[1]
				{
					dh17u8.mf5ztghr("", 31248)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 14464), new string[1]
				{
					dh17u8.mf5ztghr("", 14464)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 22267), new string[1]
				{
					dh17u8.mf5ztghr("", 22267)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 39485), new string[1]
				{
					dh17u8.mf5ztghr("", 39485)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 46972), new string[1]
				{
					dh17u8.mf5ztghr("", 46972)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 54470), new string[1]
				{
					dh17u8.mf5ztghr("", 54470)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 41463), new string[1]
				{
					dh17u8.mf5ztghr("", 41463)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 50014), new string[1]
				{
					dh17u8.mf5ztghr("", 50014)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 65080), new string[1]
				{
					dh17u8.mf5ztghr("", 65080)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 52606), new string[1]
				{
					dh17u8.mf5ztghr("", 52606)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 23461), new string[1]
				{
					dh17u8.mf5ztghr("", 23461)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 1541), new string[1]
				{
					dh17u8.mf5ztghr("", 1541)
				});
				// From here on, each value is produced by a different call from its key.
				dictionary.Add(dh17u8.mf5ztghr("", 50336), new string[1]
				{
					dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 64642), new string[1]
				{
					dh17u8.mf5ztghr("", 25802)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 47889), new string[1]
				{
					dh17u8.mf5ztghr("", 37841)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 19869), new string[1]
				{
					dh17u8.mf5ztghr("", 62186)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 26327), new string[1]
				{
					dh17u8.mf5ztghr("", 33686)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 25478), new string[1]
				{
					dh17u8.mf5ztghr("", 44962)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 44189), new string[1]
				{
					dh17u8.mf5ztghr("", 19737)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 27282), new string[1]
				{
					dh17u8.mf5ztghr("", 21632)
				});
				// This key is built by the same call as the attribute that QuerySource reads from
				// the root part.
				dictionary.Add(dh17u8.mf5ztghr("", 23436), new string[1]
				{
					dh17u8.mf5ztghr("ĔĦįįĐķıĦĢĮČĶķįĦķ", 323)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 31204), new string[1]
				{
					dh17u8.mf5ztghr("", 20464)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 62979), new string[1]
				{
					dh17u8.mf5ztghr("", 29699)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 31584), new string[1]
				{
					dh17u8.mf5ztghr("", 36323)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 27685), new string[1]
				{
					dh17u8.mf5ztghr("", 37345)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 3726), new string[1]
				{
					dh17u8.mf5ztghr("", 61531)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 42854), new string[1]
				{
					dh17u8.mf5ztghr("", 24167)
				});
				dictionary.Add(dh17u8.mf5ztghr("", 35141), new string[1]
				{
					dh17u8.mf5ztghr("", 62833)
				});
				// The inner map is added under string.Empty before the field is returned. Later
				// callers therefore find the filled map under that outer key.
				s_partToAttributePropertyPairsMap.Add(string.Empty, dictionary);
			}
			return s_partToAttributePropertyPairsMap;
		}

		/// <summary>
		/// Resolves the single equipment object linked as a parent of the root part through the
		/// association named on the next line. The result is null when the lookup returns null or
		/// an empty collection.
		/// </summary>
		private IImplEquipment QueryParentEquipment()
		{
			DomainObjectCollection<IImplEquipment> assocParents = GetAssocParents<IImplEquipment>(GetRootPart(), dh17u8.mf5ztghr("", 12024));
			IImplEquipment implEquipment = null;
			if (assocParents != null)
			{
				// The association allows at most one parent. A count of one is taken as the
				// result.
				if (assocParents.Count == 1)
				{
					implEquipment = assocParents[0];
				}
				else if (assocParents.Count > 1)
				{
					// More than one parent is reported through the cardinality error, with 1 as
					// the expected count. If that call returns, the result stays null.
					ThrowDataStoreCardinalityError(dh17u8.mf5ztghr("", 12024), 1, assocParents);
				}
			}
			// The deletion subscription is made with the resolved object or with null.
			// DispatchWellOutletEquipmentDeleted is the callback.
			SubscribeToObjectDeleted(implEquipment, this, DispatchWellOutletEquipmentDeleted);
			return implEquipment;
		}

		/// <summary>
		/// Looks up the source entity whose id is stored in one attribute of the root part.
		/// </summary>
		private IImplSource QuerySource()
		{
			IImplSource implSource = null;
			// DBNull.Value is the "no id" marker. It stays in place when there is no root part, so
			// the query is skipped in that case.
			object obj = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart();
			if (rootPart != null)
			{
				obj = rootPart.Get(dh17u8.mf5ztghr("", 23436));
			}
			if (obj != DBNull.Value)
			{
				ISelectQuery selectQuery = null;
				// The id query comes from the data source's meta model and the shared query
				// factory.
				selectQuery = GetIdQueryA(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				if (implSource == null)
				{
					// The stored attribute value is wrapped as an INTEGER data value and matched
					// against the query's table reference to fetch the single entity.
					implSource = QueryEntity<IImplSource>((ISimpleTableReference)selectQuery.TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227))));
				}
			}
			// As with the parent equipment, a deletion callback is registered even when no source
			// was found.
			SubscribeToObjectDeleted(implSource, this, DispatchWellStreamOutletDeleted);
			return implSource;
		}

		/// <summary>
		/// Runs the base class clearing before clearing this class's own caches. Each call passes
		/// false because this is a plain cache flush, not a reaction to a deletion.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheFlowCorrelation(false);
			UncacheOverrideTransferOptions(false);
			UncacheOverrideTpaCorrosionModel(false);
			UncacheDeWaardCorrosionModel(false);
			UncacheWellOutletEquipment(false);
			UncacheWellStreamOutlet(false);
			UncacheModel(false);
			UncacheBlackOilFluid(false);
			UncacheCompositionalFluid(false);
			UncacheMFLFluid(false);
			UncacheBoreholes(false);
			UncacheFluids(false);
		}

		internal void UncacheBlackOilFluid(bool isDeleting)
		{
			blackOilFluidCache.Uncache();
		}

		internal void UncacheCompositionalFluid(bool isDeleting)
		{
			compositionalFluidCache.Uncache();
		}

		internal void UncacheMFLFluid(bool isDeleting)
		{
			mflFluidCache.Uncache();
		}

		internal void UncacheBoreholes(bool isDeleting)
		{
			boreholesCache.Uncache();
		}

		internal void UncacheFluids(bool isDeleting)
		{
			fluidsCache.Uncache();
		}

		/// <summary>
		/// Deletion handler for the model. Casting the sender throws InvalidCastException if the
		/// sender is not an IDictionaryObjectEx.
		/// </summary>
		private void OnModelDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			// The bit mask test lets the cache survive other state changes raised through the same
			// event. The cache is cleared only while the Deleting flag is among the sender's state
			// flags.
			if ((dictionaryObjectEx.State & DictionaryState.Deleting) == DictionaryState.Deleting)
			{
				// The call passes true to mark that clearing is driven by a deletion. OnUncache
				// passes false for its plain flush.
				UncacheModel(true);
			}
		}

		internal void UncacheModel(bool isDeleting)
		{
			modelCache.Uncache();
		}

		/// <summary>
		/// Follows the same pattern as OnModelDeleted, but for the flow correlation cache.
		/// </summary>
		private void OnFlowCorrelationDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & DictionaryState.Deleting) == DictionaryState.Deleting)
			{
				UncacheFlowCorrelation(true);
			}
		}

		internal void UncacheFlowCorrelation(bool isDeleting)
		{
			flowCorrelationCache.Uncache();
		}

		/// <summary>
		/// Follows the same pattern as OnModelDeleted, but for the de Waard corrosion model cache.
		/// </summary>
		private void OnDeWaardCorrosionModelDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & DictionaryState.Deleting) == DictionaryState.Deleting)
			{
				UncacheDeWaardCorrosionModel(true);
			}
		}

		internal void UncacheDeWaardCorrosionModel(bool isDeleting)
		{
			deWaardCorrosionModelCache.Uncache();
		}

		/// <summary>
		/// The generic handler name still clears only the override TPA corrosion model cache, and
		/// only while the sender is deleting.
		/// </summary>
		private void OnAssociatedObjectDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & DictionaryState.Deleting) == DictionaryState.Deleting)
			{
				UncacheOverrideTpaCorrosionModel(true);
			}
		}
	}
}
