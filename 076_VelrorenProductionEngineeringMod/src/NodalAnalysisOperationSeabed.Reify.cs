/*
 * Stores and retrieves a nodal analysis operation through a root record, exposing four linked
 * records (limits, a measurement point and two outflow sensitivity objects) as cached properties,
 * plus one pressure value. Each linked property reads an integer key column from the root part,
 * runs a prebuilt select query that matches that key against the target's VERSION column, and
 * caches what it finds; each setter writes the target's VERSION back into the key column. Deletion
 * events on a linked record reach static dispatchers, which hand them to instance handlers that
 * drop the matching cache. The static query builders share one cachedModel field and rebuild a
 * query when the model reference changes. Deleting gathers the two outflow sensitivity objects
 * into the delete set before the base class decides, and cloning walks each reference and child
 * collection under a per-property cloning rule.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Extends the NodalAnalysisOperation functionality.
	/// This instanceous class accesses the full representation of the NodalAnalysisOperation in any of the supported data Sources.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class NodalAnalysisOperationSeabedImpl : SingleBranchOperationSeabedImpl, IImplNodalAnalysisOperation
	{
		#region Static Fields
		/// <summary>
		/// Model that the static queries were last built against. All four query builders read and
		/// overwrite this single field, comparing by reference rather than by value.
		/// </summary>
		private static IModel cachedModel;
		/// <summary>
		/// Column-to-property map built on the first call to GetPartToAttributePropertyPairsMap and
		/// then shared by every instance of this class.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		/// <summary>
		/// Select on NA_MINMAX_LIMITS filtered by VERSION. GetLimitsQuery builds it and reuses it
		/// while the model reference is unchanged.
		/// </summary>
		private static ISelectQuery  limitsQuery;
		/// <summary>
		/// One query serves both OutflowFluidSensitivity and OutflowSystemSensitivity, because both
		/// look up SPECIAL_SENS_OBJECT rows by VERSION. Only the key column they read from the root
		/// part differs.
		/// </summary>
		private static ISelectQuery specialSensObjectQuery;
		/// <summary>
		/// Select on EQUIPMENT rows filtered by VERSION and TYPE. It is the first of the two
		/// lookups the MeasurementPoint getter tries.
		/// </summary>
		private static ISelectQuery measurementPointEquipmentQuery;
		/// <summary>
		/// Select on GENERIC_FEEDER rows filtered by VERSION and TYPE. The MeasurementPoint getter
		/// uses it only when the equipment lookup found nothing.
		/// </summary>
		private static ISelectQuery measurementPointFeederQuery;
		#endregion

		#region Cache Fields

		/// <summary>
		/// Holds the resolved MeasurementPoint. The getter fills it, the setter replaces it, and
		/// UncacheMeasurementPoint (called from the deletion handler and OnUncache) drops it.
		/// </summary>
		private CacheReference<IImplMeasurementPoint> measurementPointCache = new CacheReference<IImplMeasurementPoint>();
		/// <summary>
		/// Holds the record keyed by OUTFLUIDSENSNU. It is cleared by
		/// UncacheOutflowFluidSensitivity and replaced by the property setter.
		/// </summary>
		private CacheReference<IImplSpecialSensObject> outflowFluidSensitivityCache = new CacheReference<IImplSpecialSensObject>();
		/// <summary>
		/// Holds the record keyed by OUTSYSTSENSNU. It is cleared by
		/// UncacheOutflowSystemSensitivity and replaced by the property setter.
		/// </summary>
		private CacheReference<IImplSpecialSensObject> outflowSystemSensitivityCache = new CacheReference<IImplSpecialSensObject>();
		/// <summary>
		/// Holds the record keyed by NALIMITSNU. It is cleared by UncacheLimits and replaced by the
		/// Limits setter.
		/// </summary>
		private CacheReference<IImplNodalAnalysisLimits> limitsCache = new CacheReference<IImplNodalAnalysisLimits>();
		#endregion


		#region Constructors
		/// <summary>
		///  Basic ctor.
		/// Could be either for creation or binding to an existing instance: Check for IsGood before use.
		/// </summary>		
		internal NodalAnalysisOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart) {}

		/// <summary>
		/// Create with initial values and returns a faulted instance if failed
		/// </summary> 
		internal NodalAnalysisOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs) {}

		/// <summary>
		/// Entity interface type
		/// </summary>
		public override Type InterfaceType { get { return typeof(IImplNodalAnalysisOperation); } }
		/// <summary>
		/// Returns IDataModelType of the root part
		/// </summary>
		public override IDataModelType RootModelType
		{
			get
			{
				return new StringDataModelType("");
			}
		}


		#endregion
		#region IImplNodalAnalysisOperation Implemented Properties

		/// <summary>
		/// Get possesing part.
		/// </summary>
		[CachedAttribute]
		public IImplNodalAnalysisLimits Limits
		{
			// PossessingPart for NodalAnalysisLimits (NodalAnalysisLimitsSeabedImpl)
			get
			{
				// The lambda handed to limitsCache.Get resolves Limits from the NALIMITSNU column.
				// It yields null without running any query when the root part is missing or the
				// column holds DBNull.
				return  limitsCache.Get(() =>
					{
						IImplNodalAnalysisLimits retValue = null;

						object fKey = System.DBNull.Value;
						// The getter asks only for an existing root part. When that comes back
						// null, fKey stays DBNull and the lookup is skipped.
						var theRootPart = GetRootPart(EntityCreateOption.UseExisting);

						if (theRootPart != null)
						{
							fKey = theRootPart.Get("NALIMITSNU");
						}

						// DBNull.Value is a single shared instance, so a reference comparison is
						// enough to detect an empty key column.
						if(fKey != System.DBNull.Value)
						{
							// Get key.

							ISelectQuery theSelectQuery = null;

							// Generate query based on key type.
							theSelectQuery = GetLimitsQuery((IModel)OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);

							if (retValue == null)
							{
								// The key is bound as an INTEGER to the query's VERSION parameter.
								// For example, NALIMITSNU 42 selects the NA_MINMAX_LIMITS row
								// whose VERSION is 42, and no match leaves retValue null.
								retValue = QueryEntity<IImplNodalAnalysisLimits>((ISimpleTableReference)((IQuery)theSelectQuery).TableReference, theSelectQuery,
									AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fKey, QueryDataTypes.INTEGER, "VERSION"))
								);
							}
						}

						// Subscribe to ObjectDeleted event of the possessing parent
						SubscribeToObjectDeleted(retValue as IDomainObjectImpl, this as INuIdentifiable, LimitsDeletedDispatched);

						return  retValue;
					}
				);
			}
			set
			{
				// Assigning null always goes through, even when the property is already null. A
				// non-null value goes through only when it is a different object, because != on
				// interface types compares references.
				if((value == null) || (value != Limits))
				{
					var oldValue = Limits;
					// The new value is subscribed for deletion before the cache is cleared and the
					// key column is written.
					SubscribeToObjectDeleted((IDomainObjectImpl)value, this, LimitsDeletedDispatched);

					// This clears the value that the comparison above just loaded, so the cache is
					// empty while the key column is rewritten. It is refilled with value at the
					// end of the setter.
					limitsCache.Uncache();

					// Only a good target that already has a root part supplies a key, namely its
					// VERSION column. For example, a target with VERSION 17 stores NALIMITSNU 17.
					if (value != null && ((IDomainObjectImpl)value).IsGood && ((NodalAnalysisLimitsSeabedImpl)value).GetRootPart(EntityCreateOption.UseExisting) != null)
					{
						PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "NALIMITSNU", ((NodalAnalysisLimitsSeabedImpl)value).GetRootPart(EntityCreateOption.UseExisting).GetInt("VERSION"));
					}
					else
					{
						// Null values, targets that are not good, and targets without a root part
						// all clear NALIMITSNU. This operation's own root part is created if it
						// does not exist yet.
						PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "NALIMITSNU", null);
					}

					// The cache ends up holding value itself, even when the column was cleared
					// because value was not good.
					limitsCache.Update(value);
				}
			}
		}

		/// <summary>
		/// Get possesing part.
		/// </summary>
		[CachedAttribute]
		public IImplMeasurementPoint MeasurementPoint
		{
			// PossessingPart for MeasurementPoint (MeasurementPointSeabedImpl)
			get
			{
				// The lambda reads MEASPTNU and then tries up to two tables in a fixed order:
				// EQUIPMENT first, then GENERIC_FEEDER.
				return  measurementPointCache.Get(() =>
					{
						IImplMeasurementPoint retValue = null;

						object fKey = System.DBNull.Value;
						var theRootPart = GetRootPart(EntityCreateOption.UseExisting);

						if (theRootPart != null)
						{
							fKey = theRootPart.Get("MEASPTNU");
						}

						if(fKey != System.DBNull.Value)
						{
							// Get key.

							ISelectQuery theSelectQuery = null;
							// This holds the second, feeder-table query. The first query stays in
							// theSelectQuery.
							ISelectQuery thenSelectQuery = null;

							// Generate query based on key type.
							theSelectQuery = GetMeasurementPointEquipmentQuery((IModel)OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);


							if (retValue == null)
							{
								// The first lookup matches EQUIPMENT rows whose VERSION equals the
								// key and whose TYPE equals "EQUIPMENT". The two operands are
								// passed in the order of the query's parameter indices, 0 for
								// VERSION and 1 for IVC_KEY.
								retValue = QueryEntity<IImplMeasurementPoint>((ISimpleTableReference)((IQuery)theSelectQuery).TableReference, theSelectQuery,
									AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fKey, QueryDataTypes.INTEGER, "VERSION"))

									,AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue("EQUIPMENT",QueryDataTypes.VARCHAR,"IVC_KEY"))
								);
							}


							// The feeder query is fetched or built even when the equipment lookup
							// already succeeded. Only the lookup below is skipped in that case.
							thenSelectQuery = GetMeasurementPointFeederQuery((IModel)OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);


							// This is the fallback when no equipment row matched. For example,
							// MEASPTNU 5 with no EQUIPMENT row at VERSION 5 tries GENERIC_FEEDER
							// rows with VERSION 5 and TYPE "GENERIC_FEEDER"; if both miss, the
							// result is null.
							if (retValue == null)
							{
								retValue = QueryEntity<IImplMeasurementPoint>((ISimpleTableReference)((IQuery)thenSelectQuery).TableReference, thenSelectQuery,
									AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fKey, QueryDataTypes.INTEGER, "VERSION"))

									,AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue("GENERIC_FEEDER",QueryDataTypes.VARCHAR,"IVC_KEY"))
								);
							}
						}

						// Subscribe to ObjectDeleted event of the possessing parent
						SubscribeToObjectDeleted(retValue as IDomainObjectImpl, this as INuIdentifiable, MeasurementPointDeletedDispatched);

						return  retValue;
					}
				);
			}
			set
			{
				// The same rule applies as in the Limits setter: null always proceeds, and a
				// non-null value proceeds only when it is a different reference.
				if((value == null) || (value != this.MeasurementPoint))
				{
					var oldValue = this.MeasurementPoint;
					SubscribeToObjectDeleted((IDomainObjectImpl)value, this, MeasurementPointDeletedDispatched);

					measurementPointCache.Uncache();

					// The MEASPTNU key is taken from the target's VERSION, whether the target is
					// an equipment or a feeder row. The getter later finds it by trying both
					// tables.
					if (value != null && ((IDomainObjectImpl)value).IsGood && ((MeasurementPointSeabedImpl)value).GetRootPart(EntityCreateOption.UseExisting) != null)
					{
						PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "MEASPTNU", ((MeasurementPointSeabedImpl)value).GetRootPart(EntityCreateOption.UseExisting).GetInt("VERSION"));
					}
					else
					{
						// This clears MEASPTNU for null, not-good, or rootless targets, creating
						// this operation's root part if needed.
						PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "MEASPTNU", null);
					}

					// The cache keeps value even when the key column was cleared.
					measurementPointCache.Update(value);
				}
			}
		}

		/// <summary>
		/// Get possesing part.
		/// </summary>
		[CachedAttribute]
		public IImplSpecialSensObject OutflowFluidSensitivity
		{
			// PossessingPart for SpecialSensObject (SpecialSensObjectSeabedImpl)
			get
			{
				// This works like the Limits lookup but reads OUTFLUIDSENSNU and shares the
				// SPECIAL_SENS_OBJECT query with OutflowSystemSensitivity.
				return  outflowFluidSensitivityCache.Get(() =>
					{
						IImplSpecialSensObject retValue = null;

						object fKey = System.DBNull.Value;
						var theRootPart = GetRootPart(EntityCreateOption.UseExisting);

						if (theRootPart != null)
						{
							// A missing column or DBNull here means no fluid sensitivity record is
							// linked, and the lambda returns null.
							fKey = theRootPart.Get("OUTFLUIDSENSNU");
						}

						if(fKey != System.DBNull.Value)
						{
							// Get key.

							ISelectQuery theSelectQuery = null;

							// Generate query based on key type.
							theSelectQuery = GetSpecialSensObjectQuery((IModel)OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);

							if (retValue == null)
							{
								// This binds OUTFLUIDSENSNU as the INTEGER VERSION parameter, the
								// single parameter at index 0.
								retValue = QueryEntity<IImplSpecialSensObject>((ISimpleTableReference)((IQuery)theSelectQuery).TableReference, theSelectQuery,
									AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fKey, QueryDataTypes.INTEGER, "VERSION"))
								);
							}
						}

						// Subscribe to ObjectDeleted event of the possessing parent
						SubscribeToObjectDeleted(retValue as IDomainObjectImpl, this as INuIdentifiable, OutflowFluidSensitivityDeletedDispatched);

						return  retValue;
					}
				);
			}
			set
			{
				// Null always proceeds; a different non-null reference proceeds; assigning the
				// same object again does nothing.
				if((value == null) || (value != OutflowFluidSensitivity))
				{
					var oldValue = OutflowFluidSensitivity;
					SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OutflowFluidSensitivityDeletedDispatched);

					outflowFluidSensitivityCache.Uncache();

					// The target's VERSION becomes OUTFLUIDSENSNU only when the target is good and
					// has an existing root part.
					if (value != null && ((IDomainObjectImpl)value).IsGood && ((SpecialSensObjectSeabedImpl)value).GetRootPart(EntityCreateOption.UseExisting) != null)
					{
						PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "OUTFLUIDSENSNU", ((SpecialSensObjectSeabedImpl)value).GetRootPart(EntityCreateOption.UseExisting).GetInt("VERSION"));
					}
					else
					{
						PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "OUTFLUIDSENSNU", null);
					}

					// The cache keeps value even when the key column was cleared.
					outflowFluidSensitivityCache.Update(value);
				}
			}
		}

		/// <summary>
		/// Get possesing part.
		/// </summary>
		[CachedAttribute]
		public IImplSpecialSensObject OutflowSystemSensitivity
		{
			// PossessingPart for SpecialSensObject (SpecialSensObjectSeabedImpl)
			get
			{
				// This is the same lookup as OutflowFluidSensitivity, but keyed by OUTSYSTSENSNU.
				// Both properties run one shared query with different key values.
				return  outflowSystemSensitivityCache.Get(() =>
					{
						IImplSpecialSensObject retValue = null;

						object fKey = System.DBNull.Value;
						var theRootPart = GetRootPart(EntityCreateOption.UseExisting);

						if (theRootPart != null)
						{
							// A missing column or DBNull here means no system sensitivity record
							// is linked.
							fKey = theRootPart.Get("OUTSYSTSENSNU");
						}

						if(fKey != System.DBNull.Value)
						{
							// Get key.

							ISelectQuery theSelectQuery = null;

							// Generate query based on key type.
							theSelectQuery = GetSpecialSensObjectQuery((IModel)OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);

							if (retValue == null)
							{
								// This binds OUTSYSTSENSNU as the single INTEGER VERSION
								// parameter.
								retValue = QueryEntity<IImplSpecialSensObject>((ISimpleTableReference)((IQuery)theSelectQuery).TableReference, theSelectQuery,
									AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fKey, QueryDataTypes.INTEGER, "VERSION"))
								);
							}
						}

						// Subscribe to ObjectDeleted event of the possessing parent
						SubscribeToObjectDeleted(retValue as IDomainObjectImpl, this as INuIdentifiable, OutflowSystemSensitivityDeletedDispatched);

						return  retValue;
					}
				);
			}
			set
			{
				// The update rule matches the other reference setters: null always proceeds, and a
				// non-null value proceeds only when it is a different reference.
				if((value == null) || (value != OutflowSystemSensitivity))
				{
					var oldValue = OutflowSystemSensitivity;
					SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OutflowSystemSensitivityDeletedDispatched);

					outflowSystemSensitivityCache.Uncache();

					// The target's VERSION becomes OUTSYSTSENSNU only for a good target with an
					// existing root part.
					if (value != null && ((IDomainObjectImpl)value).IsGood && ((SpecialSensObjectSeabedImpl)value).GetRootPart(EntityCreateOption.UseExisting) != null)
					{
						PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "OUTSYSTSENSNU", ((SpecialSensObjectSeabedImpl)value).GetRootPart(EntityCreateOption.UseExisting).GetInt("VERSION"));
					}
					else
					{
						PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "OUTSYSTSENSNU", null);
					}

					// The cache keeps value even when the key column was cleared.
					outflowSystemSensitivityCache.Update(value);
				}
			}
		}


		/// <summary>
		/// The value of the map attribute: %OutletPressure%
		/// </summary>
		[UnitMeasurementAttribute("Pressure")]
		public double OutletPressure
		{
			get
			{
				// The read uses only an existing root part. The setter below creates the root part
				// first when none exists.
				return GetDouble(GetRootPart(EntityCreateOption.UseExisting), "CNTEXITPRESS");
			}
			set
			{
				// This writes CNTEXITPRESS, the same column that MakeNewVersion copies and that
				// the clone map lists under its own name.
				PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfNotExisting), "CNTEXITPRESS", value, false);
			}
		}

		#endregion

		#region IImplNodalAnalysisOperation Explicit IEquatable implementation
		bool IEquatable<IImplNodalAnalysisOperation>.Equals(IImplNodalAnalysisOperation other)
		{
			// The typed equality routes through object Equals, so both forms of comparison give
			// the same answer.
			return Equals((object)other);
		}

		#endregion




#pragma warning restore 1591
		#region Private methods

		/// <summary>
		/// The static dispatcher casts the event's TargetObject back to this class and calls the
		/// fluid sensitivity handler, passing the deleted object as the sender.
		/// </summary>
		private static void OutflowFluidSensitivityDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((NodalAnalysisOperationSeabedImpl)e.TargetObject).OutflowFluidSensitivity_ObjectDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// This dispatches to the system sensitivity handler in the same way, with the deleted
		/// object as the sender.
		/// </summary>
		private static void OutflowSystemSensitivityDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((NodalAnalysisOperationSeabedImpl)e.TargetObject).OutflowSystemSensitivity_ObjectDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// This dispatches to the Limits handler in the same way.
		/// </summary>
		private static void LimitsDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((NodalAnalysisOperationSeabedImpl)e.TargetObject).Limits_ObjectDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// This dispatches to the MeasurementPoint handler in the same way.
		/// </summary>
		private static void MeasurementPointDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((NodalAnalysisOperationSeabedImpl)e.TargetObject).MeasurementPoint_ObjectDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// The handler clears the Limits cache only when the sender's state has the Deleted flag
		/// set.
		/// </summary>
		private void Limits_ObjectDeleted(object sender, EventArgs e)
		{
			// The sender must be an IDictionaryObjectEx; any other type throws
			// InvalidCastException here.
			var notifier = (IDictionaryObjectEx)sender;

			// A bitwise test is used, so a state that combines Deleted with other flags still
			// counts as deleted.
			if ((notifier.State & ObjectState.Deleted) == ObjectState.Deleted)
			{
				UncacheLimits(true);
			}
		}
		/// <summary>
		/// This drops the cached Limits. It is called by the deletion handler with true and by
		/// OnUncache with false.
		/// </summary>
		internal void UncacheLimits(bool deleted)
		{
			limitsCache.Uncache();
		}

		/// <summary>
		/// The handler clears the MeasurementPoint cache only when the sender's state has the
		/// Deleted flag set.
		/// </summary>
		private void MeasurementPoint_ObjectDeleted(object sender, EventArgs e)
		{
			var notifier = (IDictionaryObjectEx)sender;

			if ((notifier.State & ObjectState.Deleted) == ObjectState.Deleted)
			{
				UncacheMeasurementPoint(true);
			}
		}
		/// <summary>
		/// This drops the cached MeasurementPoint, whichever table it was resolved from.
		/// </summary>
		internal void UncacheMeasurementPoint(bool deleted)
		{
			measurementPointCache.Uncache();
		}

		/// <summary>
		/// The handler clears the fluid sensitivity cache only when the sender's state has the
		/// Deleted flag set.
		/// </summary>
		private void OutflowFluidSensitivity_ObjectDeleted(object sender, EventArgs e)
		{
			var notifier = (IDictionaryObjectEx)sender;

			if ((notifier.State & ObjectState.Deleted) == ObjectState.Deleted)
			{
				UncacheOutflowFluidSensitivity(true);
			}
		}
		/// <summary>
		/// This drops the cached OutflowFluidSensitivity.
		/// </summary>
		internal void UncacheOutflowFluidSensitivity(bool deleted)
		{
			outflowFluidSensitivityCache.Uncache();
		}

		/// <summary>
		/// The handler clears the system sensitivity cache only when the sender's state has the
		/// Deleted flag set.
		/// </summary>
		private void OutflowSystemSensitivity_ObjectDeleted(object sender, EventArgs e)
		{
			var notifier = (IDictionaryObjectEx)sender;

			if ((notifier.State & ObjectState.Deleted) == ObjectState.Deleted)
			{
				UncacheOutflowSystemSensitivity(true);
			}
		}

		/// <summary>
		/// Sets parts by part name.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			// No part name has a case here, so the method returns false for every partName and
			// sets nothing.
			switch (partName)
			{
				default:
					return false;
			}
		}
		/// <summary>
		/// This drops the cached OutflowSystemSensitivity.
		/// </summary>
		internal void UncacheOutflowSystemSensitivity(bool deleted)
		{
			outflowSystemSensitivityCache.Uncache();
		}
		#endregion


		#region Unique contraint methods

		/// <summary>
		/// Determines wether there are child objects under this entity. The outcome depends on the Ldm delete rules for Nodal Analysis Operation and the DOG.CanDelete 
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			// The accessor's check runs first. When it refuses, nothing is locked or added to
			// objectsToDelete.
			if (!((NodalAnalysisOperationSeabedImplAccessor)GetImplAccessor<IImplNodalAnalysisOperation>(DataSource)).CanDelete(this))
			{
				return false;
			}

			// The current transaction of the default context is used to lock each cascaded object
			// before it joins the delete set.
			INuTransaction theTransaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			// When a fluid sensitivity record is linked, it must itself be deletable. It is then
			// locked and added; otherwise the whole delete is refused.
			if (OutflowFluidSensitivity != null)
			{
				if (((SpecialSensObjectSeabedImpl)OutflowFluidSensitivity).CanDelete(objectsToDelete))
				{
					theTransaction.Lock(new object[] {Accessor.Host.Admin.ToFacade(OutflowFluidSensitivity)});
					objectsToDelete.Add((AbstractDOGObject)OutflowFluidSensitivity);
				}
				else
				{
					// Refusing here leaves behind anything earlier calls already added to
					// objectsToDelete and any locks already taken.
					return false;
				}
			}

			// The system sensitivity record follows the same rule, checked after the fluid one.
			if (OutflowSystemSensitivity != null)
			{
				if (((SpecialSensObjectSeabedImpl)OutflowSystemSensitivity).CanDelete(objectsToDelete))
				{
					theTransaction.Lock(new object[] {Accessor.Host.Admin.ToFacade(OutflowSystemSensitivity)});
					objectsToDelete.Add((AbstractDOGObject)OutflowSystemSensitivity);
				}
				else
				{
					return false;
				}
			}

			// The base class decides last, with the collection already holding the cascaded
			// sensitivity objects.
			return base.CanDelete(objectsToDelete);
		}

		/// <summary>
		/// Deletes nodal analysis operation and its relationships with current cases. Should call DOG.Delete()
		/// </summary>
		internal override bool Delete()
		{
			// A fresh collection is created for each delete. CanDelete fills it and base.Delete
			// receives it.
			DomainObjectCollection<AbstractDOGObject> os = (DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection());
			if (!CanDelete(os))
			{
				return false;
			}
			return base.Delete(os);
		}
		#endregion

		#region Query methods

		/// <summary>
		/// The feeder query builder returns the cached query when the model is the same reference.
		/// Otherwise it builds a select of BRANCHNU, NODEINNU, NODEOUTNU and VERSION from
		/// GENERIC_FEEDER under alias B.
		/// </summary>
		private static ISelectQuery GetMeasurementPointFeederQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			// Use cached query if available.
			if(measurementPointFeederQuery!=null && ReferenceEquals(model, cachedModel))
			{
				return measurementPointFeederQuery;
			}

			// Else generate a new query.

			var entity = model.GetEntity("GENERIC_FEEDER");
			var tableReference = queryFactory.CreateSimpleTableReference(entity, "B");

			var attributes = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute("BRANCHNU"), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("NODEINNU"), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("NODEOUTNU"), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("VERSION"), tableReference)
			);

			// The filter is VERSION = parameter 0 (INTEGER) AND TYPE = parameter 1 (VARCHAR named
			// IVC_KEY). Callers must pass operands in that index order.
			measurementPointFeederQuery =  queryFactory.CreateSelectQuery(attributes, tableReference,
				queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("VERSION"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "VERSION", 0)),
						LogicalOperator.AND,
						queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("TYPE"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "IVC_KEY", 0))
					)
				);
			// The model is recorded in the shared field that the other three builders also test
			// and set.
			cachedModel = model;
			return measurementPointFeederQuery;
		}
		/// <summary>
		/// The equipment query builder mirrors the feeder builder but reads from EQUIPMENT. It has
		/// the same two parameters, VERSION at index 0 and the TYPE value at index 1.
		/// </summary>
		private static ISelectQuery GetMeasurementPointEquipmentQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			// Use cached query if available.
			if(measurementPointEquipmentQuery!=null && ReferenceEquals(model, cachedModel))
			{
				return measurementPointEquipmentQuery;
			}

			// Else generate a new query.

			var entity = model.GetEntity("EQUIPMENT");
			var tableReference = queryFactory.CreateSimpleTableReference(entity, "B");

			var attributes = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute("BRANCHNU"), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("NODEINNU"), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("NODEOUTNU"), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("VERSION"), tableReference)
			);

			// The filter is VERSION = parameter 0 AND TYPE = parameter 1. The MeasurementPoint
			// getter supplies "EQUIPMENT" as the TYPE value.
			measurementPointEquipmentQuery =  queryFactory.CreateSelectQuery(attributes, tableReference,
				queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("VERSION"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "VERSION", 0)),
						LogicalOperator.AND,
						queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("TYPE"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "IVC_KEY", 0))
					)
				);
			// The model is recorded in the shared field after building.
			cachedModel = model;
			return measurementPointEquipmentQuery;
		}
		/// <summary>
		/// The limits query builder selects only VERSION from NA_MINMAX_LIMITS under alias NAL,
		/// with a single INTEGER parameter at index 0.
		/// </summary>
		private static ISelectQuery GetLimitsQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if(limitsQuery!=null && ReferenceEquals(model, cachedModel))
			{
				return limitsQuery;
			}

			// else generate a new query

			var entity = model.GetEntity("NA_MINMAX_LIMITS");
			var tableReference = queryFactory.CreateSimpleTableReference(entity, "NAL");

			var attributes = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute("VERSION"), tableReference)
			);

			// The query is built with one equality predicate on VERSION, with no logical
			// conjunction.
			limitsQuery =  queryFactory.CreateSelectQuery(attributes, tableReference,
				queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("VERSION"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "VERSION", 0))
				);
			cachedModel = model;
			return limitsQuery;
		}
		/// <summary>
		/// The sensitivity query builder selects only VERSION from SPECIAL_SENS_OBJECT under alias
		/// SSO. Both outflow sensitivity getters use it.
		/// </summary>
		private static ISelectQuery GetSpecialSensObjectQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if(specialSensObjectQuery!=null && ReferenceEquals(model, cachedModel))
			{
				return specialSensObjectQuery;
			}

			// else generate a new query

			var entity = model.GetEntity("SPECIAL_SENS_OBJECT");
			var tableReference = queryFactory.CreateSimpleTableReference(entity, "SSO");

			var attributes = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute("VERSION"), tableReference)
			);

			// The filter is a single predicate, VERSION = parameter 0.
			specialSensObjectQuery =  queryFactory.CreateSelectQuery(attributes, tableReference,
				queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("VERSION"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "VERSION", 0))
				);
			cachedModel = model;
			return specialSensObjectQuery;
		}
		#endregion


		#region IClonable methods

		/// <summary>
		/// The map is built on first use and cached in a static field. Every later call returns the
		/// same instance.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			// Use cached map if available.
			if(partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				// The capacity of 25 matches the 25 entries added below.
				Dictionary<string, IList<string>> rootPartMap = new Dictionary<string, IList<string>>(25);
					// Plain value columns map to a list holding their own name.
					rootPartMap.Add("CNTEXITPRESS", new string[]{"CNTEXITPRESS"} );
					rootPartMap.Add("DESCRIPTION", new string[]{"DESCRIPTION"} );
					rootPartMap.Add("BRANCHNU", new string[]{"BRANCHNU"} );
					rootPartMap.Add("NODEOUTNU", new string[]{"NODEOUTNU"} );
					rootPartMap.Add("NODEINNU", new string[]{"NODEINNU"} );
					rootPartMap.Add("OPERTYPE", new string[]{"OPERTYPE"} );
					rootPartMap.Add("NAME", new string[]{"NAME"} );
					rootPartMap.Add("SIMPOPR", new string[]{"SIMPOPR"} );
					rootPartMap.Add("NETNU", new string[]{"NETNU"} );
					rootPartMap.Add("VERSION", new string[]{"VERSION"} );
					rootPartMap.Add("TABLE", new string[]{"TABLE"} );
					rootPartMap.Add("FLOWTYPE", new string[]{"FLOWTYPE"} );
					rootPartMap.Add("RUN_STATUS", new string[]{"RUN_STATUS"} );
					rootPartMap.Add("CASENU", new string[]{"CASENU"} );
					// Key columns map to the property that the key resolves, for example MEASPTNU
					// to MeasurementPoint and NALIMITSNU to Limits.
					rootPartMap.Add("MEASPTNU", new string[]{"MeasurementPoint"} );
					rootPartMap.Add("NALIMITSNU", new string[]{"Limits"} );
					rootPartMap.Add("OUTFLUIDSENSNU", new string[]{"OutflowFluidSensitivity"} );
					rootPartMap.Add("OUTSYSTSENSNU", new string[]{"OutflowSystemSensitivity"} );
					rootPartMap.Add("CALCVARNU", new string[]{"CalcVariable"} );
					rootPartMap.Add("INFLUIDSENSNU", new string[]{"InflowFluidSensitivity"} );
					rootPartMap.Add("INSYSTSENSNU", new string[]{"InflowSystemSensitivity"} );
					rootPartMap.Add("GLSENSDFNU", new string[]{"GasliftSensitivity"} );
					rootPartMap.Add("MODELNU", new string[]{"Model"} );
					rootPartMap.Add("STUDYNU", new string[]{"Study"} );
					rootPartMap.Add("GLPOP", new string[]{"Options"} );
				// All entries belong to one root-part entry, added under string.Empty.
				partToAttributePropertyPairsMap.Add(string.Empty,  rootPartMap);
			}

			return partToAttributePropertyPairsMap;
		}

		/// <summary>Uncaches the underlying DOG object.</summary>
		protected override void OnUncache()
		{
			// The base class uncaches first, and then the four reference caches of this class are
			// cleared.
			base.OnUncache();

			UncacheMeasurementPoint(false);
			UncacheLimits(false);

			UncacheOutflowFluidSensitivity(false);
			UncacheOutflowSystemSensitivity(false);

		}

		/// <summary>
		/// Clone the Dog (executes on the visitor for all  fields) 
		/// </summary>
		/// <param name="visitor">Visitor that performs the cloning</param>
		/// <param name="implVersion">Already reified empty clone</param>
		/// <param name="cloningContext">cloning context</param>
		/// <param name="destinationDataSource">CachedDataSource where the implVersion calls home</param>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// A null implVersion makes this null and the method returns null. An implVersion of
			// another type throws InvalidCastException.
			NodalAnalysisOperationSeabedImpl implVersionNodalAnalysisOperation = (NodalAnalysisOperationSeabedImpl)implVersion;
			if (implVersionNodalAnalysisOperation == null)
			{
				return null;
			}
			IVersionableImpl theOriginalObj;
			ChasingTechnique theChasingTechnique;
				
			// Each reference is handled only when this source holds a value, and its rule is
			// looked up by property name. Chase clones the target now and assigns it, Resolve
			// defers the assignment to a callback, Ignore clears it on the clone, and any other
			// rule leaves the clone untouched.
			if (MeasurementPoint != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("MeasurementPoint", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (MeasurementPointSeabedImpl)MeasurementPoint;
					// Assigning through the clone's property setter also writes its MEASPTNU key
					// column from the cloned target's VERSION.
					implVersionNodalAnalysisOperation.MeasurementPoint = (IImplMeasurementPoint)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (MeasurementPointSeabedImpl)MeasurementPoint;
					// The callback assigns MeasurementPoint when the visitor resolves the object,
					// so the clone's key column is written at that time.
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.MeasurementPoint = (MeasurementPointSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					// Ignore leaves the clone with no measurement point, and the clone's setter
					// clears its MEASPTNU column.
					implVersionNodalAnalysisOperation.MeasurementPoint = null;
				}
			}
			// Limits follow the same three-way rule, keyed by the name "Limits".
			if (Limits != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("Limits", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (NodalAnalysisLimitsSeabedImpl)Limits;
					implVersionNodalAnalysisOperation.Limits = (IImplNodalAnalysisLimits)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (NodalAnalysisLimitsSeabedImpl)Limits;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.Limits = (NodalAnalysisLimitsSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.Limits = null;
				}
			}
			// The fluid sensitivity follows the same rule, keyed by "OutflowFluidSensitivity".
			if (OutflowFluidSensitivity != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("OutflowFluidSensitivity", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)OutflowFluidSensitivity;
					implVersionNodalAnalysisOperation.OutflowFluidSensitivity = (IImplSpecialSensObject)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)OutflowFluidSensitivity;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.OutflowFluidSensitivity = (SpecialSensObjectSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.OutflowFluidSensitivity = null;
				}
			}
			// The system sensitivity follows the same rule, keyed by "OutflowSystemSensitivity".
			if (OutflowSystemSensitivity != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("OutflowSystemSensitivity", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)OutflowSystemSensitivity;
					implVersionNodalAnalysisOperation.OutflowSystemSensitivity = (IImplSpecialSensObject)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)OutflowSystemSensitivity;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.OutflowSystemSensitivity = (SpecialSensObjectSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.OutflowSystemSensitivity = null;
				}
			}
			// Producer and BranchTerminator are both handled as EquipmentSeabedImpl objects under
			// their own rule names.
			if (this.Producer != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("Producer", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (EquipmentSeabedImpl)this.Producer;
					implVersionNodalAnalysisOperation.Producer = (IImplEquipment)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (EquipmentSeabedImpl)this.Producer;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.Producer = (EquipmentSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.Producer = null;
				}
			}
			if (this.BranchTerminator != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("BranchTerminator", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (EquipmentSeabedImpl)this.BranchTerminator;
					implVersionNodalAnalysisOperation.BranchTerminator = (IImplEquipment)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (EquipmentSeabedImpl)this.BranchTerminator;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.BranchTerminator = (EquipmentSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.BranchTerminator = null;
				}
			}
			// CalcVariable, the inflow and gas-lift sensitivities, Model, Context, Study and
			// Options continue the same pattern, each with its own cast and rule name.
			if (CalcVariable != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("CalcVariable", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (CalculationVariableSeabedImpl)CalcVariable;
					implVersionNodalAnalysisOperation.CalcVariable = (IImplCalculationVariable)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (CalculationVariableSeabedImpl)CalcVariable;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.CalcVariable = (CalculationVariableSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.CalcVariable = null;
				}
			}
			if (InflowFluidSensitivity != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("InflowFluidSensitivity", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)InflowFluidSensitivity;
					implVersionNodalAnalysisOperation.InflowFluidSensitivity = (IImplSpecialSensObject)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)InflowFluidSensitivity;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.InflowFluidSensitivity = (SpecialSensObjectSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.InflowFluidSensitivity = null;
				}
			}
			if (InflowSystemSensitivity != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("InflowSystemSensitivity", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)InflowSystemSensitivity;
					implVersionNodalAnalysisOperation.InflowSystemSensitivity = (IImplSpecialSensObject)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)InflowSystemSensitivity;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.InflowSystemSensitivity = (SpecialSensObjectSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.InflowSystemSensitivity = null;
				}
			}
			if (GasliftSensitivity != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("GasliftSensitivity", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)GasliftSensitivity;
					implVersionNodalAnalysisOperation.GasliftSensitivity = (IImplSpecialSensObject)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (SpecialSensObjectSeabedImpl)GasliftSensitivity;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.GasliftSensitivity = (SpecialSensObjectSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.GasliftSensitivity = null;
				}
			}
			if (this.Model != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("Model", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (ModelSeabedImpl)this.Model;
					implVersionNodalAnalysisOperation.Model = (IImplModel)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (ModelSeabedImpl)this.Model;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.Model = (ModelSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.Model = null;
				}
			}
			if (Context != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("Context", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (ModelItemSeabedImpl)Context;
					implVersionNodalAnalysisOperation.Context = (IImplModelItem)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (ModelItemSeabedImpl)Context;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.Context = (ModelItemSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.Context = null;
				}
			}
			if (this.Study != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("Study", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (StudySeabedImpl)this.Study;
					implVersionNodalAnalysisOperation.Study = (IImplStudy)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (StudySeabedImpl)this.Study;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.Study = (StudySeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.Study = null;
				}
			}
			if (this.Options != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("Options", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					var theDogObj = (OptionCollectionSeabedImpl)this.Options;
					implVersionNodalAnalysisOperation.Options = (IImplOptionCollection)visitor.Execute(theDogObj,destinationDataSource);
				}
				if(theChasingTechnique == ChasingTechnique.Resolve)
				{
					var theDogObj = (OptionCollectionSeabedImpl)this.Options;
					visitor.Resolve(theDogObj,destinationDataSource, obj => implVersionNodalAnalysisOperation.Options = (OptionCollectionSeabedImpl)obj);
				}
				if(theChasingTechnique == ChasingTechnique.Ignore)
				{
					implVersionNodalAnalysisOperation.Options = null;
				}
			}
			// For child collections only Chase is acted on; Resolve and Ignore do nothing.
			// Elements are executed in ascending Id order, so repeated clones visit them in the
			// same sequence.
			if (BoundaryConditions != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("BoundaryConditions", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					using (var boundaryEnumerator = (BoundaryConditions.OrderBy(x=>x.Id)).GetEnumerator())
					{
						while (boundaryEnumerator.MoveNext())
						{
							var theDogObj = (BoundaryPairSeabedImpl)boundaryEnumerator.Current;
							// The visitor's result is stored in theOriginalObj and not assigned to
							// the clone here.
							theOriginalObj = visitor.Execute(theDogObj,destinationDataSource);
						}
					}
				}
			}
			// Rate constraints are chased in ascending Id order, like the boundary pairs.
			if (RateConstraints != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("RateConstraints", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					using (var constraintEnumerator = (RateConstraints.OrderBy(x=>x.Id)).GetEnumerator())
					{
						while (constraintEnumerator.MoveNext())
						{
							var theDogObj = (RateConstraintItemSeabedImpl)constraintEnumerator.Current;
							theOriginalObj = visitor.Execute(theDogObj,destinationDataSource);
						}
					}
				}
			}
			// Sensitivity variables are chased in ascending Id order, like the other collections.
			if (SensitivityList != null)
			{
				theChasingTechnique = implVersion.GetCloningRule("SensitivityList", cloningContext);
				if (theChasingTechnique == ChasingTechnique.Chase)
				{
					using (var sensitivityEnumerator = (SensitivityList.OrderBy(x=>x.Id)).GetEnumerator())
					{
						while (sensitivityEnumerator.MoveNext())
						{
							var theDogObj = (SensitivityVariableSeabedImpl)sensitivityEnumerator.Current;
							theOriginalObj = visitor.Execute(theDogObj,destinationDataSource);
						}
					}
				}
			}
			// The clone is returned with references set according to each rule. Resolved
			// references may still be filled later by their callbacks.
			return implVersionNodalAnalysisOperation;
		}
		/// <summary> 
		/// Deep clone this entity to a destination DataSource   
		/// </summary> 
		/// <param name="visitor">visitor pattern for deep copy</param>
		/// <param name="versionInfo">version info for the new entity</param>
		/// <param name="destinationDataSource">CachedDataSource where the implVersion calls home</param>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			NodalAnalysisOperationSeabedImpl newVersion = null;
			// An empty entity is created in the destination with no initial values, and its
			// implementation object is taken from the facade.
			IDomainObject theFacade = ((NodalAnalysisOperationAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);	

			newVersion = (NodalAnalysisOperationSeabedImpl)Accessor.Host.Admin.ToImpl<IImplNodalAnalysisOperation>(theFacade);

			// Columns are copied only when the source has a root part. Otherwise the new version
			// is returned with nothing copied.
			if (GetRootPart(EntityCreateOption.UseExisting) != null)
			{
				IDictionaryObjectEx target = newVersion.GetRootPart(EntityCreateOption.CreateIfNotExisting);
				// WAHTVERS takes versionInfo rather than a value copied from the source.
				target.Set("WAHTVERS", versionInfo);
				// Only the scalar columns listed here are copied. VERSION and key columns such as
				// MEASPTNU, NALIMITSNU, OUTFLUIDSENSNU and OUTSYSTSENSNU are not among them.
				target.Set("CNTEXITPRESS", GetRootPart(EntityCreateOption.UseExisting).Get("CNTEXITPRESS"));
				target.Set("DESCRIPTION", GetRootPart(EntityCreateOption.UseExisting).Get("DESCRIPTION"));
				target.Set("NODEINNU", GetRootPart(EntityCreateOption.UseExisting).Get("NODEINNU"));
				target.Set("NAME", GetRootPart(EntityCreateOption.UseExisting).Get("NAME"));
				target.Set("NETNU", GetRootPart(EntityCreateOption.UseExisting).Get("NETNU"));
				target.Set("SIMPOPR", GetRootPart(EntityCreateOption.UseExisting).Get("SIMPOPR"));
				target.Set("NODEOUTNU", GetRootPart(EntityCreateOption.UseExisting).Get("NODEOUTNU"));
				target.Set("BRANCHNU", GetRootPart(EntityCreateOption.UseExisting).Get("BRANCHNU"));
				target.Set("OPERTYPE", GetRootPart(EntityCreateOption.UseExisting).Get("OPERTYPE"));
				target.Set("CASENU", GetRootPart(EntityCreateOption.UseExisting).Get("CASENU"));
				target.Set("RUN_STATUS", GetRootPart(EntityCreateOption.UseExisting).Get("RUN_STATUS"));
				target.Set("FLOWTYPE", GetRootPart(EntityCreateOption.UseExisting).Get("FLOWTYPE"));
				target.Set("TABLE", GetRootPart(EntityCreateOption.UseExisting).Get("TABLE"));
				target.Set("GLPOP", GetRootPart(EntityCreateOption.UseExisting).Get("GLPOP"));
			}

			// The new version is returned whether or not any columns were copied.
			return newVersion;
		}
		#endregion
	}
}
#pragma warning restore 1591
