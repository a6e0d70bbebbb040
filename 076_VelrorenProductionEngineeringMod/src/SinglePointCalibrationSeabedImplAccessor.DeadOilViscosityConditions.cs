/*
 * Turns the dead-oil viscosity parts of a single-point calibration query's criteria into query
 * conditions on columns reached through the JARL___ table reference. Each builder reads the
 * criterion's operator. For IS_NULL and IS_NOT_NULL it returns a predicate with no value. For
 * other handled operators it returns a binary predicate whose right side is a positional
 * parameter, and appends one value to the shared parameterBindings list. Each parameter operand
 * takes its index from parameterBindings.Count just before that append, so indexes and bindings
 * stay paired only while builders run one after another on the same list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain;
public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
{
	internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
	{
		/// <summary>
		/// Builds the condition on the ___MW1____ attribute for the correlation criterion, passing
		/// correlation values as strings through an NVARCHAR parameter. BETWEEN and NOT_BETWEEN
		/// leave the result null, and every other operator produces a binary predicate.
		/// </summary>
		protected IConditional GetDeadOilViscCorrelation(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			ISimpleTableReference simpleTableReference = GetSimpleTableReference(JARL___, base.Model.GetEntity(Hootivity_Base.___JARL______));
			// A null check needs no value, so this path returns without touching
			// parameterBindings.
			if (criteria.DeadOilViscCorrelation.Operator == PredicateOperator.IS_NULL || criteria.DeadOilViscCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
			{
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Hootivity_Base.___MW1____), simpleTableReference), criteria.DeadOilViscCorrelation.Operator);
				return conditional;
			}
			// Any operator besides the two null checks and the two range operators comes here,
			// including equality, inequality, IN and NOT_IN.
			if (criteria.DeadOilViscCorrelation.Operator != PredicateOperator.BETWEEN && criteria.DeadOilViscCorrelation.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The index is read before the matching binding is appended, so it points at that
				// binding: with two bindings already in the list the operand gets index 2, and the
				// value added below lands at position 2.
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Hootivity_Base.___MW1____), simpleTableReference), criteria.DeadOilViscCorrelation.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CONPAQ_bcwCalibrationTypes));
				// A non-null set becomes one string-array binding; otherwise the single constraint
				// value is bound.
				if (criteria.DeadOilViscCorrelation.SetConstraintValues != null)
				{
					string[] array = new string[criteria.DeadOilViscCorrelation.SetConstraintValues.Count];
					// The set is cast directly to List<DeadOilViscosityCorrelation>, so it must be
					// that concrete type at run time or the cast throws InvalidCastException.
					List<DeadOilViscosityCorrelation> list = (List<DeadOilViscosityCorrelation>)criteria.DeadOilViscCorrelation.SetConstraintValues;
					for (int i = 0; i < criteria.DeadOilViscCorrelation.SetConstraintValues.Count; i++)
					{
						// Values keep the set's order, so a set of three correlations yields a
						// three-element string array.
						array[i] = SinglePointCalibrationSeabedImpl.ConvertToString(list[i]);
					}
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(array)));
				}
				else
				{
					// Exactly one value is bound, matching the single parameter operand created
					// above.
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(SinglePointCalibrationSeabedImpl.ConvertToString(criteria.DeadOilViscCorrelation.SingletonConstraintValue))));
				}
				return conditional;
			}
			// Reached only for BETWEEN and NOT_BETWEEN, with conditional still null and no binding
			// added.
			return conditional;
		}

		/// <summary>
		/// Builds the condition on the Lk_Zap attribute for the calibration-factor-data criterion.
		/// Each CalibrationFactorData is matched by an integer read from its root part, so the
		/// parameter is typed INTEGER. Operators other than the six handled here return null and
		/// add no binding.
		/// </summary>
		protected IConditional GetDeadOilViscosityCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IEntityDefinition entity = base.Model.GetEntity(Hootivity_Base.___JARL______);
			ISimpleTableReference simpleTableReference = GetSimpleTableReference(JARL___, entity);
			IModel model = base.Model;
			// IS_NULL and IS_NOT_NULL test the attribute itself and add no binding.
			if (criteria.DeadOilViscosityCalibrationFactorData.Operator == PredicateOperator.IS_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Lk_Zap), simpleTableReference), PredicateOperator.IS_NULL);
			}
			if (criteria.DeadOilViscosityCalibrationFactorData.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Lk_Zap), simpleTableReference), PredicateOperator.IS_NOT_NULL);
			}
			if (criteria.DeadOilViscosityCalibrationFactorData.Operator == PredicateOperator.EQUAL_TO)
			{
				// The operand's index is taken before the append on the next line, keeping operand
				// and binding paired.
				IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Lk_Zap), simpleTableReference), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ServiceMethodCode, 0));
				// The singleton value is converted to CalibrationFactorDataSeabedImpl, and the
				// ___NODZLENO___DLL integer from its root part is the value compared against
				// Lk_Zap.
				parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.DeadOilViscosityCalibrationFactorData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(___NODZLENO___DLL))));
				return predicate;
			}
			if (criteria.DeadOilViscosityCalibrationFactorData.Operator == PredicateOperator.NOT_EQUAL_TO)
			{
				// Identical to the EQUAL_TO branch except for the operator, so a change to how the
				// integer is read belongs in both.
				IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Lk_Zap), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ServiceMethodCode, 0));
				parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.DeadOilViscosityCalibrationFactorData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(___NODZLENO___DLL))));
				return predicate;
			}
			if (criteria.DeadOilViscosityCalibrationFactorData.Operator == PredicateOperator.IN)
			{
				// IN accepts either a set or a single value; a set of three calibration factor
				// data objects becomes an int array of three values bound as one parameter.
				IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Lk_Zap), simpleTableReference), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ServiceMethodCode, 0));
				if (criteria.DeadOilViscosityCalibrationFactorData.SetConstraintValues != null)
				{
					int[] factorDataIds = new int[criteria.DeadOilViscosityCalibrationFactorData.SetConstraintValues.Count];
					for (int i = 0; i < criteria.DeadOilViscosityCalibrationFactorData.SetConstraintValues.Count; i++)
					{
						// Each element is read through IList<CalibrationFactorData>, so positions
						// in factorDataIds follow the set's order.
						factorDataIds[i] = ((AbstractDOGObject)base.ToImpl<CalibrationFactorDataSeabedImpl>(((IList<CalibrationFactorData>)criteria.DeadOilViscosityCalibrationFactorData.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(___NODZLENO___DLL);
					}
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(factorDataIds)));
				}
				else
				{
					// Without a set, the single value's integer is bound as a scalar, the same way
					// as for EQUAL_TO.
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.DeadOilViscosityCalibrationFactorData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(___NODZLENO___DLL))));
				}
				return predicate;
			}
			if (criteria.DeadOilViscosityCalibrationFactorData.Operator == PredicateOperator.NOT_IN)
			{
				// Mirrors the IN branch with NOT_IN; both must add exactly one binding for their
				// one parameter operand.
				IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Lk_Zap), simpleTableReference), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ServiceMethodCode, 0));
				if (criteria.DeadOilViscosityCalibrationFactorData.SetConstraintValues != null)
				{
					int[] factorDataIds = new int[criteria.DeadOilViscosityCalibrationFactorData.SetConstraintValues.Count];
					for (int j = 0; j < criteria.DeadOilViscosityCalibrationFactorData.SetConstraintValues.Count; j++)
					{
						factorDataIds[j] = ((AbstractDOGObject)base.ToImpl<CalibrationFactorDataSeabedImpl>(((IList<CalibrationFactorData>)criteria.DeadOilViscosityCalibrationFactorData.SetConstraintValues)[j])).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(___NODZLENO___DLL);
					}
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(factorDataIds)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.DeadOilViscosityCalibrationFactorData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(___NODZLENO___DLL))));
				}
				return predicate;
			}
			// Reached for any operator not handled above, such as BETWEEN, leaving
			// parameterBindings unchanged.
			return null;
		}
	}
}
