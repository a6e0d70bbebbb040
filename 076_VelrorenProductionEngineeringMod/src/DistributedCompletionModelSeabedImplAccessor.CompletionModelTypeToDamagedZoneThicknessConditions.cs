/*
 * Translates single fields of a distributed completion model query criteria object into predicates
 * over the distributed completion model table, which is referenced under the alias "T1". Each Get
 * method takes the criteria and a shared list of parameter bindings. It returns a condition on one
 * column and, for value comparisons, appends the bound value to that list. Null tests produce a
 * parameterless predicate. Other operators, apart from BETWEEN and NOT_BETWEEN, produce a binary
 * predicate whose parameter index is the list's count before the append, so calls must share one
 * list and run in the order their predicates are placed.
 */
using System.Linq;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>DistributedCompletionModelSeabedImplAccessor</b> is the implementation 
	/// accessor for IImplDistributedCompletionModel mapped to the Seabed data store.
	/// </summary>
    public partial class DistributedCompletionModelSeabedImplAccessor : ImplAccessor <IImplDistributedCompletionModel>, IAbstractEntityImplAccessor <IImplCompletionModel>, IAbstractEntityImplAccessor <IImplModelItem>
	{	
		internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
		{
		    /// <summary>
		    /// Builds the predicate for the completion model type column, binding it as NVARCHAR
		    /// text because enum values are converted to strings before binding.
		    /// </summary>
		    protected IConditional GetCompletionModelType(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
		        // Stays null when the operator is BETWEEN or NOT_BETWEEN, since neither branch
		        // below handles those, so the caller receives null and no binding is added.
		        IConditional predicate = null;
		        // Resolves the table entity under the alias "T1"; every Get method in this class
		        // uses the same alias, so their predicates all refer to one table reference.
		        ISimpleTableReference table = GetSimpleTableReference("T1", Model.GetEntity(DistributedCompletionModelSeabedImpl.XDistributedCompletionModelTable));

		        // IS_NULL and IS_NOT_NULL compare against no value, so this branch builds a unary
		        // predicate and returns before anything is added to parameterBindings.
		        if (criteria.CompletionModelType.Operator == PredicateOperator.IS_NULL || criteria.CompletionModelType.Operator == PredicateOperator.IS_NOT_NULL)
		        {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XCompletionModelTypeColumn), table), criteria.CompletionModelType.Operator);
		            return predicate;
		        }

		        else if (criteria.CompletionModelType.Operator != PredicateOperator.BETWEEN && criteria.CompletionModelType.Operator != PredicateOperator.NOT_BETWEEN)
		        {
		            // The parameter operand takes parameterBindings.Count as its index before the
		            // value is added, so the index points at the slot the Add below fills; with
		            // two bindings already present, the index is 2 and the new value lands at
		            // position 2.
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XCompletionModelTypeColumn), table), criteria.CompletionModelType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "CompletionModelType"));
		            // A non-null set list means a multi-value comparison, and the whole list is
		            // bound as one array value in a single slot; otherwise the singleton value is
		            // bound.
		            if (criteria.CompletionModelType.SetConstraintValues != null)
		            {
		                // The string array is sized from the set's count, so an empty set gives an
		                // empty array that is still bound as one value.
		                string[] setConstraintValues = new string[criteria.CompletionModelType.SetConstraintValues.Count];
		                // The set is read through a cast to a concrete List of
		                // DistributedCompletionType so that elements can be read by index in the
		                // loop.
		                var completionModelTypeSetValues = (List<DistributedCompletionType>)criteria.CompletionModelType.SetConstraintValues;
		                for (int index = 0; index < criteria.CompletionModelType.SetConstraintValues.Count; index++)
                        {
                            // Each enum value is turned into its stored string form so the array
                            // matches the NVARCHAR parameter type declared above.
                            setConstraintValues[index] = DistributedCompletionModelSeabedImpl.ConvertToString(completionModelTypeSetValues[index]);
                        }
		                // Exactly one binding is added per binary predicate, which keeps the next
		                // predicate's index, taken from Count, aligned with its own value.
		                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
		            }
		            else
		            {
                        // The singleton value goes through the same string conversion as set
                        // members, so a single-value comparison and a set comparison bind the same
                        // representation.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DistributedCompletionModelSeabedImpl.ConvertToString(criteria.CompletionModelType.SingletonConstraintValue))));
		            }
                    return predicate;
		        }
		        // This return is reached only for BETWEEN and NOT_BETWEEN, and it returns the
		        // still-null predicate.
		        return predicate;
		    }

		    /// <summary>
		    /// Builds the predicate for the vertical permeability ratio column; the value is bound
		    /// as DOUBLE, and the steps match those for the completion model type except that no
		    /// string conversion is done.
		    /// </summary>
		    protected IConditional GetCompletionVerticalPermRatio(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
		        IConditional predicate = null;
		        ISimpleTableReference table = GetSimpleTableReference("T1", Model.GetEntity(DistributedCompletionModelSeabedImpl.XDistributedCompletionModelTable));

		        if (criteria.CompletionVerticalPermRatio.Operator == PredicateOperator.IS_NULL || criteria.CompletionVerticalPermRatio.Operator == PredicateOperator.IS_NOT_NULL)
		        {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XCompletionVerticalPermRatioColumn), table), criteria.CompletionVerticalPermRatio.Operator);
		            return predicate;
		        }

		        else if (criteria.CompletionVerticalPermRatio.Operator != PredicateOperator.BETWEEN && criteria.CompletionVerticalPermRatio.Operator != PredicateOperator.NOT_BETWEEN)
		        {
		            // The index is again taken from the current binding count before the append
		            // below, under the parameter name "CompletionVerticalPermRatio".
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XCompletionVerticalPermRatioColumn), table), criteria.CompletionVerticalPermRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "CompletionVerticalPermRatio"));
		            if (criteria.CompletionVerticalPermRatio.SetConstraintValues != null)
		            {
                        // ToArray, from System.Linq, copies the set values into an array so the
                        // whole set is bound as one value in one parameter slot.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompletionVerticalPermRatio.SetConstraintValues.ToArray())));
		            }
		            else
		            {
                        // A null set list means a single comparison value, and the singleton value
                        // is bound directly.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompletionVerticalPermRatio.SingletonConstraintValue)));
		            }
                    return predicate;
		        }
		        return predicate;
		    }

		    /// <summary>
		    /// Supplies the base query processor with the concrete subtype names by returning the
		    /// ms_ConcreteSubtypeNames array reference itself, so every call hands back the same
		    /// instance.
		    /// </summary>
		    protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

		    /// <summary>
		    /// Builds the predicate for the damaged zone permeability column using the same
		    /// three-way split on the operator: null test, bound DOUBLE comparison, or null for
		    /// BETWEEN and NOT_BETWEEN.
		    /// </summary>
		    protected IConditional GetDamagedZonePermeability(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
		        IConditional predicate = null;
		        ISimpleTableReference table = GetSimpleTableReference("T1", Model.GetEntity(DistributedCompletionModelSeabedImpl.XDistributedCompletionModelTable));

		        if (criteria.DamagedZonePermeability.Operator == PredicateOperator.IS_NULL || criteria.DamagedZonePermeability.Operator == PredicateOperator.IS_NOT_NULL)
		        {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XDamagedZonePermeabilityColumn), table), criteria.DamagedZonePermeability.Operator);
		            return predicate;
		        }

		        else if (criteria.DamagedZonePermeability.Operator != PredicateOperator.BETWEEN && criteria.DamagedZonePermeability.Operator != PredicateOperator.NOT_BETWEEN)
		        {
		            // The parameter operand is named "PermeabilityConstraint" rather than after
		            // the column; only the index ties it to the value added next.
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XDamagedZonePermeabilityColumn), table), criteria.DamagedZonePermeability.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "PermeabilityConstraint"));
		            if (criteria.DamagedZonePermeability.SetConstraintValues != null)
		            {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DamagedZonePermeability.SetConstraintValues.ToArray())));
		            }
		            else
		            {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DamagedZonePermeability.SingletonConstraintValue)));
		            }
                    return predicate;
		        }
		        return predicate;
		    }

		    /// <summary>
		    /// Builds the predicate for the damaged zone permeability ratio column; a null test
		    /// adds nothing to parameterBindings, and a comparison adds exactly one DOUBLE value.
		    /// </summary>
		    protected IConditional GetDamagedZonePermRatio(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
		        IConditional predicate = null;
		        ISimpleTableReference table = GetSimpleTableReference("T1", Model.GetEntity(DistributedCompletionModelSeabedImpl.XDistributedCompletionModelTable));

		        if (criteria.DamagedZonePermRatio.Operator == PredicateOperator.IS_NULL || criteria.DamagedZonePermRatio.Operator == PredicateOperator.IS_NOT_NULL)
		        {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XDamagedZonePermRatioColumn), table), criteria.DamagedZonePermRatio.Operator);
		            return predicate;
		        }

		        else if (criteria.DamagedZonePermRatio.Operator != PredicateOperator.BETWEEN && criteria.DamagedZonePermRatio.Operator != PredicateOperator.NOT_BETWEEN)
		        {
		            // The index is read from parameterBindings.Count before either Add below runs;
		            // adding the value first would shift the index one slot past it.
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XDamagedZonePermRatioColumn), table), criteria.DamagedZonePermRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DamagedZonePermRatio"));
		            if (criteria.DamagedZonePermRatio.SetConstraintValues != null)
		            {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DamagedZonePermRatio.SetConstraintValues.ToArray())));
		            }
		            else
		            {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DamagedZonePermRatio.SingletonConstraintValue)));
		            }
                    return predicate;
		        }
		        return predicate;
		    }

		    /// <summary>
		    /// Builds the predicate for the damaged zone skin column in the same way as the other
		    /// DOUBLE columns.
		    /// </summary>
		    protected IConditional GetDamagedZoneSkin(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
		        IConditional predicate = null;
		        ISimpleTableReference table = GetSimpleTableReference("T1", Model.GetEntity(DistributedCompletionModelSeabedImpl.XDistributedCompletionModelTable));

		        if (criteria.DamagedZoneSkin.Operator == PredicateOperator.IS_NULL || criteria.DamagedZoneSkin.Operator == PredicateOperator.IS_NOT_NULL)
		        {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XDamagedZoneSkinColumn), table), criteria.DamagedZoneSkin.Operator);
		            return predicate;
		        }

		        else if (criteria.DamagedZoneSkin.Operator != PredicateOperator.BETWEEN && criteria.DamagedZoneSkin.Operator != PredicateOperator.NOT_BETWEEN)
		        {
		            // The parameter name here is "DimensionlessConstraint", and the column and
		            // operator come from the DamagedZoneSkin criterion.
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XDamagedZoneSkinColumn), table), criteria.DamagedZoneSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DimensionlessConstraint"));
		            if (criteria.DamagedZoneSkin.SetConstraintValues != null)
		            {
                        // A set of skin values becomes one array value in a single binding slot,
                        // matching the one parameter operand created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DamagedZoneSkin.SetConstraintValues.ToArray())));
		            }
		            else
		            {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DamagedZoneSkin.SingletonConstraintValue)));
		            }
                    return predicate;
		        }
		        return predicate;
		    }

		    /// <summary>
		    /// Builds the predicate for the damaged zone thickness column; BETWEEN and NOT_BETWEEN
		    /// again fall through to a null return with no binding added.
		    /// </summary>
		    protected IConditional GetDamagedZoneThickness(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
		        IConditional predicate = null;
		        ISimpleTableReference table = GetSimpleTableReference("T1", Model.GetEntity(DistributedCompletionModelSeabedImpl.XDistributedCompletionModelTable));

		        if (criteria.DamagedZoneThickness.Operator == PredicateOperator.IS_NULL || criteria.DamagedZoneThickness.Operator == PredicateOperator.IS_NOT_NULL)
		        {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XDamagedZoneThicknessColumn), table), criteria.DamagedZoneThickness.Operator);
		            return predicate;
		        }

		        else if (criteria.DamagedZoneThickness.Operator != PredicateOperator.BETWEEN && criteria.DamagedZoneThickness.Operator != PredicateOperator.NOT_BETWEEN)
		        {
		            // The parameter is declared DOUBLE under the name "LengthConstraint", and its
		            // index is the binding count at this moment.
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(DistributedCompletionModelSeabedImpl.XDamagedZoneThicknessColumn), table), criteria.DamagedZoneThickness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "LengthConstraint"));
		            if (criteria.DamagedZoneThickness.SetConstraintValues != null)
		            {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DamagedZoneThickness.SetConstraintValues.ToArray())));
		            }
		            else
		            {
                        // With no set list, the singleton thickness value is bound, which keeps
                        // one binding per comparison predicate.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DamagedZoneThickness.SingletonConstraintValue)));
		            }
                    return predicate;
		        }
		        // This return is reached only for BETWEEN and NOT_BETWEEN, where predicate is
		        // still null.
		        return predicate;
		    }
		}
	}
}
