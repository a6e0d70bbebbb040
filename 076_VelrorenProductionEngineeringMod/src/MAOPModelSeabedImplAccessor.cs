/*
 * Maps the MAOP model entity onto the Seabed data store. The accessor creates, looks up and
 * deletes implementation objects, and translates facade property names into stored attribute
 * names. A nested query processor turns criteria into query conditions. Construction subscribes a
 * removal handler that lets the facade accessor cancel a removal. Explicit interface members
 * forward to the typed methods, so callers that only know the general model-item interface reach
 * the same impls. The query processor turns a criteria object into predicates, parameter bindings
 * and orderings for five attributes, then hands the remaining criteria to the model-item processor
 * it inherits from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

// ======================================================================
// Implementation-related API that references the Impl layer.
// ======================================================================

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Description("<b>MAOPModelSeabedImplAccessor</b> is the implementation accessor for IImplMAOPModel mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public partial class MAOPModelSeabedImplAccessor : ImplAccessor<IImplMAOPModel>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Object Creation / Deletion

		/// <summary>
		/// Private so that instances come only from Create; every accessor built here carries the
		/// ImplRemoving subscription set up in the body.
		/// </summary>
		private MAOPModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// The delegate binds to the (sender, args) overload of OnImplRemovingStub, not the
			// bool overload, because only that one matches the EventHandler signature.
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplMAOPModel>>(this.OnImplRemovingStub);
		}

		protected override StringDataModelType DataModelType
		{
			get
			{
				// Returns one static instance, built from the MAOP model entity name and shared by
				// every accessor of this type.
				return ms_DataModelType;
			}
		}

		// This method is a stub that simply calls up to the base class method
		internal bool OnImplRemovingStub(IImplMAOPModel impl)
		{
			return base.OnImplRemoving(impl);
		}

		#endregion

		#region Object Creation / Deletion

		// Called via reflection by the Data Engine! The signature(s) of this method
		// can't be changed without updating the Data Engine accordingly.
		internal static MAOPModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new MAOPModelSeabedImplAccessor(dataSource, host, associationService);
		}

		#endregion

		#region Implementation Details

		/// <summary>
		/// Forwards to the typed GetImpl; the result is handed back as the model-item interface, so
		/// generic callers get the same impl object.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return this.GetImpl(id);
		}

		/// <summary>
		/// Maps a facade property name to the stored attribute that holds it, matching names
		/// case-sensitively. Every handled name gets a null part name, meaning the attribute sits
		/// on the root entity rather than a part table, and a one-element attribute list. Names not
		/// matched here fall through to the base mapping.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if ("CalculateRatio" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { "CalculateRatio" };
				return true;
			}
			if ("MinimumPipeYieldStrength" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { "MinimumPipeYieldStrength" };
				return true;
			}
			if ("ConstructionDesignTypeFactor" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { "ConstructionDesignTypeFactor" };
				return true;
			}
			if ("LongitudinalJointFactor" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { "LongitudinalJointFactor" };
				return true;
			}
			if ("MAOPValue" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { "MAOPValue" };
				return true;
			}
			// This is the only mapping whose attribute name differs from the property name:
			// MAOPModelRef is stored in the ModelItemRef attribute.
			if ("MAOPModelRef" == propertyName) {
				partName = null;
				attributeNames = new String[] { "ModelItemRef" };
				return true;
			}
			if ("ModifiedBy" == propertyName) {
				partName = null;
				attributeNames = new String[] { "ModifiedBy" };
				return true;
			}
			if ("ModifiedDate" == propertyName) {
				partName = null;
				attributeNames = new String[] { "ModifiedDate" };
				return true;
			}
			if ("Reserved" == propertyName) {
				partName = null;
				attributeNames = new String[] { "Reserved" };
				return true;
			}

			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Resolves the root entity's table reference, then returns an empty array for every part
		/// name, null and empty included. This method itself adds nothing to the passed condition,
		/// join or binding lists.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition rootEntity = metaModel.GetEntity(MAOP_MODEL_ENTITY_NAME);
			ISimpleTableReference entityTableRef = getSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, rootEntity);

			// We don't actually have any part tables (i.e., tables where the PK and FK are split into different columns
			// for database performance), but we still need to implement this method because we're overriding a method
			// in AbstractImplAccessor to support querying on "Part" properties. This method merely returns empty parameters.
			if (string.IsNullOrEmpty(partName))
			{
				return new string[0];
			}

			return new string[0];
		}

		/// <summary>
		/// Forwards to the typed HasImpl so generic model-item callers get the same answer as typed
		/// ones.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return this.HasImpl(id);
		}

		// Lets the facade accessor veto the removal; the subscription is set up
		// in the constructor of this class.
		private void OnImplRemovingStub(object sender, ImplDeletingEventArgs<IImplMAOPModel> args)
		{
			// ToFacade may yield null; in that case the removal goes ahead without asking the
			// facade accessor.
			MAOPModel facade = Host.Admin.ToFacade<MAOPModel>(args.Impl);
			// The cast requires the facade accessor registered for this impl to be typed for
			// MAOPModel.
			Accessor<MAOPModel, IImplMAOPModel> facadeAccessor = (Accessor<MAOPModel, IImplMAOPModel>)Host.Admin.GetFacadeAccessor(args.Impl);

			// Call the event handler, if any, for facades of this type
			if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
			{
				// Marking the args cancelled is how the veto reaches the code that raised
				// ImplRemoving.
				args.SetCancelled();
			}
		}

		protected override IImplMAOPModel MakeNewImpl(object[] initValuePairs)
		{
			// Builds a new impl from init value pairs; unlike the rootPart overload, this one does
			// not itself register the impl in ImplCache or create its facade.
			return new MAOPModelSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		protected override IImplMAOPModel MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// Wraps an existing root data object. The impl is registered in ImplCache before
			// ToFacade is called, so the facade is made for an impl the cache already holds; the
			// facade return value is discarded because the call is made for its side effect.
			IImplMAOPModel newImplObject = new MAOPModelSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			ImplCache.Register(newImplObject);
			Host.Admin.ToFacade<MAOPModel>(newImplObject);
			return newImplObject;
		}

		/// <summary>
		/// The generic entry point goes through the registering overload above.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return this.MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Each call returns a new QueryProcessor for the given metamodel; no instance is kept
		/// here.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		public override bool DeleteImpl(IImplMAOPModel impl)
		{
			// Short-circuits in order: an impl that is not good returns false untouched, and the
			// Seabed impl must delete itself successfully before base.DeleteImpl runs. If that
			// delete fails, the base removal is never called. The cast requires every impl passed
			// here to be a MAOPModelSeabedImpl.
			return impl.IsGood && ((MAOPModelSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// Initialized once at type load from the entity name constant; DataModelType hands out
		/// this shared instance.
		/// </summary>
		private static readonly StringDataModelType ms_DataModelType = new StringDataModelType(MAOP_MODEL_ENTITY_NAME);

		#region QueryProcessor

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Passes the metamodel to the model-item query processor, whose criteria handling runs
			/// at the end of MakeQueryFromCriteria.
			/// </summary>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			protected override string RootEntityTypeName
			{
				// Names the MAOP model entity as the root entity type for the inherited query
				// logic.
				get { return MAOP_MODEL_ENTITY_NAME; }
			}

			/// <summary>
			/// Builds the CalculateRatio predicate. IS_NULL and IS_NOT_NULL take no value, so a
			/// unary predicate is returned and no binding is added. Every other operator except
			/// BETWEEN and NOT_BETWEEN gets a binary predicate whose parameter index is
			/// parameterBindings.Count read before the value is added, so the index matches the
			/// binding's position. For example, with two bindings already present the operand gets
			/// index 2 and its value lands at position 2. BETWEEN and NOT_BETWEEN yield null.
			/// </summary>
			protected IConditional GetCalculateRatio(MAOPModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
					IConditional predicate = null;
					ISimpleTableReference entityTableReference = 
			GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					if (criteria.CalculateRatio.Operator == PredicateOperator.IS_NULL ||
				  criteria.CalculateRatio.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("CalculateRatio"),
											entityTableReference),
									criteria.CalculateRatio.Operator);
					return predicate;
				}
				if (criteria.CalculateRatio.Operator != PredicateOperator.BETWEEN &&
					criteria.CalculateRatio.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("CalculateRatio"),
											entityTableReference),
									criteria.CalculateRatio.Operator,
									StarfishQueryFactory.CreateParameterOperand(
											parameterBindings.Count,
											QueryDataTypes.INTEGER,
												"CalculateRatio"));
					if (criteria.CalculateRatio.SetConstraintValues != null)
					{
						// The column is queried as INTEGER while criteria values are bools, so
						// each value is converted with ConvertToInt32Internal. The results go into
						// an array sized from the set's Count and filled in enumeration order.
						int[] cvalues = new int[criteria.CalculateRatio.SetConstraintValues.Count];
						int fi = 0;
						IEnumerable<bool> copy = criteria.CalculateRatio.SetConstraintValues;
						foreach (bool value in copy)
						{
							cvalues[fi] = MAOPModelSeabedImpl.ConvertToInt32Internal(value);
							fi++;
						}
						// The whole set becomes a single binding, so it takes one parameter index,
						// not one per member.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(cvalues)));
					}
					else
					{
						// The single-value path converts the bool the same way as the set members.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(MAOPModelSeabedImpl.ConvertToInt32Internal( criteria.CalculateRatio.SingletonConstraintValue))));
					}
					return predicate;
				}
					// Reached only for BETWEEN and NOT_BETWEEN; predicate is still null here, so
					// MakeQueryFromCriteria passes null to AddIfNonNull.
					return predicate;
			}

			protected override string[] GetConcreteSubtypeNames()
			{
				// A one-element list: the MAOP model entity is the only concrete subtype this
				// processor reports.
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Same shape as GetCalculateRatio, but the attribute is DOUBLE and values are bound
			/// unconverted. A set is cast to double[] and passed as one array value operand.
			/// </summary>
			protected IConditional GetConstructionDesignTypeFactor(MAOPModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
					IConditional predicate = null;
					ISimpleTableReference entityTableReference = 
			GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					if (criteria.ConstructionDesignTypeFactor.Operator == PredicateOperator.IS_NULL ||
				  criteria.ConstructionDesignTypeFactor.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("ConstructionDesignTypeFactor"),
											entityTableReference),
									criteria.ConstructionDesignTypeFactor.Operator);
					return predicate;
				}
				if (criteria.ConstructionDesignTypeFactor.Operator != PredicateOperator.BETWEEN &&
					criteria.ConstructionDesignTypeFactor.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("ConstructionDesignTypeFactor"),
											entityTableReference),
									criteria.ConstructionDesignTypeFactor.Operator,
									StarfishQueryFactory.CreateParameterOperand(
											parameterBindings.Count,
											QueryDataTypes.DOUBLE,
												"ConstructionDesignTypeFactor"));
					if (criteria.ConstructionDesignTypeFactor.SetConstraintValues != null)
					{
						// The set goes in as one binding at the index read above, keeping the
						// operand and its value aligned.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue((double[])criteria.ConstructionDesignTypeFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(criteria.ConstructionDesignTypeFactor.SingletonConstraintValue)));
					}
					return predicate;
				}
					return predicate;
			}

			/// <summary>
			/// Same pattern for LongitudinalJointFactor: null tests need no binding, comparisons
			/// bind one DOUBLE value or array, and the BETWEEN variants return null.
			/// </summary>
			protected IConditional GetLongitudinalJointFactor(MAOPModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
					IConditional predicate = null;
					ISimpleTableReference entityTableReference = 
			GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					if (criteria.LongitudinalJointFactor.Operator == PredicateOperator.IS_NULL ||
				  criteria.LongitudinalJointFactor.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("LongitudinalJointFactor"),
											entityTableReference),
									criteria.LongitudinalJointFactor.Operator);
					return predicate;
				}
				if (criteria.LongitudinalJointFactor.Operator != PredicateOperator.BETWEEN &&
					criteria.LongitudinalJointFactor.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("LongitudinalJointFactor"),
											entityTableReference),
									criteria.LongitudinalJointFactor.Operator,
									StarfishQueryFactory.CreateParameterOperand(
											parameterBindings.Count,
											QueryDataTypes.DOUBLE,
												"LongitudinalJointFactor"));
					if (criteria.LongitudinalJointFactor.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue((double[])criteria.LongitudinalJointFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(criteria.LongitudinalJointFactor.SingletonConstraintValue)));
					}
					return predicate;
				}
					return predicate;
			}

			/// <summary>
			/// Same pattern for MAOPValue, bound as DOUBLE with the parameter index taken before
			/// the binding is added.
			/// </summary>
			protected IConditional GetMAOPValue(MAOPModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
					IConditional predicate = null;
					ISimpleTableReference entityTableReference = 
			GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					if (criteria.MAOPValue.Operator == PredicateOperator.IS_NULL ||
				  criteria.MAOPValue.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("MAOPValue"),
											entityTableReference),
									criteria.MAOPValue.Operator);
					return predicate;
				}
				if (criteria.MAOPValue.Operator != PredicateOperator.BETWEEN &&
					criteria.MAOPValue.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("MAOPValue"),
											entityTableReference),
									criteria.MAOPValue.Operator,
									StarfishQueryFactory.CreateParameterOperand(
											parameterBindings.Count,
											QueryDataTypes.DOUBLE,
												"MAOPValue"));
					if (criteria.MAOPValue.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue((double[])criteria.MAOPValue.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(criteria.MAOPValue.SingletonConstraintValue)));
					}
					return predicate;
				}
					return predicate;
			}

			/// <summary>
			/// Same pattern for MinimumPipeYieldStrength, bound as DOUBLE; BETWEEN and NOT_BETWEEN
			/// produce no predicate.
			/// </summary>
			protected IConditional GetMinimumPipeYieldStrength(MAOPModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
					IConditional predicate = null;
					ISimpleTableReference entityTableReference = 
			GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					if (criteria.MinimumPipeYieldStrength.Operator == PredicateOperator.IS_NULL ||
				  criteria.MinimumPipeYieldStrength.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("MinimumPipeYieldStrength"),
											entityTableReference),
									criteria.MinimumPipeYieldStrength.Operator);
					return predicate;
				}
				if (criteria.MinimumPipeYieldStrength.Operator != PredicateOperator.BETWEEN &&
					criteria.MinimumPipeYieldStrength.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											entityTableReference.QueryEntity.GetAttribute("MinimumPipeYieldStrength"),
											entityTableReference),
									criteria.MinimumPipeYieldStrength.Operator,
									StarfishQueryFactory.CreateParameterOperand(
											parameterBindings.Count,
											QueryDataTypes.DOUBLE,
												"MinimumPipeYieldStrength"));
					if (criteria.MinimumPipeYieldStrength.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue((double[])criteria.MinimumPipeYieldStrength.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(criteria.MinimumPipeYieldStrength.SingletonConstraintValue)));
					}
					return predicate;
				}
					return predicate;
			}

			/// <summary>
			/// The key is a single operand on the Reserved attribute of the root table, the same
			/// attribute the Reserved property maps to.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entityDefinition = Model.GetEntity(MAOP_MODEL_ENTITY_NAME);
				return new IOperand[] {
				StarfishQueryFactory.CreateAttributeOperand(
						entityDefinition.GetAttribute("Reserved"),
						GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, entityDefinition)
				)};
			}

			/// <summary>
			/// Handles the five MAOP attributes in a fixed order: CalculateRatio,
			/// MinimumPipeYieldStrength, ConstructionDesignTypeFactor, LongitudinalJointFactor,
			/// MAOPValue, then the inherited criteria. That order fixes the order of parameter
			/// bindings, so moving a block changes parameter indexes. A null criterion property is
			/// skipped entirely, and one with a null Operator contributes only ordering.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory starfishQueryFactory = new StructuredQueryFactory();
				MAOPModelAccessor.QueryCriteria criteria = (MAOPModelAccessor.QueryCriteria)xcriteria;
				// Starts true but is overwritten by the base result, so the attributes handled
				// here do not affect the returned value.
				bool anythingFound = true;

				if (criteria.CalculateRatio != null)
				{
					if (criteria.CalculateRatio.Operator != null)
					{
						AddIfNonNull(conditions, GetCalculateRatio(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					// Ordering is requested even when no condition was added, so a criterion can
					// sort without filtering.
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CalculateRatio"), tableReference),
						criteria.CalculateRatio.Ordering,
						criteria.CalculateRatio.OrderRank);
				}
				if (criteria.MinimumPipeYieldStrength != null)
				{
					if (criteria.MinimumPipeYieldStrength.Operator != null)
					{
						AddIfNonNull(conditions, GetMinimumPipeYieldStrength(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MinimumPipeYieldStrength"), tableReference),
						criteria.MinimumPipeYieldStrength.Ordering,
						criteria.MinimumPipeYieldStrength.OrderRank);
				}
				if (criteria.ConstructionDesignTypeFactor != null)
				{
					if (criteria.ConstructionDesignTypeFactor.Operator != null)
					{
						AddIfNonNull(conditions, GetConstructionDesignTypeFactor(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ConstructionDesignTypeFactor"), tableReference),
						criteria.ConstructionDesignTypeFactor.Ordering,
						criteria.ConstructionDesignTypeFactor.OrderRank);
				}
				if (criteria.LongitudinalJointFactor != null)
				{
					if (criteria.LongitudinalJointFactor.Operator != null)
					{
						AddIfNonNull(conditions, GetLongitudinalJointFactor(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("LongitudinalJointFactor"), tableReference),
						criteria.LongitudinalJointFactor.Ordering,
						criteria.LongitudinalJointFactor.OrderRank);
				}
				if (criteria.MAOPValue != null)
				{
					if (criteria.MAOPValue.Operator != null)
					{
						AddIfNonNull(conditions, GetMAOPValue(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, Model.GetEntity(MAOP_MODEL_ENTITY_NAME));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MAOPValue"), tableReference),
						criteria.MAOPValue.Ordering,
						criteria.MAOPValue.OrderRank);
				}
				// The base call appends the inherited model-item criteria after the MAOP ones,
				// into the same conditions and bindings lists.
				anythingFound = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call, the TableReferences entry for the MAOP table name is
				// replaced with a fresh reference built from the metamodel entity.
				TableReferences[MAOP_MODEL_TABLE_REF_NAME] = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(MAOP_MODEL_ENTITY_NAME), MAOP_MODEL_TABLE_REF_NAME);
				// Set up the entity definition and entity reference for query.
				IEntityDefinition rootEntity = Model.GetEntity(MAOP_MODEL_ENTITY_NAME);
				ISimpleTableReference entityReference = GetSimpleTableReference(MAOP_MODEL_TABLE_REF_NAME, rootEntity);
				return anythingFound;
			}

			/// <summary>
			/// Static, so all QueryProcessor instances share it; it holds only the entity name
			/// constant.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new String[] { MAOP_MODEL_ENTITY_NAME };
		}

		#endregion
	}

	#endregion
}
