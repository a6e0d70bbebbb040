/*
 * Binds borehole implementation objects to a table-backed data store and turns borehole query
 * criteria into store query conditions. The outer accessor creates and deletes borehole impls and
 * maps facade property names to stored attribute names. It also primes related objects in bulk and
 * lets the facade layer veto a removal through the ImplRemoving event it subscribes to in its
 * constructor. The nested QueryProcessor builds one conditional per criterion. It appends each
 * bound value to a shared parameterBindings list, and the list's current count is the index that
 * each parameter operand refers to. Conditions and bindings must therefore be appended together
 * and in the same order.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Accessor for IImplBorehole objects that also serves callers who ask for IImplNamedItem or
	/// IImplModelItem. The explicit interface members below forward to this class's own GetImpl,
	/// HasImpl and MakeNewImpl, so every route ends in the same borehole-specific code. Each
	/// IImplBorehole result is handed back through an implicit conversion to the requested
	/// supertype.
	/// </summary>
	[Description(@"<b>BoreholeSeabedImplAccessor</b> is the implementation accessor for IImplBorehole mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class BoreholeSeabedImplAccessor: ImplAccessor<IImplBorehole>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem> {
        // A removal that a subscriber of ImplRemoving refuses is vetoed.
        internal bool BaseOnImplRemoving(IImplBorehole impl)
        {
            // This class declares no OnImplRemoving of its own, so this unqualified call reaches
            // the inherited method, the same one InvokeOnImplRemoving reaches through base.
            return OnImplRemoving(impl);
        }

		/// <summary>
		/// The constructor is private, so instances come only from Create. Each instance hooks
		/// OnImplDeletingEvent onto its own ImplRemoving event, which lets the facade layer cancel
		/// any removal this accessor raises.
		/// </summary>
		private BoreholeSeabedImplAccessor (OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base (dataSource, host, associationService) {
			// The subscription happens here, before Create returns the instance. No removal raised
			// through this accessor can therefore miss the facade veto check.
			ImplRemoving += this.OnImplDeletingEvent;
			return;
		}
		/// <summary>
		/// Returns the single static StringDataModelType built from "Bh2le". This is the same
		/// entity name the nested QueryProcessor uses as its root entity and looks up for every
		/// table reference, so the accessor and its queries stay tied to one entity definition.
		/// </summary>
		protected override StringDataModelType DataModelType {
			get {
				return BoreholeSeabedImplAccessor.ms_DataModelType;
			}
		}
		/// <summary>
		/// Calls the base OnImplRemoving explicitly and returns its result unchanged. Its boolean
		/// result has the same meaning as the result of BaseOnImplRemoving above.
		/// </summary>
		internal bool InvokeOnImplRemoving (IImplBorehole impl) {
			return base.OnImplRemoving (impl);
		}
		/// <summary>
		/// The only way to obtain an instance. It passes the data source, host and association
		/// service straight to the base ImplAccessor constructor, and that constructor's
		/// subscription wiring runs before the caller sees the object.
		/// </summary>
		internal static BoreholeSeabedImplAccessor Create (OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
			return new BoreholeSeabedImplAccessor (dataSource, host, associationService);
		}
		/// <summary>
		/// Explicit implementation for IImplModelItem callers. It calls the strongly typed GetImpl
		/// and returns the IImplBorehole as IImplModelItem, so a lookup by DurableId behaves the
		/// same whichever interface the caller holds.
		/// </summary>
		IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl (DurableId durableId) {
			return this.GetImpl (durableId);
		}
		/// <summary>
		/// Same forwarding as the IImplModelItem version, for callers that see boreholes as
		/// IImplNamedItem.
		/// </summary>
		IImplNamedItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl (DurableId durableId) {
			return this.GetImpl (durableId);
		}
		/// <summary>
		/// Resolves a facade property name to the part and attribute names that store it. Each
		/// match sets partName to null and returns a one-element attribute array. For example,
		/// "VisSty" yields partName null and attributes {"5243"}, the attribute
		/// GetShortTubingProductionFluidMeasuredTemperature filters on. A name that matches none of
		/// these checks goes to the base implementation, which fills both out parameters and
		/// supplies the return value.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty (string propertyName, out string partName, out IList<string> attributeNames) {
			// Properties of base entity
			if (@"WhtstockLqt" == propertyName) {
				partName = null;
				// For most properties here the stored attribute has the same name as the property.
				// The entries below where the two differ are the ones to check when renaming
				// either side.
				attributeNames = new string[]{@"WhtstockLqt"};
				return true;
			}
			if (@"U2Fety" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"U2Fety"};
				return true;
			}
			if (@"3Freque86y" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"3Freque86y"};
				return true;
			}
			if (@"incr3l3" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"incr3l3"};
				return true;
			}
			if (@"Geoh8rm5lTxKin_fpModleice" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"Geoh8rm5lTxKin_fpModleice"};
				return true;
			}
			if (@"W6nCodt" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"W6nCodt"};
				return true;
			}
			if (@"40" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"40"};
				return true;
			}
			if (@"SALnity" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"SALnity"};
				return true;
			}
			if (@"MxRotlist" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"MxRotlist"};
				return true;
			}
			if (@"TagionSverity" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"TagionSverity"};
				return true;
			}
			if (@"ratiorLus" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"ratiorLus"};
				return true;
			}
			// The property name and the attribute name differ here. Queries on
			// ProductionFluidMeasuredTemperature read attribute "14505" directly, so renaming the
			// attribute means changing both this mapping and that query method.
			if (@"P30ssion_AapowOg" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"14505"};
				return true;
			}
			// Maps to attribute "5243", which the query processor also uses for
			// ShortTubingProductionFluidMeasuredTemperature filtering and ordering.
			if (@"VisSty" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"5243"};
				return true;
			}
			// Properties of abstract entity direct supertype
			if (@"DeletedONId" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"DeletedONId"};
				return true;
			}
			// The lowercase property names here must match exactly. "version" and "id" resolve to
			// attributes of the same name, and "id" is also the attribute GetPrimaryKeyAttributes
			// exposes as the key.
			if (@"version" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"version"};
				return true;
			}
			if (@"id" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"id"};
				return true;
			}
			// The property name is spelled differently from the attribute it resolves to,
			// "localdateId". Lookups by the attribute name itself do not match this check and go
			// on to the later checks and the base.
			if (@"LecaldateId" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"localdateId"};
				return true;
			}
			// Resolves "DBIR" to the stored "durableId" attribute. A caller that passes
			// "durableId" as the property name does not match this check.
			if (@"DBIR" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"durableId"};
				return true;
			}
			// Properties of entity
			if (@"bgeaifice_b_BoreholkeBga0urvid" == propertyName) {
				// The stored attribute for this property is "topWaterDep", so writes and reads
				// through this mapping touch that column name rather than the property name.
				partName = null;
				attributeNames = new string[]{@"topWaterDep"};
				return true;
			}
			if (@"WlSsAalyi" == propertyName) {
				partName = null;
				// The attribute name differs from the property name "WlSsAalyi". This mapping is
				// the only link between the two shown in this accessor.
				attributeNames = new string[]{@"WllShmtisAnlysit"};
				return true;
			}
			if (@"igHoH6le" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"igHoH6le"};
				return true;
			}
			if (@"kl3HoHHekl" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"kl3HoHHekl"};
				return true;
			}
			// "x00y1r4jcor" is also the relationship name that PrimeRelationship handles as a
			// forward relationship through "trajectoryId". As a property, though, it resolves to
			// an attribute of its own name.
			if (@"x00y1r4jcor" == propertyName) {
				partName = null;
				attributeNames = new string[]{@"x00y1r4jcor"};
				return true;
			}
			// The out parameters are still unassigned on this path, so the base call must assign
			// both. C# requires this for the method to compile.
			return base.GetPartAndAttributeForProperty (propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// For any partName this returns an empty array, so it adds no condition strings. The
		/// entity and table-reference lookups go through the supplied metaModel and
		/// getSimpleTableReference delegate, and the collections passed in are left untouched.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters (string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
			IEntityDefinition boreholeEntity = metaModel.GetEntity (@"Bh2le");
			ISimpleTableReference boreholeTable = getSimpleTableReference (@"BorsHl",boreholeEntity);

			return new string[0];
		}
		/// <summary>
		/// Forwards the IImplNamedItem existence check to the inherited HasImpl, so both interface
		/// views answer the same way for a given DurableId.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId) {
			return this.HasImpl(durableId);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId) {
			return this.HasImpl(durableId);
		}

		/// <summary>
		/// Runs on each ImplRemoving raised by this accessor. It resolves the facade for the impl
		/// being removed and asks that facade's accessor whether deletion may proceed. A false
		/// answer cancels the removal through e.SetCancelled. A null facade skips the question, and
		/// the removal is not cancelled here.
		/// </summary>
		private void OnImplDeletingEvent(object sender, ImplDeletingEventArgs<IImplBorehole> e) {
			Borehole borehole = this.Host.Admin.ToFacade<Borehole>(e.Impl);
			// The cast to Accessor<Borehole, IImplBorehole> is a direct cast. An accessor of any
			// other type throws InvalidCastException instead of quietly skipping the veto, and
			// this holds even when the facade turns out to be null.
			Accessor<Borehole, IImplBorehole> accessor = (Accessor<Borehole, IImplBorehole>)this.Host.Admin.GetFacadeAccessor(e.Impl);
			// The && short-circuits. When borehole is null, OnFacadeDeleting is never called, so
			// the accessor is not used on that path.
			if (borehole != null && !accessor.OnFacadeDeleting(borehole)) {
				e.SetCancelled ();
			}
			return;
		}
		/// <summary>
		/// Lets IImplNamedItem callers create a borehole from a root data object. It goes through
		/// the protected rootPart overload below, so the new impl is cached the same way.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl (IDictionaryObjectEx rootPart) {
			return this.MakeNewImpl (rootPart);
		}
		/// <summary>
		/// Builds a fresh BoreholeSeabedImpl from initial value pairs. It shares this accessor's
		/// Cache and DataSource and passes the accessor itself as owner.
		/// </summary>
		protected override IImplBorehole MakeNewImpl (object[] initValuePairs) {
			return new BoreholeSeabedImpl (this.Cache, this, this.DataSource, initValuePairs);
		}
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl (IDictionaryObjectEx rootPart) {
			return this.MakeNewImpl (rootPart);
		}
		/// <summary>
		/// Wraps an existing root data object in a new BoreholeSeabedImpl. The cast to DataObject
		/// throws InvalidCastException for any other IDictionaryObjectEx implementation.
		/// </summary>
		protected override IImplBorehole MakeNewImpl (IDictionaryObjectEx rootPart) {
			IImplBorehole newImpl = new BoreholeSeabedImpl (this.Cache, this, this.DataSource, (DataObject)rootPart);
			// The impl goes into ImplCache before ToFacade is asked for its facade. The new object
			// is therefore already registered by the time the facade layer sees it.
			this.ImplCache.Register (newImpl);
			Borehole facade = (Borehole)(this.Host.Admin.ToFacade<Borehole>(newImpl));
			return newImpl;
		}
		/// <summary>
		/// Each call creates a new QueryProcessor bound to the given metaModel. Table references
		/// and ordering state held by one processor are not shared with another.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor (IModel metaModel) {
			return new BoreholeSeabedImplAccessor.QueryProcessor(metaModel);
		}
		/// <summary>
		/// The three steps run left to right and short-circuit. An impl that is not IsGood returns
		/// false with nothing deleted. If BoreholeSeabedImpl.Delete returns false, base.DeleteImpl
		/// is skipped and the result is false. Only when both succeed does the base step run and
		/// decide the result. The cast throws InvalidCastException for impls of other classes.
		/// </summary>
		public override bool DeleteImpl (IImplBorehole impl) {
			return impl.IsGood && ((BoreholeSeabedImpl)impl).Delete () && base.DeleteImpl (impl);
		}

		/// <summary>
		/// Loads related objects for many boreholes in one pass, choosing the work by relationship
		/// name. Three names are primed as inverse relationships whose results are pushed into
		/// per-borehole caches. "x00y1r4jcor" is primed forward through the "trajectoryId"
		/// attribute. Any other name goes to the base implementation.
		/// </summary>
		public override ICollection<IDomainObjectImpl> PrimeRelationship (IEnumerable<IImplBorehole> objects, string relationshipName, string[] propertyNames) {
			if (relationshipName == @"WllSng") {
				// Only the BoreholeSeabedImpl objects in the input take part in priming. The key
				// selector reads each child's Borehole. The callback casts the borehole to
				// BoreholeSeabedImpl and hands it its list of children through
				// UpdateWellStringsCache.
				base.PrimeSimpleInverseRelationship<IImplWellString>(objects.OfType<BoreholeSeabedImpl> (), @"ele", @"Hohole", propertyNames, x => x.Borehole, (x, y) => {((BoreholeSeabedImpl)x).UpdateWellStringsCache (y);});
				// The return value is rebuilt by reading WellStrings from every input object after
				// priming. It is not the list produced during priming. A lazily evaluated objects
				// sequence is enumerated again here.
				return objects.SelectMany (x => x.WellStrings).ToList<IDomainObjectImpl> ();
			}
			if (relationshipName == @"ZnkLi_b_BoreholeZonk") {
				// Same inverse-priming pattern as the well strings branch. Here the children are
				// IImplZoneLink objects and the per-borehole cache is filled through
				// UpdateZoneLinksCache.
				base.PrimeSimpleInverseRelationship<IImplZoneLink>(objects.OfType<BoreholeSeabedImpl> (), @"ZonelitksMohe", @"Hohole", propertyNames, x => x.Borehole, (x, y) => {((BoreholeSeabedImpl)x).UpdateZoneLinksCache (y);});
				return objects.SelectMany (x => x.ZoneLinks).ToList<IDomainObjectImpl> ();
			}
			if (relationshipName == @"x00y1r4jcor") {
				// Forward priming returns the base result directly, with no cache callback. The
				// "trajectoryId" attribute named here is the same one GetTrajectory filters on.
				return base.PrimeSimpleForwardRelationship<IImplWellTrajectory>(objects, @"Boreoloe", @"trajectoryId", propertyNames);
			}
			if (relationshipName == @"GeSarvyNor") {
				// Same inverse-priming pattern for IImplBoreholeGeothermalSurvey children, stored
				// through UpdateGeoSurveysCache and then collected from GeoSurveys on each input
				// object.
				base.PrimeSimpleInverseRelationship<IImplBoreholeGeothermalSurvey>(objects.OfType<BoreholeSeabedImpl> (), @"ereleGormmalSurvy", @"Hohole", propertyNames, x => x.Borehole, (x, y) => {((BoreholeSeabedImpl)x).UpdateGeoSurveysCache (y);});
				return objects.SelectMany (x => x.GeoSurveys).ToList<IDomainObjectImpl> ();
			}
			return base.PrimeRelationship (objects, relationshipName, propertyNames);
		}
		/// <summary>
		/// Created once per type and returned by DataModelType for every accessor instance.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType (@"Bh2le");
		// QueryProcessor
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor: NamedItemSeabedImplAccessor.QueryProcessor {
			public QueryProcessor(IModel metaModel): base(metaModel) {
			}
			/// <summary>
			/// The root entity name the base processor queries from. It matches the entity name
			/// used for every table reference in this class.
			/// </summary>
			protected override string RootEntityTypeName {
				get {
					return @"Bh2le";
				}
			}
			/// <summary>
			/// Returns the same single-element static array on every call, listing "Bh2le" as the
			/// only concrete subtype.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames() {
				return ms_ConcreteSubtypeNames;
			}
			/// <summary>
			/// Builds the condition for EnterMDValue on attribute "incr3l3". IS_NULL and
			/// IS_NOT_NULL give a unary predicate and bind nothing. BETWEEN and NOT_BETWEEN match
			/// neither branch, so the method returns null and binds nothing. Any other operator
			/// gives a binary predicate with an INTEGER parameter and exactly one appended binding.
			/// </summary>
			protected IConditional GetEnterMDValue(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				// The static Equals compares the operator values through object.Equals. The caller
				// enters this method only when Operator is non-null.
				if (Equals(criteria.EnterMDValue.Operator, PredicateOperator.IS_NULL) || Equals(criteria.EnterMDValue.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"incr3l3"), borehole), criteria.EnterMDValue.Operator);
					return conditional;
				} else if (!Equals(criteria.EnterMDValue.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.EnterMDValue.Operator, PredicateOperator.NOT_BETWEEN)) {
					// The parameter index is read before the matching Add below. Swapping these
					// two steps would make the operand point one past its value.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"incr3l3"), borehole), criteria.EnterMDValue.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam"));
					// A non-null set becomes one array-valued binding rather than one binding per
					// item. Three set values still consume a single parameter index. The direct
					// cast to List<bool> throws InvalidCastException if the set is some other
					// IList implementation.
					if (criteria.EnterMDValue.SetConstraintValues != null){
						int[] values = new int[criteria.EnterMDValue.SetConstraintValues.Count];
						List<bool> items = (List<bool>)criteria.EnterMDValue.SetConstraintValues;
						for (int i = 0; i < criteria.EnterMDValue.SetConstraintValues.Count; ++i) {
							// Each bool goes through NamedItemSeabedImpl.ConvertToInt32Internal,
							// so the bound values match the INTEGER operand type declared above.
							values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						// With no set, the singleton bool is converted the same way and bound as a
						// single int.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.EnterMDValue.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Same three-way operator handling and bool-to-int binding as GetEnterMDValue, applied
			/// to attribute "3Freque86y".
			/// </summary>
			protected IConditional GetEnterODValue(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.EnterODValue.Operator, PredicateOperator.IS_NULL) || Equals(criteria.EnterODValue.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"3Freque86y"), borehole), criteria.EnterODValue.Operator);
					return conditional;
				} else if (!Equals(criteria.EnterODValue.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.EnterODValue.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"3Freque86y"), borehole), criteria.EnterODValue.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam"));
					if (criteria.EnterODValue.SetConstraintValues != null){
						int[] values = new int[criteria.EnterODValue.SetConstraintValues.Count];
						List<bool> items = (List<bool>)criteria.EnterODValue.SetConstraintValues;
						for (int i = 0; i < criteria.EnterODValue.SetConstraintValues.Count; ++i) {
							values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.EnterODValue.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			protected IConditional GetGeoSurveys(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition boreholeEntity = this.Model.GetEntity(@"Bh2le");
				ISimpleTableReference boreholeTable = this.GetSimpleTableReference(@"BorsHl", boreholeEntity);
				IModel metaModel = this.Model;
				return null;
			}

			/// <summary>
			/// Follows the same operator branches, but the parameter is NVARCHAR. Each
			/// CalculateSpecifyTypes value is turned into a string by
			/// BoreholeSeabedImpl.ConvertToString before binding against attribute "W6nCodt".
			/// </summary>
			protected IConditional GetHeatTransferCoefficientStatus(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.HeatTransferCoefficientStatus.Operator, PredicateOperator.IS_NULL) || Equals(criteria.HeatTransferCoefficientStatus.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"W6nCodt"), borehole), criteria.HeatTransferCoefficientStatus.Operator);
					return conditional;
				} else if (!Equals(criteria.HeatTransferCoefficientStatus.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.HeatTransferCoefficientStatus.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"W6nCodt"), borehole), criteria.HeatTransferCoefficientStatus.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"scentitgagra"));
					if (criteria.HeatTransferCoefficientStatus.SetConstraintValues != null){
						string[] values = new string[criteria.HeatTransferCoefficientStatus.SetConstraintValues.Count];
						// The set must really be a List<CalculateSpecifyTypes>. Any other list
						// type fails this cast before any binding is appended, although the
						// predicate object has already been built.
						List<CalculateSpecifyTypes> items = (List<CalculateSpecifyTypes>)criteria.HeatTransferCoefficientStatus.SetConstraintValues;
						for (int i = 0; i < criteria.HeatTransferCoefficientStatus.SetConstraintValues.Count; ++i) {
							values[i] = BoreholeSeabedImpl.ConvertToString(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BoreholeSeabedImpl.ConvertToString(criteria.HeatTransferCoefficientStatus.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Same NVARCHAR pattern as GetHeatTransferCoefficientStatus, converting
			/// HeatTransferOption values to strings for attribute "Geoh8rm5lTxKin_fpModleice".
			/// </summary>
			protected IConditional GetHeatTransferMethod(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.HeatTransferMethod.Operator, PredicateOperator.IS_NULL) || Equals(criteria.HeatTransferMethod.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"Geoh8rm5lTxKin_fpModleice"), borehole), criteria.HeatTransferMethod.Operator);
					return conditional;
				} else if (!Equals(criteria.HeatTransferMethod.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.HeatTransferMethod.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"Geoh8rm5lTxKin_fpModleice"), borehole), criteria.HeatTransferMethod.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"scentitgagra"));
					if (criteria.HeatTransferMethod.SetConstraintValues != null){
						string[] values = new string[criteria.HeatTransferMethod.SetConstraintValues.Count];
						List<HeatTransferOption> items = (List<HeatTransferOption>)criteria.HeatTransferMethod.SetConstraintValues;
						for (int i = 0; i < criteria.HeatTransferMethod.SetConstraintValues.Count; ++i) {
							values[i] = BoreholeSeabedImpl.ConvertToString(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BoreholeSeabedImpl.ConvertToString(criteria.HeatTransferMethod.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Bool criterion on attribute "TagionSverity", handled exactly like GetEnterMDValue.
			/// BETWEEN-style operators yield null and leave parameterBindings unchanged.
			/// </summary>
			protected IConditional GetIsGeoSurveyDepthTVD(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.IsGeoSurveyDepthTVD.Operator, PredicateOperator.IS_NULL) || Equals(criteria.IsGeoSurveyDepthTVD.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"TagionSverity"), borehole), criteria.IsGeoSurveyDepthTVD.Operator);
					return conditional;
				} else if (!Equals(criteria.IsGeoSurveyDepthTVD.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.IsGeoSurveyDepthTVD.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"TagionSverity"), borehole), criteria.IsGeoSurveyDepthTVD.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam"));
					if (criteria.IsGeoSurveyDepthTVD.SetConstraintValues != null){
						int[] values = new int[criteria.IsGeoSurveyDepthTVD.SetConstraintValues.Count];
						List<bool> items = (List<bool>)criteria.IsGeoSurveyDepthTVD.SetConstraintValues;
						for (int i = 0; i < criteria.IsGeoSurveyDepthTVD.SetConstraintValues.Count; ++i) {
							values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsGeoSurveyDepthTVD.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Bool criterion on attribute "WhtstockLqt". MakeQueryFromCriteria processes it first,
			/// so its binding, if any, takes the lowest index this class adds.
			/// </summary>
			protected IConditional GetIsSidetrack(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.IsSidetrack.Operator, PredicateOperator.IS_NULL) || Equals(criteria.IsSidetrack.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"WhtstockLqt"), borehole), criteria.IsSidetrack.Operator);
					return conditional;
				} else if (!Equals(criteria.IsSidetrack.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.IsSidetrack.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"WhtstockLqt"), borehole), criteria.IsSidetrack.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam"));
					if (criteria.IsSidetrack.SetConstraintValues != null){
						int[] values = new int[criteria.IsSidetrack.SetConstraintValues.Count];
						List<bool> items = (List<bool>)criteria.IsSidetrack.SetConstraintValues;
						for (int i = 0; i < criteria.IsSidetrack.SetConstraintValues.Count; ++i) {
							values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsSidetrack.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Bool criterion on attribute "U2Fety", with the same branches and int conversion as
			/// the other bool criteria.
			/// </summary>
			protected IConditional GetIsSimple(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.IsSimple.Operator, PredicateOperator.IS_NULL) || Equals(criteria.IsSimple.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"U2Fety"), borehole), criteria.IsSimple.Operator);
					return conditional;
				} else if (!Equals(criteria.IsSimple.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.IsSimple.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"U2Fety"), borehole), criteria.IsSimple.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam"));
					if (criteria.IsSimple.SetConstraintValues != null){
						int[] values = new int[criteria.IsSimple.SetConstraintValues.Count];
						List<bool> items = (List<bool>)criteria.IsSimple.SetConstraintValues;
						for (int i = 0; i < criteria.IsSimple.SetConstraintValues.Count; ++i) {
							values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsSimple.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Filters on the reference attribute "iKhrHd" by comparing it with the integer "id"
			/// read from the root part of the referenced borehole's BoreholeSeabedImpl. Six
			/// operators are handled: IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN.
			/// Any other operator, or a null operator, returns null, and MakeQueryFromCriteria then
			/// returns false.
			/// </summary>
			protected IConditional GetParent(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition boreholeEntity = this.Model.GetEntity(@"Bh2le");
				ISimpleTableReference boreholeTable = this.GetSimpleTableReference(@"BorsHl", boreholeEntity);
				IModel metaModel = this.Model;
				if (Equals(criteria.Parent.Operator, PredicateOperator.IS_NULL)) {
					// Null checks on the reference column need no parameter, so parameterBindings
					// is left as it was.
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"iKhrHd"), boreholeTable), PredicateOperator.IS_NULL);
				} else if (Equals(criteria.Parent.Operator, PredicateOperator.IS_NOT_NULL)) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"iKhrHd"), boreholeTable), PredicateOperator.IS_NOT_NULL);
				} else if (Equals(criteria.Parent.Operator, PredicateOperator.EQUAL_TO)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"iKhrHd"), boreholeTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					// ToImpl turns the facade value into its BoreholeSeabedImpl, and the bound
					// value is the integer from that impl's root-part "id" attribute. The facade
					// object itself is not bound.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Parent.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					return result;
				} else if (Equals(criteria.Parent.Operator, PredicateOperator.NOT_EQUAL_TO)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"iKhrHd"), boreholeTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Parent.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					return result;
				} else if (Equals(criteria.Parent.Operator, PredicateOperator.IN)) {
					// IN binds either the whole set or, when no set is given, the singleton value.
					// Either way exactly one binding is appended for the one parameter index.
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"iKhrHd"), boreholeTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					if (criteria.Parent.SetConstraintValues != null){
						int[] ids = new int[criteria.Parent.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Parent.SetConstraintValues.Count; i++) {
							// Each set entry is read through a cast to IList<Borehole> and
							// resolved to its impl's "id". Two boreholes whose ids are 7 and 9
							// bind as the int array {7, 9} at a single parameter index.
							ids[i] = ToImpl<BoreholeSeabedImpl>(((IList<Borehole>)criteria.Parent.SetConstraintValues)[i]).GetRootPart().GetInt(@"id");
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Parent.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					}

					return result;
				} else if (Equals(criteria.Parent.Operator, PredicateOperator.NOT_IN)) {
					// NOT_IN mirrors the IN branch above. Only the predicate operator differs.
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"iKhrHd"), boreholeTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					if (criteria.Parent.SetConstraintValues != null){
						int[] ids = new int[criteria.Parent.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Parent.SetConstraintValues.Count; i++) {
							ids[i] = ToImpl<BoreholeSeabedImpl>(((IList<Borehole>)criteria.Parent.SetConstraintValues)[i]).GetRootPart().GetInt(@"id");
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Parent.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					}

					return result;
				}

				return null;
			}

			/// <summary>
			/// Double criterion on attribute "14505", using the same operator branches as the bool
			/// criteria but with a DOUBLE parameter. Values are bound without conversion.
			/// </summary>
			protected IConditional GetProductionFluidMeasuredTemperature(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.ProductionFluidMeasuredTemperature.Operator, PredicateOperator.IS_NULL) || Equals(criteria.ProductionFluidMeasuredTemperature.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"14505"), borehole), criteria.ProductionFluidMeasuredTemperature.Operator);
					return conditional;
				} else if (!Equals(criteria.ProductionFluidMeasuredTemperature.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.ProductionFluidMeasuredTemperature.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"14505"), borehole), criteria.ProductionFluidMeasuredTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"0depTbn"));
					if (criteria.ProductionFluidMeasuredTemperature.SetConstraintValues != null){
						// The set is cast straight to double[], so only an actual double array is
						// accepted. Any other collection type throws InvalidCastException at this
						// point.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ProductionFluidMeasuredTemperature.SetConstraintValues)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ProductionFluidMeasuredTemperature.SingletonConstraintValue)));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Double criterion on attribute "ratiorLus", handled exactly like
			/// GetProductionFluidMeasuredTemperature.
			/// </summary>
			protected IConditional GetProductionInjectionTime(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.ProductionInjectionTime.Operator, PredicateOperator.IS_NULL) || Equals(criteria.ProductionInjectionTime.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"ratiorLus"), borehole), criteria.ProductionInjectionTime.Operator);
					return conditional;
				} else if (!Equals(criteria.ProductionInjectionTime.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.ProductionInjectionTime.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"ratiorLus"), borehole), criteria.ProductionInjectionTime.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"0depTbn"));
					if (criteria.ProductionInjectionTime.SetConstraintValues != null){
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ProductionInjectionTime.SetConstraintValues)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ProductionInjectionTime.SingletonConstraintValue)));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Double criterion on attribute "5243", the attribute that the property "VisSty" also
			/// resolves to in GetPartAndAttributeForProperty.
			/// </summary>
			protected IConditional GetShortTubingProductionFluidMeasuredTemperature(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.ShortTubingProductionFluidMeasuredTemperature.Operator, PredicateOperator.IS_NULL) || Equals(criteria.ShortTubingProductionFluidMeasuredTemperature.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"5243"), borehole), criteria.ShortTubingProductionFluidMeasuredTemperature.Operator);
					return conditional;
				} else if (!Equals(criteria.ShortTubingProductionFluidMeasuredTemperature.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.ShortTubingProductionFluidMeasuredTemperature.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"5243"), borehole), criteria.ShortTubingProductionFluidMeasuredTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"0depTbn"));
					if (criteria.ShortTubingProductionFluidMeasuredTemperature.SetConstraintValues != null){
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ShortTubingProductionFluidMeasuredTemperature.SetConstraintValues)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ShortTubingProductionFluidMeasuredTemperature.SingletonConstraintValue)));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Bool criterion on attribute "MxRotlist", with the same null-check, binary and
			/// BETWEEN-fallthrough branches as GetEnterMDValue.
			/// </summary>
			protected IConditional GetShowZones(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.ShowZones.Operator, PredicateOperator.IS_NULL) || Equals(criteria.ShowZones.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"MxRotlist"), borehole), criteria.ShowZones.Operator);
					return conditional;
				} else if (!Equals(criteria.ShowZones.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.ShowZones.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"MxRotlist"), borehole), criteria.ShowZones.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam"));
					if (criteria.ShowZones.SetConstraintValues != null){
						int[] values = new int[criteria.ShowZones.SetConstraintValues.Count];
						List<bool> items = (List<bool>)criteria.ShowZones.SetConstraintValues;
						for (int i = 0; i < criteria.ShowZones.SetConstraintValues.Count; ++i) {
							values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.ShowZones.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			protected IConditional GetSidetracks(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition boreholeEntity = this.Model.GetEntity(@"Bh2le");
				ISimpleTableReference boreholeTable = this.GetSimpleTableReference(@"BorsHl", boreholeEntity);
				IModel metaModel = this.Model;
				return null;
			}

			/// <summary>
			/// Reference filter on "trajectoryId", the same attribute PrimeRelationship uses for
			/// the forward trajectory relationship. Values are integer ids read from
			/// WellTrajectorySeabedImpl root parts. The six handled operators match GetParent, and
			/// any other operator returns null.
			/// </summary>
			protected IConditional GetTrajectory(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition boreholeEntity = this.Model.GetEntity(@"Bh2le");
				ISimpleTableReference boreholeTable = this.GetSimpleTableReference(@"BorsHl", boreholeEntity);
				IModel metaModel = this.Model;
				if (Equals(criteria.Trajectory.Operator, PredicateOperator.IS_NULL)) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"trajectoryId"), boreholeTable), PredicateOperator.IS_NULL);
				} else if (Equals(criteria.Trajectory.Operator, PredicateOperator.IS_NOT_NULL)) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"trajectoryId"), boreholeTable), PredicateOperator.IS_NOT_NULL);
				} else if (Equals(criteria.Trajectory.Operator, PredicateOperator.EQUAL_TO)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"trajectoryId"), boreholeTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellTrajectorySeabedImpl>(criteria.Trajectory.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					return result;
				} else if (Equals(criteria.Trajectory.Operator, PredicateOperator.NOT_EQUAL_TO)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"trajectoryId"), boreholeTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellTrajectorySeabedImpl>(criteria.Trajectory.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					return result;
				} else if (Equals(criteria.Trajectory.Operator, PredicateOperator.IN)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"trajectoryId"), boreholeTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					if (criteria.Trajectory.SetConstraintValues != null){
						int[] ids = new int[criteria.Trajectory.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Trajectory.SetConstraintValues.Count; i++) {
							// Set entries must be WellTrajectory facades, because the cast to
							// IList<WellTrajectory> throws for other element types. Each entry is
							// reduced to its impl's "id" before binding.
							ids[i] = ToImpl<WellTrajectorySeabedImpl>(((IList<WellTrajectory>)criteria.Trajectory.SetConstraintValues)[i]).GetRootPart().GetInt(@"id");
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellTrajectorySeabedImpl>(criteria.Trajectory.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					}

					return result;
				} else if (Equals(criteria.Trajectory.Operator, PredicateOperator.NOT_IN)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"trajectoryId"), boreholeTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					if (criteria.Trajectory.SetConstraintValues != null){
						int[] ids = new int[criteria.Trajectory.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Trajectory.SetConstraintValues.Count; i++) {
							ids[i] = ToImpl<WellTrajectorySeabedImpl>(((IList<WellTrajectory>)criteria.Trajectory.SetConstraintValues)[i]).GetRootPart().GetInt(@"id");
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellTrajectorySeabedImpl>(criteria.Trajectory.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					}

					return result;
				}

				return null;
			}

			/// <summary>
			/// Double criterion on attribute "40", with set values taken as a double[] and
			/// singletons bound as they are.
			/// </summary>
			protected IConditional GetUCoeff(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.UCoeff.Operator, PredicateOperator.IS_NULL) || Equals(criteria.UCoeff.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"40"), borehole), criteria.UCoeff.Operator);
					return conditional;
				} else if (!Equals(criteria.UCoeff.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.UCoeff.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"40"), borehole), criteria.UCoeff.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"0depTbn"));
					if (criteria.UCoeff.SetConstraintValues != null){
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.UCoeff.SetConstraintValues)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UCoeff.SingletonConstraintValue)));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Bool criterion on attribute "SALnity", converted through
			/// NamedItemSeabedImpl.ConvertToInt32Internal like the other bool criteria.
			/// </summary>
			protected IConditional GetUseWellHeadAmbientTemperature(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional conditional = null;
				ISimpleTableReference borehole = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
				if (Equals(criteria.UseWellHeadAmbientTemperature.Operator, PredicateOperator.IS_NULL) || Equals(criteria.UseWellHeadAmbientTemperature.Operator, PredicateOperator.IS_NOT_NULL)) {
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"SALnity"), borehole), criteria.UseWellHeadAmbientTemperature.Operator);
					return conditional;
				} else if (!Equals(criteria.UseWellHeadAmbientTemperature.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.UseWellHeadAmbientTemperature.Operator, PredicateOperator.NOT_BETWEEN)) {
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(borehole.QueryEntity.GetAttribute(@"SALnity"), borehole), criteria.UseWellHeadAmbientTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam"));
					if (criteria.UseWellHeadAmbientTemperature.SetConstraintValues != null){
						int[] values = new int[criteria.UseWellHeadAmbientTemperature.SetConstraintValues.Count];
						List<bool> items = (List<bool>)criteria.UseWellHeadAmbientTemperature.SetConstraintValues;
						for (int i = 0; i < criteria.UseWellHeadAmbientTemperature.SetConstraintValues.Count; ++i) {
							values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(items[i]);

						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseWellHeadAmbientTemperature.SingletonConstraintValue))));
					}

					return conditional;
				}

				return conditional;
			}

			/// <summary>
			/// Reference filter on attribute "bgeaifice_b_BoreholkeBga0urvid", comparing it with
			/// ids from WellHeadSeabedImpl root parts. It follows the same six-operator structure
			/// as GetParent and GetTrajectory, and any other operator returns null.
			/// </summary>
			protected IConditional GetWellHead(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition boreholeEntity = this.Model.GetEntity(@"Bh2le");
				ISimpleTableReference boreholeTable = this.GetSimpleTableReference(@"BorsHl", boreholeEntity);
				IModel metaModel = this.Model;
				if (Equals(criteria.WellHead.Operator, PredicateOperator.IS_NULL)) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"bgeaifice_b_BoreholkeBga0urvid"), boreholeTable), PredicateOperator.IS_NULL);
				} else if (Equals(criteria.WellHead.Operator, PredicateOperator.IS_NOT_NULL)) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"bgeaifice_b_BoreholkeBga0urvid"), boreholeTable), PredicateOperator.IS_NOT_NULL);
				} else if (Equals(criteria.WellHead.Operator, PredicateOperator.EQUAL_TO)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"bgeaifice_b_BoreholkeBga0urvid"), boreholeTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellHeadSeabedImpl>(criteria.WellHead.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					return result;
				} else if (Equals(criteria.WellHead.Operator, PredicateOperator.NOT_EQUAL_TO)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"bgeaifice_b_BoreholkeBga0urvid"), boreholeTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellHeadSeabedImpl>(criteria.WellHead.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					return result;
				} else if (Equals(criteria.WellHead.Operator, PredicateOperator.IN)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"bgeaifice_b_BoreholkeBga0urvid"), boreholeTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					if (criteria.WellHead.SetConstraintValues != null){
						int[] ids = new int[criteria.WellHead.SetConstraintValues.Count];
						for (int i = 0; i < criteria.WellHead.SetConstraintValues.Count; i++) {
							// Each WellHead facade in the set is converted to its impl and reduced
							// to the integer "id" from its root part. The resulting ids are bound
							// as one array.
							ids[i] = ToImpl<WellHeadSeabedImpl>(((IList<WellHead>)criteria.WellHead.SetConstraintValues)[i]).GetRootPart().GetInt(@"id");
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellHeadSeabedImpl>(criteria.WellHead.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					}

					return result;
				} else if (Equals(criteria.WellHead.Operator, PredicateOperator.NOT_IN)) {
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"bgeaifice_b_BoreholkeBga0urvid"), boreholeTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"ptParam", 0));
					if (criteria.WellHead.SetConstraintValues != null){
						int[] ids = new int[criteria.WellHead.SetConstraintValues.Count];
						for (int i = 0; i < criteria.WellHead.SetConstraintValues.Count; i++) {
							ids[i] = ToImpl<WellHeadSeabedImpl>(((IList<WellHead>)criteria.WellHead.SetConstraintValues)[i]).GetRootPart().GetInt(@"id");
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
					}
 else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellHeadSeabedImpl>(criteria.WellHead.SingletonConstraintValue).GetRootPart().GetInt(@"id"))));
					}

					return result;
				}

				return null;
			}

			protected IConditional GetWellStrings(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition boreholeEntity = this.Model.GetEntity(@"Bh2le");
				ISimpleTableReference boreholeTable = this.GetSimpleTableReference(@"BorsHl", boreholeEntity);
				IModel metaModel = this.Model;
				return null;
			}

			protected IConditional GetZoneLinks(BoreholeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition boreholeEntity = this.Model.GetEntity(@"Bh2le");
				ISimpleTableReference boreholeTable = this.GetSimpleTableReference(@"BorsHl", boreholeEntity);
				IModel metaModel = this.Model;
				return null;
			}

			/// <summary>
			/// The key is a single operand: attribute "id" on the "BorsHl" table reference. Result
			/// rows are identified by that one column.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes() {
				IEntityDefinition boreholeEntity = this.Model.GetEntity(@"Bh2le");
				return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(boreholeEntity.GetAttribute(@"id"), this.GetSimpleTableReference(@"BorsHl", boreholeEntity))};
			}

			/// <summary>
			/// Applies the criteria in a fixed order: the scalar attributes first, then WellHead,
			/// Parent and Trajectory, then the collection criteria, and finally the inherited ones
			/// through the base. Because parameter indices come from parameterBindings.Count,
			/// changing this order changes which index each criterion gets. Returning false means a
			/// reference criterion could not be expressed, and the base step is then skipped.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				BoreholeAccessor.QueryCriteria criteria = (BoreholeAccessor.QueryCriteria)xcriteria;
				// This starting value is replaced by the base call's result at the end. No return
				// path below reports it unchanged.
				bool haveAllBasicableUnsupportedFeatures = true;
				if (criteria.IsSidetrack != null) {
					if (criteria.IsSidetrack.Operator != null) {
						// Condition building runs only when an operator is present. A criterion
						// with a null Operator can still contribute ordering through the next
						// step.
						this.AddIfNonNull(conditions, this.GetIsSidetrack(criteria,parameterBindings));
					}

					ISimpleTableReference isSidetrackTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					// Ordering is requested for every present scalar criterion, whether or not it
					// filtered anything. The ordering rank comes from the criterion itself.
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(isSidetrackTable.QueryEntity.GetAttribute(@"WhtstockLqt"),isSidetrackTable), criteria.IsSidetrack.Ordering,criteria.IsSidetrack.OrderRank);
				}

				if (criteria.IsSimple != null) {
					if (criteria.IsSimple.Operator != null) {
						this.AddIfNonNull(conditions, this.GetIsSimple(criteria,parameterBindings));
					}

					ISimpleTableReference isSimpleTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(isSimpleTable.QueryEntity.GetAttribute(@"U2Fety"),isSimpleTable), criteria.IsSimple.Ordering,criteria.IsSimple.OrderRank);
				}

				if (criteria.EnterODValue != null) {
					if (criteria.EnterODValue.Operator != null) {
						this.AddIfNonNull(conditions, this.GetEnterODValue(criteria,parameterBindings));
					}

					ISimpleTableReference enterODValueTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(enterODValueTable.QueryEntity.GetAttribute(@"3Freque86y"),enterODValueTable), criteria.EnterODValue.Ordering,criteria.EnterODValue.OrderRank);
				}

				if (criteria.EnterMDValue != null) {
					if (criteria.EnterMDValue.Operator != null) {
						this.AddIfNonNull(conditions, this.GetEnterMDValue(criteria,parameterBindings));
					}

					ISimpleTableReference enterMDValueTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(enterMDValueTable.QueryEntity.GetAttribute(@"incr3l3"),enterMDValueTable), criteria.EnterMDValue.Ordering,criteria.EnterMDValue.OrderRank);
				}

				if (criteria.HeatTransferMethod != null) {
					if (criteria.HeatTransferMethod.Operator != null) {
						this.AddIfNonNull(conditions, this.GetHeatTransferMethod(criteria,parameterBindings));
					}

					// The enum-typed HeatTransferMethod supports filtering only. Any ordering
					// other than None throws, and the condition appended just above stays in the
					// conditions list.
					if (criteria.HeatTransferMethod.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}

				}

				if (criteria.HeatTransferCoefficientStatus != null) {
					if (criteria.HeatTransferCoefficientStatus.Operator != null) {
						this.AddIfNonNull(conditions, this.GetHeatTransferCoefficientStatus(criteria,parameterBindings));
					}

					// Same rule for HeatTransferCoefficientStatus: filtering is built first, and
					// asking for ordering then throws NotImplementedException.
					if (criteria.HeatTransferCoefficientStatus.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}

				}

				if (criteria.UCoeff != null) {
					if (criteria.UCoeff.Operator != null) {
						this.AddIfNonNull(conditions, this.GetUCoeff(criteria,parameterBindings));
					}

					ISimpleTableReference uCoeffTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(uCoeffTable.QueryEntity.GetAttribute(@"40"),uCoeffTable), criteria.UCoeff.Ordering,criteria.UCoeff.OrderRank);
				}

				if (criteria.UseWellHeadAmbientTemperature != null) {
					if (criteria.UseWellHeadAmbientTemperature.Operator != null) {
						this.AddIfNonNull(conditions, this.GetUseWellHeadAmbientTemperature(criteria,parameterBindings));
					}

					ISimpleTableReference useWellHeadAmbientTemperatureTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(useWellHeadAmbientTemperatureTable.QueryEntity.GetAttribute(@"SALnity"),useWellHeadAmbientTemperatureTable), criteria.UseWellHeadAmbientTemperature.Ordering,criteria.UseWellHeadAmbientTemperature.OrderRank);
				}

				if (criteria.ShowZones != null) {
					if (criteria.ShowZones.Operator != null) {
						this.AddIfNonNull(conditions, this.GetShowZones(criteria,parameterBindings));
					}

					ISimpleTableReference showZonesTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(showZonesTable.QueryEntity.GetAttribute(@"MxRotlist"),showZonesTable), criteria.ShowZones.Ordering,criteria.ShowZones.OrderRank);
				}

				if (criteria.IsGeoSurveyDepthTVD != null) {
					if (criteria.IsGeoSurveyDepthTVD.Operator != null) {
						this.AddIfNonNull(conditions, this.GetIsGeoSurveyDepthTVD(criteria,parameterBindings));
					}

					ISimpleTableReference isGeoSurveyDepthTVDTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(isGeoSurveyDepthTVDTable.QueryEntity.GetAttribute(@"TagionSverity"),isGeoSurveyDepthTVDTable), criteria.IsGeoSurveyDepthTVD.Ordering,criteria.IsGeoSurveyDepthTVD.OrderRank);
				}

				if (criteria.ProductionInjectionTime != null) {
					if (criteria.ProductionInjectionTime.Operator != null) {
						this.AddIfNonNull(conditions, this.GetProductionInjectionTime(criteria,parameterBindings));
					}

					ISimpleTableReference productionInjectionTimeTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(productionInjectionTimeTable.QueryEntity.GetAttribute(@"ratiorLus"),productionInjectionTimeTable), criteria.ProductionInjectionTime.Ordering,criteria.ProductionInjectionTime.OrderRank);
				}

				if (criteria.ProductionFluidMeasuredTemperature != null) {
					if (criteria.ProductionFluidMeasuredTemperature.Operator != null) {
						this.AddIfNonNull(conditions, this.GetProductionFluidMeasuredTemperature(criteria,parameterBindings));
					}

					ISimpleTableReference productionFluidMeasuredTemperatureTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(productionFluidMeasuredTemperatureTable.QueryEntity.GetAttribute(@"14505"),productionFluidMeasuredTemperatureTable), criteria.ProductionFluidMeasuredTemperature.Ordering,criteria.ProductionFluidMeasuredTemperature.OrderRank);
				}

				if (criteria.ShortTubingProductionFluidMeasuredTemperature != null) {
					if (criteria.ShortTubingProductionFluidMeasuredTemperature.Operator != null) {
						this.AddIfNonNull(conditions, this.GetShortTubingProductionFluidMeasuredTemperature(criteria,parameterBindings));
					}

					ISimpleTableReference shortTubingTemperatureTable = this.GetSimpleTableReference(@"BorsHl", this.Model.GetEntity(@"Bh2le"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(shortTubingTemperatureTable.QueryEntity.GetAttribute(@"5243"),shortTubingTemperatureTable), criteria.ShortTubingProductionFluidMeasuredTemperature.Ordering,criteria.ShortTubingProductionFluidMeasuredTemperature.OrderRank);
				}

				if (criteria.WellHead != null) {
					// Unlike the scalar criteria, Operator is not checked first. A WellHead
					// criterion with a null or unhandled operator, such as BETWEEN, makes
					// GetWellHead return null, and the method returns false here. Conditions and
					// bindings appended by earlier criteria are left in place.
					IConditional wellHeadCondition = this.GetWellHead(criteria,parameterBindings);
					if (wellHeadCondition != null) {
						this.AddIfNonNull(conditions, wellHeadCondition);
					} else {
						return false;
					}

					// The ordering check runs only after a condition was added. A WellHead
					// criterion with ordering set throws only when its operator was one of the six
					// handled ones.
					if (criteria.WellHead.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException ();
					}

				}

				if (criteria.Parent != null) {
					// Same rule as WellHead: a present Parent criterion whose operator GetParent
					// does not handle ends the whole translation with false.
					IConditional parentCondition = this.GetParent(criteria,parameterBindings);
					if (parentCondition != null) {
						this.AddIfNonNull(conditions, parentCondition);
					} else {
						return false;
					}

					if (criteria.Parent.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException ();
					}

				}

				if (criteria.Trajectory != null) {
					// Same rule again for Trajectory. This is the last point at which the method
					// can return false before the base call.
					IConditional trajectoryCondition = this.GetTrajectory(criteria,parameterBindings);
					if (trajectoryCondition != null) {
						this.AddIfNonNull(conditions, trajectoryCondition);
					} else {
						return false;
					}

					if (criteria.Trajectory.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException ();
					}

				}

				// For the collection criteria, a non-null Operator leads to a builder call, and a
				// null result from that builder adds nothing. Requesting any ordering on these
				// criteria throws NotImplementedException.
				if (criteria.Sidetracks != null) {
					if (criteria.Sidetracks.Operator != null) {
						this.AddIfNonNull(conditions, this.GetSidetracks(criteria,parameterBindings));
					}

					if (criteria.Sidetracks.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException ();
					}

				}

				if (criteria.GeoSurveys != null) {
					if (criteria.GeoSurveys.Operator != null) {
						this.AddIfNonNull(conditions, this.GetGeoSurveys(criteria,parameterBindings));
					}

					if (criteria.GeoSurveys.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException ();
					}

				}

				if (criteria.WellStrings != null) {
					if (criteria.WellStrings.Operator != null) {
						this.AddIfNonNull(conditions, this.GetWellStrings(criteria,parameterBindings));
					}

					if (criteria.WellStrings.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException ();
					}

				}

				if (criteria.ZoneLinks != null) {
					if (criteria.ZoneLinks.Operator != null) {
						this.AddIfNonNull(conditions, this.GetZoneLinks(criteria,parameterBindings));
					}

					if (criteria.ZoneLinks.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException ();
					}

				}

				// The base processes the inherited criteria after this class's own. Its bindings
				// therefore take indices after every one appended above, and its result becomes
				// this method's return value.
				haveAllBasicableUnsupportedFeatures = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// The "BorsHl" entry in TableReferences is assigned a fresh simple table reference
				// for "Bh2le" after the base call. Whatever the base may have stored under that
				// alias is replaced before the query is built.
				this.TableReferences [@"BorsHl"] = StarfishQueryFactory.CreateSimpleTableReference (this.Model.GetEntity (@"Bh2le"), @"BorsHl");
				IEntityDefinition boreholeEntity = this.Model.GetEntity (@"Bh2le");
				ISimpleTableReference boreholeTable = this.GetSimpleTableReference (@"BorsHl", boreholeEntity);
				return haveAllBasicableUnsupportedFeatures;
			}
			/// <summary>
			/// Shared by every QueryProcessor instance and returned as is by
			/// GetConcreteSubtypeNames.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[]{@"Bh2le"};
		}
	} // end class BoreholeSeabedImplAccessor
} // end namespace Velroren.Production.Engineering.Model.StandardDomain
