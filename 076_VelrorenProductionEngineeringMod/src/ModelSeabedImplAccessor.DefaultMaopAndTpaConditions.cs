/*
 * Turns the DefaultMAOPModel and DefaultTpaCorrosionModel constraints of a model query into
 * query-factory predicates, as members of the nested QueryProcessor partial class. Both methods
 * follow the same path: they get the "Model" entity definition and a table reference, then choose
 * a branch by the constraint's operator. The null checks build a unary predicate with no
 * parameter. The comparison and set operators build a binary predicate against a parameter operand
 * and append the matching value to parameterBindings. That list is shared state: each parameter's
 * index is the list's count when the parameter is created, so the value appended right after it
 * sits at that same index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate for criteria.DefaultMAOPModel by testing the operator against
            /// six cases in turn. It returns null when none of them match, so callers must handle a
            /// missing condition for this attribute. Each branch that creates a parameter operand
            /// also appends exactly one value, which keeps parameter indexes and binding positions
            /// aligned.
            /// </summary>
            protected IConditional GetDefaultMAOPModel(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity definition and table reference are resolved before the operator is
                // checked, so they are fetched even for branches that bind no parameter.
                IEntityDefinition entityDefinition = this.Model.GetEntity("Model");
                ISimpleTableReference simpleTableReference = this.GetSimpleTableReference("Rel_Model_MAOP", entityDefinition);
                // IS_NULL and IS_NOT_NULL compare the attribute with nothing. They return before
                // touching parameterBindings and leave its count unchanged.
                if (criteria.DefaultMAOPModel.Operator == PredicateOperator.IS_NULL)
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultMAOPModel"), simpleTableReference), PredicateOperator.IS_NULL);
                }

                if (criteria.DefaultMAOPModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultMAOPModel"), simpleTableReference), PredicateOperator.IS_NOT_NULL);
                }

                if (criteria.DefaultMAOPModel.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is parameterBindings.Count read before the Add below.
                    // For example, with two bindings already present the operand gets index 2, and
                    // the value added next becomes element 2. Swapping these two statements would
                    // make the index point one slot too far.
                    IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultMAOPModel"), simpleTableReference), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Parameter", 0));
                    // The criteria hold model objects, not keys. The singleton value is converted
                    // to its MAOPModelSeabedImpl, and the integer stored under ModelItemPID on its
                    // root part is what gets bound.
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(base.ToImpl<MAOPModelSeabedImpl>(criteria.DefaultMAOPModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID"))));
                    return predicate;
                }

                if (criteria.DefaultMAOPModel.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same as the EQUAL_TO branch with the operator inverted; the parameter is
                    // again typed INTEGER and bound to the singleton's ModelItemPID.
                    IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultMAOPModel"), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Parameter", 0));
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(base.ToImpl<MAOPModelSeabedImpl>(criteria.DefaultMAOPModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID"))));
                    return predicate;
                }

                if (criteria.DefaultMAOPModel.Operator == PredicateOperator.IN)
                {
                    // IN uses a single parameter operand, even for a set. The whole set is bound
                    // to that one parameter as an int array rather than as one parameter per
                    // member.
                    IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultMAOPModel"), simpleTableReference), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Parameter", 0));

                    // When no set is supplied, the singleton value is bound as a scalar instead.
                    // An IN with no set list therefore tests against that one value.
                    if (criteria.DefaultMAOPModel.SetConstraintValues != null)
                    {
                        // The array keeps the order of SetConstraintValues. An empty set gives an
                        // empty array, and duplicate members are copied as they are.
                        int[] values = new int[criteria.DefaultMAOPModel.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultMAOPModel.SetConstraintValues.Count; i++)
                        {
                            values[i] = base.ToImpl<MAOPModelSeabedImpl>(criteria.DefaultMAOPModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID");
                        }

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(base.ToImpl<MAOPModelSeabedImpl>(criteria.DefaultMAOPModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID"))));
                    }

                    return predicate;
                }

                if (criteria.DefaultMAOPModel.Operator == PredicateOperator.NOT_IN)
                {
                    // Mirrors the IN branch, including the fallback to SingletonConstraintValue
                    // when SetConstraintValues is null; only the operator passed to
                    // CreateBinaryPredicate differs.
                    IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultMAOPModel"), simpleTableReference), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Parameter", 0));

                    if (criteria.DefaultMAOPModel.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.DefaultMAOPModel.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultMAOPModel.SetConstraintValues.Count; i++)
                        {
                            values[i] = base.ToImpl<MAOPModelSeabedImpl>(criteria.DefaultMAOPModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID");
                        }

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(base.ToImpl<MAOPModelSeabedImpl>(criteria.DefaultMAOPModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID"))));
                    }

                    return predicate;
                }

                // Reached for any operator not handled above, with nothing added to
                // parameterBindings.
                return null;
            }

            /// <summary>
            /// Uses the same algorithm as GetDefaultMAOPModel, applied to
            /// criteria.DefaultTpaCorrosionModel. Values are converted to
            /// TpaCorrosionModelSeabedImpl before their ModelItemPID is read, and the same
            /// parameter-index rule ties each operand to the value appended after it.
            /// </summary>
            protected IConditional GetDefaultTpaCorrosionModel(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entityDefinition = this.Model.GetEntity("Model");
                ISimpleTableReference simpleTableReference = this.GetSimpleTableReference("Rel_Model_MAOP", entityDefinition);
                // As in the MAOP method, the null checks return early and bind no value.
                if (criteria.DefaultTpaCorrosionModel.Operator == PredicateOperator.IS_NULL)
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultTpaCorrosionModel"), simpleTableReference), PredicateOperator.IS_NULL);
                }

                if (criteria.DefaultTpaCorrosionModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultTpaCorrosionModel"), simpleTableReference), PredicateOperator.IS_NOT_NULL);
                }

                if (criteria.DefaultTpaCorrosionModel.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The index comes from parameterBindings.Count before the Add on the next
                    // line, so this predicate's parameter refers to the value appended there.
                    IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultTpaCorrosionModel"), simpleTableReference), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Parameter", 0));
                    // Binds the root part's ModelItemPID integer of the singleton
                    // TpaCorrosionModelSeabedImpl, not the object itself.
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(base.ToImpl<TpaCorrosionModelSeabedImpl>(criteria.DefaultTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID"))));
                    return predicate;
                }

                if (criteria.DefaultTpaCorrosionModel.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultTpaCorrosionModel"), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Parameter", 0));
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(base.ToImpl<TpaCorrosionModelSeabedImpl>(criteria.DefaultTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID"))));
                    return predicate;
                }

                if (criteria.DefaultTpaCorrosionModel.Operator == PredicateOperator.IN)
                {
                    // A single parameter carries the whole set as an int array when
                    // SetConstraintValues is present.
                    IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultTpaCorrosionModel"), simpleTableReference), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Parameter", 0));

                    if (criteria.DefaultTpaCorrosionModel.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.DefaultTpaCorrosionModel.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultTpaCorrosionModel.SetConstraintValues.Count; i++)
                        {
                            // Each member is converted and read in list order, so array position i
                            // matches set position i.
                            values[i] = base.ToImpl<TpaCorrosionModelSeabedImpl>(criteria.DefaultTpaCorrosionModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID");
                        }

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // When no set is given, the singleton value is bound as a scalar integer
                        // under the same parameter index.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(base.ToImpl<TpaCorrosionModelSeabedImpl>(criteria.DefaultTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID"))));
                    }

                    return predicate;
                }

                if (criteria.DefaultTpaCorrosionModel.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN differs from IN only in the operator handed to CreateBinaryPredicate;
                    // value binding, including the singleton fallback, is the same.
                    IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DefaultTpaCorrosionModel"), simpleTableReference), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Parameter", 0));

                    if (criteria.DefaultTpaCorrosionModel.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.DefaultTpaCorrosionModel.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultTpaCorrosionModel.SetConstraintValues.Count; i++)
                        {
                            values[i] = base.ToImpl<TpaCorrosionModelSeabedImpl>(criteria.DefaultTpaCorrosionModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID");
                        }

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(base.ToImpl<TpaCorrosionModelSeabedImpl>(criteria.DefaultTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_OPTION_CREATE_NONE).GetInt("ModelItemPID"))));
                    }

                    return predicate;
                }

                // Any other operator yields null, and parameterBindings is left untouched.
                return null;
            }
        }
    }
}
