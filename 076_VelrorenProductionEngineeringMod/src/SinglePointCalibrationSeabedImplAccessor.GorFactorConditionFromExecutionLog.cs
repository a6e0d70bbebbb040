/*
 * Builds the query condition that filters single-point calibrations by their GOR calibration
 * factor data, testing the IdExecutionLogRecordRelation attribute of the ExecutionLogRecord table
 * reference. The method picks a branch from the operator in the criteria. IS_NULL and IS_NOT_NULL
 * become plain null tests. The other handled operators become a binary comparison against an
 * integer parameter whose value is appended to the caller's parameterBindings list. Each parameter
 * operand's index is read from parameterBindings.Count before its value is added, so a predicate
 * and its binding line up only while every binding is appended in the order the predicates are
 * built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
    /// <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for IImplSinglePointCalibration mapped to the Seabed data store.
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
		internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Returns the condition for the operator set in criteria.GorCalibrationFactorData, or
			/// null for any operator other than the six handled here. Binary branches add exactly
			/// one entry to parameterBindings; null tests add none.
			/// </summary>
			protected IConditional GetGorCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
			 	// The same entity definition serves both to resolve the table reference and to
			 	// look up the attribute, so the attribute operand refers to the table alias it
			 	// belongs to.
			 	IEntityDefinition tableAliasRef = this.Model.GetEntity(Velroren.Production.Engineering.Model.StandardDomain.Properties.Object.ExecutionLogRecord);
				
				ISimpleTableReference entityAliasRef = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.StandardDomain.Properties.EntityName.ExecutionLogRecord, tableAliasRef);

				 // Null tests need no value, so this branch and the next leave parameterBindings
				 // unchanged and the next parameter index stays the same.
				 if (criteria.GorCalibrationFactorData.Operator == PredicateOperator.IS_NULL)
				 {
					 IConditional gorCalibrationFactorDataCriteria = StarfishQueryFactory.CreatePredicate(
					 	StarfishQueryFactory.CreateAttributeOperand(
								tableAliasRef.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.Properties.Attribute.IdExecutionLogRecordRelation),
								entityAliasRef),
					 	PredicateOperator.IS_NULL);
					 return gorCalibrationFactorDataCriteria;			 	
				 }
				else if (criteria.GorCalibrationFactorData.Operator == PredicateOperator.IS_NOT_NULL)
				{
					 IConditional gorCalibrationFactorDataCriteria = StarfishQueryFactory.CreatePredicate(
					 	StarfishQueryFactory.CreateAttributeOperand(
								tableAliasRef.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.Properties.Attribute.IdExecutionLogRecordRelation),
								entityAliasRef),
					 	PredicateOperator.IS_NOT_NULL);
					 return gorCalibrationFactorDataCriteria;
				}				
				else if (criteria.GorCalibrationFactorData.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter index is the current binding count. For example, if two
					// bindings already exist, this operand uses index 2, and the value added two
					// lines below lands at position 2.
					IConditional gorCalibrationFactorDataCriteria = StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateAttributeOperand(
										tableAliasRef.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.Properties.Attribute.IdExecutionLogRecordRelation),
										entityAliasRef),
								PredicateOperator.EQUAL_TO,
								StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.StandardDomain.Properties.VariableName.IdExecutionLogRecordRelation, 0));
					// The bound value is the integer Id key read from the root part of the Seabed
					// implementation of the single constraint value. EntityCreateOption.NO_READ is
					// passed when that root part is fetched.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.NO_READ).GetInt(Velroren.Production.Engineering.Model.StandardDomain.Properties.Key.Id))));
					return gorCalibrationFactorDataCriteria;
				}
				else if(criteria.GorCalibrationFactorData.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Mirrors the EQUAL_TO branch with the operator inverted; it takes the same
					// index-then-append order and binds the same kind of Id value.
					IConditional gorCalibrationFactorDataCriteria = StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateAttributeOperand(
										tableAliasRef.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.Properties.Attribute.IdExecutionLogRecordRelation),
										entityAliasRef),
								PredicateOperator.NOT_EQUAL_TO,
								StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.StandardDomain.Properties.VariableName.IdExecutionLogRecordRelation, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.NO_READ).GetInt(Velroren.Production.Engineering.Model.StandardDomain.Properties.Key.Id))));
					return gorCalibrationFactorDataCriteria;
				}
				else if (criteria.GorCalibrationFactorData.Operator == PredicateOperator.IN)
				{
					// IN still takes a single parameter slot, whether the values come from a set
					// or from one value.
					IConditional gorCalibrationFactorDataCriteria = StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateAttributeOperand(
										tableAliasRef.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.Properties.Attribute.IdExecutionLogRecordRelation),
										entityAliasRef),
								PredicateOperator.IN,
								StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.StandardDomain.Properties.VariableName.IdExecutionLogRecordRelation, 0));
					// When set values are present, their Ids are gathered into one array that
					// fills the single slot. For example, three values with Ids 5, 8 and 9 give
					// one binding holding {5, 8, 9}, and the binding count grows by one, not
					// three.
					if (criteria.GorCalibrationFactorData.SetConstraintValues != null)
					{
						int[] left = new int[criteria.GorCalibrationFactorData.SetConstraintValues.Count];
						for (int leftIndex = 0; leftIndex < criteria.GorCalibrationFactorData.SetConstraintValues.Count; leftIndex++)
						{
							// Each set member is converted to its Seabed implementation and its
							// root-part Id is read in list order, so array position matches set
							// position.
							left[leftIndex] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SetConstraintValues[leftIndex]).GetRootPart(EntityCreateOption.NO_READ).GetInt(Velroren.Production.Engineering.Model.StandardDomain.Properties.Key.Id);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(left)));
					}
					else
					{
						// With no set given, the singleton value is bound on its own, so IN then
						// acts on a single Id while still taking one slot.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.NO_READ).GetInt(Velroren.Production.Engineering.Model.StandardDomain.Properties.Key.Id))));
					}
					return gorCalibrationFactorDataCriteria;
				}
				else if (criteria.GorCalibrationFactorData.Operator == PredicateOperator.NOT_IN)
				{
					// Same structure as the IN branch with the operator negated: one parameter
					// slot, filled from the set when present and otherwise from the singleton
					// value.
					IConditional gorCalibrationFactorDataCriteria = StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateAttributeOperand(
										tableAliasRef.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.Properties.Attribute.IdExecutionLogRecordRelation),
										entityAliasRef),
								PredicateOperator.NOT_IN,
								StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.StandardDomain.Properties.VariableName.IdExecutionLogRecordRelation, 0));
					if (criteria.GorCalibrationFactorData.SetConstraintValues != null)
					{
						int[] left = new int[criteria.GorCalibrationFactorData.SetConstraintValues.Count];
						for (int leftIndex = 0; leftIndex < criteria.GorCalibrationFactorData.SetConstraintValues.Count; leftIndex++)
						{
							left[leftIndex] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SetConstraintValues[leftIndex]).GetRootPart(EntityCreateOption.NO_READ).GetInt(Velroren.Production.Engineering.Model.StandardDomain.Properties.Key.Id);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(left)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.NO_READ).GetInt(Velroren.Production.Engineering.Model.StandardDomain.Properties.Key.Id))));
					}
					return gorCalibrationFactorDataCriteria;
				}
				// Reached for any other operator. No predicate is built and no binding is added,
				// so callers must expect null here.
				return null;
			}
		}
   	 }
}
