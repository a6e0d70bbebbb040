/*
 * Turns single-field criteria on ESP records into query conditions for the Seabed store, covering
 * slippage factor, use-power, stage-by-stage calculation, viscosity correction flag and viscosity
 * correction type. Each of the five Get methods reads one criterion from an
 * ESPAccessor.QueryCriteria, resolves the ESP table reference and returns one of two predicates: a
 * null-test predicate on the mapped column, or a binary predicate whose right side is a positional
 * parameter. Whenever a parameter operand is created, its value is appended to the shared
 * parameterBindings list in the same call. This keeps each operand's index equal to its value's
 * position across successive calls. Flag values pass through
 * NamedItemSeabedImpl.ConvertToInt32Internal and are bound as INTEGER, and correction types pass
 * through ESPSeabedImpl.ConvertToString and are bound as NVARCHAR. GetPrimaryKeyAttributes
 * supplies the OBJ_ID key operand for the same table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using EngineService = Velroren.Production.Engineering.EngineService;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>ESPSeabedImplAccessor</b> is the implementation accessor for IImplESP mapped to the Seabed data store.
	/// </summary>
	public partial class ESPSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplESP>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
	{

		#region QueryProcessor
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Maps the SlippageFactor criterion onto the DV_FACTOR column with a DOUBLE parameter.
			/// IS_NULL and IS_NOT_NULL return a value-free predicate and leave parameterBindings
			/// untouched. Any other operator except BETWEEN and NOT_BETWEEN yields a binary
			/// predicate plus exactly one appended binding. BETWEEN and NOT_BETWEEN reach neither
			/// branch, so the method returns null and adds no binding.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetSlippageFactor(ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				// Stays null unless one of the two branches below assigns it.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null; 
				// The alias "ESP" and the entity definition from the model identify the table, and
				// every attribute operand built below is bound to this reference.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = this.GetSimpleTableReference("ESP", this.Model.GetEntity("ESP")); 
				// Null tests compare the column by itself, so no parameter index is reserved and
				// no value is bound.
				if (criteria.SlippageFactor.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.SlippageFactor.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					// CreatePredicate takes only the column operand and the operator, so no value
					// is bound.
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DV_FACTOR"), table), criteria.SlippageFactor.Operator);
					// Returning here keeps the binding list unchanged for null tests.
					return cond;
				}
				else if (criteria.SlippageFactor.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.SlippageFactor.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is parameterBindings.Count read before the value is
					// added below. For example, with two bindings already present, the operand
					// gets index 2 and the value appended next lands at position 2. Appending
					// first would point the operand one slot past its value.
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DV_FACTOR"), table), criteria.SlippageFactor.Operator, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand((int)parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "@slippagefactor")); 
					// A non-null set of values takes precedence over the singleton value, and
					// either way exactly one value operand is appended at the reserved index.
					if (criteria.SlippageFactor.SetConstraintValues != null)
					{
						// The set is cast straight to double[], so a set stored as any other
						// collection type throws InvalidCastException at this cast.
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.SlippageFactor.SetConstraintValues)));
					}
					else
					{
						// Without a set, the single constraint value is bound on its own as the
						// DOUBLE parameter.
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.SlippageFactor.SingletonConstraintValue)));
					}
					// Returns the predicate only after its value has been appended, so the binding
					// count already includes this parameter.
					return cond;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, with cond still null and the binding
				// list unchanged.
				return cond;
			}
			
			/// <summary>
			/// Maps the UsePower criterion onto the USE_POWER column with an INTEGER parameter. It
			/// branches the same way as GetSlippageFactor, but each value is converted with
			/// ConvertToInt32Internal before binding.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetUsePower(ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null; 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = this.GetSimpleTableReference("ESP", this.Model.GetEntity("ESP")); 
				// IS_NULL and IS_NOT_NULL need no value and return before any binding is added.
				if (criteria.UsePower.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.UsePower.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("USE_POWER"), table), criteria.UsePower.Operator);
					return cond;
				}
				else if (criteria.UsePower.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.UsePower.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					// The operand reserves index parameterBindings.Count, and the value for that
					// index is appended in the branch below.
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("USE_POWER"), table), criteria.UsePower.Operator, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand((int)parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "@usepower")); 
					if (criteria.UsePower.SetConstraintValues != null)
					{
						// The integer array has the same length as the set and is filled by
						// position, so the order of values is preserved.
						int[] setConstraintValues = new int[criteria.UsePower.SetConstraintValues.Count];
						// The set must actually be a List<Boolean>, and any other collection type
						// throws InvalidCastException here.
						List<Boolean> ParamvalSetConstraint = (List<Boolean>) criteria.UsePower.SetConstraintValues; 
						for (int i = 0; i < criteria.UsePower.SetConstraintValues.Count; i++)
						{ 
							// Each element is converted by ConvertToInt32Internal so that the
							// bound values match the INTEGER type declared for the parameter.
							setConstraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(ParamvalSetConstraint[i]); 
						}
						// The whole converted array becomes one value operand, so a set still
						// occupies a single binding slot.
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(setConstraintValues)));
					}
					else
					{
						// The singleton value goes through the same conversion as set elements, so
						// both paths bind integers.
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UsePower.SingletonConstraintValue))));
					}
					return cond;
				}
				// Null for BETWEEN and NOT_BETWEEN, which bind nothing.
				return cond;
			}
			
			/// <summary>
			/// Maps the UseStageByStageCalc criterion onto the CALCUL_STD column as an INTEGER
			/// parameter. It follows the same three-way split as GetUsePower: null tests, binary
			/// predicates with one binding, and a null result for BETWEEN and NOT_BETWEEN.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetUseStageByStageCalc(ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null; 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = this.GetSimpleTableReference("ESP", this.Model.GetEntity("ESP")); 
				if (criteria.UseStageByStageCalc.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.UseStageByStageCalc.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("CALCUL_STD"), table), criteria.UseStageByStageCalc.Operator);
					return cond;
				}
				else if (criteria.UseStageByStageCalc.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.UseStageByStageCalc.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					// The index is taken from the binding count before the append below, keeping
					// operand and value aligned.
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("CALCUL_STD"), table), criteria.UseStageByStageCalc.Operator, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand((int)parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "@usepower")); 
					if (criteria.UseStageByStageCalc.SetConstraintValues != null)
					{
						int[] setConstraintValues = new int[criteria.UseStageByStageCalc.SetConstraintValues.Count];
						// The cast requires the set to be a List<Boolean>, and the elements are
						// read by index in the loop.
						List<Boolean> ParamvalSetConstraint = (List<Boolean>) criteria.UseStageByStageCalc.SetConstraintValues; 
						for (int i = 0; i < criteria.UseStageByStageCalc.SetConstraintValues.Count; i++)
						{ 
							// Each flag is converted to an integer so that it matches the INTEGER
							// parameter type.
							setConstraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(ParamvalSetConstraint[i]); 
						}
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(setConstraintValues)));
					}
					else
					{
						// The single value is converted the same way as set elements before it is
						// bound.
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseStageByStageCalc.SingletonConstraintValue))));
					}
					return cond;
				}
				return cond;
			}
			
			/// <summary>
			/// Maps the UseViscosityCorrection criterion onto the VISC_CORR column as an INTEGER
			/// parameter, with the same branching and conversion as GetUsePower.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetUseViscosityCorrection(ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null; 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = this.GetSimpleTableReference("ESP", this.Model.GetEntity("ESP")); 
				if (criteria.UseViscosityCorrection.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.UseViscosityCorrection.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("VISC_CORR"), table), criteria.UseViscosityCorrection.Operator);
					return cond;
				}
				else if (criteria.UseViscosityCorrection.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.UseViscosityCorrection.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					// Reserves index parameterBindings.Count, which the value appended in the
					// branch below will occupy.
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("VISC_CORR"), table), criteria.UseViscosityCorrection.Operator, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand((int)parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "@usepower")); 
					if (criteria.UseViscosityCorrection.SetConstraintValues != null)
					{
						int[] setConstraintValues = new int[criteria.UseViscosityCorrection.SetConstraintValues.Count];
						// The set must be a List<Boolean>, and any other collection type throws
						// InvalidCastException at this cast.
						List<Boolean> ParamvalSetConstraint = (List<Boolean>) criteria.UseViscosityCorrection.SetConstraintValues; 
						for (int i = 0; i < criteria.UseViscosityCorrection.SetConstraintValues.Count; i++)
						{ 
							// Conversion through ConvertToInt32Internal keeps every bound element
							// an integer.
							setConstraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(ParamvalSetConstraint[i]); 
						}
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(setConstraintValues)));
					}
					else
					{
						// The singleton value is converted and appended as the one binding for
						// this parameter.
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseViscosityCorrection.SingletonConstraintValue))));
					}
					return cond;
				}
				return cond;
			}
			
			/// <summary>
			/// Maps the ViscosityCorrectionType criterion onto the VISC_CORR_TYPE column as an
			/// NVARCHAR parameter. Each ViscosityCorrectionFactors value is turned into a string
			/// with ESPSeabedImpl.ConvertToString before binding, so the column is compared as
			/// text.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetViscosityCorrectionType(ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null; 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = this.GetSimpleTableReference("ESP", this.Model.GetEntity("ESP")); 
				// Null tests return before any string conversion or binding takes place.
				if (criteria.ViscosityCorrectionType.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.ViscosityCorrectionType.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("VISC_CORR_TYPE"), table), criteria.ViscosityCorrectionType.Operator);
					return cond;
				}
				else if (criteria.ViscosityCorrectionType.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.ViscosityCorrectionType.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
				{
					// The parameter is declared NVARCHAR, so the values appended below must be
					// strings.
					cond = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("VISC_CORR_TYPE"), table), criteria.ViscosityCorrectionType.Operator, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand((int)parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, "@viscoscorrtype")); 
					if (criteria.ViscosityCorrectionType.SetConstraintValues != null)
					{
						string[] setConstraintValues = new string[criteria.ViscosityCorrectionType.SetConstraintValues.Count];
						// The set must be a List<ViscosityCorrectionFactors>, and any other
						// collection type throws InvalidCastException here.
						List<ViscosityCorrectionFactors> ParamvalSetConstraint = (List<ViscosityCorrectionFactors>) criteria.ViscosityCorrectionType.SetConstraintValues; 
						for (int i = 0; i < criteria.ViscosityCorrectionType.SetConstraintValues.Count; i++)
						{ 
							// Each element is converted by ESPSeabedImpl.ConvertToString, and the
							// array keeps the order of the set.
							setConstraintValues[i] = ESPSeabedImpl.ConvertToString(ParamvalSetConstraint[i]); 
						}
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(setConstraintValues)));
					}
					else
					{
						// The singleton value uses the same string conversion, so set and
						// singleton bind the same representation.
						parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ESPSeabedImpl.ConvertToString(criteria.ViscosityCorrectionType.SingletonConstraintValue))));
					}
					return cond;
				}
				// Null for BETWEEN and NOT_BETWEEN, with no binding added.
				return cond;
			}
			
			/// <summary>
			/// Overrides the base processor's key lookup and returns a one-element array holding
			/// the OBJ_ID column of the ESP table, so the key consists of that single attribute.
			/// </summary>
			public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
			{
				// The entity is fetched once and is used both to look up the attribute and to
				// build the table reference, so both refer to the same definition.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = this.Model.GetEntity("ESP"); 
				return new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] 
				{ 
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OBJ_ID"), GetSimpleTableReference("ESP", entity)),  
				};
			}
		}

		#endregion
	}
}
