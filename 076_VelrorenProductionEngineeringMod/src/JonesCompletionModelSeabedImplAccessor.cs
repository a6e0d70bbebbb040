/*
 * Maps the JonesCompletionModel entity onto Seabed storage and builds queries over it. The
 * accessor creates, looks up, registers and deletes impl objects, and translates property names
 * into storage attribute names. Before an impl is removed, it asks the matching facade accessor
 * whether the delete may go ahead. The nested QueryProcessor turns criteria on the five
 * Jones-specific fields into conditions, ordering and positional parameter bindings on table alias
 * "A". It then hands the remaining criteria to the CompletionModel processor it derives from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// 	<b>JonesCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplJonesCompletionModel
	/// 	mapped to the Seabed data store.
	/// </summary>
	[Description("<b>JonesCompletionModelSeabedImplAccessor</b> is the implementation accessor for "
		+ "IImplJonesCompletionModel mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class JonesCompletionModelSeabedImplAccessor
		: ImplAccessor<IImplJonesCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>,
			IAbstractEntityImplAccessor<IImplModelItem>
	{
		

		#region Construction

		/// <summary>
		/// The constructor has no access modifier, so it is private, and Create is the way to get
		/// an instance. Every instance subscribes its own removal handler, so each removal through
		/// this accessor first checks with the facade layer.
		/// </summary>
		JonesCompletionModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Subscribing here, rather than later, means no impl can be removed through this
			// accessor before the facade veto check is in place.
			ImplRemoving += OnImplRemoving;
		}
		#endregion Construction
		/// <summary>
		/// A single shared data model type object serves all instances; DataModelType returns it
		/// unchanged.
		/// </summary>
		private static StringDataModelType ms_ObjectType = new StringDataModelType("JonesCompletionModel");
		
		/// <summary>
		/// 	The data model type for this implementation.
		/// </summary>
		protected override StringDataModelType DataModelType { get { return ms_ObjectType; } }
		
		#region Delegation for USE methods from ImplAccessor
		
		/// <summary>
		/// Exposes the base class's protected OnImplRemoving logic to internal callers in this
		/// assembly, and returns its result unchanged.
		/// </summary>
		internal bool InvokeOnImplRemoving(IImplJonesCompletionModel impl)
		{
			return base.OnImplRemoving(impl);
		}
		
		#endregion

		/// <summary>
		/// Factory for the private constructor; it passes the data source, host and association
		/// service straight through to the base accessor.
		/// </summary>
		internal static JonesCompletionModelSeabedImplAccessor Create(OdtDataSource dataSource,
			IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new JonesCompletionModelSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Looks up the impl by durable id through the typed GetImpl and returns it as the more
		/// general model item interface, so generic code can reach this entity without knowing its
		/// concrete type.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		/// <summary>
		/// Same lookup as the model item version, exposed as the completion model interface.
		/// </summary>
		IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		
		/// <summary>
		/// Get back the part name (if any) and one or more attribute names used by the data source to access the
		/// value of the given property.
		/// calling this method with a property name and part of "Name" should return that it is mapped to attribute "name"
		/// in the "Name" part.
		/// </summary>
		/// <param name="propertyName"> The name of the property to be queried </param>
		/// <param name="partName"> A value-out parameter which returns either <code>NULL</code> or
		/// the name of the part in which the attributes of the property are located. </param>
		/// <param name="attributeNames"> A value-out collection containing one or more names of attributes in
		/// which the values of this property are stored. </param>
		/// <returns> <code>true</code> if the property name is known. </returns>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName,
				out IList<string> attributeNames)
		{
			// Each known property maps to the root part, signalled by a null part name, and to
			// exactly one attribute. Comparisons are exact, case-sensitive string equality. For
			// example, "ParentObjId" yields partName null, attributeNames ["pobjid"] and returns
			// true. Any name not matched here, including differently cased ones, falls through to
			// the base mapping.
			if ("GasCoefficientA" == propertyName) {
				partName = null;
				attributeNames = new [] { "GasCoefficientA" };
				return true;
			}
			else if ("GasCoefficientB" == propertyName) {
				partName = null;
				attributeNames = new [] { "GasCoefficientB" };
				return true;
			}
			else if ("IsGasModel" == propertyName) {
				partName = null;
				attributeNames = new [] { "IsGasModel" };
				return true;
			}
			else if ("LiquidCoefficientA" == propertyName) {
				partName = null;
				attributeNames = new [] { "LiquidCoefficientA" };
				return true;
			}
			else if ("LiquidCoefficientB" == propertyName) {
				partName = null;
				attributeNames = new [] { "LiquidCoefficientB" };
				return true;
			}
			else if ("ObjId" == propertyName) {
				partName = null;
				attributeNames = new [] { "ObjId" };
				return true;
			}
			else if ("ParentObjId" == propertyName) {
				// Here the storage attribute name differs from the property name, so queries and
				// loads on ParentObjId must use "pobjid".
				partName = null;
				attributeNames = new [] { "pobjid" };
				return true;
			}
			else if ("Blueprint" == propertyName) {
				// Blueprint, BlueprintOriginal and TaskId are stored under "pr_"-prefixed
				// lower-case attribute names rather than their property names.
				partName = null;
				attributeNames = new [] { "pr_blueprint" };
				return true;
			}
			else if ("BlueprintOriginal" == propertyName) {
				partName = null;
				attributeNames = new [] { "pr_blueprintoriginal" };
				return true;
			}
			else if ("TaskId" == propertyName) {
				partName = null;
				attributeNames = new [] { "pr_taskid" };
				return true;
			}
			else if ("LastModified" == propertyName) {
				partName = null;
				attributeNames = new [] { "LastModified" };
				return true;
			}
			else
				return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
		
		/// <summary>
		/// Returns an empty array whenever it returns, so this entity adds no part-specific
		/// conditions or parameter names beyond what the caller already assembles.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
				IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
				IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entity = metaModel.GetEntity("JonesCompletionModel");
			ISimpleTableReference tableReference = getSimpleTableReference("A", entity);
			return new string[0];
		}

		/// <summary>
		/// Both HasImpl interface forms delegate to the same typed check, so they give the same
		/// answer for the same id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// Runs before an impl is removed. It resolves the facade for the impl and the facade
		/// accessor, which is cast to the Jones-typed accessor; the cast throws if the host returns
		/// another accessor type.
		/// </summary>
		void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplJonesCompletionModel> e)
		{
			JonesCompletionModel facade = Host.Admin.ToFacade<JonesCompletionModel>(e.Impl);
			Accessor<JonesCompletionModel, IImplJonesCompletionModel> accessor
				= (Accessor<JonesCompletionModel, IImplJonesCompletionModel>)Host.Admin.GetFacadeAccessor(e.Impl);
			// With no facade, nothing is vetoed. With a facade, a false result from
			// OnFacadeDeleting cancels the removal through the event args.
			if (null != facade)
				if (!accessor.OnFacadeDeleting(facade))
					e.SetCancelled();
		}

		/// <summary>
		/// The explicit interface call resolves to the IDictionaryObjectEx overload below, so the
		/// new impl is also registered and given a facade.
		/// </summary>
		IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(IDictionaryObjectEx initValues)
		{
			return MakeNewImpl(initValues);
		}

		/// <summary>
		/// This overload only constructs the impl from init value pairs. Unlike the root part
		/// overload, it neither registers the impl in ImplCache nor creates a facade.
		/// </summary>
		protected override IImplJonesCompletionModel MakeNewImpl(object[] initValuePairs)
		{
			return new JonesCompletionModelSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Builds an impl around an existing root part, registers it and makes sure a facade
		/// exists. The root part must also be an IDictionaryObject, or the cast throws
		/// InvalidCastException.
		/// </summary>
		protected override IImplJonesCompletionModel MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplJonesCompletionModel impl = new JonesCompletionModelSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
			// register this impl
			ImplCache.Register(impl);
			// Called for its effect of creating or binding the facade for the new impl; the
			// returned facade is not needed here.
			Host.Admin.ToFacade<JonesCompletionModel>(impl);
			return impl;
		}

		/// <summary>
		/// A fresh processor is created for each call, so per-query state such as table references
		/// and orderings is not shared between queries.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		
		/// <summary>
		/// This method deletes the impl object passed as value from the persistence layer.
		/// </summary>
		/// <param name="impl"> Impl object to be removed from the persistence layer </param>
		/// <returns> <code>true</code> if the object was physically deleted, <code>false</code> otherwise. </returns>
		public override bool DeleteImpl(IImplJonesCompletionModel impl)
		{
			// The checks short-circuit in order. An impl that is not IsGood returns false without
			// touching storage. If the Seabed impl's own Delete fails, the base bookkeeping is
			// skipped. The cast requires the impl to be a JonesCompletionModelSeabedImpl.
			return impl.IsGood
				&& ((JonesCompletionModelSeabedImpl)impl).Delete()
				&& base.DeleteImpl(impl);
		}

		
		#region Query Processor Implementation
		/// <summary>
		/// 	The Query Processor is in charge of translating high level queries like the ones posed to entities
		/// 	to the underlaying persistence layer.
		/// 	More specifically the Query Processor task is:
		/// 	* Get criteria translate to query
		/// 	* Process the query.
		/// 		o Get Results If Any
		/// 		o No Results
		/// 	* Return Result for Facade processing
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
		{

			/// <summary>
			/// Only JonesCompletionModel is listed as a concrete subtype, so queries through this
			/// processor target just that entity type.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { "JonesCompletionModel" };
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			/// <summary>
			/// Names the root entity for the inherited query logic, overriding the CompletionModel
			/// processor's root.
			/// </summary>
			protected override string RootEntityTypeName { get { return "JonesCompletionModel"; } }

			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}
			/// <summary>
			/// Builds the condition for GasCoefficientA on alias "A". IS_NULL and IS_NOT_NULL
			/// become a unary predicate with no parameter. BETWEEN and NOT_BETWEEN build nothing
			/// and return null, which the AddIfNonNull call in MakeQueryFromCriteria skips. Every
			/// other operator becomes a binary predicate bound to one new parameter.
			/// </summary>
			protected IConditional GetGasCoefficientA(JonesCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand>
					parameterBindings)
			{
				IConditional eqOperand = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
				if (criteria.GasCoefficientA.Operator == PredicateOperator.IS_NULL || criteria.GasCoefficientA.Operator == PredicateOperator.IS_NOT_NULL) {
					eqOperand = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("GasCoefficientA"), tableReference), criteria.GasCoefficientA.Operator);
					return eqOperand;
				}
				else if (criteria.GasCoefficientA.Operator != PredicateOperator.BETWEEN && criteria.GasCoefficientA.Operator != PredicateOperator.NOT_BETWEEN) {
					// The parameter index is the binding count before the value is added, so the
					// two stay aligned. For example, with two bindings already present, the
					// operand uses index 2 and the value added next lands at position 2.
					eqOperand = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("GasCoefficientA"), tableReference), criteria.GasCoefficientA.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "gascoefa"));
					// A set constraint must hold a Double[] at runtime, or the cast throws;
					// otherwise the single value is bound.
					if (null != criteria.GasCoefficientA.SetConstraintValues)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.GasCoefficientA.SetConstraintValues)));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasCoefficientA.SingletonConstraintValue)));
					return eqOperand;
				}
				return eqOperand;
			}
			/// <summary>
			/// Same pattern as GasCoefficientA, applied to the GasCoefficientB attribute, with the
			/// same operand naming and parameter indexing.
			/// </summary>
			protected IConditional GetGasCoefficientB(JonesCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand>
					parameterBindings)
			{
				IConditional eqOperand = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
				if (criteria.GasCoefficientB.Operator == PredicateOperator.IS_NULL || criteria.GasCoefficientB.Operator == PredicateOperator.IS_NOT_NULL) {
					eqOperand = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("GasCoefficientB"), tableReference), criteria.GasCoefficientB.Operator);
					return eqOperand;
				}
				else if (criteria.GasCoefficientB.Operator != PredicateOperator.BETWEEN && criteria.GasCoefficientB.Operator != PredicateOperator.NOT_BETWEEN) {
					eqOperand = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("GasCoefficientB"), tableReference), criteria.GasCoefficientB.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "gascoefa"));
					if (null != criteria.GasCoefficientB.SetConstraintValues)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.GasCoefficientB.SetConstraintValues)));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasCoefficientB.SingletonConstraintValue)));
					return eqOperand;
				}
				return eqOperand;
			}
			/// <summary>
			/// Same pattern as the coefficient fields, but the attribute is bound as INTEGER, so
			/// boolean criteria are converted before binding.
			/// </summary>
			protected IConditional GetIsGasModel(JonesCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand>
					parameterBindings)
			{
				IConditional eqOperand = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
				if (criteria.IsGasModel.Operator == PredicateOperator.IS_NULL || criteria.IsGasModel.Operator == PredicateOperator.IS_NOT_NULL) {
					eqOperand = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("IsGasModel"), tableReference), criteria.IsGasModel.Operator);
					return eqOperand;
				}
				else if (criteria.IsGasModel.Operator != PredicateOperator.BETWEEN && criteria.IsGasModel.Operator != PredicateOperator.NOT_BETWEEN) {
					eqOperand = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("IsGasModel"), tableReference), criteria.IsGasModel.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "isgas"));
					// A set constraint must actually be a List<bool>. Each element is converted
					// through the impl's Int32 conversion into an int array, which is bound as one
					// value.
					if (null != criteria.IsGasModel.SetConstraintValues) {
						int[] values = new int[criteria.IsGasModel.SetConstraintValues.Count];
						List<bool> coll = (List<bool>)criteria.IsGasModel.SetConstraintValues;
						for (int i = 0; i < criteria.IsGasModel.SetConstraintValues.Count; i++)
							values[i] = JonesCompletionModelSeabedImpl.ConvertToInt32Internal(coll[i]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(JonesCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.IsGasModel.SingletonConstraintValue))));
					return eqOperand;
				}
				return eqOperand;
			}
			/// <summary>
			/// Same pattern as GasCoefficientA, applied to the LiquidCoefficientA attribute and
			/// bound as DOUBLE.
			/// </summary>
			protected IConditional GetLiquidCoefficientA(JonesCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand>
					parameterBindings)
			{
				IConditional eqOperand = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
				if (criteria.LiquidCoefficientA.Operator == PredicateOperator.IS_NULL || criteria.LiquidCoefficientA.Operator == PredicateOperator.IS_NOT_NULL) {
					eqOperand = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("LiquidCoefficientA"), tableReference), criteria.LiquidCoefficientA.Operator);
					return eqOperand;
				}
				else if (criteria.LiquidCoefficientA.Operator != PredicateOperator.BETWEEN && criteria.LiquidCoefficientA.Operator != PredicateOperator.NOT_BETWEEN) {
					eqOperand = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("LiquidCoefficientA"), tableReference), criteria.LiquidCoefficientA.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "gascoefa"));
					if (null != criteria.LiquidCoefficientA.SetConstraintValues)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.LiquidCoefficientA.SetConstraintValues)));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidCoefficientA.SingletonConstraintValue)));
					return eqOperand;
				}
				return eqOperand;
			}
			/// <summary>
			/// Same pattern as GasCoefficientA, applied to the LiquidCoefficientB attribute and
			/// bound as DOUBLE.
			/// </summary>
			protected IConditional GetLiquidCoefficientB(JonesCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand>
					parameterBindings)
			{
				IConditional eqOperand = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
				if (criteria.LiquidCoefficientB.Operator == PredicateOperator.IS_NULL || criteria.LiquidCoefficientB.Operator == PredicateOperator.IS_NOT_NULL) {
					eqOperand = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("LiquidCoefficientB"), tableReference), criteria.LiquidCoefficientB.Operator);
					return eqOperand;
				}
				else if (criteria.LiquidCoefficientB.Operator != PredicateOperator.BETWEEN && criteria.LiquidCoefficientB.Operator != PredicateOperator.NOT_BETWEEN) {
					eqOperand = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("LiquidCoefficientB"), tableReference), criteria.LiquidCoefficientB.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "gascoefa"));
					if (null != criteria.LiquidCoefficientB.SetConstraintValues)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.LiquidCoefficientB.SetConstraintValues)));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidCoefficientB.SingletonConstraintValue)));
					return eqOperand;
				}
				return eqOperand;
			}
			/// <summary>
			/// The primary key is the single ObjId attribute on alias "A"; callers receive a
			/// one-element array.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition baseEntity = Model.GetEntity("JonesCompletionModel");
				return new[] {
StarfishQueryFactory.CreateAttributeOperand(baseEntity.GetAttribute("ObjId"), GetSimpleTableReference("A", baseEntity)) };
			}
			/// <summary>
			/// The five Jones fields are handled first, in a fixed order, so their parameter
			/// bindings come before those added by the base processor. For each non-null field
			/// criterion, a condition is added only when an operator is set. The ordering request
			/// is passed on regardless, and AddOrderingIfNotNone decides whether it applies.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				// Requires the Jones-specific criteria type; any other AbstractQueryCriteria
				// subtype throws InvalidCastException here.
				JonesCompletionModelAccessor.QueryCriteria criteria = (JonesCompletionModelAccessor.QueryCriteria)xcriteria;
				bool indeterminated = true;
				if (null != criteria.GasCoefficientA) {
					if (null != criteria.GasCoefficientA.Operator) {
						AddIfNonNull(conditions, GetGasCoefficientA(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
					// Ordering is registered even for criteria without an operator, so a criterion
					// can be used purely for sorting.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("GasCoefficientA"), tableReference), criteria.GasCoefficientA.Ordering, criteria.GasCoefficientA.OrderRank);
				}
				if (null != criteria.GasCoefficientB) {
					if (null != criteria.GasCoefficientB.Operator) {
						AddIfNonNull(conditions, GetGasCoefficientB(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("GasCoefficientB"), tableReference), criteria.GasCoefficientB.Ordering, criteria.GasCoefficientB.OrderRank);
				}
				if (null != criteria.IsGasModel) {
					if (null != criteria.IsGasModel.Operator) {
						AddIfNonNull(conditions, GetIsGasModel(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("IsGasModel"), tableReference), criteria.IsGasModel.Ordering, criteria.IsGasModel.OrderRank);
				}
				if (null != criteria.LiquidCoefficientA) {
					if (null != criteria.LiquidCoefficientA.Operator) {
						AddIfNonNull(conditions, GetLiquidCoefficientA(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("LiquidCoefficientA"), tableReference), criteria.LiquidCoefficientA.Ordering, criteria.LiquidCoefficientA.OrderRank);
				}
				if (null != criteria.LiquidCoefficientB) {
					if (null != criteria.LiquidCoefficientB.Operator) {
						AddIfNonNull(conditions, GetLiquidCoefficientB(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("A", Model.GetEntity("JonesCompletionModel"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("LiquidCoefficientB"), tableReference), criteria.LiquidCoefficientB.Ordering, criteria.LiquidCoefficientB.OrderRank);
				}
				// The inherited CompletionModel processor adds its own conditions and bindings
				// after the Jones ones, and its result is what this method returns.
				indeterminated = base.MakeQueryFromCriteria(criteria, conditions, parameterBindings);
				// Sets the "A" table reference after the base call, replacing any entry the base
				// may have stored under that alias, so alias "A" points at the
				// JonesCompletionModel entity.
				TableReferences["A"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("JonesCompletionModel"), "A");
				IEntityDefinition baseEntity = Model.GetEntity("JonesCompletionModel");
				ISimpleTableReference tableReference1 = GetSimpleTableReference("A", baseEntity);
				return indeterminated;
			}
		}
		#endregion
	}
}
