/*
 * Maps the PipeHeatTransfer entity onto the Seabed data store: it creates and deletes
 * implementation objects, maps domain property names to stored attribute names, and loads the
 * coating heat transfer relationship in bulk. The nested QueryProcessor turns a
 * PipeHeatTransferAccessor.QueryCriteria into predicates, ordering terms and positional parameter
 * bindings against table reference T1 of the PipeHeatTransfer entity. It also hands any criteria
 * it does not handle to the base processor. Instances come from the static Create factory, whose
 * constructor subscribes to ImplRemoving so the facade layer can veto a removal. New impls are
 * built either from init value pairs or from a stored root part, and only the root-part path
 * registers the impl and creates its facade here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>PipeHeatTransferSeabedImplAccessor</b> is the implementation accessor for IImplPipeHeatTransfer mapped to the Seabed data store.
	/// </summary>
	[Description("<b>PipeHeatTransferSeabedImplAccessor</b> is the implementation accessor for IImplPipeHeatTransfer mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class PipeHeatTransferSeabedImplAccessor : ImplAccessor<IImplPipeHeatTransfer>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Private, so instances are built only through Create. After the base constructor stores
		/// the data source, host and association service, the constructor hooks ImplRemoving so
		/// that every removal of an impl from this accessor is first offered to the matching facade
		/// accessor.
		/// </summary>
		private PipeHeatTransferSeabedImplAccessor (OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
		{
			// The handler runs before an impl is removed and may cancel the removal through
			// e.SetCancelled. It resolves the facade and its accessor from the same impl cast to
			// IDomainObjectImpl, so e.Impl must implement that interface or the cast throws.
			ImplRemoving += (sender, e) =>
				{
							var facade = Host.Admin.ToFacade<PipeHeatTransfer>((IDomainObjectImpl)e.Impl);
							// The facade accessor is cast to the PipeHeatTransfer accessor type so
							// that OnFacadeDeleting can be called. Any other accessor type
							// returned here makes the cast throw inside the event handler.
							var accessor = (Accessor<PipeHeatTransfer, IImplPipeHeatTransfer>)Host.Admin.GetFacadeAccessor((IDomainObjectImpl)e.Impl);
							// Removal is vetoed only when a facade exists and its accessor refuses
							// the deletion. If ToFacade yields null, the check short-circuits,
							// OnFacadeDeleting is never called and the removal goes ahead.
							if (facade != null && !accessor.OnFacadeDeleting(facade))
							{
								e.SetCancelled();
							}
				};
		}
        #region Static Attributes

        /// <summary>
        /// Shared, immutable model type name that DataModelType reports for every instance. It ties
        /// this accessor to the PipeHeatTransfer entity in the data model.
        /// </summary>
        private static readonly StringDataModelType BackingTypeConstant = new StringDataModelType("PipeHeatTransfer");

        #endregion

        #region AbstractCommonDomainObjectAccessor<IImplPipeHeatTransfer> Implementation

        /// <summary>
        /// Returns the same static StringDataModelType instance on every call, so callers comparing
        /// model types by reference see one object.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return BackingTypeConstant; }
        }

        /// <summary>
        /// Internal pass-through that lets other classes in the assembly run the protected
        /// OnImplRemoving check for an impl. It returns that method's result unchanged.
        /// </summary>
        internal bool OnImplRemovingExternal(IImplPipeHeatTransfer impl)
        {
            return OnImplRemoving(impl);
        }

        #endregion

		/// <summary>
		/// The only way to construct this accessor from outside the class. It forwards all three
		/// arguments to the private constructor, which also wires the ImplRemoving veto handler, so
		/// every instance gets that handler.
		/// </summary>
		internal static PipeHeatTransferSeabedImplAccessor Create (OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new PipeHeatTransferSeabedImplAccessor (dataSource, host, associationService);
		}

        #region IAbstractEntityImplAccessor<IImplModelItem> Implementation

		/// <summary>
		/// Explicit interface implementation that lets callers holding IImplModelItem accessors
		/// fetch by DurableId. It delegates to the typed GetImpl, and the IImplPipeHeatTransfer
		/// result is returned through the wider interface type.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId objectId)
        {
			return GetImpl (objectId);
        }

		/// <summary>
		/// Translates a domain property name into the stored attribute it reads from. For each
		/// property handled here partName is set to null and exactly one attribute name is returned
		/// with true. Any name not matched falls through to the base class, which decides both the
		/// outputs and the return value.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
			// Reference-valued properties map to their foreign-key column rather than to an
			// attribute of the same name. For example, the Composition property resolves to the
			// single attribute CompositionRefId.
			if (SdWord.Composition == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.CompositionRefId };
				return true;
			}
			if (SdWord.IncludeInsideFilmCoeff == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.IncludeInsideFilmCoeff };
				return true;
			}
			if (SdWord.IsUCalculated == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.IsUCalculated };
				return true;
			}
			// Here the property name already is the RefId column, so it maps to itself, unlike
			// Composition or PvtSource whose RefId column differs from the property name.
			if (SdWord.GeothermalSurveyRefId == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.GeothermalSurveyRefId };
				return true;
			}
			if (SdWord.Profile == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.Profile };
				return true;
			}
			// The three PVT source properties each map to their own RefId attribute: PvtSource to
			// PvtSourceRefId, PvtSourceAir to PvtSourceAirRefId and PvtSourceWater to
			// PvtSourceWaterRefId.
			if (SdWord.PvtSource == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.PvtSourceRefId };
				return true;
			}
			if (SdWord.PvtSourceAir == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.PvtSourceAirRefId };
				return true;
			}
			if (SdWord.PvtSourceWater == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.PvtSourceWaterRefId };
				return true;
			}
			if (SdWord.GroundConductivity == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.GroundConductivity };
				return true;
			}
			if (SdWord.PipeBurialDepth == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.PipeBurialDepth };
				return true;
			}
			if (SdWord.PipeConductivity == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.PipeConductivity };
				return true;
			}
			if (SdWord.SurroundingFluidVelocity == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.SurroundingFluidVelocity };
				return true;
			}
			if (SdWord.UCoeffUser == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.UCoeffUser };
				return true;
			}
			if (SdWord.UCoeffUserAir == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.UCoeffUserAir };
				return true;
			}
			if (SdWord.UCoeffUserWater == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.UCoeffUserWater };
				return true;
			}
			if (SdWord.UseThermalSurvey == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.UseThermalSurvey };
				return true;
			}
			if (SdWord.UType == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.UType };
				return true;
			}
			if (SdWord.UTypeAir == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.UTypeAir };
				return true;
			}
			if (SdWord.UTypeWater == propertyName)
			{
				partName = null;
				attributeNames = new[] { SdWord.UTypeWater };
				return true;
			}
			// Comparisons above are exact string equality in a fixed order. A property matching
			// none of them, including any differently cased spelling, is resolved by the base
			// implementation.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// PipeHeatTransfer keeps its data in a single root part, so this override adds no joins,
		/// conditions or parameters for parts. It returns an empty array of extra attribute names.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters (string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
            var rootTable = metaModel.GetEntity(SdWord.PipeHeatTransfer);
            var baseTableRef = getSimpleTableReference(TableRef.T1, rootTable);

			// Only the root part, named by a null or empty partName, is expected. The assertion
			// fires only in debug builds, and release builds return the empty array for any part
			// name.
			global::System.Diagnostics.Debug.Assert(string.IsNullOrEmpty(partName));
			return new string[0];
		}

        /// <summary>
        /// Explicit interface implementation that delegates the existence check for a DurableId to
        /// the typed HasImpl and returns its result unchanged.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId objectId)
        {
			return HasImpl (objectId);
        }

		#endregion

		#region Overrides of ImplAccessor

		/// <summary>
		/// Builds a new impl from alternating init values, sharing this accessor's Cache and
		/// DataSource. Unlike the root-part overload below, it neither registers the impl in
		/// ImplCache nor creates a facade here.
		/// </summary>
		protected override IImplPipeHeatTransfer MakeNewImpl(object[] initValuePairs)
        {
	        return new PipeHeatTransferSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

		/// <summary>
		/// Wraps an already loaded root data object in a new impl. The root part is cast to
		/// DataObject, so any other IDictionaryObjectEx implementation makes the cast throw.
		/// </summary>
		protected override IImplPipeHeatTransfer MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			var impl = new PipeHeatTransferSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			// The impl is registered in ImplCache before the facade is requested, so it can be
			// found through the cache while the facade is being created.
			ImplCache.Register(impl);
			// The facade returned by ToFacade is discarded. The call is made for its effect of
			// creating or binding the PipeHeatTransfer facade for this impl before the impl is
			// handed back.
			Host.Admin.ToFacade<PipeHeatTransfer>(impl);
			return impl;
		}

        /// <summary>
        /// Explicit interface version used by generic model-item code. It routes to the root-part
        /// overload, so impls built through the interface are also cached and given a facade.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx objData)
        {
            return MakeNewImpl(objData);
        }

		/// <summary>
		/// Supplies the nested QueryProcessor, built on the given meta model, which handles the
		/// PipeHeatTransfer-specific criteria.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor (IModel metaModel)
		{
			return new QueryProcessor (metaModel);
		}

        #endregion

		#region Overrides of ImplAccessor<IImplPipeHeatTransfer>

		/// <summary>
		/// Deletion runs in three short-circuited steps: the impl must report IsGood, then its own
		/// Delete must succeed, and only then is the base DeleteImpl called. If IsGood is false,
		/// nothing is deleted and false is returned. If Delete returns false, the base step never
		/// runs.
		/// </summary>
		public override bool DeleteImpl(IImplPipeHeatTransfer impl)
		{
			// The cast to PipeHeatTransferSeabedImpl assumes every impl passed here was made by
			// this accessor, as both MakeNewImpl overloads do. An impl of another class makes the
			// cast throw once IsGood is true.
			return impl.IsGood && ((PipeHeatTransferSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// Loads a named relationship for a batch of objects at once instead of one query per
		/// object. Only CoatingHeatTransfers is handled here, and every other relationship name
		/// goes to the base class.
		/// </summary>
		public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplPipeHeatTransfer> objects, string relationshipName, string[] propertyNames)
		{
			if (relationshipName == SdWord.CoatingHeatTransfers)
			{
				// Coating heat transfers point back to their pipe through the
				// PipeHeatTransferRefId column. The first lambda reads that back-reference from
				// each loaded coating, and the second passes the matching coatings to the owning
				// pipe impl through UpdateCoatingPropertiesCache.
				return PrimeSimpleInverseRelationship<IImplCoatingHeatTransfer>(objects, SdWord.CoatingHeatTransfer, SdWord.PipeHeatTransferRefId, propertyNames,
					x => x.PipeHeatTransfer,
					(x, y) => ((PipeHeatTransferSeabedImpl)x).UpdateCoatingPropertiesCache(y));
			}
			// Relationship names not handled above, including those that differ only in case, are
			// primed by the base implementation.
			return base.PrimeRelationship(objects, relationshipName, propertyNames);
		}

		#endregion

        /// <summary>
        /// Builds queries for PipeHeatTransfer criteria on top of the model-item processor, which
        /// handles the inherited criteria. Every Get method here follows the same contract: it
        /// reads one criterion, returns a predicate on table reference T1 of the PipeHeatTransfer
        /// entity, and appends to parameterBindings the values the predicate's parameter
        /// placeholder refers to.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Only PipeHeatTransfer is listed as a concrete subtype, so queries through this
            /// processor target that one entity type.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames =
                new string[] {
                                 SdWord.PipeHeatTransfer
                            };

            public QueryProcessor (IModel metaModel)
                : base (metaModel)
            {
            }

            /// <summary>
            /// Root entity for every query this processor builds. It matches the entity name that
            /// the Get methods look up with Model.GetEntity.
            /// </summary>
            protected override String RootEntityTypeName
            {
                get
                {
                return SdWord.PipeHeatTransfer;
            }
            }

            protected IConditional GetCoatingProperties (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var rootTable = Model.GetEntity(SdWord.PipeHeatTransfer);
                var rootTableRef = GetSimpleTableReference(TableRef.T1, rootTable);
                var theModel = Model;
                return null;

            }

            /// <summary>
            /// Returns the shared static array itself rather than a copy, so a caller that writes
            /// into it changes the result for all later calls.
            /// </summary>
            protected override String[] GetConcreteSubtypeNames ()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the ground conductivity filter as a double column. IS_NULL and IS_NOT_NULL
            /// become a unary predicate with no binding. BETWEEN and NOT_BETWEEN build nothing and
            /// return null, so the caller adds no condition and no parameter. Any other operator
            /// becomes a binary predicate with one parameter placeholder.
            /// </summary>
            protected IConditional GetGroundConductivity (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional resultPredicate = null;
                var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
                // Null tests need no value, so parameterBindings is left untouched on this path
                // and the next placeholder keeps the current index.
                if (criteria.GroundConductivity.Operator == PredicateOperator.IS_NULL || criteria.GroundConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultPredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.GroundConductivity), rootTableRef), criteria.GroundConductivity.Operator);
                    return resultPredicate;
                }
                else if (criteria.GroundConductivity.Operator != PredicateOperator.BETWEEN && criteria.GroundConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                {
					// The placeholder's index is the current binding count, taken before the value
					// is appended below. For example, with two bindings already present the
					// operand refers to index 2, and the value added next lands at index 2.
					// Appending first would shift the reference by one.
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.GroundConductivity), rootTableRef),
                        criteria.GroundConductivity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TableRef.T1));
                    // A set-valued criterion, as used by IN-style operators, binds one array
                    // value. SetConstraintValues is cast straight to Double[], so it must actually
                    // be a double array, or the cast throws.
                    if (criteria.GroundConductivity.SetConstraintValues != null)
                    {

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((Double[])criteria.GroundConductivity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.GroundConductivity.SingletonConstraintValue)));
                    }
                    return resultPredicate;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, and resultPredicate is still null at
                // this point.
                return resultPredicate;
			}

			/// <summary>
			/// Boolean criterion stored as an integer column. The placeholder is typed INTEGER and
			/// every bound value is converted through
			/// PipeHeatTransferSeabedImpl.ConvertToInt32Internal, so query values use the same
			/// encoding as the stored data.
			/// </summary>
			protected IConditional GetIncludeInsideFilmCoeff (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.IncludeInsideFilmCoeff.Operator == PredicateOperator.IS_NULL || criteria.IncludeInsideFilmCoeff.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.IncludeInsideFilmCoeff), rootTableRef), criteria.IncludeInsideFilmCoeff.Operator);
					return resultPredicate;
				}
				else if (criteria.IncludeInsideFilmCoeff.Operator != PredicateOperator.BETWEEN && criteria.IncludeInsideFilmCoeff.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.IncludeInsideFilmCoeff), rootTableRef),
						criteria.IncludeInsideFilmCoeff.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, TableRef.T1));
                    if (criteria.IncludeInsideFilmCoeff.SetConstraintValues != null)
                    {
                        // The set is rebuilt as an Int32 array of the same length, one converted
                        // value per element, in the original order.
                        var asInt32 = new Int32[criteria.IncludeInsideFilmCoeff.SetConstraintValues.Count];
                        // Unlike the double filters, which cast to Double[], the boolean set is
                        // cast to List<Boolean>. Any other collection type holding the values
                        // makes the cast throw.
                        var typedList = (List<Boolean>)criteria.IncludeInsideFilmCoeff.SetConstraintValues;
                        for (var i = 0; i < criteria.IncludeInsideFilmCoeff.SetConstraintValues.Count; i++)
                        {
                            asInt32[i] = PipeHeatTransferSeabedImpl.ConvertToInt32Internal(typedList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(asInt32)));
                    }
                    else
                    {
                        // Singleton path: the one boolean value is converted to its integer form
                        // and bound as a scalar rather than an array.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(PipeHeatTransferSeabedImpl.ConvertToInt32Internal(criteria.IncludeInsideFilmCoeff.SingletonConstraintValue))));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Same shape as the inside-film-coefficient filter: null tests bind nothing, BETWEEN
			/// and NOT_BETWEEN return null, and other operators bind the boolean, or each element
			/// of a List&lt;Boolean&gt; set, converted to Int32.
			/// </summary>
			protected IConditional GetIsUCalculated (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.IsUCalculated.Operator == PredicateOperator.IS_NULL || criteria.IsUCalculated.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.IsUCalculated), rootTableRef), criteria.IsUCalculated.Operator);
					return resultPredicate;
				}
				else if (criteria.IsUCalculated.Operator != PredicateOperator.BETWEEN && criteria.IsUCalculated.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.IsUCalculated), rootTableRef),
						criteria.IsUCalculated.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, TableRef.T1));
                    // A non-null set takes precedence over the singleton value, so when both are
                    // supplied the singleton is ignored.
                    if (criteria.IsUCalculated.SetConstraintValues != null)
                    {
                        var asInt32 = new Int32[criteria.IsUCalculated.SetConstraintValues.Count];
                        var typedList = (List<Boolean>)criteria.IsUCalculated.SetConstraintValues;
                        for (var i = 0; i < criteria.IsUCalculated.SetConstraintValues.Count; i++)
                        {
                            asInt32[i] = PipeHeatTransferSeabedImpl.ConvertToInt32Internal(typedList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(asInt32)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(PipeHeatTransferSeabedImpl.ConvertToInt32Internal(criteria.IsUCalculated.SingletonConstraintValue))));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Pipe burial depth filter on a double column. Null tests take no parameter, range
			/// operators yield null, and any other operator binds either a Double[] set or the
			/// single double value at index parameterBindings.Count.
			/// </summary>
			protected IConditional GetPipeBurialDepth (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.PipeBurialDepth.Operator == PredicateOperator.IS_NULL || criteria.PipeBurialDepth.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.PipeBurialDepth), rootTableRef), criteria.PipeBurialDepth.Operator);
					return resultPredicate;
				}
				else if (criteria.PipeBurialDepth.Operator != PredicateOperator.BETWEEN && criteria.PipeBurialDepth.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.PipeBurialDepth), rootTableRef),
						criteria.PipeBurialDepth.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TableRef.T1));
                    if (criteria.PipeBurialDepth.SetConstraintValues != null)
                    {

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((Double[])criteria.PipeBurialDepth.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.PipeBurialDepth.SingletonConstraintValue)));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Pipe conductivity filter, handled like the other double attributes: one placeholder
			/// typed DOUBLE, and either the array or the scalar value bound right after the
			/// predicate is created.
			/// </summary>
			protected IConditional GetPipeConductivity (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.PipeConductivity.Operator == PredicateOperator.IS_NULL || criteria.PipeConductivity.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.PipeConductivity), rootTableRef), criteria.PipeConductivity.Operator);
					return resultPredicate;
				}
				else if (criteria.PipeConductivity.Operator != PredicateOperator.BETWEEN && criteria.PipeConductivity.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.PipeConductivity), rootTableRef),
						criteria.PipeConductivity.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TableRef.T1));
                    if (criteria.PipeConductivity.SetConstraintValues != null)
                    {

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((Double[])criteria.PipeConductivity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.PipeConductivity.SingletonConstraintValue)));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Surrounding fluid velocity filter on a double column. For example, a singleton
			/// criterion with three bindings already present produces a predicate on placeholder 3
			/// and appends its value as the fourth binding.
			/// </summary>
			protected IConditional GetSurroundingFluidVelocity (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.SurroundingFluidVelocity.Operator == PredicateOperator.IS_NULL || criteria.SurroundingFluidVelocity.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.SurroundingFluidVelocity), rootTableRef), criteria.SurroundingFluidVelocity.Operator);
					return resultPredicate;
				}
				else if (criteria.SurroundingFluidVelocity.Operator != PredicateOperator.BETWEEN && criteria.SurroundingFluidVelocity.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.SurroundingFluidVelocity), rootTableRef),
						criteria.SurroundingFluidVelocity.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TableRef.T1));
                    if (criteria.SurroundingFluidVelocity.SetConstraintValues != null)
                    {

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((Double[])criteria.SurroundingFluidVelocity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.SurroundingFluidVelocity.SingletonConstraintValue)));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Filters by the referenced geothermal survey through the GeothermalSurveyRefId
			/// column. Each survey given in the criterion is turned into its stored integer id via
			/// ToImpl and the impl's root part. Only IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO,
			/// IN and NOT_IN are handled. Any other operator, including a null one, returns null,
			/// which makes MakeQueryFromCriteria return false.
			/// </summary>
			protected IConditional GetSurvey (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				var rootTable = Model.GetEntity(SdWord.PipeHeatTransfer);
				var rootTableRef = GetSimpleTableReference(TableRef.T1, rootTable);
				var theModel = Model;
				// Null tests check the foreign-key column directly. No survey has to be resolved
				// and no parameter is bound.
				if (criteria.Survey.Operator == PredicateOperator.IS_NULL)
				{
					var resultPredicate = StarfishQueryFactory.CreatePredicate (
										StarfishQueryFactory.CreateAttributeOperand (rootTable.GetAttribute (SdWord.GeothermalSurveyRefId), rootTableRef), 
										PredicateOperator.IS_NULL);
					return resultPredicate;
				}
				else if (criteria.Survey.Operator == PredicateOperator.IS_NOT_NULL)
				{
					var resultPredicate = StarfishQueryFactory.CreatePredicate (
										StarfishQueryFactory.CreateAttributeOperand (rootTable.GetAttribute (SdWord.GeothermalSurveyRefId), rootTableRef), 
										PredicateOperator.IS_NOT_NULL);  
					return resultPredicate;
				}
 
				else if (criteria.Survey.Operator == PredicateOperator.EQUAL_TO)
				{
					var resultPredicate = StarfishQueryFactory.CreateBinaryPredicate (
										StarfishQueryFactory.CreateAttributeOperand (rootTable.GetAttribute (SdWord.GeothermalSurveyRefId), rootTableRef),
										PredicateOperator.EQUAL_TO,
										StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, TableRef.T1, 0));
					// The survey object is resolved to its impl, and the integer id is read from
					// the root part's GeothermalSurveyRefId attribute. A survey that ToImpl cannot
					// map to a GeothermalSurveySeabedImpl fails here rather than producing a
					// predicate.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<GeothermalSurveySeabedImpl>(criteria.Survey.SingletonConstraintValue).GetRootPart().GetInt(SdWord.GeothermalSurveyRefId))));   
					return resultPredicate;
				}
				else if (criteria.Survey.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					var resultPredicate = StarfishQueryFactory.CreateBinaryPredicate (
										StarfishQueryFactory.CreateAttributeOperand (rootTable.GetAttribute (SdWord.GeothermalSurveyRefId), rootTableRef),
										PredicateOperator.NOT_EQUAL_TO,
										StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, TableRef.T1, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<GeothermalSurveySeabedImpl>(criteria.Survey.SingletonConstraintValue).GetRootPart().GetInt(SdWord.GeothermalSurveyRefId))));    
					return resultPredicate;
				}
				else if (criteria.Survey.Operator == PredicateOperator.IN)
				{
					// IN binds either an integer array built from the survey set or, if no set is
					// given, the single survey's id. In both cases this is one binding at the
					// placeholder's index.
					var resultPredicate = StarfishQueryFactory.CreateBinaryPredicate (
										StarfishQueryFactory.CreateAttributeOperand (rootTable.GetAttribute (SdWord.GeothermalSurveyRefId), rootTableRef),
										PredicateOperator.IN,
										StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, TableRef.T1, 0));
					if (criteria.Survey.SetConstraintValues != null)
					{
							var set = new int[criteria.Survey.SetConstraintValues.Count];
							for (var i = 0; i < criteria.Survey.SetConstraintValues.Count; i++)
							{
								// Each survey in the set is resolved one by one, keeping the set's
								// order in the bound id array. For example, a set of three surveys
								// yields an int array of length three.
								set[i] = ToImpl<GeothermalSurveySeabedImpl>(criteria.Survey.SetConstraintValues[i]).GetRootPart().GetInt(SdWord.GeothermalSurveyRefId);
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(set)));						
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<GeothermalSurveySeabedImpl>(criteria.Survey.SingletonConstraintValue).GetRootPart().GetInt(SdWord.GeothermalSurveyRefId))));
					}
					return resultPredicate;
				}    

				else if (criteria.Survey.Operator == PredicateOperator.NOT_IN)
				{
					var resultPredicate = StarfishQueryFactory.CreateBinaryPredicate (
										StarfishQueryFactory.CreateAttributeOperand (rootTable.GetAttribute (SdWord.GeothermalSurveyRefId), rootTableRef),
										PredicateOperator.NOT_IN,
										StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, TableRef.T1, 0) );
					if (criteria.Survey.SetConstraintValues != null)
					{
							var set = new int[criteria.Survey.SetConstraintValues.Count];
							for (var i = 0; i < criteria.Survey.SetConstraintValues.Count; i++)
							{
								// NOT_IN resolves each survey in the set to its stored integer id
								// the same way as IN; only the operator differs.
								set[i] = ToImpl<GeothermalSurveySeabedImpl>(criteria.Survey.SetConstraintValues[i]).GetRootPart().GetInt(SdWord.GeothermalSurveyRefId);
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(set)));						
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<GeothermalSurveySeabedImpl>(criteria.Survey.SingletonConstraintValue).GetRootPart().GetInt(SdWord.GeothermalSurveyRefId))));
					}
					return resultPredicate;
				}

				// Operators outside the six handled above produce no predicate, and the caller
				// treats that null as a failed query.
				return null;
			}

			/// <summary>
			/// User U coefficient filter on a double column, following the same rules as the other
			/// double filters: no binding for null tests, null returned for range operators,
			/// otherwise one placeholder and one bound value.
			/// </summary>
			protected IConditional GetUCoeffUser (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.UCoeffUser.Operator == PredicateOperator.IS_NULL || criteria.UCoeffUser.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUser), rootTableRef), criteria.UCoeffUser.Operator);
					return resultPredicate;
				}
				else if (criteria.UCoeffUser.Operator != PredicateOperator.BETWEEN && criteria.UCoeffUser.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUser), rootTableRef),
						criteria.UCoeffUser.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TableRef.T1));
                    if (criteria.UCoeffUser.SetConstraintValues != null)
                    {

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((Double[])criteria.UCoeffUser.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.UCoeffUser.SingletonConstraintValue)));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Air variant of the user U coefficient filter, built on its own UCoeffUserAir column
			/// with the same double handling.
			/// </summary>
			protected IConditional GetUCoeffUserAir (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.UCoeffUserAir.Operator == PredicateOperator.IS_NULL || criteria.UCoeffUserAir.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUserAir), rootTableRef), criteria.UCoeffUserAir.Operator);
					return resultPredicate;
				}
				else if (criteria.UCoeffUserAir.Operator != PredicateOperator.BETWEEN && criteria.UCoeffUserAir.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUserAir), rootTableRef),
						criteria.UCoeffUserAir.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TableRef.T1));
                    if (criteria.UCoeffUserAir.SetConstraintValues != null)
                    {

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((Double[])criteria.UCoeffUserAir.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.UCoeffUserAir.SingletonConstraintValue)));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Water variant of the user U coefficient filter, built on its own UCoeffUserWater
			/// column with the same double handling.
			/// </summary>
			protected IConditional GetUCoeffUserWater (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.UCoeffUserWater.Operator == PredicateOperator.IS_NULL || criteria.UCoeffUserWater.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUserWater), rootTableRef), criteria.UCoeffUserWater.Operator);
					return resultPredicate;
				}
				else if (criteria.UCoeffUserWater.Operator != PredicateOperator.BETWEEN && criteria.UCoeffUserWater.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUserWater), rootTableRef),
						criteria.UCoeffUserWater.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TableRef.T1));
                    if (criteria.UCoeffUserWater.SetConstraintValues != null)
                    {

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((Double[])criteria.UCoeffUserWater.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.UCoeffUserWater.SingletonConstraintValue)));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Boolean flag filter stored as an integer. Values are converted with
			/// ConvertToInt32Internal and bound against an INTEGER placeholder, while null tests
			/// and range operators follow the shared rules.
			/// </summary>
			protected IConditional GetUseThermalSurvey (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.UseThermalSurvey.Operator == PredicateOperator.IS_NULL || criteria.UseThermalSurvey.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UseThermalSurvey), rootTableRef), criteria.UseThermalSurvey.Operator);
					return resultPredicate;
				}
				else if (criteria.UseThermalSurvey.Operator != PredicateOperator.BETWEEN && criteria.UseThermalSurvey.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UseThermalSurvey), rootTableRef),
						criteria.UseThermalSurvey.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, TableRef.T1));
                    if (criteria.UseThermalSurvey.SetConstraintValues != null)
                    {
                        var asInt32 = new Int32[criteria.UseThermalSurvey.SetConstraintValues.Count];
                        var typedList = (List<Boolean>)criteria.UseThermalSurvey.SetConstraintValues;
                        for (var i = 0; i < criteria.UseThermalSurvey.SetConstraintValues.Count; i++)
                        {
                            asInt32[i] = PipeHeatTransferSeabedImpl.ConvertToInt32Internal(typedList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(asInt32)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(PipeHeatTransferSeabedImpl.ConvertToInt32Internal(criteria.UseThermalSurvey.SingletonConstraintValue))));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Enumeration criterion stored as text. The placeholder is typed NVARCHAR and each
			/// PipeSurrounding value is converted through
			/// PipeHeatTransferSeabedImpl.ConvertToString, so queries compare against the same
			/// string form that is stored.
			/// </summary>
			protected IConditional GetUType (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.UType.Operator == PredicateOperator.IS_NULL || criteria.UType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UType), rootTableRef), criteria.UType.Operator);
					return resultPredicate;
				}
				else if (criteria.UType.Operator != PredicateOperator.BETWEEN && criteria.UType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UType), rootTableRef),
						criteria.UType.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, TableRef.T1));
                    if (criteria.UType.SetConstraintValues != null)
                    {
                        var asString = new String[criteria.UType.SetConstraintValues.Count];
                        // The set must be a List<PipeSurrounding>. Its elements are converted to
                        // strings in order into an array of the same length.
                        var typedList = (List<PipeSurrounding>)criteria.UType.SetConstraintValues;
                        for (var i = 0; i < criteria.UType.SetConstraintValues.Count; i++)
                        {
                            asString[i] = PipeHeatTransferSeabedImpl.ConvertToString(typedList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(asString)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(PipeHeatTransferSeabedImpl.ConvertToString(criteria.UType.SingletonConstraintValue))));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Air variant of the U type filter. It uses the UTypeAir column and the same
			/// PipeSurrounding-to-string conversion and NVARCHAR placeholder.
			/// </summary>
			protected IConditional GetUTypeAir (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.UTypeAir.Operator == PredicateOperator.IS_NULL || criteria.UTypeAir.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UTypeAir), rootTableRef), criteria.UTypeAir.Operator);
					return resultPredicate;
				}
				else if (criteria.UTypeAir.Operator != PredicateOperator.BETWEEN && criteria.UTypeAir.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UTypeAir), rootTableRef),
						criteria.UTypeAir.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, TableRef.T1));
                    if (criteria.UTypeAir.SetConstraintValues != null)
                    {
                        var asString = new String[criteria.UTypeAir.SetConstraintValues.Count];
                        var typedList = (List<PipeSurrounding>)criteria.UTypeAir.SetConstraintValues;
                        for (var i = 0; i < criteria.UTypeAir.SetConstraintValues.Count; i++)
                        {
                            asString[i] = PipeHeatTransferSeabedImpl.ConvertToString(typedList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(asString)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(PipeHeatTransferSeabedImpl.ConvertToString(criteria.UTypeAir.SingletonConstraintValue))));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			/// <summary>
			/// Water variant of the U type filter. It uses the UTypeWater column and the same
			/// PipeSurrounding-to-string conversion and NVARCHAR placeholder.
			/// </summary>
			protected IConditional GetUTypeWater (PipeHeatTransferAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultPredicate = null;
			    var rootTableRef = GetSimpleTableReference(TableRef.T1,Model.GetEntity(SdWord.PipeHeatTransfer));
				if (criteria.UTypeWater.Operator == PredicateOperator.IS_NULL || criteria.UTypeWater.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UTypeWater), rootTableRef), criteria.UTypeWater.Operator);
					return resultPredicate;
				}
				else if (criteria.UTypeWater.Operator != PredicateOperator.BETWEEN && criteria.UTypeWater.Operator != PredicateOperator.NOT_BETWEEN)
				{
					resultPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute(SdWord.UTypeWater), rootTableRef),
						criteria.UTypeWater.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, TableRef.T1));
                    if (criteria.UTypeWater.SetConstraintValues != null)
                    {
                        var asString = new String[criteria.UTypeWater.SetConstraintValues.Count];
                        var typedList = (List<PipeSurrounding>)criteria.UTypeWater.SetConstraintValues;
                        for (var i = 0; i < criteria.UTypeWater.SetConstraintValues.Count; i++)
                        {
                            asString[i] = PipeHeatTransferSeabedImpl.ConvertToString(typedList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(asString)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(PipeHeatTransferSeabedImpl.ConvertToString(criteria.UTypeWater.SingletonConstraintValue))));
                    }
					return resultPredicate;
				}
				return resultPredicate;
			}

			  public override IOperand[] GetPrimaryKeyAttributes ()
			  {
					var rootModelEntity =  Model.GetEntity(SdWord.PipeHeatTransfer);
					
					return new IOperand[] {
								StarfishQueryFactory.CreateAttributeOperand(rootModelEntity.GetAttribute(SdWord.GeothermalSurveyRefId), GetSimpleTableReference(TableRef.T1, rootModelEntity))
									};
			 }

			/// <summary>
			/// Turns the criteria into conditions, ordering terms and parameter bindings, handling
			/// each PipeHeatTransfer criterion in a fixed order before passing the same lists to
			/// the base processor. Because every placeholder index is the binding count at the
			/// moment it is created, this order fixes the position of each bound value. Returns
			/// false early only when a survey criterion yields no predicate; otherwise it returns
			/// the base result.
			/// </summary>
			public override bool MakeQueryFromCriteria (AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				var factory = new StructuredQueryFactory();
				// The cast assumes the criteria object was built by PipeHeatTransferAccessor.
				// Criteria of any other type make the cast throw before anything is added.
				var cm = (PipeHeatTransferAccessor.QueryCriteria)xcriteria;
				var result = true;
				// Pattern for each criterion: a null criterion is skipped entirely. A criterion
				// with a null operator adds no condition but can still contribute ordering.
				if (cm.GroundConductivity != null)
				{
					if (cm.GroundConductivity.Operator != null)
					{
						// AddIfNonNull discards the null returned for BETWEEN and NOT_BETWEEN, so
						// such a criterion silently adds no condition while still being considered
						// for ordering below.
						AddIfNonNull (conditions, GetGroundConductivity (cm, parameterBindings));
					}
					// Ordering is requested for the ground conductivity column whenever the
					// criterion exists. AddOrderingIfNotNone uses the criterion's Ordering and
					// OrderRank to decide whether a sort term is added and where it ranks.
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.GroundConductivity), orderTableRef), cm.GroundConductivity.Ordering, cm.GroundConductivity.OrderRank);
				}
				if (cm.IncludeInsideFilmCoeff != null)
				{
					if (cm.IncludeInsideFilmCoeff.Operator != null)
					{
						AddIfNonNull (conditions, GetIncludeInsideFilmCoeff (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.IncludeInsideFilmCoeff), orderTableRef), cm.IncludeInsideFilmCoeff.Ordering, cm.IncludeInsideFilmCoeff.OrderRank);
				}
				if (cm.IsUCalculated != null)
				{
					if (cm.IsUCalculated.Operator != null)
					{
						AddIfNonNull (conditions, GetIsUCalculated (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.IsUCalculated), orderTableRef), cm.IsUCalculated.Ordering, cm.IsUCalculated.OrderRank);
				}
				if (cm.PipeBurialDepth != null)
				{
					if (cm.PipeBurialDepth.Operator != null)
					{
						AddIfNonNull (conditions, GetPipeBurialDepth (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.PipeBurialDepth), orderTableRef), cm.PipeBurialDepth.Ordering, cm.PipeBurialDepth.OrderRank);
				}
				if (cm.PipeConductivity != null)
				{
					if (cm.PipeConductivity.Operator != null)
					{
						AddIfNonNull (conditions, GetPipeConductivity (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.PipeConductivity), orderTableRef), cm.PipeConductivity.Ordering, cm.PipeConductivity.OrderRank);
				}
				if (cm.SurroundingFluidVelocity != null)
				{
					if (cm.SurroundingFluidVelocity.Operator != null)
					{
						AddIfNonNull (conditions, GetSurroundingFluidVelocity (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.SurroundingFluidVelocity), orderTableRef), cm.SurroundingFluidVelocity.Ordering, cm.SurroundingFluidVelocity.OrderRank);
				}
				// The thermal survey flag, like the other boolean and double criteria, supports
				// both a filter and ordering on its column.
				if (cm.UseThermalSurvey != null)
				{
					if (cm.UseThermalSurvey.Operator != null)
					{
						AddIfNonNull (conditions, GetUseThermalSurvey (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.UseThermalSurvey), orderTableRef), cm.UseThermalSurvey.Ordering, cm.UseThermalSurvey.OrderRank);
				}
				if (cm.UCoeffUser != null)
				{
					if (cm.UCoeffUser.Operator != null)
					{
						AddIfNonNull (conditions, GetUCoeffUser (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUser), orderTableRef), cm.UCoeffUser.Ordering, cm.UCoeffUser.OrderRank);
				}
				if (cm.UCoeffUserAir != null)
				{
					if (cm.UCoeffUserAir.Operator != null)
					{
						AddIfNonNull (conditions, GetUCoeffUserAir (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUserAir), orderTableRef), cm.UCoeffUserAir.Ordering, cm.UCoeffUserAir.OrderRank);
				}
				if (cm.UCoeffUserWater != null)
				{
					if (cm.UCoeffUserWater.Operator != null)
					{
						AddIfNonNull (conditions, GetUCoeffUserWater (cm, parameterBindings));
					}
					var orderTableRef = GetSimpleTableReference(TableRef.T1, Model.GetEntity(SdWord.PipeHeatTransfer));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableRef.QueryEntity.GetAttribute(SdWord.UCoeffUserWater), orderTableRef), cm.UCoeffUserWater.Ordering, cm.UCoeffUserWater.OrderRank);
				}
				// The three U type criteria can filter but not sort: a criterion with any Ordering
				// other than None throws NotImplementedException. The condition and its binding
				// may already have been added to the lists at that point.
				if (cm.UType != null)
				{
					if (cm.UType.Operator != null)
					{
						AddIfNonNull (conditions, GetUType (cm, parameterBindings));
					}
					if (cm.UType.Ordering != Ordering.None)
					 {
						throw new NotImplementedException();
					 }  
				}
				if (cm.UTypeAir != null)
				{
					if (cm.UTypeAir.Operator != null)
					{
						AddIfNonNull (conditions, GetUTypeAir (cm, parameterBindings));
					}
					if (cm.UTypeAir.Ordering != Ordering.None)
					 {
						throw new NotImplementedException();
					 }  
				}
				if (cm.UTypeWater != null)
				{
					if (cm.UTypeWater.Operator != null)
					{
						AddIfNonNull (conditions, GetUTypeWater (cm, parameterBindings));
					}
					if (cm.UTypeWater.Ordering != Ordering.None)
					 {
						throw new NotImplementedException();
					 }  
				}
				// The survey criterion is handled outside the Operator null check, because
				// GetSurvey itself decides whether a predicate can be built.
				if (cm.Survey != null)
				{
					var pred = GetSurvey (cm, parameterBindings);
					if (pred != null)
					{
						AddIfNonNull (conditions, pred);
					}
					else
					{
						// Returning false here skips all later criteria and the base processor,
						// while conditions and bindings already added earlier stay in the caller's
						// lists.
						return false;
					}
					// Ordering by survey reference is not available; a survey criterion with any
					// Ordering other than None throws NotImplementedException after its condition
					// was added.
					if (cm.Survey.Ordering != Ordering.None)
					 {
						throw new NotImplementedException();
					 }  
				}
				if (cm.CoatingProperties != null)
				{
					if (cm.CoatingProperties.Operator != null)
					{
						AddIfNonNull (conditions, GetCoatingProperties (cm, parameterBindings));
					}
					if (cm.CoatingProperties.Ordering != Ordering.None)
					 {
						throw new NotImplementedException();
					 }  
				}

				// The base processor appends the inherited model-item criteria to the same
				// conditions and bindings lists, so its parameter indices continue after the ones
				// added here. Its return value becomes this method's result.
				result = base.MakeQueryFromCriteria (xcriteria, conditions, parameterBindings);
				
				 
				
				// After the base call, the T1 entry in TableReferences is replaced with a new
				// simple table reference to the PipeHeatTransfer entity, so whatever T1 pointed to
				// before is overwritten.
				TableReferences[TableRef.T1] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(SdWord.PipeHeatTransfer), TableRef.T1);
				var rootType = Model.GetEntity(SdWord.PipeHeatTransfer);
				var rootSTR = GetSimpleTableReference(TableRef.T1, rootType);

				return result;
			}
		}
    }
}
