/*
 * Turns the criteria's OilFvfAtOrBelowBp calibration-factor constraint into a query predicate on
 * the OILFVFATORBELOWBP attribute of the CalibrationFactorData entity, which is referenced through
 * the "CF" table alias. The operator in the criteria picks one branch. The null checks build a
 * predicate with no parameter. The comparison and set operators build a binary predicate against a
 * parameter operand and append the matching key value or values to the shared parameterBindings
 * list. The caller must pass in the same list it later binds, because each parameter's position is
 * read from that list's count at the moment the predicate is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Internal Classes
		internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Returns the predicate for the criteria's operator and records any value it needs in
			/// parameterBindings; operators not handled below give null.
			/// </summary>
			protected IConditional GetOilFvfAtOrBelowBpCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				// The schema definition supplies the OILFVFATORBELOWBP attribute, and the table
				// reference ties that attribute to the CF alias in the query.
				var rootSchemaDef = this.Model.GetEntity("CalibrationFactorData");
				var rootStarfishTableRef = GetSimpleTableReference("CF", rootSchemaDef);

				IModel model = this.Model;

				// IS_NULL and IS_NOT_NULL compare against no value, so parameterBindings is left
				// unchanged on these paths.
				if(criteria.OilFvfAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.IS_NULL)
				{
					IConditional result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootSchemaDef.GetAttribute("OILFVFATORBELOWBP"),
                            rootStarfishTableRef), PredicateOperator.IS_NULL);
					return result;
				}
				
				if(criteria.OilFvfAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional result = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootSchemaDef.GetAttribute("OILFVFATORBELOWBP"),
							rootStarfishTableRef), PredicateOperator.IS_NOT_NULL);
					return result;
				}

				if(criteria.OilFvfAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter index is parameterBindings.Count read before the Add below, so
					// it names the slot the value is about to fill; with two bindings already
					// present, the parameter gets index 2 and the key lands at position 2.
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootSchemaDef.GetAttribute("OILFVFATORBELOWBP"), rootStarfishTableRef),
                        PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
							QueryDataTypes.INTEGER, "CF_ID", 0));
				
					// The singleton constraint is converted to its implementation, and its integer
					// CalibrationFactorDataKey is bound, so the comparison is made on that key
					// rather than on the object.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilFvfAtOrBelowBpCalibrationFactorData.SingletonConstraintValue).GetRootPart().GetInt("CalibrationFactorDataKey"))));
					
					return result;
				}
				
				// Builds the same predicate and binding as EQUAL_TO, but with the NOT_EQUAL_TO
				// operator.
				if(criteria.OilFvfAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootSchemaDef.GetAttribute("OILFVFATORBELOWBP"), rootStarfishTableRef),
						PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
							QueryDataTypes.INTEGER, "CF_ID", 0));
				
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
						this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilFvfAtOrBelowBpCalibrationFactorData.SingletonConstraintValue).GetRootPart().GetInt("CalibrationFactorDataKey"))));
					
					return result;
				}

				// For IN, a single parameter carries the whole set, so the list grows by exactly
				// one entry whatever the set's size.
				if(criteria.OilFvfAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.IN)
				{
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootSchemaDef.GetAttribute("OILFVFATORBELOWBP"),
							rootStarfishTableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
							QueryDataTypes.INTEGER, "CF_ID", 0));

					if(criteria.OilFvfAtOrBelowBpCalibrationFactorData.SetConstraintValues != null)
					{
						// The array is sized to the set and filled with keys in the set's order;
						// an empty set gives an empty array.
						int[] values = new int[criteria.OilFvfAtOrBelowBpCalibrationFactorData.SetConstraintValues.Count];
						for(int i = 0; i < criteria.OilFvfAtOrBelowBpCalibrationFactorData.SetConstraintValues.Count; ++i)
						{
							values[i] = this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilFvfAtOrBelowBpCalibrationFactorData.SetConstraintValues[i]).GetRootPart().GetInt("CalibrationFactorDataKey");
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						// When there is no set, the singleton's key is bound as a lone int instead
						// of an array, so the same parameter slot still gets a value.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
							this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilFvfAtOrBelowBpCalibrationFactorData.SingletonConstraintValue).GetRootPart().GetInt("CalibrationFactorDataKey"))));
					}					
					return result;
				}
				
				// NOT_IN follows the IN branch step for step, including the singleton fallback
				// when no set is given.
				if(criteria.OilFvfAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.NOT_IN)
				{
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(rootSchemaDef.GetAttribute("OILFVFATORBELOWBP"),
                            rootStarfishTableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
						QueryDataTypes.INTEGER, "CF_ID", 0));
				
					if(criteria.OilFvfAtOrBelowBpCalibrationFactorData.SetConstraintValues != null)
					{
						int[] values = new int[criteria.OilFvfAtOrBelowBpCalibrationFactorData.SetConstraintValues.Count];
						for(int i = 0; i < criteria.OilFvfAtOrBelowBpCalibrationFactorData.SetConstraintValues.Count; ++i)
						{
							values[i] = this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilFvfAtOrBelowBpCalibrationFactorData.SetConstraintValues[i]).GetRootPart().GetInt("CalibrationFactorDataKey");
						}
						
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
							this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilFvfAtOrBelowBpCalibrationFactorData.SingletonConstraintValue).GetRootPart().GetInt("CalibrationFactorDataKey"))));
					}					
					return result;
				}
				// Any other operator gives null and adds nothing to parameterBindings, so the
				// caller has to handle a missing condition.
				return null;			
			}
		}
		#endregion
	}
}
