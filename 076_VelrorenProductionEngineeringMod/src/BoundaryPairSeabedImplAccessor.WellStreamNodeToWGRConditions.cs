/*
 * Translates the WellStreamNode and WGR criteria of a BoundaryPair query into conditions over the
 * BoundaryPairMaster_ table, and names the IntKey column as that query's primary key. Each
 * condition builder reads the criterion's operator and creates a predicate on one attribute. When
 * the predicate compares against a value, the builder appends that value to the shared
 * parameterBindings list. The parameter operand takes parameterBindings.Count as its index before
 * the value is added, so a placeholder and its bound value share a position, and callers building
 * several conditions must pass the same list through in order. An operator a builder does not
 * handle yields null instead of a condition.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// <b>BoundaryPairSeabedImplAccessor</b> is the implementation accessor for IImplBoundaryPair mapped to the <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel">Seabed</see> data store.
    /// </summary>
    public partial class BoundaryPairSeabedImplAccessor : ImplAccessor<IImplBoundaryPair>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Returns a predicate on the IntKey attribute of BoundaryPair, chosen by
            /// criteria.WellStreamNode.Operator. IS_NULL and IS_NOT_NULL add no binding, while
            /// EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN each add exactly one. The compared values are
            /// IntKey integers read from the root part of each constraint value after it is
            /// converted to SourceSeabedImpl with inflation.
            /// </summary>
            protected IConditional GetWellStreamNode(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition sourceEntity = this.Model.GetEntity(@"BoundaryPair");
                ISimpleTableReference sourceEntityTable = base.GetSimpleTableReference(@"BoundaryPairMaster_", sourceEntity);
                
                // Null checks need no parameter, so parameterBindings is left untouched and the
                // returned predicate is complete on its own.
                if (criteria.WellStreamNode.Operator == PredicateOperator.IS_NULL)
                {
                    var condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(sourceEntity.GetAttribute(@"IntKey"), sourceEntityTable), PredicateOperator.IS_NULL); 
                    
                    return condition;
                }

                if (criteria.WellStreamNode.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(sourceEntity.GetAttribute(@"IntKey"), sourceEntityTable), PredicateOperator.IS_NOT_NULL); 
                    
                    return condition;
                }
                
                if (criteria.WellStreamNode.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The placeholder index is taken before the Add below. With two bindings
                    // already in the list, the placeholder gets index 2 and the value lands at
                    // index 2.
                    var condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sourceEntity.GetAttribute(@"IntKey"), 
                        sourceEntityTable), 
                        PredicateOperator.EQUAL_TO, 
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"@HKey0", 0)
                    ); 
                    // The constraint value must convert to SourceSeabedImpl, and its IntKey is
                    // what gets bound, not the object itself.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<SourceSeabedImpl>(criteria.WellStreamNode.SingletonConstraintValue)
                    .GetRootPart(EntityCreateOption.Inflate).GetInt(@"IntKey"))));
                        
                    return condition;
                }

                if (criteria.WellStreamNode.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sourceEntity.GetAttribute(@"IntKey"), 
                        sourceEntityTable), 
                        PredicateOperator.NOT_EQUAL_TO, 
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"@HKey0", 0)
                    ); 
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<SourceSeabedImpl>(criteria.WellStreamNode.SingletonConstraintValue)
                    .GetRootPart(EntityCreateOption.Inflate).GetInt(@"IntKey"))));
                        
                    return condition;
                }

                if (criteria.WellStreamNode.Operator == PredicateOperator.IN)
                {
                    var condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sourceEntity.GetAttribute(@"IntKey"), 
                        sourceEntityTable), 
                        PredicateOperator.IN, 
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"@HKey0", 0)
                    ); 
                    // A non-null set is bound as one int array parameter. For three source items
                    // the array has length 3 and still occupies a single binding slot.
                    if (criteria.WellStreamNode.SetConstraintValues != null)
                    {
                        int[] intArray = new int[criteria.WellStreamNode.SetConstraintValues.Count];          
                        for(int i = 0 ; i < criteria.WellStreamNode.SetConstraintValues.Count ; i++)
                        {
                            intArray[i] = this.ToImpl<SourceSeabedImpl>(criteria.WellStreamNode.SetConstraintValues[i])
                    .GetRootPart(EntityCreateOption.Inflate).GetInt(@"IntKey");  
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));
                    }
                    else
                    {
                        // Without a set, IN falls back to the single constraint value, so the
                        // membership test is made against one key.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<SourceSeabedImpl>(criteria.WellStreamNode.SingletonConstraintValue)
                    .GetRootPart(EntityCreateOption.Inflate).GetInt(@"IntKey"))));
                    }

                    return condition;
                }

                // Mirrors the IN branch with the operator negated, and the binding rules are the
                // same.
                if (criteria.WellStreamNode.Operator == PredicateOperator.NOT_IN)
                {
                    var condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(sourceEntity.GetAttribute(@"IntKey"), 
                        sourceEntityTable), 
                        PredicateOperator.NOT_IN, 
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"@HKey0", 0)
                    ); 
                    if (criteria.WellStreamNode.SetConstraintValues != null)
                    {
                        int[] intArray = new int[criteria.WellStreamNode.SetConstraintValues.Count];          
                        for(int i = 0 ; i < criteria.WellStreamNode.SetConstraintValues.Count ; i++)
                        {
                            intArray[i] = this.ToImpl<SourceSeabedImpl>(criteria.WellStreamNode.SetConstraintValues[i])
                    .GetRootPart(EntityCreateOption.Inflate).GetInt(@"IntKey");  
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<SourceSeabedImpl>(criteria.WellStreamNode.SingletonConstraintValue)
                    .GetRootPart(EntityCreateOption.Inflate).GetInt(@"IntKey"))));
                    }

                    return condition;
                }
                
                // Any other operator, such as BETWEEN, produces no condition and leaves
                // parameterBindings unchanged.
                return null;
            }
            
            /// <summary>
            /// Builds a predicate on the WGR attribute of the BoundaryPairMaster_ table, passing
            /// criteria.WGR.Operator straight through rather than branching per comparison
            /// operator.
            /// </summary>
            protected IConditional GetWGR(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional finalCondition = null;
                
                ISimpleTableReference boundaryPairEntityTable = this.GetSimpleTableReference(@"BoundaryPairMaster_", this.Model.GetEntity(@"BoundaryPair"));
                
                // Null checks use the criterion's own operator and add no binding.
                if (criteria.WGR.Operator == PredicateOperator.IS_NULL || criteria.WGR.Operator == PredicateOperator.IS_NOT_NULL)
                {
    finalCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairEntityTable.QueryEntity.GetAttribute(@"WGR"), boundaryPairEntityTable), criteria.WGR.Operator);
    
    return finalCondition;
                }
                
                // Every remaining operator except BETWEEN and NOT_BETWEEN takes one DOUBLE
                // parameter, covering comparisons and set tests alike, with the index taken from
                // parameterBindings.Count before the Add.
                if (criteria.WGR.Operator != PredicateOperator.BETWEEN && criteria.WGR.Operator != PredicateOperator.NOT_BETWEEN)
                {
    finalCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairEntityTable.QueryEntity.GetAttribute(@"WGR"), boundaryPairEntityTable), criteria.WGR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"@wgrs0" ));
    if (criteria.WGR.SetConstraintValues != null)
    {
        // The cast requires SetConstraintValues to be a double[] at runtime, and any other
        // collection type throws InvalidCastException here.
        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WGR.SetConstraintValues)));
    }
    else
    {
        // A singleton value is bound as it stands, so an IN or NOT_IN without a set compares
        // against one number.
        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WGR.SingletonConstraintValue)));
    }
    
    return finalCondition;
                }
                
                // Reached only for BETWEEN and NOT_BETWEEN, where finalCondition is still null, so
                // no WGR condition is built for ranges and no binding is added.
                return finalCondition;
            }
            
            /// <summary>
            /// Supplies a single operand, the IntKey attribute of BoundaryPairMaster_, as the key
            /// of the BoundaryPair query. It is the same column GetWellStreamNode filters on.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = this.Model.GetEntity(@"BoundaryPair");
                IOperand[] operands = new IOperand[]{
StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"IntKey"), this.GetSimpleTableReference(@"BoundaryPairMaster_", entity))
                };
                return operands;
            }
        }
    }
}
