/*
 * Exposes a fluid link's stored values as typed properties by reading and writing columns on the
 * object's root part, and resolves references to related domain objects through per-instance
 * caches. Scalar properties such as the ratios and the coned gas specific gravity call GetDouble
 * and PutDouble on the root part directly. Reference properties pass a loader delegate to a
 * CacheReference, and collection properties pass one to a CollectionCache. Every reference setter
 * runs the same sequence: subscribe to the new target's deletion, drop the cached value, write the
 * link into the root part, and then store the new value in the cache. Static converters map three
 * enum types to and from the string form used in storage.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFluidLink>
	{
		/// <summary>
		/// Static query fields shared by every instance of the class; nothing in these members
		/// reads or assigns them.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel cachedQueryModel;
		/// <summary>
		/// Two-level string map: each outer key leads to an inner dictionary whose values are lists
		/// of strings.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> partToAttributePropertyPairsMap;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery idQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery extendedQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fluidLinkSeabedQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery consumesUtilityMediumQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery coolTypeModelQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery equipmentReadsMediumQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery processMediumDataMediumQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery propulsionMethodLibraryQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery sandPluggedPropertiesQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery aimBoundaryQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery aimBulkaccessAllQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery aimMssAllQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery aimMbafQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery aimMssQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery aimMfmQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ownedEntityIdsByRelationshipQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ownedEntityIdsByRelationshipQueryTagFrom;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ownedEntityIdsByRelationshipQueryTagFromTo;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ownedEntityIdsByRelationshipQueryTagTo;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ownedEntityIdsByRelationshipQueryTagNested;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery customPropertyQuery;
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery customPropertyLFStateQuery;
		/// <summary>
		/// Parses the stored string with EnumHelper, so reads accept whatever text ConvertToString
		/// wrote for this enum.
		/// </summary>
		public static CompletionTestType ConvertToCompletionTestType(string originalValue)
		{
			return EnumHelper.FromString<CompletionTestType>(originalValue);
		}
		public static GasOilRatioType ConvertToGasOilRatioType(string originalValue)
		{
			return EnumHelper.FromString<GasOilRatioType>(originalValue);
		}
		public static GasWaterRatioType ConvertToGasWaterRatioType(string originalValue)
		{
			return EnumHelper.FromString<GasWaterRatioType>(originalValue);
		}
		/// <summary>
		/// Enum ToString yields the member name for a defined value, and the CompletionTestType
		/// getter parses that same form back.
		/// </summary>
		public static string ConvertToString(CompletionTestType originalValue)
		{
			return originalValue.ToString();
		}
		public static string ConvertToString(GasOilRatioType originalValue)
		{
			return originalValue.ToString();
		}
		public static string ConvertToString(GasWaterRatioType originalValue)
		{
			return originalValue.ToString();
		}
		/// <summary>
		/// Builds the link around an existing dictionary object that becomes its root part, and
		/// leaves all setup to the base class.
		/// </summary>
		internal FluidLinkSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart)
		: 	base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		/// <summary>
		/// Builds the link from a flat array of initial values instead of an existing root part;
		/// the base class consumes the array.
		/// </summary>
		internal FluidLinkSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs)
		: 	base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}
		/// <summary>
		/// Per-instance holder for the associated black oil fluid, filled through
		/// GetBlackOilInternal and reset by the setter.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplBlackOilFluid> blackOilFluidCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplBlackOilFluid>();
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplBlackOilFluid AssociatedBlackOilFluid
		{
			get
			{
				return blackOilFluidCache.Get(new System.Func<IImplBlackOilFluid>(GetBlackOilInternal));
			}
			set
			{
				// A null value always passes this test, so clearing is written even when nothing
				// was set. A non-null value goes ahead only when it differs from the current one,
				// and checking that reads the getter, which may load through the cache.
				if ((value == null || value != this.AssociatedBlackOilFluid))
				{
					var previousValue = this.AssociatedBlackOilFluid;
					// Registers BlackOilDeletedDispatched against the new target so this link is
					// notified if that fluid is deleted.
					this.SubscribeToObjectDeleted(value, this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(BlackOilDeletedDispatched));
					// The cache is dropped before the column changes so that no stale fluid is
					// returned while the write is under way.
					blackOilFluidCache.Uncache();
					// The key is written only when the fluid is good and already has a root part.
					// In every other case, including null, the column is set to null.
					if (((value != null && value.IsGood) && (((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(BlackOilFluidSeabedImpl)value).GetRootPart() != null)))
					{
						// Stores the integer read from the fluid's root part into this link's root
						// part, so the reference survives as a plain column value. Passing
						// GetOrCreate means this link's root part exists before the write.
						this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 62979), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(BlackOilFluidSeabedImpl)value).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
					}
					 else 
					{
						this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 62979), null);
					}

					// The cache takes the value as passed, even when the stored column was set to
					// null because the value was not good.
					blackOilFluidCache.Update(value);
				}
			}
		}
		/// <summary>
		/// Per-instance holder for the associated compositional fluid, filled through
		/// GetCompositionalInternal.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplCompositionalFluid> compositionalFluidCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplCompositionalFluid>();
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplCompositionalFluid AssociatedCompositionalFluid
		{
			get
			{
				return compositionalFluidCache.Get(new System.Func<IImplCompositionalFluid>(GetCompositionalInternal));
			}
			set
			{
				// Same pattern as the black oil setter: null always proceeds, and a non-null value
				// proceeds only when it differs from the current one.
				if ((value == null || value != this.AssociatedCompositionalFluid))
				{
					var previousValue = this.AssociatedCompositionalFluid;
					this.SubscribeToObjectDeleted(value, this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(CompositionalDeletedDispatched));
					compositionalFluidCache.Uncache();
					// Writes the compositional fluid's integer key into its own column when the
					// fluid is good and has a root part; otherwise that column is cleared.
					if (((value != null && value.IsGood) && (((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(CompositionalFluidSeabedImpl)value).GetRootPart() != null)))
					{
						this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 31584), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(CompositionalFluidSeabedImpl)value).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
					}
					 else 
					{
						this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 31584), null);
					}

					// The cache is refreshed last, after the column write.
					compositionalFluidCache.Update(value);
				}
			}
		}
		/// <summary>
		/// Per-instance holder for the associated MFL fluid, filled through GetMFLInternal.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplMFLFluid> mflFluidCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplMFLFluid>();
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplMFLFluid AssociatedMFLFluid
		{
			get
			{
				return mflFluidCache.Get(new System.Func<IImplMFLFluid>(GetMFLInternal));
			}
			set
			{
				if ((value == null || value != this.AssociatedMFLFluid))
				{
					var previousValue = this.AssociatedMFLFluid;
					// MFLDeletedDispatched is subscribed before the cache is dropped, following
					// the same order as the other fluid setters.
					this.SubscribeToObjectDeleted(value, this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(MFLDeletedDispatched));
					mflFluidCache.Uncache();
					// The MFL fluid's key goes into its own column under the same good-and-rooted
					// condition; otherwise the column is set to null.
					if (((value != null && value.IsGood) && (((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(MFLFluidSeabedImpl)value).GetRootPart() != null)))
					{
						this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 27685), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(MFLFluidSeabedImpl)value).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
					}
					 else 
					{
						this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 27685), null);
					}

					mflFluidCache.Update(value);
				}
			}
		}
		/// <summary>
		/// Stored as a string rather than a number: the setter writes the enum name via
		/// ConvertToString, and the getter parses it back with ConvertToCompletionTestType.
		/// </summary>
		public CompletionTestType CompletionTestType
		{
			get
			{
				return ConvertToCompletionTestType(this.GetString(this.GetRootPart(), JetBrains.Annotations.dh17u8.mf5ztghr("", 26399)));
			}
			set
			{
				// Writes use GetOrCreate so a root part is available before the string is stored;
				// the getter passes no option.
				this.PutString(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 26399), ConvertToString(value), false, 64);
			}
		}
		/// <summary>
		/// Per-instance holder for the owning completion model, filled through LoadComplete.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplCompletionModel> compModelCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplCompletionModel>();
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplCompletionModel CompModel
		{
			get
			{
				return compModelCache.Get(new System.Func<IImplCompletionModel>(LoadComplete));
			}
			set
			{
				// Null always proceeds here too, so assigning null repeatedly runs the removal and
				// notifications again.
				if ((value == null || value != this.CompModel))
				{
					var previousValue = this.CompModel;
					// OnCompleteDeletedDispatchedHandler is attached so this link can react when
					// the completion model is deleted.
					this.SubscribeToObjectDeleted(value, this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(OnCompleteDeletedDispatchedHandler));
					compModelCache.Uncache();
					// Unlike the fluid setters, this links through an association parent rather
					// than a column, and it does not require the model to have a root part
					// already, because GetOrCreate is passed for the model too.
					if ((value != null && value.IsGood))
					{
						this.SetAssocParent(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(CompletionModelSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 65318));
					}
					 else 
					{
						// Clears the association under the same key with a null parent, detaching
						// the link from any model.
						this.RemoveAssocParent(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), null, JetBrains.Annotations.dh17u8.mf5ztghr("", 65318));
					}

					// The old model drops its cached fluid-link state and raises a collection
					// change, so its views stop showing this link. The previous value is captured
					// before the cache is dropped, which is what keeps it available here.
					if ((previousValue != null))
					{
						((CompletionModelSeabedImpl)previousValue).UncacheFluidLink(false);
						((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)previousValue).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 60588));
					}

					// The new model is refreshed the same way so that it picks up this link on its
					// next read.
					if ((value != null))
					{
						((CompletionModelSeabedImpl)value).UncacheFluidLink(false);
						((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)value).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 60588));
					}

					// The cache is updated only after both models have been notified.
					compModelCache.Update(value);
				}
			}
		}
		/// <summary>
		/// Plain double column; the setter writes it without conversion.
		/// </summary>
		public double ConedGasSG
		{
			get
			{
				return this.GetDouble(this.GetRootPart(), JetBrains.Annotations.dh17u8.mf5ztghr("", 30856));
			}
			set
			{
				this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 30856), value, false);
			}
		}
		/// <summary>
		/// Coning points load lazily through LoadConingPoints into a collection cached on this
		/// instance.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplCompletionConingPoint> coningPointsCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplCompletionConingPoint>();
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCompletionConingPoint> ConingData
		{
			get
			{
				return coningPointsCache.Get(new System.Func<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplCompletionConingPoint>>(LoadConingPoints));
			}
		}
		/// <summary>
		/// The fluid collection is cached per instance and built by LoadFluids.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplFluid> fluidsCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplFluid>();
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluid> Fluids
		{
			get
			{
				return fluidsCache.Get(new System.Func<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplFluid>>(LoadFluids));
			}
		}
		/// <summary>
		/// The unit attribute tags the value as a gas-to-liquid ratio, while the stored column
		/// holds the bare double.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		public double GLR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(), JetBrains.Annotations.dh17u8.mf5ztghr("", 19795));
			}
			set
			{
				// Writes pass GetOrCreate so the root part is obtained before the value is stored,
				// whereas reads use the root part as it is.
				this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 19795), value, false);
			}
		}
		/// <summary>
		/// Same gas-to-liquid unit tag as GLR, but stored under a separate column.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		public double GOR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(), JetBrains.Annotations.dh17u8.mf5ztghr("", 62352));
			}
			set
			{
				this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 62352), value, false);
			}
		}

		/// <summary>
		/// Per-instance holder for the gravel pack reference, filled through LoadReferences.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplGravelPack> gravelCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplGravelPack>();
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplGravelPack Gravel
		{
			get
			{
				return gravelCache.Get(new System.Func<IImplGravelPack>(LoadReferences));
			}
			set
			{
				// Same guard as the fluid setters: null always proceeds, and a non-null value only
				// when it differs from the current one.
				if ((value == null || value != this.Gravel))
				{
					var previousValue = this.Gravel;
					// ReferencesDeletedDispatchedHandler is tied to the new gravel pack before any
					// state changes.
					this.SubscribeToObjectDeleted(value, this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(ReferencesDeletedDispatchedHandler));
					gravelCache.Uncache();
					// The gravel pack's integer key is stored only when the pack is good and has a
					// root part; otherwise its column is set to null.
					if (((value != null && value.IsGood) && (((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(GravelPackSeabedImpl)value).GetRootPart() != null)))
					{
						this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 22283), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(GravelPackSeabedImpl)value).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
					}
					 else 
					{
						this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 22283), null);
					}

					// The cached reference is replaced with the assigned value after the column
					// write.
					gravelCache.Update(value);
				}
			}
		}
		/// <summary>
		/// GWR shares the gas-to-liquid unit tag but uses its own column.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		public double GWR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(), JetBrains.Annotations.dh17u8.mf5ztghr("", 19724));
			}
			set
			{
				this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 19724), value, false);
			}
		}
		/// <summary>
		/// Caches the inflow model collection built by CreateCompletionModelCollection.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplCompletionModel> completionModelsCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplCompletionModel>();
		/// <summary>
		/// Collection cache typed for completion test points; the members here never fill or read
		/// it.
		/// </summary>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplCompletionTestPoint> completionTestPointsCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplCompletionTestPoint>();
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCompletionModel> InflowModels
		{
			get
			{
				return completionModelsCache.Get(new System.Func<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplCompletionModel>>(CreateCompletionModelCollection));
			}
		}
		/// <summary>
		/// Reports IImplFluidLink as the interface this implementation stands for, overriding the
		/// base class value.
		/// </summary>
		public override System.Type InterfaceType
		{
			get
			{
				return typeof(IImplFluidLink);
			}
		}
		/// <summary>
		/// Tagged with the liquid-to-gas unit, the inverse orientation of the GLR family.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		public double LGR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(), JetBrains.Annotations.dh17u8.mf5ztghr("", 44860));
			}
			set
			{
				this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 44860), value, false);
			}
		}
		/// <summary>
		/// OGR shares the liquid-to-gas unit tag with LGR and is stored in a separate column, using
		/// the same read and write pattern.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		public double OGR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(), JetBrains.Annotations.dh17u8.mf5ztghr("", 38290));
			}
			set
			{
				this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.GetOrCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 38290), value, false);
			}
		}
	}
}
