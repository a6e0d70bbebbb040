/*
 * Stores a fluid record and its links to eight related objects: a fluid link, an injector, a
 * model, a source, a template fluid, user equipment, a well head and a zone. Each link sits on top
 * of a dictionary-backed root part. Scalar properties read and write columns of that root part
 * directly. Each link property keeps its resolved object in a per-instance cache reference that is
 * loaded by a private getter, which either runs a shared, lazily built select query on a stored
 * key column or follows an association. Link setters write the new key, tell both the old and the
 * new owner to refresh their fluid collections, and then update the cache; delete notifications
 * and OnUncache clear the caches so later reads load again. ExecuteOnDomainObjectFields and
 * MakeNewVersion carry links and columns over to another fluid instance.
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
namespace Velroren.Production.Engineering.Model.StandardDomain {
	[ExcludeFromCodeCoverage]
	public abstract partial class FluidSeabedImpl : NamedItemSeabedImpl, IImplFluid {
		/// <summary>
		/// Meta model that the cached select queries were last built against. All six query
		/// builders compare the incoming meta model with this one field and overwrite it after
		/// building, so it is shared state across every query and every instance.
		/// </summary>
		private static IModel s_QueryMetaModel;
		/// <summary>
		/// Column-to-property map returned by GetPartToAttributePropertyPairsMap. It stays null
		/// until the first call builds it, and after that every instance gets the same dictionary.
		/// </summary>
		private static IDictionary < string, IDictionary < string, IList < string > > > s_PartMappings;
		/// <summary>
		/// Select queries for the key-based links. Each is built on first use by its Build method
		/// and then returned as long as the meta model passed in is the same object as
		/// s_QueryMetaModel.
		/// </summary>
		private static ISelectQuery s_InjectorQuery;
		private static ISelectQuery s_ModelQuery;
		private static ISelectQuery s_SourceQuery;
		private static ISelectQuery s_ZoneQuery;
		private static ISelectQuery s_UserEquipmentQuery;
		private static ISelectQuery s_WellHeadQuery;
		/// <summary>
		/// Per-instance caches for the eight links. Each property getter passes its private loader
		/// to Get. Setters, the delete handlers and OnUncache clear them with Uncache, so the next
		/// read goes through the loader again.
		/// </summary>
		private CacheReference < IImplFluidLink > _FluidLink = new CacheReference < IImplFluidLink > ();
		private CacheReference < IImplInjector > _Injector = new CacheReference < IImplInjector > ();
		private CacheReference < IImplModel > _Model = new CacheReference < IImplModel > ();
		private CacheReference < IImplSource > _Source = new CacheReference < IImplSource > ();
		private CacheReference < IImplFluid > _TemplateFluid = new CacheReference < IImplFluid > ();
		private CacheReference < IImplUserEquipment > _UserEquipment = new CacheReference < IImplUserEquipment > ();
		private CacheReference < IImplWellHead > _WellHead = new CacheReference < IImplWellHead > ();
		private CacheReference < IImplZone > _Zone = new CacheReference < IImplZone > ();
/// <summary>
/// Wraps an existing root part; both constructors only forward their arguments to the base class.
/// </summary>
internal  FluidSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance,accessor, dataSource, rootPart) {}
/// <summary>
/// Builds the record from the initValuePairs array, which is handed unchanged to the base
/// constructor.
/// </summary>
internal FluidSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base (cacheApiInstance, accessor, dataSource, initValuePairs) {}
		public override Type InterfaceType 
		{
			get {
				return typeof (IImplFluid ) ;
			}
		}
		public override IDataModelType RootModelType
		{
			get
			{
				// A new StringDataModelType is built from the durable id's type name on every
				// read, so two reads never return the same object reference.
				return new StringDataModelType(this.DurableId.TypeName);
			}
		}
		/// <summary>
		/// Reads get the root part with the Model create option and writes ask for it with the
		/// Modifiable option; every scalar property and key column in this class follows that
		/// split.
		/// </summary>
		public String Comment {
			get {
				return GetString ((IDictionaryObject) GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ), COMMENT  ) ;
			}
			set {
				PutString ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), COMMENT, value, false, 255  ) ;
			}
		}
		[CachedAttribute]
		public IImplFluidLink FluidLink {
		get	{
				// Loaded by FluidLinkGetter, which follows the half association stored under
				// FLUID_LINK instead of running a key query like most other links.
				return _FluidLink.Get(FluidLinkGetter);
			}
			set {
				// Assigning the object that is already cached skips the whole block. Assigning
				// null always runs it, so clearing repeats the subscription and notification steps
				// even when the link was already null.
				if (value == null || ((object) value) != ((object) FluidLink)) {
					// Captured before the cache is cleared and the columns are rewritten, so the
					// previous link can still be told that its fluid collection changed; reading
					// it here may load the link through the getter.
					IImplFluidLink oldValue = FluidLink;
					// Subscribes this fluid to deletion of the incoming object; the static
					// dispatcher later routes the event to OnFluidLinkDeleted on this instance.
					SubscribeToObjectDeleted(value, this, FluidLinkDeletedDispatcher);
					_FluidLink.Uncache();
					// The link is recorded as two columns: the type of the link's root part goes
					// into CLASS_TYPE and that part's ID goes into TARGET_ID. When value is null
					// or not IsGood, neither column is written by this block.
					if (value != null && value.IsGood)
					{
						PutString ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), CLASS_TYPE, ((FluidLinkSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ).Type.ToString (), false, 0);
PutInt ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), TARGET_ID, GetInt ((IDictionaryObject) ((FluidLinkSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID), false);
					}
					// Both the old and the new link clear their cached fluids and raise a Fluids
					// change. Moving a fluid from link A to link B therefore refreshes the lists
					// on both sides, and clearing to null refreshes only A.
					if (oldValue != null)
					{
						((FluidLinkSeabedImpl)oldValue).UncacheFluids(false);
						((FluidLinkSeabedImpl)oldValue).RaiseCollectionChanged("Fluids");
					}
					if (value != null)
					{
						((FluidLinkSeabedImpl)value).UncacheFluids(false);
						((FluidLinkSeabedImpl)value).RaiseCollectionChanged("Fluids");
					}
					// Stores the assigned object in the cache after the columns and both owners
					// have been updated.
					_FluidLink.Update(value);
				}
			}
		}
		public Boolean HasOverride {
			get {
				// Kept as an integer column, and any nonzero value reads as true. A stored 2 reads
				// true, and after the next assignment of true the column holds 1.
				int value = GetInt ((IDictionaryObject) GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ), HAS_OVERRIDE  ) ;
				bool returnValue = false ;
				if(value != 0){
					returnValue = true ;
				}
				return returnValue;
			}
			set {
				int propValue = 0 ;
				if (value){
					propValue = 1  ;
				}
				// True is written as 1 and false as 0, so only these two values come out of this
				// setter.
				PutInt ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), HAS_OVERRIDE, propValue, false) ;
			}
		}
		[CachedAttribute]
		public IImplInjector Injector {
		get	{
				// Loaded by InjectorGetter, which queries the injector whose ID equals this
				// fluid's ID_INJECTOR column.
				return _Injector.Get(InjectorGetter);
			}
			set {
				if (value == null || ((object) value) != ((object) Injector)) {
					IImplInjector oldValue = Injector;
					SubscribeToObjectDeleted(value, this, InjectorDeletedDispatcher);
					_Injector.Uncache();
					// Only a good injector that has a root part supplies a key. Any other value,
					// including null or an injector without a root part, writes null into
					// ID_INJECTOR and so unlinks the fluid.
					if (value != null && value.IsGood && ((InjectorSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) != null)
					{
						// The key is read from the injector's own ID column, so an injector whose
						// ID is 7 leaves 7 in this fluid's ID_INJECTOR.
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_INJECTOR, ((InjectorSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).GetInt (ID)) ;
					}
					else
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_INJECTOR, null)  ;
					}
					// The previous and the new injector both drop their cached Fluids and raise a
					// change, so each one rebuilds its list the next time it is read.
					if (oldValue != null)
					{
						((InjectorSeabedImpl)oldValue).UncacheFluids(false);
						((InjectorSeabedImpl)oldValue).RaiseCollectionChanged("Fluids");
					}
					if (value != null)
					{
						((InjectorSeabedImpl)value).UncacheFluids(false);
						((InjectorSeabedImpl)value).RaiseCollectionChanged("Fluids");
					}
					_Injector.Update(value);
				}
			}
		}
		/// <summary>
		/// Same integer-to-bool mapping as HasOverride, applied to the IS_BUILTIN_TEMPLATE column.
		/// </summary>
		public Boolean IsBuiltinTemplate {
			get {
				int value = GetInt ((IDictionaryObject) GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ), IS_BUILTIN_TEMPLATE  ) ;
				bool returnValue = false ;
				if(value != 0){
					returnValue = true ;
				}
				return returnValue;
			}
			set {
				int propValue = 0 ;
				if (value){
					propValue = 1  ;
				}
				PutInt ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), IS_BUILTIN_TEMPLATE, propValue, false) ;
			}
		}
		/// <summary>
		/// Same integer-to-bool mapping as HasOverride, applied to the IS_TEMPLATE column.
		/// </summary>
		public Boolean IsTemplate {
			get {
				int value = GetInt ((IDictionaryObject) GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ), IS_TEMPLATE  ) ;
				bool returnValue = false ;
				if(value != 0){
					returnValue = true ;
				}
				return returnValue;
			}
			set {
				int propValue = 0 ;
				if (value){
					propValue = 1  ;
				}
				PutInt ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), IS_TEMPLATE, propValue, false) ;
			}
		}
		[CachedAttribute]
		public IImplModel Model {
			get {
				// Loaded by ModelGetter through the model query, matching the model's ID against
				// this fluid's ID_MODEL column.
				return _Model.Get(ModelGetter);
			}
			set {
				if (value == null || ((object) value) != ((object) Model)) {
					IImplModel oldValue = Model;
					SubscribeToObjectDeleted(value, this, ModelDeletedDispatcher);
					_Model.Uncache();
					// Uses the same rule as Injector: a good model with a root part writes its ID
					// into ID_MODEL, and anything else writes null.
					if (value != null && value.IsGood && ((ModelSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) != null)
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_MODEL, ((ModelSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).GetInt (ID)) ;
					}
					else
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_MODEL, null)  ;
					}
					// The previous and the new model are both told to rebuild their fluid
					// collections before this fluid's cache takes the new value.
					if (oldValue != null)
					{
						((ModelSeabedImpl)oldValue).UncacheFluids(false);
						((ModelSeabedImpl)oldValue).RaiseCollectionChanged("Fluids");
					}
					if (value != null)
					{
						((ModelSeabedImpl)value).UncacheFluids(false);
						((ModelSeabedImpl)value).RaiseCollectionChanged("Fluids");
					}
					_Model.Update(value);
				}
			}
		}
		[CachedAttribute]
		public IImplSource Source {
			get {
				// Loaded by SourceGetter from the ID_SOURCE key column.
				return _Source.Get(SourceGetter);
			}
			set {
				if (value == null || ((object) value) != ((object) Source)) {
					IImplSource oldValue = Source;
					SubscribeToObjectDeleted(value, this, SourceDeletedDispatcher);
					_Source.Uncache();
					// A good source with a root part stores its ID in ID_SOURCE; a null or
					// unusable source clears the column.
					if (value != null && value.IsGood && ((SourceSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) != null)
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_SOURCE, ((SourceSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).GetInt (ID)) ;
					}
					else
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_SOURCE, null)  ;
					}
					// Both the old and the new source refresh their Fluids collection and raise a
					// change.
					if (oldValue != null)
					{
						((SourceSeabedImpl)oldValue).UncacheFluids(false);
						((SourceSeabedImpl)oldValue).RaiseCollectionChanged("Fluids");
					}
					if (value != null)
					{
						((SourceSeabedImpl)value).UncacheFluids(false);
						((SourceSeabedImpl)value).RaiseCollectionChanged("Fluids");
					}
					_Source.Update(value);
				}
			}
		}
		[CachedAttribute]
		public IImplFluid TemplateFluid {
			get {
				// Unlike the key-based links, the template is an association between two fluid
				// root parts under TEMPLATE_FLUID_ASSOC_RELATION_NAME; its getter reads the
				// association parents of this fluid.
				return _TemplateFluid.Get(TemplateFluidGetter);
			}
			set {
				if (value == null || ((object) value) != ((object) TemplateFluid)) {
					IImplFluid oldValue = TemplateFluid;
					SubscribeToObjectDeleted(value, this, TemplateFluidDeletedDispatcher);
					_TemplateFluid.Uncache();
					// A good template fluid becomes the association parent of this fluid's root
					// part. Otherwise the association is removed, and a null parent is passed as
					// the object to remove.
					if (value != null && value.IsGood)
					{
						SetAssocParent ((IDictionaryObject) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), (IDictionaryObject) ((FluidSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), TEMPLATE_FLUID_ASSOC_RELATION_NAME ) ;
					}
					else
					{
						RemoveAssocParent (GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), (DataObject) null, TEMPLATE_FLUID_ASSOC_RELATION_NAME)  ;
					}
					// Old and new template fluids clear their own template cache and raise a
					// change named after the relation, not a Fluids change as the other links do.
					if (oldValue != null)
					{
						((FluidSeabedImpl)oldValue).UncacheTemplateFluid(false);
						((FluidSeabedImpl)oldValue).RaiseCollectionChanged(TEMPLATE_FLUID_ASSOC_RELATION_NAME);
					}
					if (value != null)
					{
						((FluidSeabedImpl)value).UncacheTemplateFluid(false);
						((FluidSeabedImpl)value).RaiseCollectionChanged(TEMPLATE_FLUID_ASSOC_RELATION_NAME);
					}
					_TemplateFluid.Update(value);
				}
			}
		}
		[CachedAttribute]
		public IImplUserEquipment UserEquipment {
			get {
				// Loaded by UserEquipmentGetter from the ID_USER_EQUIPMENT key column.
				return _UserEquipment.Get(UserEquipmentGetter);
			}
			set {
				if (value == null || ((object) value) != ((object) UserEquipment)) {
					IImplUserEquipment oldValue = UserEquipment;
					SubscribeToObjectDeleted(value, this, UserEquipmentDeletedDispatcher);
					_UserEquipment.Uncache();
					// Writes the equipment's ID into ID_USER_EQUIPMENT, or null when the value
					// fails the good-and-has-root-part test.
					if (value != null && value.IsGood && ((UserEquipmentSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) != null)
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_USER_EQUIPMENT, ((UserEquipmentSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).GetInt (ID)) ;
					}
					else
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_USER_EQUIPMENT, null)  ;
					}
					// Both sides of the move refresh their Fluids collection so that the
					// equipment's fluid list matches the new key.
					if (oldValue != null)
					{
						((UserEquipmentSeabedImpl)oldValue).UncacheFluids(false);
						((UserEquipmentSeabedImpl)oldValue).RaiseCollectionChanged("Fluids");
					}
					if (value != null)
					{
						((UserEquipmentSeabedImpl)value).UncacheFluids(false);
						((UserEquipmentSeabedImpl)value).RaiseCollectionChanged("Fluids");
					}
					_UserEquipment.Update(value);
				}
			}
		}
		[CachedAttribute]
		public IImplWellHead WellHead {
			get {
				// Loaded by WellHeadGetter from the ID_WELL_HEAD key column.
				return _WellHead.Get(WellHeadGetter);
			}
			set {
				if (value == null || ((object) value) != ((object) WellHead)) {
					IImplWellHead oldValue = WellHead;
					SubscribeToObjectDeleted(value, this, WellHeadDeletedDispatcher);
					_WellHead.Uncache();
					// A good well head with a root part stores its ID in ID_WELL_HEAD; any other
					// value clears the column.
					if (value != null && value.IsGood && ((WellHeadSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) != null)
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_WELL_HEAD, ((WellHeadSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).GetInt (ID)) ;
					}
					else
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_WELL_HEAD, null)  ;
					}
					if (oldValue != null)
					{
						((WellHeadSeabedImpl)oldValue).UncacheFluids(false);
						((WellHeadSeabedImpl)oldValue).RaiseCollectionChanged("Fluids");
					}
					if (value != null)
					{
						((WellHeadSeabedImpl)value).UncacheFluids(false);
						((WellHeadSeabedImpl)value).RaiseCollectionChanged("Fluids");
					}
					_WellHead.Update(value);
				}
			}
		}
		[CachedAttribute]
		public IImplZone Zone {
			get {
				// Loaded by ZoneGetter from the ID_ZONE key column.
				return _Zone.Get(ZoneGetter);
			}
			set {
				if (value == null || ((object) value) != ((object) Zone)) {
					IImplZone oldValue = Zone;
					SubscribeToObjectDeleted(value, this, ZoneDeletedDispatcher);
					_Zone.Uncache();
					// Same key handling, applied to ID_ZONE.
					if (value != null && value.IsGood && ((ZoneSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) != null)
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_ZONE, ((ZoneSeabedImpl) value).GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).GetInt (ID)) ;
					}
					else
					{
						PutColumn ((IDictionaryObjectEx) GetRootPart (EntityCreateOption.DataObjectCreateOptionModifiable ), ID_ZONE, null)  ;
					}
					// The zone side refreshes through FluidsCacheUncache instead of an
					// UncacheFluids method, then raises the same Fluids change as the other
					// owners.
					if (oldValue != null)
					{
						((ZoneSeabedImpl)oldValue).FluidsCacheUncache(false);
						((ZoneSeabedImpl)oldValue).RaiseCollectionChanged("Fluids");
					}
					if (value != null)
					{
						((ZoneSeabedImpl)value).FluidsCacheUncache(false);
						((ZoneSeabedImpl)value).RaiseCollectionChanged("Fluids");
					}
					_Zone.Update(value);
				}
			}
		}
		/// <summary>
		/// Each static dispatcher casts the event's target to a fluid and calls that fluid's
		/// instance handler, passing the deleted object as the sender.
		/// </summary>
		private static void FluidLinkDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs args) {
			((FluidSeabedImpl)args.TargetObject).OnFluidLinkDeleted(args.DeletedObject, null);
		}
		private static void InjectorDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs args) {
			((FluidSeabedImpl)args.TargetObject).OnInjectorDeleted(args.DeletedObject, null);
		}
		private static void ModelDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs args) {
			((FluidSeabedImpl)args.TargetObject).OnModelDeleted(args.DeletedObject, null);
		}
		/// <summary>
		/// The accessor's association check on this fluid runs first and can refuse deletion on its
		/// own. Only when it passes is the base class asked, with the deleted collection.
		/// </summary>
		internal override bool CanDelete (DomainObjectCollection < AbstractDOGObject > deleted) {
			if (!( (FluidSeabedImplAccessor) GetImplAccessor < IImplFluid > (DataSource)).CheckAssociationsForDeleting(this)) {
				return false ;
			}
			return base.CanDelete (deleted) ;
		}
		/// <summary>
		/// Creates a fresh collection and runs CanDelete with it. If deletion is allowed, the same
		/// collection goes to the base Delete; if it is refused, the method returns false and
		/// nothing is deleted.
		/// </summary>
		internal override bool Delete () {
			DomainObjectCollection < AbstractDOGObject > deleted = DomainObjectCollectionFactory < AbstractDOGObject > .NewCollection () ;
			if (!CanDelete (deleted)) {
				return false ;
			}
			return base.Delete (deleted) ;
		}
		///<summary>
		///Determines whether the specified <see cref="IImplFluid"/> is equal to the current <see cref="IImplFluid"/>.
		///</summary>
		///<param name="other">The <see cref="IImplFluid"/> to compare with the current <see cref="IImplFluid"/>.</param>
		///<returns>true if this instance has the same value as value; otherwise, false.</returns>
		///<seealso cref="Object.GetHashCode()"/>
		bool System.IEquatable<IImplFluid>.Equals(IImplFluid other) 
		{
			// Forwards to the object Equals override, so typed and untyped comparisons give the
			// same answer.
			return Equals((object)other) ;
		}
		/// <summary>
		/// Returns null when there is no root part; otherwise looks up the half association parent
		/// stored under FLUID_LINK.
		/// </summary>
		private IImplFluidLink FluidLinkGetter() {
			IImplFluidLink value = null ;

				if(GetRootPart (EntityCreateOption.DataObjectCreateOptionModel) != null){
					value = GetHalfAssocParent < IImplFluidLink > ((IDictionaryObject) GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ), FLUID_LINK  ) ;
				}
            
			// Every load subscribes again to deletion of whatever was found, so a link read from
			// the store is watched the same way as one assigned through the setter.
			SubscribeToObjectDeleted(value, this, FluidLinkDeletedDispatcher);
			return value;
		}
		private IImplInjector InjectorGetter() {
			IImplInjector value = null ;
			// DBNull marks a missing key. With no root part, or with DBNull in ID_INJECTOR, no
			// query runs and the result stays null.
			object filterValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) ;
            if(rootPart != null)
            {
                filterValue = rootPart.Get (ID_INJECTOR)   ;
            }
            if (filterValue != DBNull.Value) {
				ISelectQuery selectQuery = null;
				// The query object is shared and built at most once per meta model; only the bound
				// parameter value differs from call to call.
				selectQuery = BuildInjectorQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (value == null) {
					// Binds the stored key as an INTEGER under STARFISH_QUERY_PARAMETER_NAME,
					// matching the parameter that BuildInjectorQuery declares. A key of 42
					// therefore selects the injector whose ID is 42.
					value = QueryEntity < IImplInjector > ((ISimpleTableReference) selectQuery.TableReference, selectQuery, 
new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(filterValue, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME))});
				}
			}
			SubscribeToObjectDeleted(value, this, InjectorDeletedDispatcher);
			return value;
		}
		/// <summary>
		/// Same pattern as InjectorGetter, using the ID_MODEL column and the model query.
		/// </summary>
		private IImplModel ModelGetter() {
			IImplModel value = null ;
			object filterValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) ;
            if(rootPart != null)
            {
                filterValue = rootPart.Get (ID_MODEL)   ;
            }
            if (filterValue != DBNull.Value) {
				ISelectQuery selectQuery = null;
				selectQuery = BuildModelQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (value == null) {
					value = QueryEntity < IImplModel > ((ISimpleTableReference) selectQuery.TableReference, selectQuery, 
new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(filterValue, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME))});
				}
			}
			SubscribeToObjectDeleted(value, this, ModelDeletedDispatcher);
			return value;
		}
		/// <summary>
		/// Maps each root-part column name to the property names it feeds, and stores the whole map
		/// under string.Empty as its part name. The map is built only when the static field is
		/// still null.
		/// </summary>
		protected override IDictionary < string, IDictionary < string, IList < string > > > GetPartToAttributePropertyPairsMap() 
		{
			if (s_PartMappings == null) {
				s_PartMappings = new Dictionary < string, IDictionary < string, IList < string > > > ();
				// The capacity of 19 matches the 19 entries added below. Dictionary.Add throws on
				// a duplicate key, so every column constant used here must be distinct.
				Dictionary < string, IList < string > > propertyMap = new Dictionary < string, IList < string > > (19);
				propertyMap.Add (COMMENT, new [] {COMMENT, });
				propertyMap.Add (HAS_OVERRIDE, new [] {HAS_OVERRIDE, });
				propertyMap.Add (IS_BUILTIN_TEMPLATE, new [] {IS_BUILTIN_TEMPLATE, });
				propertyMap.Add (IS_TEMPLATE, new [] {IS_TEMPLATE, });
				propertyMap.Add (IS_USER_ARCHIVE_DEFINED, new [] {IS_USER_ARCHIVE_DEFINED, });
				propertyMap.Add (IS_VALID, new [] {IS_VALID, });
				propertyMap.Add (ID, new [] {ID, });
				// Six columns (ID_FLUID_LINK, BJC_OID, HUB_OID, FLUID_LINK, TARGET_ID and
				// CLASS_TYPE) all map to FluidLink, so a change in any of them is reported against
				// that one property.
				propertyMap.Add (ID_FLUID_LINK, new [] {"FluidLink", });
				propertyMap.Add (BJC_OID, new [] {"FluidLink", });
				propertyMap.Add (HUB_OID, new [] {"FluidLink", });
				propertyMap.Add (FLUID_LINK, new [] {"FluidLink", });
				propertyMap.Add (TARGET_ID, new [] {"FluidLink", });
				propertyMap.Add (CLASS_TYPE, new [] {"FluidLink", });
				// Each key column maps to the single link property that its getter reads it for.
				propertyMap.Add (ID_INJECTOR, new [] {"Injector", });
				propertyMap.Add (ID_MODEL, new [] {"Model", });
				propertyMap.Add (ID_SOURCE, new [] {"Source", });
				propertyMap.Add (ID_USER_EQUIPMENT, new [] {"UserEquipment", });
				propertyMap.Add (ID_WELL_HEAD, new [] {"WellHead", });
				propertyMap.Add (ID_ZONE, new [] {"Zone", });
				s_PartMappings.Add (string.Empty, propertyMap);
			}
			return s_PartMappings;
		}
		/// <summary>
		/// Same pattern as InjectorGetter, using ID_SOURCE and the source query.
		/// </summary>
		private IImplSource SourceGetter() {
			IImplSource value = null ;
			object filterValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) ;
            if(rootPart != null)
            {
                filterValue = rootPart.Get (ID_SOURCE)   ;
            }
            if (filterValue != DBNull.Value) {
				ISelectQuery selectQuery = null;
				selectQuery = BuildSourceQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (value == null) {
					value = QueryEntity < IImplSource > ((ISimpleTableReference) selectQuery.TableReference, selectQuery, 
new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(filterValue, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME))});
				}
			}
			SubscribeToObjectDeleted(value, this, SourceDeletedDispatcher);
			return value;
		}
		/// <summary>
		/// Reads all association parents under the template relation. None gives null, exactly one
		/// is the template, and more than one is passed with an expected count of 1 to
		/// ThrowDataStoreCardinalityError.
		/// </summary>
		private IImplFluid TemplateFluidGetter() {
			DomainObjectCollection < IImplFluid > values = GetAssocParents < IImplFluid > (GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ), TEMPLATE_FLUID_ASSOC_RELATION_NAME ) ;
			IImplFluid value = null ;
			if(values != null) {
				if(values.Count == 1) {
					value = values[0];
				}
				else if (values.Count > 1) {
					ThrowDataStoreCardinalityError (TEMPLATE_FLUID_ASSOC_RELATION_NAME, 1, values) ;
				}
			}
			SubscribeToObjectDeleted(value, this, TemplateFluidDeletedDispatcher);
			return value;
		}
		/// <summary>
		/// Same pattern as InjectorGetter, using ID_USER_EQUIPMENT and the user-equipment query.
		/// </summary>
		private IImplUserEquipment UserEquipmentGetter() {
			IImplUserEquipment value = null ;
			object filterValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) ;
            if(rootPart != null)
            {
                filterValue = rootPart.Get (ID_USER_EQUIPMENT)   ;
            }
            if (filterValue != DBNull.Value) {
				ISelectQuery selectQuery = null;
				selectQuery = BuildUserEquipmentQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (value == null) {
					value = QueryEntity < IImplUserEquipment > ((ISimpleTableReference) selectQuery.TableReference, selectQuery, 
new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(filterValue, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME))});
				}
			}
			SubscribeToObjectDeleted(value, this, UserEquipmentDeletedDispatcher);
			return value;
		}
		/// <summary>
		/// Same pattern as InjectorGetter, using ID_WELL_HEAD and the well-head query.
		/// </summary>
		private IImplWellHead WellHeadGetter() {
			IImplWellHead value = null ;
			object filterValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) ;
            if(rootPart != null)
            {
                filterValue = rootPart.Get (ID_WELL_HEAD)   ;
            }
            if (filterValue != DBNull.Value) {
				ISelectQuery selectQuery = null;
				selectQuery = BuildWellHeadQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (value == null) {
					value = QueryEntity < IImplWellHead > ((ISimpleTableReference) selectQuery.TableReference, selectQuery, 
new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(filterValue, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME))});
				}
			}
			SubscribeToObjectDeleted(value, this, WellHeadDeletedDispatcher);
			return value;
		}
		/// <summary>
		/// Same pattern as InjectorGetter, using ID_ZONE and the zone query.
		/// </summary>
		private IImplZone ZoneGetter() {
			IImplZone value = null ;
			object filterValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) ;
            if(rootPart != null)
            {
                filterValue = rootPart.Get (ID_ZONE)   ;
            }
            if (filterValue != DBNull.Value) {
				ISelectQuery selectQuery = null;
				selectQuery = BuildZoneQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (value == null) {
					value = QueryEntity < IImplZone > ((ISimpleTableReference) selectQuery.TableReference, selectQuery, 
new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(filterValue, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME))});
				}
			}
			SubscribeToObjectDeleted(value, this, ZoneDeletedDispatcher);
			return value;
		}
		/// <summary>
		/// Base uncaching runs first. Then each of the eight link caches is cleared with false, so
		/// every link loads again on its next read.
		/// </summary>
		protected override void OnUncache () {
			base.OnUncache () ;
			UncacheFluidLink(false) ;
			UncacheInjector(false) ;
			UncacheModel(false) ;
			UncacheSource(false) ;
			UncacheTemplateFluid(false);
			UncacheUserEquipment(false) ;
			UncacheWellHead(false) ;
			UncacheZone(false) ;
		}
		/// <summary>
		/// Returns the cached query when one exists and the meta model is the same object as the
		/// one recorded. Otherwise it builds a new query and records this meta model.
		/// </summary>
		private static ISelectQuery BuildInjectorQuery(IModel metaModel, IStructuredQueryFactory queryFactory) {
			if (s_InjectorQuery != null && metaModel == s_QueryMetaModel) {
				return s_InjectorQuery;
			}
			// The entity definition is looked up in the meta model by type name, and every
			// selected attribute and the filter are resolved against it and against one table
			// reference on TARGET_TABLE.
			IEntityDefinition entityDefinition = metaModel.GetEntity(TYPE_NAME_INJECTOR);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, TARGET_TABLE);
			// Selects seven attributes of the injector entity, with ID last.
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_COMMENT),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_ACID_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_BASE_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_CO2),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_NAME),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_ZONE_TYPE),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference));
			// The filter is ID equal to parameter 0 of type INTEGER named
			// STARFISH_QUERY_PARAMETER_NAME, which InjectorGetter fills with the stored key.
			s_InjectorQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, 
					queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference),  
					PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME, 0)), null);
			// The meta model is recorded only after the query has been built, so an exception
			// while building leaves the earlier recorded model in place.
			s_QueryMetaModel = metaModel;
			return s_InjectorQuery;
		}
		private static ISelectQuery BuildModelQuery(IModel metaModel, IStructuredQueryFactory queryFactory) {
			if (s_ModelQuery != null && metaModel == s_QueryMetaModel) {
				return s_ModelQuery;
			}
			IEntityDefinition entityDefinition = metaModel.GetEntity(TYPE_NAME_MODEL);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, TARGET_TABLE);
			// Selects fourteen attributes of the model entity: ATTR_MODEL_1 through ATTR_MODEL_13,
			// then ID.
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_1),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_2),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_3),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_4),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_5),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_6),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_7),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_8),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_9),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_10),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_11),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_12),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_MODEL_13),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference));
			// Uses the same ID-equals-parameter filter as the injector query, which ModelGetter
			// fills from ID_MODEL.
			s_ModelQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, 
					queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference),  
					PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME, 0)), null);
			s_QueryMetaModel = metaModel;
			return s_ModelQuery;
		}
		private static ISelectQuery BuildSourceQuery(IModel metaModel, IStructuredQueryFactory queryFactory) {
			if (s_SourceQuery != null && metaModel == s_QueryMetaModel) {
				return s_SourceQuery;
			}
			IEntityDefinition entityDefinition = metaModel.GetEntity(TYPE_NAME_SOURCE);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, TARGET_TABLE);
			// Selects nine attributes of the source entity, with ID last.
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_COMMENT),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_ACID_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_BASE_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_CO2),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_NAME),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_TEMPERATURE),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_USE_STANDARD_FLUID),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_ZONE_TYPE),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference));
			s_SourceQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, 
					queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference),  
					PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME, 0)), null);
			s_QueryMetaModel = metaModel;
			return s_SourceQuery;
		}
		private static ISelectQuery BuildZoneQuery(IModel metaModel, IStructuredQueryFactory queryFactory) {
			if (s_ZoneQuery != null && metaModel == s_QueryMetaModel) {
				return s_ZoneQuery;
			}
			IEntityDefinition entityDefinition = metaModel.GetEntity(TYPE_NAME_ZONE);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, TARGET_TABLE);
			// Selects five attributes of the zone entity, with ID last, and filters on ID against
			// the parameter bound by ZoneGetter.
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_COMMENT),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_ACID_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_BASE_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_NAME),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference));
			s_ZoneQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, 
					queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference),  
					PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME, 0)), null);
			s_QueryMetaModel = metaModel;
			return s_ZoneQuery;
		}
		private static ISelectQuery BuildUserEquipmentQuery(IModel metaModel, IStructuredQueryFactory queryFactory) {
			if (s_UserEquipmentQuery != null && metaModel == s_QueryMetaModel) {
				return s_UserEquipmentQuery;
			}
			IEntityDefinition entityDefinition = metaModel.GetEntity(TYPE_NAME_USER_EQUIPMENT);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, TARGET_TABLE);
			// Selects seven attributes of the user-equipment entity, with ID last.
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_COMMENT),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_ACID_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_BASE_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_CO2),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_NAME),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_ZONE_TYPE),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference));
			s_UserEquipmentQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, 
					queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference),  
					PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME, 0)), null);
			s_QueryMetaModel = metaModel;
			return s_UserEquipmentQuery;
		}
		private static ISelectQuery BuildWellHeadQuery(IModel metaModel, IStructuredQueryFactory queryFactory) {
			if (s_WellHeadQuery != null && metaModel == s_QueryMetaModel) {
				return s_WellHeadQuery;
			}
			IEntityDefinition entityDefinition = metaModel.GetEntity(TYPE_NAME_WELL_HEAD);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, TARGET_TABLE);
			// Selects thirteen attributes of the well-head entity, including that entity's own
			// ID_MODEL column, with ID last.
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_COMMENT),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_ACID_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_BASE_PH),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_CONC_CO2),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID_MODEL),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_NAME),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_WELL_HEAD_1),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_WELL_HEAD_2),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_WELL_HEAD_3),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_WELL_HEAD_4),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_WELL_HEAD_5),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ATTR_ZONE_TYPE),tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference));
			s_WellHeadQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, 
					queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(ID),tableReference),  
					PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, STARFISH_QUERY_PARAMETER_NAME, 0)), null);
			s_QueryMetaModel = metaModel;
			return s_WellHeadQuery;
		}
		/// <summary>
		/// Routes a source deletion to OnSourceDeleted on the subscribed fluid.
		/// </summary>
		private static void SourceDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs args) {
			((FluidSeabedImpl)args.TargetObject).OnSourceDeleted(args.DeletedObject, null);
		}
		private static void TemplateFluidDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs args) {
			((FluidSeabedImpl)args.TargetObject).OnTemplateFluidDeleted(args.DeletedObject, null);
		}
		private static void UserEquipmentDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs args) {
			((FluidSeabedImpl)args.TargetObject).OnUserEquipmentDeleted(args.DeletedObject, null);
		}
		private static void WellHeadDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs args) {
			((FluidSeabedImpl)args.TargetObject).OnWellHeadDeleted(args.DeletedObject, null);
		}
		private static void ZoneDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs args) {
			((FluidSeabedImpl)args.TargetObject).OnZoneDeleted(args.DeletedObject, null);
		}
		/// <summary>
		/// Casts the sender to a dictionary object and clears the link cache only when every bit of
		/// DeletedMask is set in its state; a state that carries only some of those bits leaves the
		/// cache alone.
		/// </summary>
		private void OnFluidLinkDeleted(object sender, System.EventArgs e) {
			var deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.DeletedMask) == DictionaryObjectState.DeletedMask) {
				UncacheFluidLink(true);
			}
		}
		/// <summary>
		/// Called with true from the delete handler and with false from OnUncache.
		/// </summary>
		internal void UncacheFluidLink(bool notifyListeners) {
			_FluidLink.Uncache () ;
		}
		private void OnInjectorDeleted(object sender, System.EventArgs e) {
			var deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.DeletedMask) == DictionaryObjectState.DeletedMask) {
				UncacheInjector(true);
			}
		}
		internal void UncacheInjector(bool notifyListeners) {
			_Injector.Uncache () ;
		}
		private void OnModelDeleted(object sender, System.EventArgs e) {
			var deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.DeletedMask) == DictionaryObjectState.DeletedMask) {
				UncacheModel(true);
			}
		}
		/// <summary>
		/// Returns false for every part name, so no part of this class can be replaced by name.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part) 
		{
			return false;
		}
		internal void UncacheModel(bool notifyListeners) {
			_Model.Uncache () ;
		}
		private void OnSourceDeleted(object sender, System.EventArgs e) {
			var deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.DeletedMask) == DictionaryObjectState.DeletedMask) {
				UncacheSource(true);
			}
		}
		internal void UncacheSource(bool notifyListeners) {
			_Source.Uncache () ;
		}
		private void OnTemplateFluidDeleted(object sender, System.EventArgs e) {
			var deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.DeletedMask) == DictionaryObjectState.DeletedMask) {
				UncacheTemplateFluid(true);
			}
		}
		/// <summary>
		/// Called with false by OnUncache and by the TemplateFluid setter of other fluids, and with
		/// true by the delete handler.
		/// </summary>
		internal void UncacheTemplateFluid(bool notifyListeners) {
			_TemplateFluid.Uncache () ;
		}
		internal void UncacheUserEquipment(bool notifyListeners) {
			_UserEquipment.Uncache () ;
		}
		private void OnUserEquipmentDeleted(object sender, System.EventArgs e) {
			var deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.DeletedMask) == DictionaryObjectState.DeletedMask) {
				UncacheUserEquipment(true);
			}
		}
		internal void UncacheWellHead(bool notifyListeners) {
			_WellHead.Uncache () ;
		}
		private void OnWellHeadDeleted(object sender, System.EventArgs e) {
			var deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.DeletedMask) == DictionaryObjectState.DeletedMask) {
				UncacheWellHead(true);
			}
		}
		internal void UncacheZone(bool notifyListeners) {
			_Zone.Uncache () ;
		}
		private void OnZoneDeleted(object sender, System.EventArgs e) {
			var deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.DeletedMask) == DictionaryObjectState.DeletedMask) {
				UncacheZone(true);
			}
		}
		/// <summary>
		/// Applies the cloning rule returned for each link's name and sets the result on
		/// implVersion. A null implVersion returns null at once, while a non-null object of another
		/// type makes the cast throw InvalidCastException.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource) {
			FluidSeabedImpl implVersionFluid = (FluidSeabedImpl) implVersion;
			if (implVersionFluid == null) {
				return null;
			}
			// Starts as Copy but is replaced by each link's own rule before it is used. Links that
			// are null on this fluid are skipped, so the target keeps whatever it already holds
			// for them.
			var technique = ChasingTechnique.Copy;
			if(FluidLink != null) {
				
				// Copy runs the visitor on the linked object and assigns the result. Duplicate
				// hands Resolve a callback that assigns the resolved object, and Reset clears the
				// target's link. Any other rule leaves the target link as it is.
				technique = implVersion.GetCloningRule("FluidLink", cloningContext);
				if(technique == ChasingTechnique.Copy) {
					var newValue = visitor.Execute((FluidLinkSeabedImpl) FluidLink, destinationDataSource);
					implVersionFluid.FluidLink = (IImplFluidLink) newValue ;
				} 
				if(technique == ChasingTechnique.Duplicate) {
					 var fromRootPart = (FluidLinkSeabedImpl) FluidLink;
					 // The assignment is inside the callback, so the target's link is set only
					 // when Resolve invokes it.
					 visitor.Resolve(fromRootPart, destinationDataSource, obj => {
					 	implVersionFluid.FluidLink = (FluidLinkSeabedImpl) obj;
					 });
				}
				
				if(technique == ChasingTechnique.Reset) {
					implVersionFluid.FluidLink = null;
				}
			}
			if(Injector != null) {
				
				technique = implVersion.GetCloningRule("Injector", cloningContext);
				if(technique == ChasingTechnique.Copy) {
					var newValue = visitor.Execute((InjectorSeabedImpl) Injector, destinationDataSource);
					implVersionFluid.Injector = (IImplInjector) newValue ;
				} 
				if(technique == ChasingTechnique.Duplicate) {
					 var fromRootPart = (InjectorSeabedImpl) Injector;
					 visitor.Resolve(fromRootPart, destinationDataSource, obj => {
					 	implVersionFluid.Injector = (InjectorSeabedImpl) obj;
					 });
				}
				
				if(technique == ChasingTechnique.Reset) {
					implVersionFluid.Injector = null;
				}
			}
			if(Model != null) {
				
				technique = implVersion.GetCloningRule("Model", cloningContext);
				if(technique == ChasingTechnique.Copy) {
					var newValue = visitor.Execute((ModelSeabedImpl) Model, destinationDataSource);
					implVersionFluid.Model = (IImplModel) newValue ;
				} 
				if(technique == ChasingTechnique.Duplicate) {
					 var fromRootPart = (ModelSeabedImpl) Model;
					 visitor.Resolve(fromRootPart, destinationDataSource, obj => {
					 	implVersionFluid.Model = (ModelSeabedImpl) obj;
					 });
				}
				
				if(technique == ChasingTechnique.Reset) {
					implVersionFluid.Model = null;
				}
			}
			if(Source != null) {
				
				technique = implVersion.GetCloningRule("Source", cloningContext);
				if(technique == ChasingTechnique.Copy) {
					var newValue = visitor.Execute((SourceSeabedImpl) Source, destinationDataSource);
					implVersionFluid.Source = (IImplSource) newValue ;
				} 
				if(technique == ChasingTechnique.Duplicate) {
					 var fromRootPart = (SourceSeabedImpl) Source;
					 visitor.Resolve(fromRootPart, destinationDataSource, obj => {
					 	implVersionFluid.Source = (SourceSeabedImpl) obj;
					 });
				}
				
				if(technique == ChasingTechnique.Reset) {
					implVersionFluid.Source = null;
				}
			}
			// Zone is handled before UserEquipment and WellHead here. Each step touches only its
			// own link, so the order does not change the result.
			if(Zone != null) {
				
				technique = implVersion.GetCloningRule("Zone", cloningContext);
				if(technique == ChasingTechnique.Copy) {
					var newValue = visitor.Execute((ZoneSeabedImpl) Zone, destinationDataSource);
					implVersionFluid.Zone = (IImplZone) newValue ;
				} 
				if(technique == ChasingTechnique.Duplicate) {
					 var fromRootPart = (ZoneSeabedImpl) Zone;
					 visitor.Resolve(fromRootPart, destinationDataSource, obj => {
					 	implVersionFluid.Zone = (ZoneSeabedImpl) obj;
					 });
				}
				
				if(technique == ChasingTechnique.Reset) {
					implVersionFluid.Zone = null;
				}
			}
			if(UserEquipment != null) {
				
				technique = implVersion.GetCloningRule("UserEquipment", cloningContext);
				if(technique == ChasingTechnique.Copy) {
					var newValue = visitor.Execute((UserEquipmentSeabedImpl) UserEquipment, destinationDataSource);
					implVersionFluid.UserEquipment = (IImplUserEquipment) newValue ;
				} 
				if(technique == ChasingTechnique.Duplicate) {
					 var fromRootPart = (UserEquipmentSeabedImpl) UserEquipment;
					 visitor.Resolve(fromRootPart, destinationDataSource, obj => {
					 	implVersionFluid.UserEquipment = (UserEquipmentSeabedImpl) obj;
					 });
				}
				
				if(technique == ChasingTechnique.Reset) {
					implVersionFluid.UserEquipment = null;
				}
			}
			if(WellHead != null) {
				
				technique = implVersion.GetCloningRule("WellHead", cloningContext);
				if(technique == ChasingTechnique.Copy) {
					var newValue = visitor.Execute((WellHeadSeabedImpl) WellHead, destinationDataSource);
					implVersionFluid.WellHead = (IImplWellHead) newValue ;
				} 
				if(technique == ChasingTechnique.Duplicate) {
					 var fromRootPart = (WellHeadSeabedImpl) WellHead;
					 visitor.Resolve(fromRootPart, destinationDataSource, obj => {
					 	implVersionFluid.WellHead = (WellHeadSeabedImpl) obj;
					 });
				}
				
				if(technique == ChasingTechnique.Reset) {
					implVersionFluid.WellHead = null;
				}
			}
			// The template uses the relation name, not a property name, as the key for its cloning
			// rule.
			if(TemplateFluid != null) {
				technique = implVersion.GetCloningRule(TEMPLATE_FLUID_ASSOC_RELATION_NAME, cloningContext);
				if(technique == ChasingTechnique.Copy) {
					var newValue = visitor.Execute((FluidSeabedImpl) TemplateFluid, destinationDataSource);
					implVersionFluid.TemplateFluid = (IImplFluid) newValue ;
				}
				if(technique == ChasingTechnique.Duplicate) {
					 var fromRootPart = (FluidSeabedImpl) TemplateFluid; 
					 visitor.Resolve(fromRootPart, destinationDataSource, obj => {
					 	implVersionFluid.TemplateFluid = (FluidSeabedImpl) obj;
					 });
				}
				if(technique == ChasingTechnique.Reset) {
					implVersionFluid.TemplateFluid = null;
				}
			}
			// Returns the object that was passed in, now with its links set.
			return implVersionFluid;
		}
		/// <summary>
		/// Creates a new fluid in the destination data source through the facade accessor, converts
		/// it to its implementation and copies selected scalar columns from this fluid's root part.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {
			FluidSeabedImpl newVersion = null;
			IDomainObject newObject = ((FluidAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			newVersion = (FluidSeabedImpl) Accessor.Host.Admin.ToImpl < IImplFluid > (newObject);
			// When this fluid has no root part, the new version is returned with none of these
			// columns copied.
			if (GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ) != null)
			{
				IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.DataObjectCreateOptionModifiable);
				// The version info comes from the caller. Every other Set passes the raw value
				// that Get reads from this fluid's root part.
				newRootPart.Set (VERSION_INFO, versionInfo)  ;
				newRootPart.Set (COMMENT, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (COMMENT)) ;
				newRootPart.Set (HAS_OVERRIDE, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (HAS_OVERRIDE)) ;
				newRootPart.Set (IS_BUILTIN_TEMPLATE, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (IS_BUILTIN_TEMPLATE)) ;
				newRootPart.Set (IS_TEMPLATE, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (IS_TEMPLATE)) ;
				newRootPart.Set (IS_VALID, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (IS_VALID)) ;
				newRootPart.Set (IS_USER_ARCHIVE_DEFINED, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (IS_USER_ARCHIVE_DEFINED)) ;
				newRootPart.Set (IS_UNIT_ENGLISH, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (IS_UNIT_ENGLISH)) ;
				newRootPart.Set (WASTE_CONCENTRATION, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (WASTE_CONCENTRATION)) ;
				// Among the link columns only BJC_OID and ID_FLUID_LINK are copied; key columns
				// such as ID_INJECTOR, ID_MODEL or ID_ZONE are not set by this method.
				newRootPart.Set (BJC_OID, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (BJC_OID)) ;
				newRootPart.Set (ID_FLUID_LINK, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (ID_FLUID_LINK)) ;
				newRootPart.Set (IMODEL_NUMBER, GetRootPart (EntityCreateOption.DataObjectCreateOptionModel ).Get (IMODEL_NUMBER)) ;
			}
			return newVersion ;
		}
	}
}
