/*
 * Turns GenericEquipment query criteria into predicates, parameter bindings and orderings for the
 * Seabed data store, through a QueryProcessor nested in GenericEquipmentSeabedImplAccessor.
 * MakeQueryFromCriteria walks nine attribute criteria in a fixed order. For each one it asks a
 * per-attribute Get method for a predicate and, where the attribute allows it, registers an
 * ordering. It then hands the same lists to the base processor for inherited attributes. Each Get
 * method appends at most one value to parameterBindings and numbers its placeholder by the list's
 * count just before that append, so placeholders and bindings stay paired only while the list is
 * filled in this order. Numeric attributes bind doubles, and PressureSpec, Route and
 * TemperatureSpec bind strings made by GenericEquipmentSeabedImpl.ConvertToString.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

public partial class GenericEquipmentSeabedImplAccessor
{
	/// <summary>
	/// <c>QueryProcessor</c> is a helper class that makes queries for impls with attributes and conditions matching specificed criteria.
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
	{
		/// <summary>
		/// Holds the single concrete type name; GetConcreteSubtypeNames hands out this same array
		/// instance on every call, so a caller that writes into it changes what every later caller
		/// sees.
		/// </summary>
		private static string[] ms_ConcreteSubtypeNames = new string[1]{"GenericEquipment"};

		/// <summary>
		/// The meta model goes straight to the base processor; besides the static subtype array
		/// this class keeps no fields of its own.
		/// </summary>
		public QueryProcessor(IModel metaModel) : base(metaModel)
		{
		}

		/// <summary>
		/// Root entity name for the inherited query logic; it matches the entity name and table
		/// alias used in every GetSimpleTableReference call in this class.
		/// </summary>
		protected override string RootEntityTypeName => "GenericEquipment";

		protected override string[] GetConcreteSubtypeNames()
		{
			return ms_ConcreteSubtypeNames;
		}

		/// <summary>
		/// Builds the DischargePressure condition and may append one binding. IS_NULL and
		/// IS_NOT_NULL give a unary predicate and bind nothing. BETWEEN and NOT_BETWEEN skip both
		/// branches and return null with nothing bound. Every other operator gives a binary
		/// predicate whose right side is a DOUBLE placeholder, plus exactly one binding.
		/// MakeQueryFromCriteria calls this only after checking that the criterion and its Operator
		/// are non-null.
		/// </summary>
		protected IConditional GetDischargePressure(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.DischargePressure.Operator == PredicateOperator.IS_NULL || criteria.DischargePressure.Operator == PredicateOperator.IS_NOT_NULL)
			{
				// The unary predicate compares the column against nothing, so this path must not
				// touch parameterBindings.
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("DischargePressure"), simpleTableReference), criteria.DischargePressure.Operator);
			}
			if (criteria.DischargePressure.Operator != PredicateOperator.BETWEEN && criteria.DischargePressure.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The placeholder index is parameterBindings.Count read before the Add below, so
				// it names the slot that binding is about to fill. For example, with two bindings
				// already present the placeholder is 2 and the value lands at index 2. Adding any
				// binding between these two steps would break that pairing.
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("DischargePressure"), simpleTableReference), criteria.DischargePressure.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "EquipmentModel"));
				if (criteria.DischargePressure.SetConstraintValues != null)
				{
					// A set of values goes in as one array binding, not one binding per element,
					// so the count still rises by exactly one; the cast throws
					// InvalidCastException unless SetConstraintValues is really a double[].
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.DischargePressure.SetConstraintValues)));
				}
				else
				{
					// Without a set, the single value is bound; this path also adds exactly one
					// binding, which keeps the index taken above valid.
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DischargePressure.SingletonConstraintValue)));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// Same pattern as GetDischargePressure for DischargeTemperature: a unary predicate for
		/// IS_NULL or IS_NOT_NULL, null for BETWEEN or NOT_BETWEEN, otherwise a DOUBLE placeholder
		/// plus one binding.
		/// </summary>
		protected IConditional GetDischargeTemperature(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.DischargeTemperature.Operator == PredicateOperator.IS_NULL || criteria.DischargeTemperature.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("DischargeTemperature"), simpleTableReference), criteria.DischargeTemperature.Operator);
			}
			if (criteria.DischargeTemperature.Operator != PredicateOperator.BETWEEN && criteria.DischargeTemperature.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The index is the next free slot; if DischargePressure already bound one value in
				// this query, this placeholder is 1.
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("DischargeTemperature"), simpleTableReference), criteria.DischargeTemperature.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "EquipmentModel"));
				if (criteria.DischargeTemperature.SetConstraintValues != null)
				{
					// The set must be a double[] at run time, or the cast throws.
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.DischargeTemperature.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DischargeTemperature.SingletonConstraintValue)));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// Duty condition, built like the other numeric attributes; whether it binds a scalar or an
		/// array depends only on whether SetConstraintValues is null.
		/// </summary>
		protected IConditional GetDuty(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.Duty.Operator == PredicateOperator.IS_NULL || criteria.Duty.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Duty"), simpleTableReference), criteria.Duty.Operator);
			}
			if (criteria.Duty.Operator != PredicateOperator.BETWEEN && criteria.Duty.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The placeholder's index comes from the bindings added so far by the earlier
				// attributes in MakeQueryFromCriteria.
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Duty"), simpleTableReference), criteria.Duty.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "EquipmentModel"));
				if (criteria.Duty.SetConstraintValues != null)
				{
					// One array binding for the whole set; the double[] cast is a precondition on
					// the criterion's value type.
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.Duty.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Duty.SingletonConstraintValue)));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// PressureDrop condition, same rules as the other DOUBLE attributes, including null for
		/// BETWEEN and NOT_BETWEEN.
		/// </summary>
		protected IConditional GetPressureDrop(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.PressureDrop.Operator == PredicateOperator.IS_NULL || criteria.PressureDrop.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureDrop"), simpleTableReference), criteria.PressureDrop.Operator);
			}
			if (criteria.PressureDrop.Operator != PredicateOperator.BETWEEN && criteria.PressureDrop.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The index read here must be the one the following Add fills, so no binding may
				// be inserted between them.
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureDrop"), simpleTableReference), criteria.PressureDrop.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "EquipmentModel"));
				if (criteria.PressureDrop.SetConstraintValues != null)
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PressureDrop.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PressureDrop.SingletonConstraintValue)));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// PressureRatio condition, same rules as the other DOUBLE attributes.
		/// </summary>
		protected IConditional GetPressureRatio(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.PressureRatio.Operator == PredicateOperator.IS_NULL || criteria.PressureRatio.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureRatio"), simpleTableReference), criteria.PressureRatio.Operator);
			}
			if (criteria.PressureRatio.Operator != PredicateOperator.BETWEEN && criteria.PressureRatio.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// With DischargePressure, Duty and PressureDrop each bound earlier, this
				// placeholder gets index 3.
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureRatio"), simpleTableReference), criteria.PressureRatio.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "EquipmentModel"));
				if (criteria.PressureRatio.SetConstraintValues != null)
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PressureRatio.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PressureRatio.SingletonConstraintValue)));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// Builds the PressureSpec condition. Unlike the numeric attributes, it uses an NVARCHAR
		/// placeholder and binds text. Each EquipmentPressureSpec value is turned into a string
		/// with GenericEquipmentSeabedImpl.ConvertToString before binding. The null and BETWEEN
		/// rules are the same as for the numeric attributes.
		/// </summary>
		protected IConditional GetPressureSpec(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.PressureSpec.Operator == PredicateOperator.IS_NULL || criteria.PressureSpec.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureSpec"), simpleTableReference), criteria.PressureSpec.Operator);
			}
			if (criteria.PressureSpec.Operator != PredicateOperator.BETWEEN && criteria.PressureSpec.Operator != PredicateOperator.NOT_BETWEEN)
			{
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureSpec"), simpleTableReference), criteria.PressureSpec.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NonNumeric"));
				if (criteria.PressureSpec.SetConstraintValues != null)
				{
					// The array is sized from the set's Count and filled in list order, so the
					// bound array keeps the caller's order; an empty set gives an empty array,
					// still one binding.
					string[] array = new string[criteria.PressureSpec.SetConstraintValues.Count];
					// The set must actually be a List<EquipmentPressureSpec>; any other IList
					// implementation throws InvalidCastException here.
					List<EquipmentPressureSpec> list = (List<EquipmentPressureSpec>)criteria.PressureSpec.SetConstraintValues;
					for (int i = 0; i < criteria.PressureSpec.SetConstraintValues.Count; i++)
					{
						array[i] = GenericEquipmentSeabedImpl.ConvertToString(list[i]);
					}
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(array)));
				}
				else
				{
					// A single value is converted the same way, so set and scalar bindings both
					// carry strings.
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GenericEquipmentSeabedImpl.ConvertToString(criteria.PressureSpec.SingletonConstraintValue))));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// Route condition, string-bound like PressureSpec, with each GenericEquipmentRoute value
		/// converted one by one.
		/// </summary>
		protected IConditional GetRoute(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.Route.Operator == PredicateOperator.IS_NULL || criteria.Route.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Route"), simpleTableReference), criteria.Route.Operator);
			}
			if (criteria.Route.Operator != PredicateOperator.BETWEEN && criteria.Route.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// NVARCHAR placeholder, because the bound values below are strings rather than
				// enum values.
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Route"), simpleTableReference), criteria.Route.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NonNumeric"));
				if (criteria.Route.SetConstraintValues != null)
				{
					string[] array = new string[criteria.Route.SetConstraintValues.Count];
					// The cast requires a List<GenericEquipmentRoute>; the loop bound uses the
					// same Count that sized the array, so every slot is filled.
					List<GenericEquipmentRoute> list = (List<GenericEquipmentRoute>)criteria.Route.SetConstraintValues;
					for (int i = 0; i < criteria.Route.SetConstraintValues.Count; i++)
					{
						array[i] = GenericEquipmentSeabedImpl.ConvertToString(list[i]);
					}
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(array)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GenericEquipmentSeabedImpl.ConvertToString(criteria.Route.SingletonConstraintValue))));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// TemperatureDifferential condition, handled as a DOUBLE attribute like DischargePressure.
		/// </summary>
		protected IConditional GetTemperatureDifferential(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.TemperatureDifferential.Operator == PredicateOperator.IS_NULL || criteria.TemperatureDifferential.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("TemperatureDifferential"), simpleTableReference), criteria.TemperatureDifferential.Operator);
			}
			if (criteria.TemperatureDifferential.Operator != PredicateOperator.BETWEEN && criteria.TemperatureDifferential.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The index taken here pairs with the single Add that follows.
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("TemperatureDifferential"), simpleTableReference), criteria.TemperatureDifferential.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "EquipmentModel"));
				if (criteria.TemperatureDifferential.SetConstraintValues != null)
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.TemperatureDifferential.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.TemperatureDifferential.SingletonConstraintValue)));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// TemperatureSpec condition, string-bound like PressureSpec, with EquipmentTemperatureSpec
		/// values converted through ConvertToString.
		/// </summary>
		protected IConditional GetTemperatureSpec(GenericEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
			if (criteria.TemperatureSpec.Operator == PredicateOperator.IS_NULL || criteria.TemperatureSpec.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("TemperatureSpec"), simpleTableReference), criteria.TemperatureSpec.Operator);
			}
			if (criteria.TemperatureSpec.Operator != PredicateOperator.BETWEEN && criteria.TemperatureSpec.Operator != PredicateOperator.NOT_BETWEEN)
			{
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("TemperatureSpec"), simpleTableReference), criteria.TemperatureSpec.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NonNumeric"));
				if (criteria.TemperatureSpec.SetConstraintValues != null)
				{
					string[] array = new string[criteria.TemperatureSpec.SetConstraintValues.Count];
					// The set must be a List<EquipmentTemperatureSpec>, or the cast throws before
					// any binding is added.
					List<EquipmentTemperatureSpec> list = (List<EquipmentTemperatureSpec>)criteria.TemperatureSpec.SetConstraintValues;
					for (int i = 0; i < criteria.TemperatureSpec.SetConstraintValues.Count; i++)
					{
						array[i] = GenericEquipmentSeabedImpl.ConvertToString(list[i]);
					}
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(array)));
				}
				else
				{
					// The converted scalar keeps the binding type consistent with the NVARCHAR
					// placeholder.
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GenericEquipmentSeabedImpl.ConvertToString(criteria.TemperatureSpec.SingletonConstraintValue))));
				}
				return conditional;
			}
			return conditional;
		}

		/// <summary>
		/// Returns one operand, the Oid attribute of the GenericEquipment table reference, so the
		/// primary key here is a single column.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Excessive complexity, it cannot be split!")]
		public override IOperand[] GetPrimaryKeyAttributes()
		{
			IEntityDefinition entity = base.Model.GetEntity("GenericEquipment");
			return new IOperand[1]
			{
				AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Oid"), GetSimpleTableReference("GenericEquipment", entity))
			};
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Excessive complexity, it cannot be split!")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Excessive coupling, it cannot be split!")]
		public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
		{
			IStructuredQueryFactory structuredQueryFactory = new StructuredQueryFactory();
			// The cast throws InvalidCastException if the criteria object is of another type.
			GenericEquipmentAccessor.QueryCriteria queryCriteria = (GenericEquipmentAccessor.QueryCriteria)xcriteria;
			bool result = true;
			// Each attribute block runs only when its criterion object is set. Inside it, the
			// Operator check decides whether a condition is added, while ordering is handled
			// separately, so a criterion can sort without filtering. The blocks run in a fixed
			// order, and that order fixes the binding indices. For example, a Duty equality plus a
			// PressureSpec set bind Duty at index 0 and the string array at index 1.
			if (queryCriteria.DischargePressure != null)
			{
				if (queryCriteria.DischargePressure.Operator != null)
				{
					AddIfNonNull(conditions, GetDischargePressure(queryCriteria, parameterBindings));
				}
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
				// Ordering is registered even when Operator is null, using the criterion's own
				// Ordering and OrderRank.
				AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("DischargePressure"), simpleTableReference), queryCriteria.DischargePressure.Ordering, queryCriteria.DischargePressure.OrderRank);
			}
			if (queryCriteria.DischargeTemperature != null)
			{
				if (queryCriteria.DischargeTemperature.Operator != null)
				{
					// A null result from GetDischargeTemperature, as for BETWEEN, goes to
					// AddIfNonNull like any other result.
					AddIfNonNull(conditions, GetDischargeTemperature(queryCriteria, parameterBindings));
				}
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
				AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("DischargeTemperature"), simpleTableReference), queryCriteria.DischargeTemperature.Ordering, queryCriteria.DischargeTemperature.OrderRank);
			}
			if (queryCriteria.Duty != null)
			{
				if (queryCriteria.Duty.Operator != null)
				{
					AddIfNonNull(conditions, GetDuty(queryCriteria, parameterBindings));
				}
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
				AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Duty"), simpleTableReference), queryCriteria.Duty.Ordering, queryCriteria.Duty.OrderRank);
			}
			if (queryCriteria.PressureDrop != null)
			{
				if (queryCriteria.PressureDrop.Operator != null)
				{
					AddIfNonNull(conditions, GetPressureDrop(queryCriteria, parameterBindings));
				}
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
				// All numeric attributes register ordering against the same GenericEquipment table
				// reference.
				AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureDrop"), simpleTableReference), queryCriteria.PressureDrop.Ordering, queryCriteria.PressureDrop.OrderRank);
			}
			if (queryCriteria.PressureRatio != null)
			{
				if (queryCriteria.PressureRatio.Operator != null)
				{
					AddIfNonNull(conditions, GetPressureRatio(queryCriteria, parameterBindings));
				}
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
				AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureRatio"), simpleTableReference), queryCriteria.PressureRatio.Ordering, queryCriteria.PressureRatio.OrderRank);
			}
			if (queryCriteria.PressureSpec != null)
			{
				if (queryCriteria.PressureSpec.Operator != null)
				{
					AddIfNonNull(conditions, GetPressureSpec(queryCriteria, parameterBindings));
				}
				// PressureSpec, Route and TemperatureSpec take no ordering here. Any Ordering
				// other than None throws NotImplementedException after that attribute's condition
				// and binding were already added to the lists.
				if (queryCriteria.PressureSpec.Ordering != Ordering.None)
				{
					throw new NotImplementedException();
				}
			}
			if (queryCriteria.Route != null)
			{
				if (queryCriteria.Route.Operator != null)
				{
					AddIfNonNull(conditions, GetRoute(queryCriteria, parameterBindings));
				}
				if (queryCriteria.Route.Ordering != Ordering.None)
				{
					// Same ordering rule for Route.
					throw new NotImplementedException();
				}
			}
			if (queryCriteria.TemperatureDifferential != null)
			{
				if (queryCriteria.TemperatureDifferential.Operator != null)
				{
					AddIfNonNull(conditions, GetTemperatureDifferential(queryCriteria, parameterBindings));
				}
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("GenericEquipment", base.Model.GetEntity("GenericEquipment"));
				// TemperatureDifferential, being numeric, registers ordering like the other DOUBLE
				// attributes.
				AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("TemperatureDifferential"), simpleTableReference), queryCriteria.TemperatureDifferential.Ordering, queryCriteria.TemperatureDifferential.OrderRank);
			}
			if (queryCriteria.TemperatureSpec != null)
			{
				if (queryCriteria.TemperatureSpec.Operator != null)
				{
					AddIfNonNull(conditions, GetTemperatureSpec(queryCriteria, parameterBindings));
				}
				if (queryCriteria.TemperatureSpec.Ordering != Ordering.None)
				{
					// Same ordering rule for TemperatureSpec.
					throw new NotImplementedException();
				}
			}
			// Inherited attributes are handled by the base processor after the nine local ones, so
			// any bindings it adds follow the local ones in parameterBindings; its result is what
			// this method returns.
			result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
			// After the base call, the GenericEquipment entry in TableReferences is replaced with
			// a newly created simple table reference under the same alias, overwriting whatever
			// was stored under that key.
			base.TableReferences["GenericEquipment"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(base.Model.GetEntity("GenericEquipment"), "GenericEquipment");
			IEntityDefinition entity = base.Model.GetEntity("GenericEquipment");
			ISimpleTableReference simpleTableReference2 = GetSimpleTableReference("GenericEquipment", entity);
			return result;
		}
	}
}
