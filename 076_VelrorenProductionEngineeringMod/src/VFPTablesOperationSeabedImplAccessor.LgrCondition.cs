/*
 * Builds the query predicate that filters VFP table operations by their LGR criterion, always
 * testing the SENSITIVITYVARIABLES table's non-simulation operation id column. GetLGRCondition
 * branches on the operator in criteria.LGRCondition. For the null checks it returns a predicate
 * with no parameter. For equality and set operators it creates a parameter operand numbered by the
 * current size of parameterBindings and then appends the matching value, so each operand's index
 * points at its own binding. Every LGR value is turned into an integer by converting it to
 * SensitivityVariableSeabedImpl and reading "operationId" from its root part, and an unsupported
 * operator yields null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    //************************************************************
    /// <summary>
    /// <b>VFPTablesOperationSeabedImplAccessor</b> is the implementation accessor for IImplVFPTablesOperation
    /// mapped to the Seabed data store.
    /// </summary>
	/// <remarks>
	///		This is a partial Seabed implementation accessor class that contains the LGR filter 
	///		implementation.
	/// </remarks>	
    public partial class VFPTablesOperationSeabedImplAccessor : ImplAccessor<IImplVFPTablesOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
        IAbstractEntityImplAccessor<IImplOperation>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        //********************************************************
        //
        #region QUERY PROCESSOR
        //
        //********************************************************
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            
            #region LGR FILTER

            // LGR filter condition
            
            // The LGR for a vfp generator is currently stored within the SENSITIVITYVARIABLES data model table but as:
            // - a VFPTableGenerator entity (IsLgrNode == true), related to an operation entity through a RevNode (Related N - 1 - N Operations) 
            // - an IMBaseObject:LTYP_SENSITIVITYVARIABLE_LGRVFP entity, related to another LgrNode through a LgrNodesContainsSv (Related N - 1 - 0:N)

            protected IConditional GetLGRCondition(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Get root SENSITIVITYVARIABLES table
                IEntityDefinition sensitivityVariables = Model.GetEntity(StandardDomainDefinitions.TABLE_Sensitivityvariables);
                // Every attribute operand below is built against this one table reference, so all
                // branches compare the same column of the same table instance.
                ISimpleTableReference sensitivityVariablesTableRef = GetSimpleTableReference(StandardDomainDefinitions.ATTRIB_OPERATIONID_NONSIM, sensitivityVariables);

                IModel model = Model;

                // Special case - Search for LGR with no operations
                if (criteria.LGRCondition.Operator == PredicateOperator.IS_NULL)
                {
                    // Exclude LGR with operations by requiring that the SensitivityVariables.OperationId attribute is null
                    IConditional nullCondition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sensitivityVariables.GetAttribute(StandardDomainDefinitions.ATTRIB_OPERATIONID_NONSIM), sensitivityVariablesTableRef),
                        PredicateOperator.IS_NULL);

                    // The null-check branches return before touching parameterBindings, so the
                    // caller's binding list is left exactly as it was passed in.
                    return nullCondition;
                }

                // Mirrors the IS_NULL branch and matches only rows whose operation id column holds
                // a value.
                if (criteria.LGRCondition.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional isNotNullCondition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sensitivityVariables.GetAttribute(StandardDomainDefinitions.ATTRIB_OPERATIONID_NONSIM), sensitivityVariablesTableRef),
                        PredicateOperator.IS_NOT_NULL);
                
                    return isNotNullCondition;
                }

                if (criteria.LGRCondition.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is taken as parameterBindings.Count before the Add
                    // below, so the value appended next lands at that same index; for example,
                    // with two existing bindings the operand gets index 2 and the new value
                    // becomes element 2. Creating the operand after the Add would shift the index
                    // by one.
                    IParameterOperand param = StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "LGR ID Parameter", 0);                    

                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sensitivityVariables.GetAttribute(StandardDomainDefinitions.ATTRIB_OPERATIONID_NONSIM), sensitivityVariablesTableRef),
                        PredicateOperator.EQUAL_TO,
                        param);

                    // The bound value is not the LGR object itself but the integer "operationId"
                    // read from the root part of its SensitivityVariableSeabedImpl, which is what
                    // the operation id column is compared against.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.LGRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Get).GetInt("operationId"))));

                    return condition;
                }
                else if (criteria.LGRCondition.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same operand-then-binding pairing as the EQUAL_TO branch, so the index and
                    // the list position stay aligned.
                    IParameterOperand param = StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "LGR ID Parameter", 0);                    

                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sensitivityVariables.GetAttribute(StandardDomainDefinitions.ATTRIB_OPERATIONID_NONSIM), sensitivityVariablesTableRef),
                        PredicateOperator.NOT_EQUAL_TO,
                        param);

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.LGRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Get).GetInt("operationId"))));

                    return condition;
                }
                else if (criteria.LGRCondition.Operator == PredicateOperator.IN)
                {
                    // A single parameter operand serves the whole IN list, so one binding is added
                    // whether it carries an array or a single integer.
                    IParameterOperand param = StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "LGR ID Parameter", 0);                    

                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(sensitivityVariables.GetAttribute(StandardDomainDefinitions.ATTRIB_OPERATIONID_NONSIM), sensitivityVariablesTableRef),
                    PredicateOperator.IN,
                    param);

                    // When a set of values is supplied it takes precedence, and
                    // SingletonConstraintValue is only read when SetConstraintValues is null.
                    if (criteria.LGRCondition.SetConstraintValues != null)
                    {
                        // The array is sized to the set, so an empty set produces an empty array
                        // that is still bound as the parameter value.
                        int[] lgrValues = new int[criteria.LGRCondition.SetConstraintValues.Count];
                        for (int iLgr = 0; iLgr < criteria.LGRCondition.SetConstraintValues.Count; iLgr++)
                        {
                            // Each LGR in the set is resolved to its operation id in list order;
                            // for example, LGRs whose root parts hold operation ids 7, 9 and 12
                            // produce the array {7, 9, 12}.
                            lgrValues[iLgr] = ToImpl<SensitivityVariableSeabedImpl>(criteria.LGRCondition.SetConstraintValues[iLgr]).GetRootPart(EntityCreateOption.Get).GetInt("operationId");
                        }

                        // The whole array goes into one value operand, matching the single
                        // parameter created for this branch.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(lgrValues)));
                    }
                    else
                    {
                        // Without a set, a single integer is bound even though the operator is IN,
                        // using the same lookup as the equality branches.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.LGRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Get).GetInt("operationId"))));
                    } 

                    return condition;
                }
                else if (criteria.LGRCondition.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN repeats the IN construction with the negated operator, including the
                    // same index-before-add ordering.
                    IParameterOperand param = StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "LGR ID Parameter", 0);                    

                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sensitivityVariables.GetAttribute(StandardDomainDefinitions.ATTRIB_OPERATIONID_NONSIM), sensitivityVariablesTableRef),
                        PredicateOperator.NOT_IN,
                        param);

                    if (criteria.LGRCondition.SetConstraintValues != null)
                    {
                        // As in the IN branch, the array length equals the set count and an empty
                        // set yields an empty array.
                        int[] lgrValues = new int[criteria.LGRCondition.SetConstraintValues.Count];
                        for (int iLgr = 0; iLgr < criteria.LGRCondition.SetConstraintValues.Count; iLgr++)
                        {
                            lgrValues[iLgr] = ToImpl<SensitivityVariableSeabedImpl>(criteria.LGRCondition.SetConstraintValues[iLgr]).GetRootPart(EntityCreateOption.Get).GetInt("operationId");
                        }

                        // One array binding is appended for the one NOT_IN parameter operand.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(lgrValues)));
                    }
                    else
                    {
                        // Falls back to the singleton value as a single integer, as in the IN
                        // branch.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.LGRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Get).GetInt("operationId"))));
                    }

                    return condition;
                }
                else
                {
                    // Operators other than the six handled above produce no condition and add no
                    // binding, so the caller must be ready to receive null.
                    return null;
                }
            }
            #endregion            

        }
        #endregion
    }

}
