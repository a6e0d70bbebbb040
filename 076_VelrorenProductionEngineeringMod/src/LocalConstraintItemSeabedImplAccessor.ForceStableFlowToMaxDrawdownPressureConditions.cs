/*
 * Turns single fields of a local-constraint query criteria object into WHERE conditions on columns
 * of the table reference aliased "T0001" over the "KeyedRecord" entity. Every method takes the
 * criteria and a parameter binding list that the caller shares across conditions. The IS_NULL and
 * IS_NOT_NULL operators give a value-free predicate. Other operators, except BETWEEN and
 * NOT_BETWEEN, give a binary predicate whose parameter index is the list's current count, then
 * append exactly one value, so the index and the list position stay matched. ForceStableFlow and
 * IsControlledWell bind booleans converted to integers, while the other four bind doubles
 * unchanged.
 */
#pragma warning disable 0675, 0108, 1591, 1570, 1573, 0105

using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Xml.Serialization;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <para><b>LocalConstraintItemSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplLocalConstraintItem"/> mapped to the <b>Seabed</b> data store.</para>
	/// </summary>
	public partial class LocalConstraintItemSeabedImplAccessor
		: ImplAccessor<IImplLocalConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	
	{




		/// <summary>
		/// <para><b>QueryProcessor</b> is the pluggable <b>Seabed</b> query processor to be used by the implementation accessor.</para>
		/// </summary>
		internal new partial class QueryProcessor
			: NamedItemSeabedImplAccessor.QueryProcessor
		{

			/// <summary>
			/// <para>Generates the appropriate condition for the <b>ForceStableFlow</b> property if specified by the criteria.</para>
			/// </summary>
			protected	IConditional GetForceStableFlow(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch
				// below handles them; the caller then receives null and parameterBindings is left
				// unchanged.
				IConditional result = null;

				ISimpleTableReference tableRef;
				// Uses the alias "T0001" for the KeyedRecord entity, which every method here also
				// uses, so all generated conditions name the same table reference.
				tableRef = GetSimpleTableReference("T0001", Model.GetEntity("KeyedRecord"));
				// Null tests compare against no value, so this branch builds a unary predicate and
				// adds no binding.
				if(criteria.ForceStableFlow.Operator == PredicateOperator.IS_NULL || criteria.ForceStableFlow.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("ForceStableFlow"), tableRef), criteria.ForceStableFlow.Operator);
				}
				else if(criteria.ForceStableFlow.Operator != PredicateOperator.BETWEEN && criteria.ForceStableFlow.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is read from parameterBindings.Count before the Add
					// below, so the value appended next lands exactly at that index; for example,
					// with two bindings already present the operand gets index 2 and the new value
					// becomes element 2.
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("ForceStableFlow"), tableRef), criteria.ForceStableFlow.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "true"));
					// A non-null set means the criteria carries several values; all of them are
					// bound together, and otherwise only the singleton value is bound.
					if(criteria.ForceStableFlow.SetConstraintValues != null) {
					int[] objs = new int[criteria.ForceStableFlow.SetConstraintValues.Count];
					// This cast requires the set collection to actually be a List<bool>; any other
					// collection type throws InvalidCastException here, before any binding is
					// added.
					List<bool> values = (List<bool>)criteria.ForceStableFlow.SetConstraintValues;
					for (int i = 0; i < criteria.ForceStableFlow.SetConstraintValues.Count; i++)
					{
						// Each boolean goes through the same integer conversion as the singleton
						// path, so the array keeps the set's length and order in integer form.
						objs[i] = NamedItemSeabedImpl.ConvertToInt32Internal(values[i]);
					}
					// The whole array is bound as one value, so a set of any size still fills only
					// the single parameter slot created above.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(objs)));
					} else {
					// The singleton boolean is converted to an integer to match the INTEGER
					// parameter type declared for the operand.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.ForceStableFlow.SingletonConstraintValue))));
					}
				}
				// Null here means the operator was BETWEEN or NOT_BETWEEN; any other operator
				// returns a predicate.
				return result;
			}


		
		
		
			/// <summary>
			/// <para>Generates the appropriate condition for the <b>IsControlledWell</b> property if specified by the criteria.</para>
			/// </summary>
			protected	IConditional GetIsControlledWell(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference tableRef;
				// Same alias and entity as the other conditions, so combined predicates refer to
				// one table.
				tableRef = GetSimpleTableReference("T0001", Model.GetEntity("KeyedRecord"));
				if(criteria.IsControlledWell.Operator == PredicateOperator.IS_NULL || criteria.IsControlledWell.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// The column read is "ControlledWell", not the criteria field name
					// IsControlledWell, so renaming either side must keep this mapping.
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("ControlledWell"), tableRef), criteria.IsControlledWell.Operator);
				}
				else if(criteria.IsControlledWell.Operator != PredicateOperator.BETWEEN && criteria.IsControlledWell.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// As with ForceStableFlow, the index comes from the count before the Add, and
					// the parameter is typed INTEGER because the boolean is stored as an integer.
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("ControlledWell"), tableRef), criteria.IsControlledWell.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "true"));
					if(criteria.IsControlledWell.SetConstraintValues != null) {
					int[] objs = new int[criteria.IsControlledWell.SetConstraintValues.Count];
					// The cast to List<bool> throws InvalidCastException if the set is any other
					// collection type.
					List<bool> values = (List<bool>)criteria.IsControlledWell.SetConstraintValues;
					for (int i = 0; i < criteria.IsControlledWell.SetConstraintValues.Count; i++)
					{
						objs[i] = NamedItemSeabedImpl.ConvertToInt32Internal(values[i]);
					}
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(objs)));
					} else {
					// Exactly one value is appended on this path as well, which keeps later
					// parameter indexes aligned.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsControlledWell.SingletonConstraintValue))));
					}
				}
				return result;
			}


		
		
		
			/// <summary>
			/// <para>Generates the appropriate condition for the <b>MaxBeanSize</b> property if specified by the criteria.</para>
			/// </summary>
			protected	IConditional GetMaxBeanSize(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference tableRef;
				tableRef = GetSimpleTableReference("T0001", Model.GetEntity("KeyedRecord"));
				if(criteria.MaxBeanSize.Operator == PredicateOperator.IS_NULL || criteria.MaxBeanSize.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxBeanSize"), tableRef), criteria.MaxBeanSize.Operator);
				}
				else if(criteria.MaxBeanSize.Operator != PredicateOperator.BETWEEN && criteria.MaxBeanSize.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Double-valued fields use a DOUBLE parameter, and values are bound without
					// any conversion step.
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxBeanSize"), tableRef), criteria.MaxBeanSize.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "0"));
					if(criteria.MaxBeanSize.SetConstraintValues != null) {
					// The set is cast directly to double[], so it must already be that array type;
					// a List<double> would throw InvalidCastException.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxBeanSize.SetConstraintValues)));
					} else {
					// The singleton double is bound as it stands, filling the parameter index
					// taken on the previous line.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxBeanSize.SingletonConstraintValue)));
					}
				}
				return result;
			}


		
		
		
			/// <summary>
			/// <para>Generates the appropriate condition for the <b>MaxChpForGasInjection</b> property if specified by the criteria.</para>
			/// </summary>
			protected	IConditional GetMaxChpForGasInjection(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference tableRef;
				tableRef = GetSimpleTableReference("T0001", Model.GetEntity("KeyedRecord"));
				// Null tests again add no binding, so the next condition's parameter index is
				// unaffected.
				if(criteria.MaxChpForGasInjection.Operator == PredicateOperator.IS_NULL || criteria.MaxChpForGasInjection.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxChpForGasInjection"), tableRef), criteria.MaxChpForGasInjection.Operator);
				}
				else if(criteria.MaxChpForGasInjection.Operator != PredicateOperator.BETWEEN && criteria.MaxChpForGasInjection.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The index is taken before the single Add below; a change that appends more
					// than one value would shift every later condition's parameters.
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxChpForGasInjection"), tableRef), criteria.MaxChpForGasInjection.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "0"));
					if(criteria.MaxChpForGasInjection.SetConstraintValues != null) {
					// The set must be a double[]; it is bound as a single value.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxChpForGasInjection.SetConstraintValues)));
					} else {
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxChpForGasInjection.SingletonConstraintValue)));
					}
				}
				return result;
			}


		
		
		
			/// <summary>
			/// <para>Generates the appropriate condition for the <b>MaxCo2</b> property if specified by the criteria.</para>
			/// </summary>
			protected	IConditional GetMaxCo2(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference tableRef;
				tableRef = GetSimpleTableReference("T0001", Model.GetEntity("KeyedRecord"));
				// As in every method here, BETWEEN and NOT_BETWEEN fall through both branches and
				// yield null.
				if(criteria.MaxCo2.Operator == PredicateOperator.IS_NULL || criteria.MaxCo2.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxCo2"), tableRef), criteria.MaxCo2.Operator);
				}
				else if(criteria.MaxCo2.Operator != PredicateOperator.BETWEEN && criteria.MaxCo2.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The operand's index is the binding count at this moment; the value added on
					// the next branch fills it.
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxCo2"), tableRef), criteria.MaxCo2.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "0"));
					if(criteria.MaxCo2.SetConstraintValues != null) {
					// The set is bound as one double[] value under the index taken above.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxCo2.SetConstraintValues)));
					} else {
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxCo2.SingletonConstraintValue)));
					}
				}
				return result;
			}


		
		
		
			/// <summary>
			/// <para>Generates the appropriate condition for the <b>MaxDrawdownPressure</b> property if specified by the criteria.</para>
			/// </summary>
			protected	IConditional GetMaxDrawdownPressure(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;

				ISimpleTableReference tableRef;
				tableRef = GetSimpleTableReference("T0001", Model.GetEntity("KeyedRecord"));
				// Null tests on this column produce a predicate with no bound value.
				if(criteria.MaxDrawdownPressure.Operator == PredicateOperator.IS_NULL || criteria.MaxDrawdownPressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxDrawdownPressure"), tableRef), criteria.MaxDrawdownPressure.Operator);
				}
				else if(criteria.MaxDrawdownPressure.Operator != PredicateOperator.BETWEEN && criteria.MaxDrawdownPressure.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The same index rule applies: with no earlier bindings this operand gets
					// index 0 and the value appended next becomes element 0.
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxDrawdownPressure"), tableRef), criteria.MaxDrawdownPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "0"));
					if(criteria.MaxDrawdownPressure.SetConstraintValues != null) {
					// Requires the set to be a double[]; no element is converted.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxDrawdownPressure.SetConstraintValues)));
					} else {
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxDrawdownPressure.SingletonConstraintValue)));
					}
				}
				// The result is either a predicate or null; in both cases the list has grown by at
				// most one entry.
				return result;
			}


		
		
		
		}
	
	}
}
