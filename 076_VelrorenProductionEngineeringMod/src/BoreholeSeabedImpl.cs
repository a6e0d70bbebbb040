/*
 * Backs a borehole domain object with a root dictionary part. The part's columns hold flags,
 * heat-transfer settings and temperatures, and its PARENT_ID, TRAJECTORY_ID and WELL_HEAD_ID
 * columns link it to other records. Each single reference and child collection is loaded on first
 * read into its own cache. A private loader fills each cache by running a statically cached select
 * query, and subscribes this object to the loaded objects' deletion so that a removal clears only
 * the matching cache. Reference setters write the id column and then drop caches on the old and
 * new related objects. CanDelete cascades deletion into the trajectory and the four child
 * collections, and MakeNewVersion with ExecuteOnDomainObjectFields builds a version by copying
 * columns and then following references by cloning rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Implements IImplBorehole on top of NamedItemSeabedImpl. Every property getter reads the root
	/// part with CreateBusinessCopyIfNotExist, and every setter writes it with CreateIfNotExist, so
	/// reads and writes of the same column pass different creation options.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class BoreholeSeabedImpl : NamedItemSeabedImpl, IImplBorehole
	{
		/// <summary>
		/// Parses stored text back into CalculateSpecifyTypes for the HeatTransferCoefficientStatus
		/// getter. The text written by ConvertToString(CalculateSpecifyTypes) is the input this
		/// must read back.
		/// </summary>
		static public CalculateSpecifyTypes ConvertToCalculateSpecifyTypes (string originalValue)
		{
			return EnumHelper.FromString<CalculateSpecifyTypes> (originalValue);
		}
		/// <summary>
		/// Parses the HEAT_TRANS_METHOD column text into HeatTransferOption. It pairs with
		/// ConvertToString(HeatTransferOption), which produces the text stored by the
		/// HeatTransferMethod setter.
		/// </summary>
		static public HeatTransferOption ConvertToHeatTransferOption (string originalValue)
		{
			return EnumHelper.FromString<HeatTransferOption> (originalValue);
		}
		/// <summary>
		/// Stores the enum member's name, so a member named X is written as the text "X". Renaming
		/// a member changes both what is stored and what existing rows can parse back.
		/// </summary>
		static public string ConvertToString (HeatTransferOption originalValue)
		{
			return originalValue.ToString ();
		}
		/// <summary>
		/// Member-name text for HeatTransferCoefficientStatus, read back by
		/// ConvertToCalculateSpecifyTypes.
		/// </summary>
		static public string ConvertToString (CalculateSpecifyTypes originalValue)
		{
			return originalValue.ToString ();
		}
		/// <summary>
		/// Each relationship has its own cache. A collection cache is filled by its Get* loader on
		/// the first read of the matching property. OnUncache, the deletion handlers, the
		/// Update*Cache methods and the reference setters drop or replace these caches.
		/// </summary>
		CollectionCache<IImplBoreholeGeothermalSurvey> geoSurveysCache = new CollectionCache<IImplBoreholeGeothermalSurvey> ();
		/// <summary>
		/// Holds the borehole named by PARENT_ID, loaded by GetParent. The Parent setter clears it
		/// on this object, and also on the old and new parent boreholes.
		/// </summary>
		CacheReference<IImplBorehole> parentCache = new CacheReference<IImplBorehole> ();
		/// <summary>
		/// Holds the boreholes whose PARENT_ID equals this one's ID. When any child's Parent setter
		/// runs, it clears this cache on both the child's old parent and its new parent.
		/// </summary>
		CollectionCache<IImplBorehole> sidetracksCache = new CollectionCache<IImplBorehole> ();
		/// <summary>
		/// Holds the trajectory named by TRAJECTORY_ID. Only this object's setter,
		/// OnTrajectoryDeleted and OnUncache clear it.
		/// </summary>
		CacheReference<IImplWellTrajectory> trajectoryCache = new CacheReference<IImplWellTrajectory> ();
		/// <summary>
		/// Holds the well head named by WELL_HEAD_ID. The WellHead setter also clears the reverse
		/// boreholes cache held by the old and new well heads.
		/// </summary>
		CacheReference<IImplWellHead> wellHeadCache = new CacheReference<IImplWellHead> ();
		/// <summary>
		/// Holds WELLSEG rows keyed to this borehole's ID through ISOB_KEY, loaded by
		/// GetWellStrings.
		/// </summary>
		CollectionCache<IImplWellString> wellStringsCache = new CollectionCache<IImplWellString> ();
		/// <summary>
		/// Holds WLZONE rows keyed to this borehole's ID through ISOB_KEY, loaded by GetZoneLinks.
		/// </summary>
		CollectionCache<IImplZoneLink> zoneLinksCache = new CollectionCache<IImplZoneLink> ();
		#region constructor
		/// <summary>
		/// Forwards the cache API, accessor, data source and initial values to the base
		/// constructor. All relationship caches start empty and are filled only on first read.
		/// </summary>
		internal BoreholeSeabedImpl (OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object [] initValuePairs)
			: base (cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}
		/// <summary>
		/// Wraps an existing root part instead of taking initial values. The caches still start
		/// empty, so related objects are queried only when first read.
		/// </summary>
		internal BoreholeSeabedImpl (OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base (cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		#endregion constructor
		#region property/method
		/// <summary>
		/// Stored as an int column. Any nonzero value reads as true (a stored 2 reads true), and
		/// the setter writes only 1 or 0.
		/// </summary>
		public bool EnterMDValue {
			get {
				int ret = GetInt (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "ENTER_MD_VALUE");
				bool retVal = false;
				if (ret != 0) {
					retVal = true;
				}
				return retVal;
			}
			set {
				int val = 0;
				if (value) {
					val = 1;
				}
				PutInt (GetRootPart (EntityCreateOption.CreateIfNotExist), "ENTER_MD_VALUE", val);
			}
		}
		/// <summary>
		/// Reads and writes the IsIDValueReadOnly column, which MakeNewVersion and the attribute
		/// map also use under that name. A nonzero value reads as true, and the setter writes 1 or
		/// 0.
		/// </summary>
		public bool EnterODValue {
			get {
				int ret = GetInt (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "IsIDValueReadOnly");
				bool retVal = false;
				if (ret != 0) {
					retVal = true;
				}
				return retVal;
			}
			set {
				int val = 0;
				if (value) {
					val = 1;
				}
				PutInt (GetRootPart (EntityCreateOption.CreateIfNotExist), "IsIDValueReadOnly", val);
			}
		}
		/// <summary>
		/// Loaded through GetGeoSurveys. It is null when the root part is missing, so callers must
		/// null-check it, as ExecuteOnDomainObjectFields does.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplBoreholeGeothermalSurvey> GeoSurveys {
			get {
				return geoSurveysCache.Get ((Func<DomainObjectCollection<IImplBoreholeGeothermalSurvey>>) GetGeoSurveys);
			}
		}
		/// <summary>
		/// Stored as the enum member's name in the HeatTransferCoefficientStatus column. The getter
		/// parses whatever text is stored through ConvertToCalculateSpecifyTypes.
		/// </summary>
		public CalculateSpecifyTypes HeatTransferCoefficientStatus {
			get {
				return ConvertToCalculateSpecifyTypes (GetString (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "HeatTransferCoefficientStatus"));
			}
			set {
				PutString (GetRootPart (EntityCreateOption.CreateIfNotExist), "HeatTransferCoefficientStatus", ConvertToString (value), false, 64);
			}
		}
		/// <summary>
		/// Uses the same string round trip as HeatTransferCoefficientStatus, but on the
		/// HEAT_TRANS_METHOD column.
		/// </summary>
		public HeatTransferOption HeatTransferMethod {
			get {
				return ConvertToHeatTransferOption (GetString (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "HEAT_TRANS_METHOD"));
			}
			set {
				PutString (GetRootPart (EntityCreateOption.CreateIfNotExist), "HEAT_TRANS_METHOD", ConvertToString (value), false, 64);
			}
		}
		/// <summary>
		/// Reports IImplBorehole, the same interface CanDelete passes to GetImplAccessor and
		/// MakeNewVersion passes to ToImpl.
		/// </summary>
		public override Type InterfaceType {
			get {
				return typeof (IImplBorehole);
			}
		}
		/// <summary>
		/// Nonzero-is-true flag on IS_GEO_DEPTH_BELOW_SEABED_TVD, written back as 1 or 0.
		/// </summary>
		public bool IsGeoSurveyDepthTVD {
			get {
				int ret = GetInt (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "IS_GEO_DEPTH_BELOW_SEABED_TVD");
				bool retVal = false;
				if (ret != 0) {
					retVal = true;
				}
				return retVal;
			}
			set {
				int val = 0;
				if (value) {
					val = 1;
				}
				PutInt (GetRootPart (EntityCreateOption.CreateIfNotExist), "IS_GEO_DEPTH_BELOW_SEABED_TVD", val);
			}
		}
		/// <summary>
		/// A stored flag only. The Parent setter does not change it, and Sidetracks is found
		/// through PARENT_ID rather than through this flag.
		/// </summary>
		public bool IsSidetrack {
			get {
				int ret = GetInt (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "IS_SIDETRACKED");
				bool retVal = false;
				if (ret != 0) {
					retVal = true;
				}
				return retVal;
			}
			set {
				int val = 0;
				if (value) {
					val = 1;
				}
				PutInt (GetRootPart (EntityCreateOption.CreateIfNotExist), "IS_SIDETRACKED", val);
			}
		}
		/// <summary>
		/// Nonzero-is-true flag on IS_SIMPLE, written back as 1 or 0.
		/// </summary>
		public bool IsSimple {
			get {
				int ret = GetInt (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "IS_SIMPLE");
				bool retVal = false;
				if (ret != 0) {
					retVal = true;
				}
				return retVal;
			}
			set {
				int val = 0;
				if (value) {
					val = 1;
				}
				PutInt (GetRootPart (EntityCreateOption.CreateIfNotExist), "IS_SIMPLE", val);
			}
		}
		/// <summary>
		/// Loaded by GetParent from PARENT_ID and held in parentCache until a setter, OnUncache or
		/// a parent deletion clears it.
		/// </summary>
		[Cached]
		public IImplBorehole Parent {
			get {
				return parentCache.Get (GetParent);
			}
			set {
				// Interface operands compare by reference, so this runs for any different
				// instance. It always runs for null, so clearing an already empty parent still
				// writes a null PARENT_ID and drops caches.
				if (value == null || value != Parent) {
					var old = Parent;
					// Subscribes to the new parent before dropping the cache, so a later deletion
					// of that parent reaches OnParentDeleted and clears parentCache.
					SubscribeToObjectDeleted (value, this, OnParentDeletedDispatched);
					parentCache.Uncache ();
					// A non-null value must be a BoreholeSeabedImpl, or the cast throws. A value
					// that is not IsGood, or that has no root part, is stored as a null PARENT_ID,
					// the same as clearing the parent.
					if (value != null && value.IsGood && ((BoreholeSeabedImpl)value).GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist) != null) {
						PutColumn (GetRootPart (EntityCreateOption.CreateIfNotExist), "PARENT_ID", ((BoreholeSeabedImpl)value).GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).GetInt ("ID"));
					} else {
						PutColumn (GetRootPart (EntityCreateOption.CreateIfNotExist), "PARENT_ID", null);
					}
					// The old and new parents each drop their own parentCache and raise a Parent
					// collection-changed notice.
					if ((BoreholeSeabedImpl)old != null) {
						((BoreholeSeabedImpl)old).UncacheParent (false);
						((BoreholeSeabedImpl)old).RaiseCollectionChanged ("Parent");
					}
					if ((BoreholeSeabedImpl)value != null) {
						((BoreholeSeabedImpl)value).UncacheParent (false);
						((BoreholeSeabedImpl)value).RaiseCollectionChanged ("Parent");
					}
					// For example, moving borehole B from P1 to P2 clears Sidetracks on both P1
					// and P2. P1's next read then queries PARENT_ID = P1's ID without B, and P2's
					// read includes B.
					if ((BoreholeSeabedImpl)old != null) {
						((BoreholeSeabedImpl)old).UncacheSidetracks (false);
						((BoreholeSeabedImpl)old).RaiseCollectionChanged ("Sidetracks");
					}
					if ((BoreholeSeabedImpl)value != null) {
						((BoreholeSeabedImpl)value).UncacheSidetracks (false);
						((BoreholeSeabedImpl)value).RaiseCollectionChanged ("Sidetracks");
					}
					// Caches the assigned object directly, so the next Parent read does not run
					// the query.
					parentCache.Update (value);
				}
			}
		}
		/// <summary>
		/// Tagged with the Temperature unit category. The raw double passes through
		/// PROD_FLUID_MEAS_TEMP with no conversion in this class.
		/// </summary>
		[UnitMeasurement ("Temperature")]
		public double ProductionFluidMeasuredTemperature {
			get {
				return GetDouble (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "PROD_FLUID_MEAS_TEMP");
			}
			set {
				PutDouble (GetRootPart (EntityCreateOption.CreateIfNotExist), "PROD_FLUID_MEAS_TEMP", value);
			}
		}
		/// <summary>
		/// Tagged with the Time unit category, and stored as a raw double in PROD_INJECTION_TIME.
		/// </summary>
		[UnitMeasurement ("Time")]
		public double ProductionInjectionTime {
			get {
				return GetDouble (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "PROD_INJECTION_TIME");
			}
			set {
				PutDouble (GetRootPart (EntityCreateOption.CreateIfNotExist), "PROD_INJECTION_TIME", value);
			}
		}
		/// <summary>
		/// Builds a new StringDataModelType for entity "BH" on each call. GetParentQuery and
		/// GetSidetracksQuery query the same entity name.
		/// </summary>
		public override IDataModelType RootModelType {
			get {
				return new StringDataModelType ("BH");
			}
		}
		/// <summary>
		/// Temperature-tagged double held in SHORT_TUBING_PF_MEAS_TEMP. The attribute map links
		/// this column to this property's name.
		/// </summary>
		[UnitMeasurement ("Temperature")]
		public double ShortTubingProductionFluidMeasuredTemperature {
			get {
				return GetDouble (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "SHORT_TUBING_PF_MEAS_TEMP");
			}
			set {
				PutDouble (GetRootPart (EntityCreateOption.CreateIfNotExist), "SHORT_TUBING_PF_MEAS_TEMP", value);
			}
		}
		/// <summary>
		/// Nonzero-is-true flag on SHOW_ZONES, written back as 1 or 0.
		/// </summary>
		public bool ShowZones {
			get {
				int ret = GetInt (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "SHOW_ZONES");
				bool retVal = false;
				if (ret != 0) {
					retVal = true;
				}
				return retVal;
			}
			set {
				int val = 0;
				if (value) {
					val = 1;
				}
				PutInt (GetRootPart (EntityCreateOption.CreateIfNotExist), "SHOW_ZONES", val);
			}
		}
		/// <summary>
		/// Boreholes whose PARENT_ID points at this one, loaded by GetSidetracks. It is null when
		/// the root part is missing.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplBorehole> Sidetracks {
			get {
				return sidetracksCache.Get ((Func<DomainObjectCollection<IImplBorehole>>) GetSidetracks);
			}
		}
		/// <summary>
		/// Loaded by GetTrajectory from TRAJECTORY_ID and held in trajectoryCache.
		/// </summary>
		[Cached]
		public IImplWellTrajectory Trajectory {
			get {
				return trajectoryCache.Get (GetTrajectory);
			}
			set {
				// Unlike Parent and WellHead, changing the trajectory writes only TRAJECTORY_ID
				// and this object's cache. No cache on either trajectory is cleared.
				if (value == null || value != Trajectory) {
					var old = Trajectory;
					SubscribeToObjectDeleted (value, this, OnTrajectoryDeletedDispatched);
					trajectoryCache.Uncache ();
					// A non-null value must be a WellTrajectorySeabedImpl, or the cast throws. One
					// that is not IsGood, or that has no root part, stores a null TRAJECTORY_ID.
					if (value != null && value.IsGood && ((WellTrajectorySeabedImpl)value).GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist) != null) {
						PutColumn (GetRootPart (EntityCreateOption.CreateIfNotExist), "TRAJECTORY_ID", ((WellTrajectorySeabedImpl)value).GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).GetInt ("ID"));
					} else {
						PutColumn (GetRootPart (EntityCreateOption.CreateIfNotExist), "TRAJECTORY_ID", null);
					}
					trajectoryCache.Update (value);
				}
			}
		}
		/// <summary>
		/// Tagged with the Heat_Transfer_Coefficient unit category, and stored as a raw double in
		/// U_COEFF.
		/// </summary>
		[UnitMeasurement ("Heat_Transfer_Coefficient")]
		public double UCoeff {
			get {
				return GetDouble (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "U_COEFF");
			}
			set {
				PutDouble (GetRootPart (EntityCreateOption.CreateIfNotExist), "U_COEFF", value);
			}
		}
		/// <summary>
		/// Nonzero-is-true flag on USE_WELLHEAD_AMBIENT_TEMP, written back as 1 or 0.
		/// </summary>
		public bool UseWellHeadAmbientTemperature {
			get {
				int ret = GetInt (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist), "USE_WELLHEAD_AMBIENT_TEMP");
				bool retVal = false;
				if (ret != 0) {
					retVal = true;
				}
				return retVal;
			}
			set {
				int val = 0;
				if (value) {
					val = 1;
				}
				PutInt (GetRootPart (EntityCreateOption.CreateIfNotExist), "USE_WELLHEAD_AMBIENT_TEMP", val);
			}
		}
		
		/// <summary>
		/// Loaded by GetWellHead from WELL_HEAD_ID and held in wellHeadCache.
		/// </summary>
		[Cached]
		public IImplWellHead WellHead {
			get {
				return wellHeadCache.Get (GetWellHead);
			}
			set {
				// Runs for any different instance, and always for null, in the same way as the
				// Parent setter.
				if (value == null || value != WellHead) {
					var old = WellHead;
					SubscribeToObjectDeleted (value, this, OnWellHeadDeletedDispatched);
					wellHeadCache.Uncache ();
					// Resolves the id as the Parent setter does. The well head's root ID goes into
					// WELL_HEAD_ID, or null when the value is null, not IsGood, or has no root
					// part.
					if (value != null && value.IsGood && ((WellHeadSeabedImpl)value).GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist) != null) {
						PutColumn (GetRootPart (EntityCreateOption.CreateIfNotExist), "WELL_HEAD_ID", ((WellHeadSeabedImpl)value).GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).GetInt ("ID"));
					} else {
						PutColumn (GetRootPart (EntityCreateOption.CreateIfNotExist), "WELL_HEAD_ID", null);
					}
					// The old and new well heads drop their boreholes cache and raise BoreholeSet,
					// so the next read of either lists this borehole under its new well head.
					if (old != null) {
						((WellHeadSeabedImpl)old).UncacheBoreholes (false);
						((WellHeadSeabedImpl)old).RaiseCollectionChanged ("BoreholeSet");
					}
					if (value != null) {
						((WellHeadSeabedImpl)value).UncacheBoreholes (false);
						((WellHeadSeabedImpl)value).RaiseCollectionChanged ("BoreholeSet");
					}
					wellHeadCache.Update (value);
				}
			}
		}
		
		/// <summary>
		/// WELLSEG rows whose ISOB_KEY equals this borehole's ID, loaded by GetWellStrings. It is
		/// null when the root part is missing.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplWellString> WellStrings {
			get {
				return wellStringsCache.Get ((Func<DomainObjectCollection<IImplWellString>>) GetWellStrings);
			}
		}
		/// <summary>
		/// WLZONE rows whose ISOB_KEY equals this borehole's ID, loaded by GetZoneLinks. It is null
		/// when the root part is missing.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplZoneLink> ZoneLinks {
			get {
				return zoneLinksCache.Get ((Func<DomainObjectCollection<IImplZoneLink>>) GetZoneLinks);
			}
		}
		#endregion property/method
		
		/// <summary>
		/// Static handler passed to SubscribeToObjectDeleted. The event carries the subscribing
		/// borehole as TargetObject, which is cast back and handed the deleted object. The six
		/// dispatchers below follow the same pattern for their own relationships.
		/// </summary>
		static void OnGeoSurveyDeletedDispatched (object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BoreholeSeabedImpl)e.TargetObject).OnGeoSurveyDeleted (e.DeletedObject, null);
		}
		static void OnParentDeletedDispatched (object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BoreholeSeabedImpl)e.TargetObject).OnParentDeleted (e.DeletedObject, null);
		}
		static void OnSidetrackDeletedDispatched (object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BoreholeSeabedImpl)e.TargetObject).OnSidetrackDeleted (e.DeletedObject, null);
		}
		static void OnTrajectoryDeletedDispatched (object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BoreholeSeabedImpl)e.TargetObject).OnTrajectoryDeleted (e.DeletedObject, null);
		}
		static void OnWellHeadDeletedDispatched (object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BoreholeSeabedImpl)e.TargetObject).OnWellHeadDeleted (e.DeletedObject, null);
		}
		static void OnWellStringDeletedDispatched (object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BoreholeSeabedImpl)e.TargetObject).OnWellStringDeleted (e.DeletedObject, null);
		}
		static void OnZoneLinkDeletedDispatched (object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BoreholeSeabedImpl)e.TargetObject).OnZoneLinkDeleted (e.DeletedObject, null);
		}
		/// <summary>
		/// Gathers the objects that must be deleted with this borehole into objectsToDelete, and
		/// returns true only if every one can be deleted. The accessor's removal check runs first.
		/// Each group is fully checked with TrueForAll before any member is locked and added, so a
		/// failing group adds none of its own members. Groups accepted earlier stay in the
		/// collection when false is returned.
		/// </summary>
		internal override bool CanDelete (DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			if (!((BoreholeSeabedImplAccessor)GetImplAccessor<IImplBorehole> (DataSource)).BaseOnImplRemoving (this)) {
				return false;
			}
			// The current transaction locks each dependent's facade as that dependent is queued.
			INuTransaction txn = NuDataManager.TransactionManager.GetCurrent (OdtTransactionManager.DefaultCurrentContext);
			// The trajectory is deleted along with the borehole. Parent and WellHead are never
			// added.
			if (Trajectory != null) {
				if (((WellTrajectorySeabedImpl)Trajectory).CanDelete (objectsToDelete)) {
					txn.Lock (this.Accessor.Host.Admin.ToFacade (Trajectory));
					objectsToDelete.Add ((AbstractDOGObject)Trajectory);
				} else {
					return false;
				}
			}
			// Each sidetrack runs this same method during the check, so its own dependents are
			// added first. The sidetrack itself is added afterward in ForEach, which gathers a
			// whole tree of sidetracks.
			if (sidetracksCache.TrueForAll ((Func<DomainObjectCollection<IImplBorehole>>) GetSidetracks, (IImplBorehole impl) => {
					return ((BoreholeSeabedImpl)impl).CanDelete (objectsToDelete);
				}
			)) {
				sidetracksCache.ForEach ((Func<DomainObjectCollection<IImplBorehole>>) GetSidetracks, (IImplBorehole obj) => {
						txn.Lock (this.Accessor.Host.Admin.ToFacade (obj));
						objectsToDelete.Add ((AbstractDOGObject)obj);
					}
				);
			} else {
				return false;
			}
			// Geothermal surveys are checked with their own CanDelete and then queued the same
			// way.
			if (geoSurveysCache.TrueForAll ((Func<DomainObjectCollection<IImplBoreholeGeothermalSurvey>>) GetGeoSurveys, (IImplBoreholeGeothermalSurvey impl) => {
					return ((BoreholeGeothermalSurveySeabedImpl)impl).CanDelete (objectsToDelete);
				}
			)) {
				geoSurveysCache.ForEach ((Func<DomainObjectCollection<IImplBoreholeGeothermalSurvey>>) GetGeoSurveys, (IImplBoreholeGeothermalSurvey obj) => {
						txn.Lock (this.Accessor.Host.Admin.ToFacade (obj));
						objectsToDelete.Add ((AbstractDOGObject)obj);
					}
				);
			} else {
				return false;
			}
			// Well strings are checked and queued the same way.
			if (wellStringsCache.TrueForAll ((Func<DomainObjectCollection<IImplWellString>>) GetWellStrings, (IImplWellString impl) => {
					return ((WellStringSeabedImpl)impl).CanDelete (objectsToDelete);
				}
			)) {
				wellStringsCache.ForEach ((Func<DomainObjectCollection<IImplWellString>>) GetWellStrings, (IImplWellString obj) => {
						txn.Lock (this.Accessor.Host.Admin.ToFacade (obj));
						objectsToDelete.Add ((AbstractDOGObject)obj);
					}
				);
			} else {
				return false;
			}
			// Zone links are the last group checked.
			if (zoneLinksCache.TrueForAll ((Func<DomainObjectCollection<IImplZoneLink>>) GetZoneLinks, (IImplZoneLink impl) => {
					return ((ZoneLinkSeabedImpl)impl).CanDelete (objectsToDelete);
				}
			)) {
				zoneLinksCache.ForEach ((Func<DomainObjectCollection<IImplZoneLink>>) GetZoneLinks, (IImplZoneLink obj) => {
						txn.Lock (this.Accessor.Host.Admin.ToFacade (obj));
						objectsToDelete.Add ((AbstractDOGObject)obj);
					}
				);
			} else {
				return false;
			}
			// The base class decides last, after all dependents have been queued.
			return base.CanDelete (objectsToDelete);
		}
		/// <summary>
		/// Starts from a new empty collection on each call, so dependents gathered by a failed
		/// CanDelete are discarded. The filled collection reaches the base Delete only on success.
		/// </summary>
		internal override bool Delete ()
		{
			var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection ();
			if (!CanDelete (objectsToDelete)) {
				return false;
			}
			return base.Delete (objectsToDelete);
		}
		/// <summary>
		/// Delegates to object equality, so the interface and object overloads always agree.
		/// </summary>
		bool IEquatable<IImplBorehole>.Equals (IImplBorehole other)
		{
			return Equals ((object)other);
		}
		 /// <summary>
		 /// Loader for geoSurveysCache, returning null when there is no root part. Otherwise it
		 /// runs the survey query with "BH_GEOTHER_SURVEY" for both INSTANCE_TYPE parameters and
		 /// this borehole's ID for ObjId.
		 /// </summary>
		 DomainObjectCollection<IImplBoreholeGeothermalSurvey> GetGeoSurveys ()
		{
			DomainObjectCollection<IImplBoreholeGeothermalSurvey> ret;
			IDictionaryObjectEx part = GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist);
			object instance = DBNull.Value;
			if (part != null) {
				instance = part.GetInt ("ID");
			}
			if (DBNull.Value == instance) {
				ret = null;
			} else {
				var skel = GetGeoSurveysQuery (OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// Journalized is true once the root part is no longer new. The same rule is used
				// in every collection loader.
				bool isJournalized = !part.IsNew;
				ret = QueryEntities<IImplBoreholeGeothermalSurvey> ((ISimpleTableReference)skel.TableReference, skel, isJournalized, StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue ("BH_GEOTHER_SURVEY")), StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue ("BH_GEOTHER_SURVEY")), StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue ((int)instance, QueryDataTypes.INTEGER, "ObjId")));
				ret.CacheState = CollectionCacheState.NotCached;
			}
			// Subscribes on every load, so a removal of any loaded survey reaches
			// OnGeoSurveyDeleted and forces a reload.
			SubscribeToObjectDeleted<IImplBoreholeGeothermalSurvey> (ret, this, OnGeoSurveyDeletedDispatched);
			return ret;
		}
		 /// <summary>
		 /// Loader for parentCache. It reads PARENT_ID and, unless the value is DBNull, fetches the
		 /// BH row whose ID equals it. A missing root part or a null column yields null.
		 /// </summary>
		 IImplBorehole GetParent ()
		{
			IImplBorehole ret = null;
			object parentId = DBNull.Value;
			var part = GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist);
			if (part != null) {
				parentId = ((IDictionaryObject)part).Get ("PARENT_ID");
			}
			if (parentId != DBNull.Value) {
				ISelectQuery skel = null;
				skel = GetParentQuery (OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (ret == null) {
					ret = QueryEntity<IImplBorehole> ((ISimpleTableReference)skel.TableReference, skel, StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (parentId, QueryDataTypes.INTEGER, "ObjId")));
				}
			}
			// Subscribes on every load, so removing the loaded parent clears parentCache.
			SubscribeToObjectDeleted (ret, this, OnParentDeletedDispatched);
			return ret;
		}
		/// <summary>
		/// Built once on first call and shared by every instance. The single empty-string key holds
		/// the map from each root-part column to the property names that column backs.
		/// </summary>
		static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap ()
		{
			if (partToAttributePropertyPairsMap == null) {
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> ();
				// Holds 23 entries, one for each Add below. Most columns map to a property of the
				// same name, but some do not, for example PARENT_ID maps to Parent and DisplayName
				// maps to Name.
				var partToAttributesMap = new Dictionary<string, IList<string>> (23);
				partToAttributesMap.Add ("IS_SIDETRACKED", new string[] {"IS_SIDETRACKED"});
				partToAttributesMap.Add ("IS_SIMPLE", new string[] {"IS_SIMPLE"});
				partToAttributesMap.Add ("IsIDValueReadOnly", new string[] {"IsIDValueReadOnly"});
				partToAttributesMap.Add ("ENTER_MD_VALUE", new string[] {"ENTER_MD_VALUE"});
				partToAttributesMap.Add ("HEAT_TRANS_METHOD", new string[] {"HEAT_TRANS_METHOD"});
				partToAttributesMap.Add ("HeatTransferCoefficientStatus", new string[] {"HeatTransferCoefficientStatus"});
				partToAttributesMap.Add ("U_COEFF", new string[] {"U_COEFF"});
				partToAttributesMap.Add ("USE_WELLHEAD_AMBIENT_TEMP", new string[] {"USE_WELLHEAD_AMBIENT_TEMP"});
				partToAttributesMap.Add ("SHOW_ZONES", new string[] {"SHOW_ZONES"});
				partToAttributesMap.Add ("IS_GEO_DEPTH_BELOW_SEABED_TVD", new string[] {"IS_GEO_DEPTH_BELOW_SEABED_TVD"});
				partToAttributesMap.Add ("PROD_INJECTION_TIME", new string[] {"PROD_INJECTION_TIME"});
				partToAttributesMap.Add ("PROD_FLUID_MEAS_TEMP", new string[] {"ProductionFluidMeasuredTemperature"});
				partToAttributesMap.Add ("SHORT_TUBING_PF_MEAS_TEMP", new string[] {"ShortTubingProductionFluidMeasuredTemperature"});
				partToAttributesMap.Add ("STANDARD_BS_WSG_RELS", new string[] {"STANDARD_BS_WSG_RELS"});
				partToAttributesMap.Add ("ObjPick", new string[] {"ObjPick"});
				partToAttributesMap.Add ("ID", new string[] {"ID"});
				partToAttributesMap.Add ("DisplayName", new string[] {"Name"});
				partToAttributesMap.Add ("COMMENTS", new string[] {"Comments"});
				partToAttributesMap.Add ("CREATED_BY", new string[] {"CreatedBy"});
				partToAttributesMap.Add ("MODIFIED_BY", new string[] {"ModifiedBy"});
				partToAttributesMap.Add ("WELL_HEAD_ID", new string[] {"WellHead"});
				partToAttributesMap.Add ("PARENT_ID", new string[] {"Parent"});
				partToAttributesMap.Add ("TRAJECTORY_ID", new string[] {"Trajectory"});
				partToAttributePropertyPairsMap.Add (string.Empty, partToAttributesMap);
			}
			return partToAttributePropertyPairsMap;
		}
		 /// <summary>
		 /// Loader for sidetracksCache. It runs GetSidetracksQuery with this borehole's ID as the
		 /// PARENT_ID filter, and returns null when there is no root part.
		 /// </summary>
		 DomainObjectCollection<IImplBorehole> GetSidetracks ()
		{
			DomainObjectCollection<IImplBorehole> ret;
			IDictionaryObjectEx part = GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist);
			object instance = DBNull.Value;
			if (part != null) {
				instance = part.GetInt ("ID");
			}
			if (DBNull.Value == instance) {
				ret = null;
			} else {
				var skel = GetSidetracksQuery (OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				bool isJournalized = !part.IsNew;
				ret = QueryEntities<IImplBorehole> ((ISimpleTableReference)skel.TableReference, skel, isJournalized, StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue ((int)instance, QueryDataTypes.INTEGER, "ObjId")));
				ret.CacheState = CollectionCacheState.NotCached;
			}
			SubscribeToObjectDeleted<IImplBorehole> (ret, this, OnSidetrackDeletedDispatched);
			return ret;
		}
		 /// <summary>
		 /// Loader for trajectoryCache. It resolves TRAJECTORY_ID through the WELLTRAJ query by ID,
		 /// and returns null when the column is DBNull or there is no root part.
		 /// </summary>
		 IImplWellTrajectory GetTrajectory ()
		{
			IImplWellTrajectory ret = null;
			object trajectoryId = DBNull.Value;
			var part = GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist);
			if (part != null) {
				trajectoryId = ((IDictionaryObject)part).Get ("TRAJECTORY_ID");
			}
			if (trajectoryId != DBNull.Value) {
				ISelectQuery skel = null;
				skel = GetTrajectoryQuery (OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (ret == null) {
					ret = QueryEntity<IImplWellTrajectory> ((ISimpleTableReference)skel.TableReference, skel, StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (trajectoryId, QueryDataTypes.INTEGER, "ObjId")));
				}
			}
			SubscribeToObjectDeleted (ret, this, OnTrajectoryDeletedDispatched);
			return ret;
		}
		 /// <summary>
		 /// Loader for wellHeadCache. It resolves WELL_HEAD_ID through the WELLHEAD query by ID,
		 /// and returns null when the column is DBNull or there is no root part.
		 /// </summary>
		 IImplWellHead GetWellHead ()
		{
			IImplWellHead ret = null;
			object wellHeadId = DBNull.Value;
			var part = GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist);
			if (part != null) {
				wellHeadId = ((IDictionaryObject)part).Get ("WELL_HEAD_ID");
			}
			if (wellHeadId != DBNull.Value) {
				ISelectQuery skel = null;
				skel = GetWellHeadQuery (OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (ret == null) {
					ret = QueryEntity<IImplWellHead> ((ISimpleTableReference)skel.TableReference, skel, StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (wellHeadId, QueryDataTypes.INTEGER, "ObjId")));
				}
			}
			SubscribeToObjectDeleted (ret, this, OnWellHeadDeletedDispatched);
			return ret;
		}
		 /// <summary>
		 /// Loader for wellStringsCache. It queries WELLSEG rows whose ISOB_KEY equals this ID, and
		 /// returns null when there is no root part.
		 /// </summary>
		 DomainObjectCollection<IImplWellString> GetWellStrings ()
		{
			DomainObjectCollection<IImplWellString> ret;
			IDictionaryObjectEx part = GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist);
			object instance = DBNull.Value;
			if (part != null) {
				instance = part.GetInt ("ID");
			}
			if (DBNull.Value == instance) {
				ret = null;
			} else {
				var skel = GetWellStringsQuery (OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				bool isJournalized = !part.IsNew;
				ret = QueryEntities<IImplWellString> ((ISimpleTableReference)skel.TableReference, skel, isJournalized, StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue ((int)instance, QueryDataTypes.INTEGER, "ObjId")));
				ret.CacheState = CollectionCacheState.NotCached;
			}
			SubscribeToObjectDeleted<IImplWellString> (ret, this, OnWellStringDeletedDispatched);
			return ret;
		}
		 /// <summary>
		 /// Loader for zoneLinksCache. It queries WLZONE rows whose ISOB_KEY equals this ID, and
		 /// returns null when there is no root part.
		 /// </summary>
		 DomainObjectCollection<IImplZoneLink> GetZoneLinks ()
		{
			DomainObjectCollection<IImplZoneLink> ret;
			IDictionaryObjectEx part = GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist);
			object instance = DBNull.Value;
			if (part != null) {
				instance = part.GetInt ("ID");
			}
			if (DBNull.Value == instance) {
				ret = null;
			} else {
				var skel = GetZoneLinksQuery (OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				bool isJournalized = !part.IsNew;
				ret = QueryEntities<IImplZoneLink> ((ISimpleTableReference)skel.TableReference, skel, isJournalized, StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue ((int)instance, QueryDataTypes.INTEGER, "ObjId")));
				ret.CacheState = CollectionCacheState.NotCached;
			}
			SubscribeToObjectDeleted<IImplZoneLink> (ret, this, OnZoneLinkDeletedDispatched);
			return ret;
		}
		/// <summary>
		/// After the base clears its own state, all seven relationship caches are dropped, so the
		/// next read of any related property queries again.
		/// </summary>
		protected override void OnUncache ()
		{
			base.OnUncache ();
			UncacheWellHead (false);
			UncacheParent (false);
			UncacheTrajectory (false);
			UncacheSidetracks (false);
			UncacheGeoSurveys (false);
			UncacheWellStrings (false);
			UncacheZoneLinks (false);
		}
		/// <summary>
		/// The model the cached queries were last built against. All seven query builders share it,
		/// and whichever builder rebuilds its query overwrites it.
		/// </summary>
		static private IModel queryModel;
		 /// <summary>
		 /// Reuses the cached WELLHEAD query only when one exists and the given model equals
		 /// queryModel. Otherwise it builds a select filtered on ID equal to ObjId parameter 0,
		 /// caches it and records the model.
		 /// </summary>
		 static  ISelectQuery GetWellHeadQuery (IModel model, IStructuredQueryFactory factory)
		{
			if (wellHeadQuery != null && model == queryModel) {
				return wellHeadQuery;
			}
			IEntityDefinition ent = model.GetEntity ("WELLHEAD");
			ISimpleTableReference table = factory.CreateSimpleTableReference (ent, "H1");
			IAttributeExpression attrExpr = factory.CreateAttributeExpression (false, false, new IOperand[] {factory.CreateAttributeOperand (ent.GetAttribute ("NAME"), table), factory.CreateAttributeOperand (ent.GetAttribute ("DESCRIPTION"), table), factory.CreateAttributeOperand (ent.GetAttribute ("X_COORD"), table), factory.CreateAttributeOperand (ent.GetAttribute ("Y_COORD"), table), factory.CreateAttributeOperand (ent.GetAttribute ("ELEVATION"), table), factory.CreateAttributeOperand (ent.GetAttribute ("WATER_DEPTH"), table), factory.CreateAttributeOperand (ent.GetAttribute ("AMBIENT_TEMP"), table), factory.CreateAttributeOperand (ent.GetAttribute ("IS_SUBSEA"), table), factory.CreateAttributeOperand (ent.GetAttribute ("WELL_TYPE"), table), factory.CreateAttributeOperand (ent.GetAttribute ("FLUID_TYPE"), table), factory.CreateAttributeOperand (ent.GetAttribute ("DATUM_TYPE"), table), factory.CreateAttributeOperand (ent.GetAttribute ("CREATESTAMP"), table), factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table)}
			);
			wellHeadQuery = factory.CreateSelectQuery (attrExpr, table, factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (0, QueryDataTypes.INTEGER, "ObjId", 0)), null);
			queryModel = model;
			return wellHeadQuery;
		}
		static private ISelectQuery wellHeadQuery;
		 /// <summary>
		 /// BH select filtered on ID equal to ObjId, cached and reused under the same model rule as
		 /// the other builders.
		 /// </summary>
		 static  ISelectQuery GetParentQuery (IModel model, IStructuredQueryFactory factory)
		{
			if (parentQuery != null && model == queryModel) {
				return parentQuery;
			}
			IEntityDefinition ent = model.GetEntity ("BH");
			ISimpleTableReference table = factory.CreateSimpleTableReference (ent, "B1");
			IAttributeExpression attrExpr = factory.CreateAttributeExpression (false, false, new IOperand[] {factory.CreateAttributeOperand (ent.GetAttribute ("PARENT_ID"), table), factory.CreateAttributeOperand (ent.GetAttribute ("TRAJECTORY_ID"), table), factory.CreateAttributeOperand (ent.GetAttribute ("WELL_HEAD_ID"), table), factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table)}
			);
			parentQuery = factory.CreateSelectQuery (attrExpr, table, factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (0, QueryDataTypes.INTEGER, "ObjId", 0)), null);
			queryModel = model;
			return parentQuery;
		}
		static private ISelectQuery parentQuery;
		 /// <summary>
		 /// WELLTRAJ select that returns only ID, filtered on ID equal to ObjId.
		 /// </summary>
		 static  ISelectQuery GetTrajectoryQuery (IModel model, IStructuredQueryFactory factory)
		{
			if (trajectoryQuery != null && model == queryModel) {
				return trajectoryQuery;
			}
			IEntityDefinition ent = model.GetEntity ("WELLTRAJ");
			ISimpleTableReference table = factory.CreateSimpleTableReference (ent, "W1");
			IAttributeExpression attrExpr = factory.CreateAttributeExpression (false, false, new IOperand[] {factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table)}
			);
			trajectoryQuery = factory.CreateSelectQuery (attrExpr, table, factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (0, QueryDataTypes.INTEGER, "ObjId", 0)), null);
			queryModel = model;
			return trajectoryQuery;
		}
		static private ISelectQuery trajectoryQuery;
		 /// <summary>
		 /// Filters on PARENT_ID rather than ID, so one parent's ID returns all of its child
		 /// boreholes.
		 /// </summary>
		 static  ISelectQuery GetSidetracksQuery (IModel model, IStructuredQueryFactory factory)
		{
			if (sidetracksQuery != null && model == queryModel) {
				return sidetracksQuery;
			}
			IEntityDefinition ent = model.GetEntity ("BH");
			ISimpleTableReference table = factory.CreateSimpleTableReference (ent, "B1");
			IAttributeExpression attrExpr = factory.CreateAttributeExpression (false, false, new IOperand[] {factory.CreateAttributeOperand (ent.GetAttribute ("PARENT_ID"), table), factory.CreateAttributeOperand (ent.GetAttribute ("TRAJECTORY_ID"), table), factory.CreateAttributeOperand (ent.GetAttribute ("WELL_HEAD_ID"), table), factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table)}
			);
			sidetracksQuery = factory.CreateSelectQuery (attrExpr, table, factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("PARENT_ID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (0, QueryDataTypes.INTEGER, "ObjId", 0)), null);
			queryModel = model;
			return sidetracksQuery;
		}
		static private ISelectQuery sidetracksQuery;
		 /// <summary>
		 /// Combines three parameters with AND: INSTANCE_TYPE at indices 0 and 1, and ObjId at
		 /// index 2 matched against ISOB_KEY. GetGeoSurveys passes its operands in that order, with
		 /// the type string twice and the ID last.
		 /// </summary>
		 static  ISelectQuery GetGeoSurveysQuery (IModel model, IStructuredQueryFactory factory)
		{
			if (geoSurveysQuery != null && model == queryModel) {
				return geoSurveysQuery;
			}
			IEntityDefinition ent = model.GetEntity ("BH_GEOTHER_SURVEY");
			ISimpleTableReference table = factory.CreateSimpleTableReference (ent, "G1");
			IAttributeExpression attrExpr = factory.CreateAttributeExpression (false, false, new IOperand[] {factory.CreateAttributeOperand (ent.GetAttribute ("ISOB_KEY"), table), factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table)}
			);
			geoSurveysQuery = factory.CreateSelectQuery (attrExpr, table, factory.CreateBinaryConditional (factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("ISOB_KEY"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (2, QueryDataTypes.INTEGER, "ObjId", 0)), LogicalOperator.AND, factory.CreateBinaryConditional (factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("InstanceType"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (0, QueryDataTypes.VARCHAR, "INSTANCE_TYPE", 0)), LogicalOperator.AND, factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("InstanceType"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (1, QueryDataTypes.VARCHAR, "INSTANCE_TYPE", 0)))), null);
			queryModel = model;
			return geoSurveysQuery;
		}
		static private ISelectQuery geoSurveysQuery;
		 /// <summary>
		 /// WELLSEG select filtered on ISOB_KEY equal to ObjId, returning ISOB_KEY, NAME and ID.
		 /// </summary>
		 static  ISelectQuery GetWellStringsQuery (IModel model, IStructuredQueryFactory factory)
		{
			if (wellStringsQuery != null && model == queryModel) {
				return wellStringsQuery;
			}
			IEntityDefinition ent = model.GetEntity ("WELLSEG");
			ISimpleTableReference table = factory.CreateSimpleTableReference (ent, "S1");
			IAttributeExpression attrExpr = factory.CreateAttributeExpression (false, false, new IOperand[] {factory.CreateAttributeOperand (ent.GetAttribute ("ISOB_KEY"), table), factory.CreateAttributeOperand (ent.GetAttribute ("NAME"), table), factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table)}
			);
			wellStringsQuery = factory.CreateSelectQuery (attrExpr, table, factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("ISOB_KEY"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (0, QueryDataTypes.INTEGER, "ObjId", 0)), null);
			queryModel = model;
			return wellStringsQuery;
		}
		static private ISelectQuery wellStringsQuery;
		 /// <summary>
		 /// WLZONE select filtered on ISOB_KEY equal to ObjId, also returning WELLSEG_ID.
		 /// </summary>
		 static  ISelectQuery GetZoneLinksQuery (IModel model, IStructuredQueryFactory factory)
		{
			if (zoneLinksQuery != null && model == queryModel) {
				return zoneLinksQuery;
			}
			IEntityDefinition ent = model.GetEntity ("WLZONE");
			ISimpleTableReference table = factory.CreateSimpleTableReference (ent, "Z1");
			IAttributeExpression attrExpr = factory.CreateAttributeExpression (false, false, new IOperand[] {factory.CreateAttributeOperand (ent.GetAttribute ("WELLSEG_ID"), table), factory.CreateAttributeOperand (ent.GetAttribute ("ISOB_KEY"), table), factory.CreateAttributeOperand (ent.GetAttribute ("ID"), table)}
			);
			zoneLinksQuery = factory.CreateSelectQuery (attrExpr, table, factory.CreateBinaryPredicate (factory.CreateAttributeOperand (ent.GetAttribute ("ISOB_KEY"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand (0, QueryDataTypes.INTEGER, "ObjId", 0)), null);
			queryModel = model;
			return zoneLinksQuery;
		}
		static private ISelectQuery zoneLinksQuery;
		/// <summary>
		/// The deleted object is cast to IDictionaryObjectEx. The cache is dropped only when its
		/// State has the Removed flag set, and any other state change leaves the cache intact.
		/// </summary>
		private void OnGeoSurveyDeleted (object deletedObject, EventArgs e)
		{
			var part = (IDictionaryObjectEx)deletedObject;
			if (((NuState)part.State & NuState.Removed) == NuState.Removed) {
				UncacheGeoSurveys (true);
			}
		}
		
		/// <summary>
		/// Returns false for every part name.
		/// </summary>
		protected override bool SetPartByName (string partName, IDictionaryObjectEx part)
		{
			return false;
		}
		/// <summary>
		/// Drops the survey collection, so the next GeoSurveys read runs GetGeoSurveys again.
		/// Called from OnUncache and OnGeoSurveyDeleted.
		/// </summary>
		internal void UncacheGeoSurveys (bool fromDeletion)
		{
			geoSurveysCache.Uncache ();
		}
		/// <summary>
		/// Clears parentCache only when the deleted object's State carries the Removed flag.
		/// </summary>
		private void OnParentDeleted (object deletedObject, EventArgs e)
		{
			var part = (IDictionaryObjectEx)deletedObject;
			if (((NuState)part.State & NuState.Removed) == NuState.Removed) {
				UncacheParent (true);
			}
		}
		/// <summary>
		/// Also called by the Parent setter on the old and new parent boreholes.
		/// </summary>
		internal void UncacheParent (bool fromDeletion)
		{
			parentCache.Uncache ();
		}
		/// <summary>
		/// Clears sidetracksCache only when the deleted sidetrack's State carries the Removed flag.
		/// </summary>
		private void OnSidetrackDeleted (object deletedObject, EventArgs e)
		{
			var part = (IDictionaryObjectEx)deletedObject;
			if (((NuState)part.State & NuState.Removed) == NuState.Removed) {
				UncacheSidetracks (true);
			}
		}
		/// <summary>
		/// Also called by the Parent setter of a child borehole on its old and new parent.
		/// </summary>
		internal void UncacheSidetracks (bool fromDeletion)
		{
			sidetracksCache.Uncache ();
		}
		/// <summary>
		/// Clears trajectoryCache only when the deleted trajectory's State carries the Removed
		/// flag.
		/// </summary>
		private void OnTrajectoryDeleted (object deletedObject, EventArgs e)
		{
			var part = (IDictionaryObjectEx)deletedObject;
			if (((NuState)part.State & NuState.Removed) == NuState.Removed) {
				UncacheTrajectory (true);
			}
		}
		internal void UncacheTrajectory (bool fromDeletion)
		{
			trajectoryCache.Uncache ();
		}
		/// <summary>
		/// Dropping this cache makes the next WellHead read query WELL_HEAD_ID again.
		/// </summary>
		internal void UncacheWellHead (bool fromDeletion)
		{
			wellHeadCache.Uncache ();
		}
		/// <summary>
		/// Clears wellHeadCache only when the deleted well head's State carries the Removed flag.
		/// </summary>
		private void OnWellHeadDeleted (object deletedObject, EventArgs e)
		{
			var part = (IDictionaryObjectEx)deletedObject;
			if (((NuState)part.State & NuState.Removed) == NuState.Removed) {
				UncacheWellHead (true);
			}
		}
		internal void UncacheWellStrings (bool fromDeletion)
		{
			wellStringsCache.Uncache ();
		}
		/// <summary>
		/// Clears wellStringsCache only when the deleted well string's State carries the Removed
		/// flag.
		/// </summary>
		private void OnWellStringDeleted (object deletedObject, EventArgs e)
		{
			var part = (IDictionaryObjectEx)deletedObject;
			if (((NuState)part.State & NuState.Removed) == NuState.Removed) {
				UncacheWellStrings (true);
			}
		}
		internal void UncacheZoneLinks (bool fromDeletion)
		{
			zoneLinksCache.Uncache ();
		}
		/// <summary>
		/// Clears zoneLinksCache only when the deleted zone link's State carries the Removed flag.
		/// </summary>
		private void OnZoneLinkDeleted (object deletedObject, EventArgs e)
		{
			var part = (IDictionaryObjectEx)deletedObject;
			if (((NuState)part.State & NuState.Removed) == NuState.Removed) {
				UncacheZoneLinks (true);
			}
		}
		/// <summary>
		/// Wires the relationships of a version from this source object according to each cloning
		/// rule. For WellHead, Parent and Trajectory, DeepClone assigns the visitor's clone and
		/// Cloned assigns inside the visitor's resolve callback. Referenced clears the version's
		/// reference, and any other rule leaves it as it is. A reference that is null on the source
		/// is skipped entirely.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields (DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			BoreholeSeabedImpl versionBorehole = (BoreholeSeabedImpl)implVersion;
			// A null version returns null without visiting anything.
			if (versionBorehole == null) {
				return null;
			}
			
			ChasingTechnique rule;
			if (WellHead != null) {
				rule = implVersion.GetCloningRule ("WellHead", cloningContext);
				if (rule == ChasingTechnique.DeepClone) {
					WellHeadSeabedImpl woWellHead = (WellHeadSeabedImpl)WellHead;
					versionBorehole.WellHead = (IImplWellHead)visitor.Execute (woWellHead, destinationDataSource);
				}
				if (rule == ChasingTechnique.Cloned) {
					WellHeadSeabedImpl woWellHead = (WellHeadSeabedImpl)WellHead;
					// The assignment happens inside the callback the visitor invokes and goes
					// through the WellHead setter, so the well heads' boreholes caches are dropped
					// too.
					visitor.Resolve (woWellHead, destinationDataSource, (IVersionableImpl obj) => {
							versionBorehole.WellHead = (WellHeadSeabedImpl)obj;
						}
					);
				}
				if (rule == ChasingTechnique.Referenced) {
					versionBorehole.WellHead = null;
				}
			}
			if (Parent != null) {
				rule = implVersion.GetCloningRule ("Parent", cloningContext);
				if (rule == ChasingTechnique.DeepClone) {
					BoreholeSeabedImpl woParent = (BoreholeSeabedImpl)Parent;
					versionBorehole.Parent = (IImplBorehole)visitor.Execute (woParent, destinationDataSource);
				}
				if (rule == ChasingTechnique.Cloned) {
					BoreholeSeabedImpl woParent = (BoreholeSeabedImpl)Parent;
					// Assigning through the Parent setter drops the Sidetracks caches on the
					// version's old and new parents.
					visitor.Resolve (woParent, destinationDataSource, (IVersionableImpl obj) => {
							versionBorehole.Parent = (BoreholeSeabedImpl)obj;
						}
					);
				}
				if (rule == ChasingTechnique.Referenced) {
					versionBorehole.Parent = null;
				}
			}
			if (Trajectory != null) {
				rule = implVersion.GetCloningRule ("Trajectory", cloningContext);
				if (rule == ChasingTechnique.DeepClone) {
					WellTrajectorySeabedImpl woTrajectory = (WellTrajectorySeabedImpl)Trajectory;
					versionBorehole.Trajectory = (IImplWellTrajectory)visitor.Execute (woTrajectory, destinationDataSource);
				}
				if (rule == ChasingTechnique.Cloned) {
					WellTrajectorySeabedImpl woTrajectory = (WellTrajectorySeabedImpl)Trajectory;
					visitor.Resolve (woTrajectory, destinationDataSource, (IVersionableImpl obj) => {
							versionBorehole.Trajectory = (WellTrajectorySeabedImpl)obj;
						}
					);
				}
				if (rule == ChasingTechnique.Referenced) {
					versionBorehole.Trajectory = null;
				}
			}
			// Child collections are only deep cloned, and any other rule does nothing here.
			// Children are visited in ascending Id, so clones are created in a stable order.
			if (Sidetracks != null) {
				rule = implVersion.GetCloningRule ("Sidetracks", cloningContext);
				if (rule == ChasingTechnique.DeepClone && true) {
					foreach (var obj in
							Sidetracks.OrderBy (x=>x.Id)
					) {
						var wo_Sidetracks = (BoreholeSeabedImpl)obj;
						var SidetracksNew = visitor.Execute (wo_Sidetracks, destinationDataSource);
					}
				}
			}
			if (GeoSurveys != null) {
				// The rule for this collection is looked up under BHGS_COLLECTIONS rather than the
				// property name.
				rule = implVersion.GetCloningRule ("BHGS_COLLECTIONS", cloningContext);
				if (rule == ChasingTechnique.DeepClone && true) {
					foreach (var obj in
							GeoSurveys.OrderBy (x=>x.Id)
					) {
						var wo_BHGS_COLLECTIONS = (BoreholeGeothermalSurveySeabedImpl)obj;
						var BHGS_COLLECTIONSNew = visitor.Execute (wo_BHGS_COLLECTIONS, destinationDataSource);
					}
				}
			}
			if (WellStrings != null) {
				// The rule for well strings is looked up under BHWS_COLLECTIONS.
				rule = implVersion.GetCloningRule ("BHWS_COLLECTIONS", cloningContext);
				if (rule == ChasingTechnique.DeepClone && true) {
					foreach (var obj in
							WellStrings.OrderBy (x=>x.Id)
					) {
						var wo_BHWS_COLLECTIONS = (WellStringSeabedImpl)obj;
						var BHWS_COLLECTIONSNew = visitor.Execute (wo_BHWS_COLLECTIONS, destinationDataSource);
					}
				}
			}
			if (ZoneLinks != null) {
				// The rule for zone links is looked up under WLZONEBH_COLLECTIONS.
				rule = implVersion.GetCloningRule ("WLZONEBH_COLLECTIONS", cloningContext);
				if (rule == ChasingTechnique.DeepClone && true) {
					foreach (var obj in
							ZoneLinks.OrderBy (x=>x.Id)
					) {
						var wo_WLZONEBH_COLLECTIONS = (ZoneLinkSeabedImpl)obj;
						var WLZONEBH_COLLECTIONSNew = visitor.Execute (wo_WLZONEBH_COLLECTIONS, destinationDataSource);
					}
				}
			}
			return versionBorehole;
		}
		/// <summary>
		/// Creates a new borehole in the destination data source through the facade accessor, then
		/// copies root-part columns into it and stamps VERSION_INFO. When this object has no root
		/// part nothing is copied, but the new empty borehole is still returned.
		/// </summary>
		public override IVersionableImpl MakeNewVersion (DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			BoreholeSeabedImpl ret = null;
			IDomainObject fo = ((BoreholeAccessor)Accessor.Host.Admin.GetFacadeAccessor (this)).Create (destinationDataSource, new object[0], true);
			ret = (BoreholeSeabedImpl)Accessor.Host.Admin.ToImpl<IImplBorehole> (fo);
			// PARENT_ID, TRAJECTORY_ID and WELL_HEAD_ID are not among the copied columns.
			// ExecuteOnDomainObjectFields sets those references on the version through their
			// setters.
			if (GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist) != null) {
				IDictionaryObjectEx newPart = ret.GetRootPart (EntityCreateOption.CreateIfNotExist);
				((IDictionaryObject)newPart).Set ("VERSION_INFO", versionInfo);
				((IDictionaryObject)newPart).Set ("ENTER_MD_VALUE", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("ENTER_MD_VALUE"));
				((IDictionaryObject)newPart).Set ("IsIDValueReadOnly", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("IsIDValueReadOnly"));
				((IDictionaryObject)newPart).Set ("HeatTransferCoefficientStatus", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("HeatTransferCoefficientStatus"));
				((IDictionaryObject)newPart).Set ("HEAT_TRANS_METHOD", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("HEAT_TRANS_METHOD"));
				((IDictionaryObject)newPart).Set ("IS_GEO_DEPTH_BELOW_SEABED_TVD", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("IS_GEO_DEPTH_BELOW_SEABED_TVD"));
				((IDictionaryObject)newPart).Set ("IS_SIDETRACKED", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("IS_SIDETRACKED"));
				((IDictionaryObject)newPart).Set ("IS_SIMPLE", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("IS_SIMPLE"));
				((IDictionaryObject)newPart).Set ("PROD_FLUID_MEAS_TEMP", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("PROD_FLUID_MEAS_TEMP"));
				((IDictionaryObject)newPart).Set ("PROD_INJECTION_TIME", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("PROD_INJECTION_TIME"));
				((IDictionaryObject)newPart).Set ("SHORT_TUBING_PF_MEAS_TEMP", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("SHORT_TUBING_PF_MEAS_TEMP"));
				((IDictionaryObject)newPart).Set ("SHOW_ZONES", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("SHOW_ZONES"));
				((IDictionaryObject)newPart).Set ("U_COEFF", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("U_COEFF"));
				((IDictionaryObject)newPart).Set ("USE_WELLHEAD_AMBIENT_TEMP", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("USE_WELLHEAD_AMBIENT_TEMP"));
				((IDictionaryObject)newPart).Set ("ObjPick", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("ObjPick"));
				((IDictionaryObject)newPart).Set ("STANDARD_BS_WSG_RELS", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("STANDARD_BS_WSG_RELS"));
				((IDictionaryObject)newPart).Set ("GUID", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("GUID"));
				((IDictionaryObject)newPart).Set ("PARENT_GUID", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("PARENT_GUID"));
				((IDictionaryObject)newPart).Set ("COMMENTS", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("COMMENTS"));
				((IDictionaryObject)newPart).Set ("DisplayName", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("DisplayName"));
				((IDictionaryObject)newPart).Set ("WELL_HEAD_GUID", GetRootPart (EntityCreateOption.CreateBusinessCopyIfNotExist).Get ("WELL_HEAD_GUID"));
			}
			return ret;
		}
		/// <summary>
		/// Replaces the survey cache with a supplied collection through UpdateCollectionCache,
		/// using OnGeoSurveyDeletedDispatched as the deletion handler.
		/// </summary>
		public virtual void UpdateGeoSurveysCache (IEnumerable<IImplBoreholeGeothermalSurvey> collection)
		{
			UpdateCollectionCache (geoSurveysCache, collection, OnGeoSurveyDeletedDispatched);
		}
		/// <summary>
		/// Replaces the sidetracks cache with a supplied collection, using
		/// OnSidetrackDeletedDispatched as the deletion handler.
		/// </summary>
		public virtual void UpdateSidetracksCache (IEnumerable<IImplBorehole> collection)
		{
			UpdateCollectionCache (sidetracksCache, collection, OnSidetrackDeletedDispatched);
		}
		/// <summary>
		/// Replaces the well strings cache with a supplied collection, using
		/// OnWellStringDeletedDispatched as the deletion handler.
		/// </summary>
		public virtual void UpdateWellStringsCache (IEnumerable<IImplWellString> collection)
		{
			UpdateCollectionCache (wellStringsCache, collection, OnWellStringDeletedDispatched);
		}
		/// <summary>
		/// Replaces the zone links cache with a supplied collection, using
		/// OnZoneLinkDeletedDispatched as the deletion handler.
		/// </summary>
		public virtual void UpdateZoneLinksCache (IEnumerable<IImplZoneLink> collection)
		{
			UpdateCollectionCache (zoneLinksCache, collection, OnZoneLinkDeletedDispatched);
		}
	}
}
