/*
 * Maps heat transfer options between in-memory implementation objects and the
 * HEAT_TRANSFER_OPTIONS entity of a data source. The accessor builds impl objects either from init
 * value pairs or from a stored root part. It deletes them through the impl's own Delete and then
 * the base accessor, and routes each removal through a handler that lets the facade accessor veto
 * it. Each property name maps to an attribute of the same name on the root row. The nested
 * QueryProcessor turns typed query criteria into conditions, parameter bindings and orderings,
 * then hands the rest to the inherited model-item processor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>HeatTransferOptionsSeabedImplAccessor</b> is the implementation accessor
	/// for IImplHeatTransferOptions mapped to the Seabed data store.
	/// </summary>

	[ExcludeFromCodeCoverage]
	public class HeatTransferOptionsSeabedImplAccessor :
		ImplAccessor<IImplHeatTransferOptions>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// The constructor is private, so instances come only from Create; it wires the removal
		/// handler once per accessor instance.
		/// </summary>
		private HeatTransferOptionsSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService
		) : base(dataSource, host, associationService)
		{
			// Every removal raised through ImplRemoving now passes through OnImplDeleting, which
			// can cancel it.
			ImplRemoving += OnImplDeleting;
		}

		/// <summary>
		/// Returns the one static instance built from the entity name, so every accessor shares the
		/// same data model type object.
		/// </summary>
		protected override StringDataModelType DataModelType => ms_DataModelType;

		/// <summary>
		/// The new modifier hides the base member and exposes it as internal to this assembly; it
		/// adds no behaviour and only forwards the impl and returns the base result.
		/// </summary>
		internal new bool OnImplRemoving(IImplHeatTransferOptions impl)
		{
			return base.OnImplRemoving(impl);
		}

		/// <summary>
		/// Factory used in place of the private constructor; each call yields a fresh accessor
		/// bound to the given data source, host and association service.
		/// </summary>
		internal static HeatTransferOptionsSeabedImplAccessor Create(
			OdtDataSource dataSource, IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService) =>
			new HeatTransferOptionsSeabedImplAccessor(dataSource, host, associationService);

		/// <summary>
		/// Explicit interface member so callers holding only the model-item view can fetch by
		/// durable id; it forwards to the typed GetImpl and widens the result.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId) =>
			GetImpl(durableId);

		/// <summary>
		/// Resolves each of the six mapped property names to the attribute with the same name and a
		/// null part name. For example, "IS_ACTIVE" gives partName null and attributeNames {
		/// "IS_ACTIVE" } and returns true; any other name is handed to the base implementation.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName,
			out string partName, out IList<string> attributeNames)
		{
			switch (propertyName)
			{
				case "BURIAL_METHOD":
					partName = null;
					attributeNames = new[] { "BURIAL_METHOD" };
					return true;

				case "FILM_METHOD":
					partName = null;
					attributeNames = new[] { "FILM_METHOD" };
					return true;

				case "U_VALUE_MULTIPLIER":
					partName = null;
					attributeNames = new[] { "U_VALUE_MULTIPLIER" };
					return true;

				case "ENABLE_HYDRATE_SUBCOOL_CALC":
					partName = null;
					attributeNames = new[] { "ENABLE_HYDRATE_SUBCOOL_CALC" };
					return true;

				case "IS_ACTIVE":
					partName = null;
					attributeNames = new[] { "IS_ACTIVE" };
					return true;

				case "MODEL_COMPONENT_ID":
					partName = null;
					attributeNames = new[] { "MODEL_COMPONENT_ID" };
					return true;
			}
			// Names not handled above, such as those of inherited properties, fall through to the
			// base mapping, which sets the out values and the result.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// This override returns an empty array, so this entity contributes no part-specific names
		/// to the caller.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName,
			IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
			IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entityDef = metaModel.GetEntity("HEAT_TRANSFER_OPTIONS");
			ISimpleTableReference simpleTable = getSimpleTableReference("DATA", entityDef);

			return new string[] { };
		}

		/// <summary>
		/// Explicit interface member forwarding the existence check to the typed HasImpl.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId) => HasImpl(durableId);

		/// <summary>
		/// Handles removal events: it converts the impl to its facade and, when one exists, asks
		/// the facade accessor's OnFacadeDeleting. A false answer cancels the removal. When
		/// ToFacade yields null, the event is left as it is and the removal goes ahead.
		/// </summary>
		private void OnImplDeleting(object sender, ImplDeletingEventArgs<IImplHeatTransferOptions> e)
		{
			HeatTransferOptions facade = Host.Admin.ToFacade<HeatTransferOptions>(e.Impl);
			var accessor = (Accessor<HeatTransferOptions, IImplHeatTransferOptions>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (facade != null)
			{
				if (!accessor.OnFacadeDeleting(facade))
				{
					e.SetCancelled();
				}
			}
		}

		/// <summary>
		/// Builds an impl from flat init value pairs. Unlike the root-part overload below, this
		/// path neither registers the impl in ImplCache nor calls ToFacade.
		/// </summary>
		protected override IImplHeatTransferOptions MakeNewImpl(object[] initValuePairs)
		{
			return new HeatTransferOptionsSeabedImpl(Cache, this, this.DataSource, initValuePairs);
		}

		/// <summary>
		/// Builds an impl around an existing stored root part, registers it in ImplCache, and then
		/// calls ToFacade for its effect on the host, discarding the returned facade.
		/// </summary>
		protected override IImplHeatTransferOptions MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplHeatTransferOptions impl =
				new HeatTransferOptionsSeabedImpl(Cache, this, this.DataSource, (IDictionaryObject)rootPart);

			// The impl is registered before the facade call, so it is already in the cache when
			// the host receives it.
			ImplCache.Register(impl);

			Host.Admin.ToFacade<HeatTransferOptions>(impl);

			return impl;
		}

		/// <summary>
		/// Explicit interface member forwarding to the typed root-part overload, so a registered
		/// impl is returned as a model item.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx objData) =>
			MakeNewImpl(objData);

		/// <summary>
		/// A new processor is created for each call and bound to the given metamodel.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) =>
			new QueryProcessor(metaModel);

		/// <summary>
		/// The &amp;&amp; chain short-circuits: a not-good impl returns false at once, and a failed
		/// impl Delete skips base.DeleteImpl. The cast means the impl must be a
		/// HeatTransferOptionsSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplHeatTransferOptions impl)
		{
			return impl.IsGood && ((HeatTransferOptionsSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		#region QueryProcessor

		/// <summary>
		/// Query processor for the HEAT_TRANSFER_OPTIONS root entity, adding the five typed
		/// criteria handled here on top of the inherited model-item processor.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(IModel metaModel) : base(metaModel)
			{
			}

			/// <summary>
			/// Used by the inherited processor as the name of the root entity for queries.
			/// </summary>
			protected override string RootEntityTypeName => "HEAT_TRANSFER_OPTIONS";

			/// <summary>
			/// Builds the BURIAL_METHOD condition in one of three ways. IS_NULL and IS_NOT_NULL
			/// give a unary predicate with no binding. BETWEEN and NOT_BETWEEN give null, which
			/// AddIfNonNull then drops. Any other operator gives a binary predicate whose parameter
			/// index is the current binding count, followed by exactly one appended binding. For
			/// example, with two bindings already present, the index is 2 and the new value lands
			/// at position 2.
			/// </summary>
			protected IConditional GetBurialMethod(HeatTransferOptionsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;

				ISimpleTableReference simpleTable = GetSimpleTableReference("DATA", Model.GetEntity("HEAT_TRANSFER_OPTIONS"));
				if (criteria.BurialMethod.Operator == PredicateOperator.IS_NULL ||
					criteria.BurialMethod.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("BURIAL_METHOD"), simpleTable),
						criteria.BurialMethod.Operator);
					return condition;
				}
				else if (criteria.BurialMethod.Operator != PredicateOperator.BETWEEN &&
					criteria.BurialMethod.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("BURIAL_METHOD"), simpleTable),
						criteria.BurialMethod.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count, QueryDataTypes.NVARCHAR, "BURIAL_METHOD"));

					// A set of values is bound as a single array operand. Each PipeBurialMethod is
					// converted with ConvertToString to match the NVARCHAR parameter, and the cast
					// requires the set to be a List<PipeBurialMethod>.
					if (criteria.BurialMethod.SetConstraintValues != null)
					{
						string[] intarray = new string[criteria.BurialMethod.SetConstraintValues.Count];
						var BURIAL_METHOD = (List<PipeBurialMethod>)criteria.BurialMethod.SetConstraintValues;
						for (int i = 0; i < criteria.BurialMethod.SetConstraintValues.Count; i++)
							intarray[i] = HeatTransferOptionsSeabedImpl.ConvertToString(BURIAL_METHOD[i]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(intarray)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(HeatTransferOptionsSeabedImpl.ConvertToString(criteria.BurialMethod.SingletonConstraintValue))));
					return condition;
				}
				return condition;
			}

			/// <summary>
			/// Returns the single-entry static array, so only the root entity type is queried as a
			/// concrete subtype.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Same three-way shape as GetBurialMethod, but the column is bound as INTEGER. Each
			/// bool, single or in a set, goes through ConvertToInt32Internal, and a set must be a
			/// List&lt;bool&gt;.
			/// </summary>
			protected IConditional GetEnableHydrateSubcoolCalc(HeatTransferOptionsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;

				ISimpleTableReference simpleTable = GetSimpleTableReference("DATA", Model.GetEntity("HEAT_TRANSFER_OPTIONS"));
				if (criteria.EnableHydrateSubcoolCalc.Operator == PredicateOperator.IS_NULL ||
					criteria.EnableHydrateSubcoolCalc.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("ENABLE_HYDRATE_SUBCOOL_CALC"), simpleTable),
						criteria.EnableHydrateSubcoolCalc.Operator);
					return condition;
				}
				else if (criteria.EnableHydrateSubcoolCalc.Operator != PredicateOperator.BETWEEN &&
					criteria.EnableHydrateSubcoolCalc.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("ENABLE_HYDRATE_SUBCOOL_CALC"), simpleTable),
						criteria.EnableHydrateSubcoolCalc.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count, QueryDataTypes.INTEGER, "ENABLE_HYDRATE_SUBCOOL_CALC"));

					if (criteria.EnableHydrateSubcoolCalc.SetConstraintValues != null)
					{
						int[] intarray = new int[criteria.EnableHydrateSubcoolCalc.SetConstraintValues.Count];
						var ENABLE_HYDRATE_SUBCOOL_CALC = (List<bool>)criteria.EnableHydrateSubcoolCalc.SetConstraintValues;
						for (int i = 0; i < criteria.EnableHydrateSubcoolCalc.SetConstraintValues.Count; i++)
							intarray[i] = HeatTransferOptionsSeabedImpl.ConvertToInt32Internal(ENABLE_HYDRATE_SUBCOOL_CALC[i]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(intarray)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(HeatTransferOptionsSeabedImpl.ConvertToInt32Internal(criteria.EnableHydrateSubcoolCalc.SingletonConstraintValue))));
					return condition;
				}
				return condition;
			}

			/// <summary>
			/// Same shape as GetBurialMethod for FILM_METHOD: the parameter is NVARCHAR, and
			/// FilmCoeffMethod values are converted with ConvertToString, one by one for a set,
			/// which must be a List&lt;FilmCoeffMethod&gt;.
			/// </summary>
			protected IConditional GetFilmMethod(HeatTransferOptionsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;

				ISimpleTableReference simpleTable = GetSimpleTableReference("DATA", Model.GetEntity("HEAT_TRANSFER_OPTIONS"));
				if (criteria.FilmMethod.Operator == PredicateOperator.IS_NULL ||
					criteria.FilmMethod.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("FILM_METHOD"), simpleTable),
						criteria.FilmMethod.Operator);
					return condition;
				}
				else if (criteria.FilmMethod.Operator != PredicateOperator.BETWEEN &&
					criteria.FilmMethod.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("FILM_METHOD"), simpleTable),
						criteria.FilmMethod.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count, QueryDataTypes.NVARCHAR, "FILM_METHOD"));

					if (criteria.FilmMethod.SetConstraintValues != null)
					{
						string[] intarray = new string[criteria.FilmMethod.SetConstraintValues.Count];
						var FILM_METHOD = (List<FilmCoeffMethod>)criteria.FilmMethod.SetConstraintValues;
						for (int i = 0; i < criteria.FilmMethod.SetConstraintValues.Count; i++)
							intarray[i] = HeatTransferOptionsSeabedImpl.ConvertToString(FILM_METHOD[i]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(intarray)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(HeatTransferOptionsSeabedImpl.ConvertToString(criteria.FilmMethod.SingletonConstraintValue))));
					return condition;
				}
				return condition;
			}

			/// <summary>
			/// Same shape as GetEnableHydrateSubcoolCalc for IS_ACTIVE: bools are converted to
			/// integers for an INTEGER parameter, and a set must be a List&lt;bool&gt;.
			/// </summary>
			protected IConditional GetIsActive(HeatTransferOptionsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;

				ISimpleTableReference simpleTable = GetSimpleTableReference("DATA", Model.GetEntity("HEAT_TRANSFER_OPTIONS"));
				if (criteria.IsActive.Operator == PredicateOperator.IS_NULL ||
					criteria.IsActive.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("IS_ACTIVE"), simpleTable),
						criteria.IsActive.Operator);
					return condition;
				}
				else if (criteria.IsActive.Operator != PredicateOperator.BETWEEN &&
					criteria.IsActive.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("IS_ACTIVE"), simpleTable),
						criteria.IsActive.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count, QueryDataTypes.INTEGER, "IS_ACTIVE"));

					if (criteria.IsActive.SetConstraintValues != null)
					{
						int[] intarray = new int[criteria.IsActive.SetConstraintValues.Count];
						var IS_ACTIVE = (List<bool>)criteria.IsActive.SetConstraintValues;
						for (int i = 0; i < criteria.IsActive.SetConstraintValues.Count; i++)
							intarray[i] = HeatTransferOptionsSeabedImpl.ConvertToInt32Internal(IS_ACTIVE[i]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(intarray)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(HeatTransferOptionsSeabedImpl.ConvertToInt32Internal(criteria.IsActive.SingletonConstraintValue))));
					return condition;
				}
				return condition;
			}

			/// <summary>
			/// Same three-way shape for U_VALUE_MULTIPLIER with a DOUBLE parameter. Values are
			/// bound as given, with no conversion step.
			/// </summary>
			protected IConditional GetUValueMultiplier(HeatTransferOptionsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;

				ISimpleTableReference simpleTable = GetSimpleTableReference("DATA", Model.GetEntity("HEAT_TRANSFER_OPTIONS"));
				if (criteria.UValueMultiplier.Operator == PredicateOperator.IS_NULL ||
					criteria.UValueMultiplier.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("U_VALUE_MULTIPLIER"), simpleTable),
						criteria.UValueMultiplier.Operator);
					return condition;
				}
				else if (criteria.UValueMultiplier.Operator != PredicateOperator.BETWEEN &&
					criteria.UValueMultiplier.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTable.QueryEntity.GetAttribute("U_VALUE_MULTIPLIER"), simpleTable),
						criteria.UValueMultiplier.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count, QueryDataTypes.DOUBLE, "U_VALUE_MULTIPLIER"));

					// The set is cast straight to double[], so it must already be an array of
					// doubles rather than a list.
					if (criteria.UValueMultiplier.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((double[])criteria.UValueMultiplier.SetConstraintValues)));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.UValueMultiplier.SingletonConstraintValue)));
					return condition;
				}
				return condition;
			}

			/// <summary>
			/// The key is the single MODEL_COMPONENT_ID attribute on the "DATA" table reference of
			/// the root entity.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition EntityDef = Model.GetEntity("HEAT_TRANSFER_OPTIONS");
				return new IOperand[] { 
						StarfishQueryFactory.CreateAttributeOperand(
						EntityDef.GetAttribute("MODEL_COMPONENT_ID"), 
						GetSimpleTableReference("DATA", EntityDef) )};
			}

			/// <summary>
			/// Applies the typed criteria in a fixed order: burial method, film method, U-value
			/// multiplier, hydrate subcool flag, active flag, then base criteria. Bindings are
			/// appended in that order, and each parameter index equals the count at the moment it
			/// is created. A criterion adds a condition only when it is non-null and has an
			/// operator. The cast throws if xcriteria is not this entity's QueryCriteria.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				HeatTransferOptionsAccessor.QueryCriteria criteria = (HeatTransferOptionsAccessor.QueryCriteria)xcriteria;

				bool isQuery = true;
				if (criteria.BurialMethod != null)
				{
					if (criteria.BurialMethod.Operator != null)
					{
						AddIfNonNull(conditions, GetBurialMethod(criteria, parameterBindings));
					}
					if (criteria.BurialMethod.Ordering != Ordering.None)
					{
						// Ordering by burial method or film method is rejected outright, while the
						// other three criteria below pass their ordering and rank on.
						throw new NotSupportedException();
					}
				}
				if (criteria.FilmMethod != null)
				{
					if (criteria.FilmMethod.Operator != null)
					{
						AddIfNonNull(conditions, GetFilmMethod(criteria, parameterBindings));
					}
					if (criteria.FilmMethod.Ordering != Ordering.None)
					{
						throw new NotSupportedException();
					}
				}
				if (criteria.UValueMultiplier != null)
				{
					if (criteria.UValueMultiplier.Operator != null)
					{
						AddIfNonNull(conditions, GetUValueMultiplier(criteria, parameterBindings));
					}
					// The ordering is passed on whether or not an operator was set;
					// AddOrderingIfNotNone receives the Ordering value and OrderRank as given.
					ISimpleTableReference simpleTable = GetSimpleTableReference("DATA", Model.GetEntity("HEAT_TRANSFER_OPTIONS"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					  simpleTable.QueryEntity.GetAttribute("U_VALUE_MULTIPLIER"), simpleTable),
					criteria.UValueMultiplier.Ordering, criteria.UValueMultiplier.OrderRank);
				}
				if (criteria.EnableHydrateSubcoolCalc != null)
				{
					if (criteria.EnableHydrateSubcoolCalc.Operator != null)
					{
						AddIfNonNull(conditions, GetEnableHydrateSubcoolCalc(criteria, parameterBindings));
					}
					ISimpleTableReference simpleTable = GetSimpleTableReference("DATA", Model.GetEntity("HEAT_TRANSFER_OPTIONS"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					  simpleTable.QueryEntity.GetAttribute("ENABLE_HYDRATE_SUBCOOL_CALC"), simpleTable),
					criteria.EnableHydrateSubcoolCalc.Ordering, criteria.EnableHydrateSubcoolCalc.OrderRank);
				}
				if (criteria.IsActive != null)
				{
					if (criteria.IsActive.Operator != null)
					{
						AddIfNonNull(conditions, GetIsActive(criteria, parameterBindings));
					}
					ISimpleTableReference simpleTable = GetSimpleTableReference("DATA", Model.GetEntity("HEAT_TRANSFER_OPTIONS"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
					  simpleTable.QueryEntity.GetAttribute("IS_ACTIVE"), simpleTable),
					criteria.IsActive.Ordering, criteria.IsActive.OrderRank);
				}

				// The base processor handles inherited criteria after the typed ones, so its
				// bindings follow theirs. Its return value becomes this method's result.
				isQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// Assigns the "DATA" entry after the base call, replacing whatever was stored
				// under that key with a fresh reference to the root entity.
				TableReferences["DATA"] = StarfishQueryFactory.CreateSimpleTableReference(
				  Model.GetEntity("HEAT_TRANSFER_OPTIONS"), "DATA");

				IEntityDefinition EntityDef = Model.GetEntity("HEAT_TRANSFER_OPTIONS");
				ISimpleTableReference simpleTable2 = GetSimpleTableReference("DATA", EntityDef);

				return isQuery;
			}

			/// <summary>
			/// Holds the root entity as the one concrete subtype name.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = { "HEAT_TRANSFER_OPTIONS" };
		}

		#endregion QueryProcessor

		/// <summary>
		/// Built once from the entity name and returned by the DataModelType override.
		/// </summary>
		private static readonly StringDataModelType ms_DataModelType =
			new StringDataModelType("HEAT_TRANSFER_OPTIONS");
	}
}
