/*
 * Implements the stored form of a zone link. It keeps a top and a bottom measured depth, plus
 * integer references to a borehole and to a zone, in a root dictionary part. The Borehole and
 * AssociatedZone getters resolve those references lazily. They read the stored integer and run a
 * select query, built once per model and held in a static field, that matches the integer against
 * an attribute of the target entity. They then cache the result and subscribe to its deletion, so
 * the cache is dropped when the target goes away. The setters write the target's integer back.
 * MakeNewVersion and ExecuteOnDomainObjectFields carry the columns and references into a new
 * version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Zone-link record whose two references are held as integer columns in the root part and
	/// resolved into objects on demand through per-instance caches.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class ZoneLinkSeabedImpl : ModelItemSeabedImpl, IImplZoneLink, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplZoneLink>
	{
		/// <summary>
		/// Callers resolving this implementation look it up by the IImplZoneLink interface rather
		/// than by this concrete type.
		/// </summary>
		public override Type InterfaceType => typeof(IImplZoneLink);

		/// <summary>
		/// A new StringDataModelType is built on every access, so callers get equal but distinct
		/// instances.
		/// </summary>
		public override IDataModelType RootModelType => new StringDataModelType(JetBrains.Annotations.dh17u8.mf5ztghr("", 36864));

		/// <summary>
		/// Reads go through boreholeCache, so LoadBorehole queries the data source only when the
		/// cache is empty, for example after OnUncache or after the borehole is deleted.
		/// </summary>
		[Cached]
		public IImplBorehole Borehole
		{
			get
			{
				return boreholeCache.Get(LoadBorehole);
			}
			set
			{
				// Assigning null always runs the update, even when no borehole is set, while
				// assigning the borehole that is already current does nothing.
				if (value == null || value != Borehole)
				{
					// The old borehole is captured before the cache is dropped and the column
					// rewritten, because reading Borehole afterwards would reload from the new
					// column value and lose the old link.
					IImplBorehole borehole = Borehole;
					// The new borehole's deletion is watched so that HandleBoreholeDeleted can
					// clear this link's cache.
					SubscribeToObjectDeleted(value, this, OnBoreholeDeleted);
					boreholeCache.Uncache();
					// The stored value is the target's integer read under the same key that the
					// select query filters on. A null, not-good or part-less borehole stores null
					// instead.
					if (value != null && value.IsGood && ((BoreholeSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.MayCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 18108), ((BoreholeSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.MayCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 18108), null);
					}
					// Both the previous and the new borehole drop their cached zone links and
					// raise a change notification, so each one's collection reflects the move of
					// this link.
					if ((BoreholeSeabedImpl)(object)borehole != null)
					{
						((BoreholeSeabedImpl)(object)borehole).UncacheZoneLinks(false);
						((BoreholeSeabedImpl)(object)borehole).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 51793));
					}
					if ((BoreholeSeabedImpl)value != null)
					{
						((BoreholeSeabedImpl)(object)value).UncacheZoneLinks(false);
						((BoreholeSeabedImpl)(object)value).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 51793));
					}
					// Seeding the cache with the assigned value spares the next read a query.
					boreholeCache.Update(value);
				}
			}
		}

		/// <summary>
		/// The static handler finds this link through TargetObject, so the subscription itself
		/// holds no instance delegate.
		/// </summary>
		private static void OnBoreholeDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((ZoneLinkSeabedImpl)e.TargetObject).HandleBoreholeDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// Builds the select query used by LoadBorehole, with four attributes of one entity, and
		/// keeps it in a static field.
		/// </summary>
		private static ISelectQuery GetBoreholeSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			// The query is reused only while the model matches the one stored in cachedQueryModel.
			if (boreholeSelectQuery != null && model == cachedQueryModel)
			{
				return boreholeSelectQuery;
			}
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 40360));
			ISimpleTableReference simpleTableReference = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 15469));
			IAttributeExpression selectAttributes = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 37516)), simpleTableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 55678)), simpleTableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 23594)), simpleTableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), simpleTableReference));
			// The filter compares one attribute with integer parameter 0. LoadBorehole fills that
			// parameter with the value stored in this link's root part.
			boreholeSelectQuery = queryFactory.CreateSelectQuery(selectAttributes, simpleTableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), simpleTableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0)), null);
			cachedQueryModel = model;
			return boreholeSelectQuery;
		}

		private static void OnAssociatedZoneDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((ZoneLinkSeabedImpl)e.TargetObject).HandleAssociatedZoneDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// Same construction as GetBoreholeSelectQuery, but for the zone entity with five selected
		/// attributes.
		/// </summary>
		private static ISelectQuery GetAssociatedZoneSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (associatedZoneSelectQuery != null && model == cachedQueryModel)
			{
				return associatedZoneSelectQuery;
			}
			IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 9537));
			ISimpleTableReference simpleTableReference = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 10179));
			IAttributeExpression selectAttributes = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 62979)), simpleTableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31584)), simpleTableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 27685)), simpleTableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 35141)), simpleTableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), simpleTableReference));
			associatedZoneSelectQuery = queryFactory.CreateSelectQuery(selectAttributes, simpleTableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), simpleTableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0)), null);
			cachedQueryModel = model;
			return associatedZoneSelectQuery;
		}

		/// <summary>
		/// Clears the zone cache only when bit value 8 is set in the deleted object's State;
		/// notifications without that bit leave the cache in place.
		/// </summary>
		private void HandleAssociatedZoneDeleted(object deletedObject, EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)deletedObject;
			if (((int)dictionaryObjectEx.State & 8) == 8)
			{
				UncacheAssociatedZone(state: true);
			}
		}

		/// <summary>
		/// Cache loader for AssociatedZone, called by associatedZoneCache.Get only when the cache
		/// is empty.
		/// </summary>
		private IImplZone LoadAssociatedZone()
		{
			IImplZone implZone = null;
			object obj = DBNull.Value;
			// DontCreate means a link that was never written has no root part and resolves to a
			// null zone.
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DontCreate);
			if (rootPart != null)
			{
				obj = rootPart.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 47974));
			}
			// DBNull marks an unset reference, so no query runs and null is cached.
			if (obj != DBNull.Value)
			{
				ISelectQuery selectQuery = null;
				selectQuery = GetAssociatedZoneSelectQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				if (implZone == null)
				{
					// The stored value becomes an integer value operand that fills the query's
					// parameter, and QueryEntity returns the matching zone.
					implZone = QueryEntity<IImplZone>((ISimpleTableReference)selectQuery.TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
				}
			}
			// The loaded zone's deletion is watched so a later deletion clears this cache.
			SubscribeToObjectDeleted(implZone, this, OnAssociatedZoneDeleted);
			return implZone;
		}

		/// <summary>
		/// Drops the cached zone so the next AssociatedZone read goes through LoadAssociatedZone
		/// again.
		/// </summary>
		internal void UncacheAssociatedZone(bool state)
		{
			associatedZoneCache.Uncache();
		}

		/// <summary>
		/// Borehole counterpart of HandleAssociatedZoneDeleted, using the same State bit test.
		/// </summary>
		private void HandleBoreholeDeleted(object deletedObject, EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)deletedObject;
			if (((int)dictionaryObjectEx.State & 8) == 8)
			{
				UncacheBorehole(state: true);
			}
		}

		/// <summary>
		/// The accessor's OnImplRemoving can veto removal before the base checks run. A false
		/// return from it stops the check at once.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> collection)
		{
			if (!((ZoneLinkSeabedImplAccessor)GetImplAccessor<IImplZoneLink>(base.DataSource)).OnImplRemoving(this))
			{
				return false;
			}
			return base.CanDelete(collection);
		}

		internal override bool Delete()
		{
			// A fresh collection is passed through CanDelete and then to base.Delete, so both
			// steps work on the same set of objects.
			DomainObjectCollection<AbstractDOGObject> domainObjectCollection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(domainObjectCollection))
			{
				return false;
			}
			return base.Delete(domainObjectCollection);
		}

		/// <summary>
		/// Typed equality defers to the object Equals override, so both overloads give the same
		/// answer.
		/// </summary>
		bool IEquatable<IImplZoneLink>.Equals(IImplZoneLink other)
		{
			return Equals((object)other);
		}

		/// <summary>
		/// Cache loader for Borehole. It reads the borehole column and queries through
		/// GetBoreholeSelectQuery, following the same steps as LoadAssociatedZone.
		/// </summary>
		private IImplBorehole LoadBorehole()
		{
			IImplBorehole implBorehole = null;
			object obj = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DontCreate);
			if (rootPart != null)
			{
				obj = rootPart.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 18108));
			}
			if (obj != DBNull.Value)
			{
				ISelectQuery selectQuery = null;
				selectQuery = GetBoreholeSelectQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				if (implBorehole == null)
				{
					implBorehole = QueryEntity<IImplBorehole>((ISimpleTableReference)selectQuery.TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
				}
			}
			SubscribeToObjectDeleted(implBorehole, this, OnBoreholeDeleted);
			return implBorehole;
		}

		/// <summary>
		/// Builds a static map once and shares it across all instances. Its single part entry maps
		/// nine keys to one-element name arrays.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				Dictionary<string, IList<string>> dictionary = new Dictionary<string, IList<string>>(9);
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 13230), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 13230) });
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 12610), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 12610) });
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 1541) });
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 50336), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) });
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 64642), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 25802) });
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 47889), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 37841) });
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 19869), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 62186) });
				// The two reference columns map to the names that ExecuteOnDomainObjectFields
				// later passes to GetCloningRule.
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 18108), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 12428) });
				dictionary.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 47974), new string[1] { JetBrains.Annotations.dh17u8.mf5ztghr("", 8417) });
				partToAttributePropertyPairsMap.Add(string.Empty, dictionary);
			}
			return partToAttributePropertyPairsMap;
		}

		/// <summary>
		/// After the base clears its own state, both reference caches are dropped, so the next
		/// reads reload from the root part.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheBorehole(state: false);
			UncacheAssociatedZone(state: false);
		}

		/// <summary>
		/// Returning false accepts no named parts for this type.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}

		/// <summary>
		/// Drops the cached borehole so the next Borehole read goes through LoadBorehole again.
		/// </summary>
		internal void UncacheBorehole(bool state)
		{
			boreholeCache.Uncache();
		}

		/// <summary>
		/// Copies the two references from this link onto implVersion according to each one's
		/// cloning rule. It reads the current values here and writes them on the copy.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			ZoneLinkSeabedImpl zoneLinkSeabedImpl = (ZoneLinkSeabedImpl)implVersion;
			// A null implVersion returns null at once, and a non-null one of another type throws
			// on the cast.
			if (zoneLinkSeabedImpl == null)
			{
				return null;
			}
			if (Borehole != null)
			{
				// CopyHollow assigns the visitor's copy of the borehole, Link assigns the resolved
				// object through a callback, and Nullify clears the reference. Any other rule
				// leaves the copy's borehole unchanged.
				ChasingTechnique chasingTechnique = implVersion.GetCloningRule(JetBrains.Annotations.dh17u8.mf5ztghr("", 12428), cloningContext);
				if (chasingTechnique == ChasingTechnique.CopyHollow)
				{
					BoreholeSeabedImpl objVersion = (BoreholeSeabedImpl)Borehole;
					zoneLinkSeabedImpl.Borehole = (IImplBorehole)visitor.Execute(objVersion, destinationDataSource);
				}
				if (chasingTechnique == ChasingTechnique.Link)
				{
					BoreholeSeabedImpl objVersion2 = (BoreholeSeabedImpl)Borehole;
					// The assignment happens inside the callback, so the copy's borehole is set
					// only when the visitor resolves the object.
					visitor.Resolve(objVersion2, destinationDataSource, delegate(IVersionableImpl obj)
					{
						zoneLinkSeabedImpl.Borehole = (BoreholeSeabedImpl)obj;
					});
				}
				if (chasingTechnique == ChasingTechnique.Nullify)
				{
					zoneLinkSeabedImpl.Borehole = null;
				}
			}
			if (AssociatedZone != null)
			{
				// The zone reference follows the same three rules under its own rule name.
				ChasingTechnique chasingTechnique = implVersion.GetCloningRule(JetBrains.Annotations.dh17u8.mf5ztghr("", 8417), cloningContext);
				if (chasingTechnique == ChasingTechnique.CopyHollow)
				{
					ZoneSeabedImpl objVersion = (ZoneSeabedImpl)AssociatedZone;
					zoneLinkSeabedImpl.AssociatedZone = (IImplZone)visitor.Execute(objVersion, destinationDataSource);
				}
				if (chasingTechnique == ChasingTechnique.Link)
				{
					ZoneSeabedImpl objVersion2 = (ZoneSeabedImpl)AssociatedZone;
					visitor.Resolve(objVersion2, destinationDataSource, delegate(IVersionableImpl obj)
					{
						zoneLinkSeabedImpl.AssociatedZone = (ZoneSeabedImpl)obj;
					});
				}
				if (chasingTechnique == ChasingTechnique.Nullify)
				{
					zoneLinkSeabedImpl.AssociatedZone = null;
				}
			}
			return zoneLinkSeabedImpl;
		}

		/// <summary>
		/// Creates an empty zone link in destinationDataSource through the facade accessor and
		/// copies this link's scalar columns into its root part.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			ZoneLinkSeabedImpl zoneLinkSeabedImpl = null;
			IDomainObject domainObject = ((ZoneLinkAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			zoneLinkSeabedImpl = (ZoneLinkSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplZoneLink>(domainObject);
			// When this link has no root part, nothing is written, so the new version does not
			// even receive versionInfo.
			if (GetRootPart(EntityCreateOption.DontCreate) != null)
			{
				IDictionaryObjectEx rootPart = zoneLinkSeabedImpl.GetRootPart(EntityCreateOption.MayCreate);
				// versionInfo is written under its own key before the copied values.
				rootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 12496), versionInfo);
				// Seven columns are copied value for value. The two reference columns are not
				// among them, so the references reach the new version only through assignment of
				// Borehole and AssociatedZone.
				rootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 12610), GetRootPart(EntityCreateOption.DontCreate).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 12610)));
				rootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 13230), GetRootPart(EntityCreateOption.DontCreate).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 13230)));
				rootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 27119), GetRootPart(EntityCreateOption.DontCreate).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 27119)));
				rootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 45048), GetRootPart(EntityCreateOption.DontCreate).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 45048)));
				rootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 64642), GetRootPart(EntityCreateOption.DontCreate).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 64642)));
				rootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 50336), GetRootPart(EntityCreateOption.DontCreate).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 50336)));
				rootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 35631), GetRootPart(EntityCreateOption.DontCreate).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 35631)));
			}
			return zoneLinkSeabedImpl;
		}

		[Cached]
		public IImplZone AssociatedZone
		{
			get
			{
				return associatedZoneCache.Get(LoadAssociatedZone);
			}
			set
			{
				if (value == null || value != AssociatedZone)
				{
					_ = AssociatedZone;
					SubscribeToObjectDeleted(value, this, OnAssociatedZoneDeleted);
					associatedZoneCache.Uncache();
					if (value != null && value.IsGood && ((ZoneSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.MayCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 47974), ((ZoneSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.MayCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 47974), null);
					}
					associatedZoneCache.Update(value);
				}
			}
		}

		/// <summary>
		/// Bottom depth. Reads use DontCreate, while writes use MayCreate and so create the root
		/// part on the first assignment.
		/// </summary>
		[UnitMeasurement("Measured_Depth")]
		public double ZoneBottomMeasuredDepth
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.DontCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 12610));
			}
			set
			{
				this.PutDouble(GetRootPart(EntityCreateOption.MayCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 12610), value, false);
			}
		}

		/// <summary>
		/// Top depth, stored under its own key with the same read and write rules as
		/// ZoneBottomMeasuredDepth.
		/// </summary>
		[UnitMeasurement("Measured_Depth")]
		public double ZoneTopMeasuredDepth
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.DontCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 13230));
			}
			set
			{
				this.PutDouble(GetRootPart(EntityCreateOption.MayCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 13230), value, false);
			}
		}

		/// <summary>
		/// Builds a link from initial value pairs handed to the base class.
		/// </summary>
		internal ZoneLinkSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		/// <summary>
		/// Wraps an existing root part, whose reference columns are then resolved lazily by the
		/// getters.
		/// </summary>
		internal ZoneLinkSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		/// <summary>
		/// Per-instance caches filled by the loaders or seeded by the setters.
		/// </summary>
		private readonly CacheReference<IImplBorehole> boreholeCache = new CacheReference<IImplBorehole>();

		private readonly CacheReference<IImplZone> associatedZoneCache = new CacheReference<IImplZone>();

		/// <summary>
		/// One model reference shared by both static queries decides whether either query can be
		/// reused.
		/// </summary>
		private static IModel cachedQueryModel;

		/// <summary>
		/// Built lazily by GetPartToAttributePropertyPairsMap and shared by every instance.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

		private static ISelectQuery boreholeSelectQuery;

		private static ISelectQuery associatedZoneSelectQuery;
	}
}
