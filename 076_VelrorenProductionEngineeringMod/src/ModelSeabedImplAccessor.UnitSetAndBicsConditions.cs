/*
 * Builds query conditions that filter models by unit set and by user-defined BICs, inside the
 * model accessor's nested query processor. Each method reads the operator from the criteria and
 * creates a predicate on a column reached through a table reference for the unit-set table, set up
 * from the model entity. For operators that compare against a value, it also appends that value to
 * the shared parameterBindings list. The parameter operand takes the list's current count as its
 * index before the value is added, which keeps each predicate paired with its bound value.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[System.ComponentModel.Description("<b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.")]
	public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal new partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Picks a branch by operator. The null checks bind nothing, the equality operators
			/// bind one integer, and IN and NOT_IN bind an array or one integer. Any other operator
			/// returns null and leaves parameterBindings unchanged.
			/// </summary>
			protected IConditional GetUnitSet(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = this.Model.GetEntity(SEABED_MODEL_TABLE_NAME);
				// The column attribute below is taken from the model entity but resolved against
				// this unit-set table reference.
				var joinedTable = this.GetSimpleTableReference(SEABED_UNIT_SET_TABLE_NAME, entity);
				if (criteria.UnitSet.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(SEABED_MODEL_UNIT_SET_IDX_SERVERFIELD), joinedTable), PredicateOperator.IS_NULL);
				}
				if (criteria.UnitSet.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(SEABED_MODEL_UNIT_SET_IDX_SERVERFIELD), joinedTable), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.UnitSet.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter index is the binding count before the add on the next line.
					// For example, with two bindings already present the predicate refers to
					// parameter 2, and the value added next lands at index 2. Swapping these steps
					// would misalign them.
					var predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(SEABED_MODEL_UNIT_SET_IDX_SERVERFIELD), joinedTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SEABED_IDX_SERVERFIELD, 0));
					// The bound value is not the unit set itself but the integer read from its
					// implementation's root part under the unit-set index field.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<UnitSetSeabedImpl>((UnitSet)criteria.UnitSet.SingletonConstraintValue).GetRootPart().GetInt(SEABED_UNIT_SET_IDX_SERVERFIELD))));
					return predicate;
				}
				if (criteria.UnitSet.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					var predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(SEABED_MODEL_UNIT_SET_IDX_SERVERFIELD), joinedTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SEABED_IDX_SERVERFIELD, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<UnitSetSeabedImpl>((UnitSet)criteria.UnitSet.SingletonConstraintValue).GetRootPart().GetInt(SEABED_UNIT_SET_IDX_SERVERFIELD))));
					return predicate;
				}
				if (criteria.UnitSet.Operator == PredicateOperator.IN)
				{
					var predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(SEABED_MODEL_UNIT_SET_IDX_SERVERFIELD), joinedTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SEABED_IDX_SERVERFIELD, 0));
					// When a set of values is given, all of them are bound together as one integer
					// array under the single parameter. Otherwise the singleton value is bound
					// alone.
					if (criteria.UnitSet.SetConstraintValues != null)
					{
						var intValuesFromUnitSets_0 = new Int32[criteria.UnitSet.SetConstraintValues.Count];
                        for (int i_0 = 0; i_0 < criteria.UnitSet.SetConstraintValues.Count; i_0++)
						{
							// Each unit set is converted in list order to its integer index, so
							// three unit sets give a three-element array.
							intValuesFromUnitSets_0[i_0] = this.ToImpl<UnitSetSeabedImpl>(((IList<UnitSet>)criteria.UnitSet.SetConstraintValues)[i_0]).GetRootPart().GetInt(SEABED_UNIT_SET_IDX_SERVERFIELD);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValuesFromUnitSets_0)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<UnitSetSeabedImpl>((UnitSet)criteria.UnitSet.SingletonConstraintValue).GetRootPart().GetInt(SEABED_UNIT_SET_IDX_SERVERFIELD))));
					}
					return predicate;
				}
				// Mirrors the IN branch; only the operator handed to the predicate differs.
				if (criteria.UnitSet.Operator == PredicateOperator.NOT_IN)
				{
					var predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(SEABED_MODEL_UNIT_SET_IDX_SERVERFIELD), joinedTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SEABED_IDX_SERVERFIELD, 0));
					if (criteria.UnitSet.SetConstraintValues != null)
					{
						var intValuesFromUnitSets_0 = new Int32[criteria.UnitSet.SetConstraintValues.Count];
                        for (int i_0 = 0; i_0 < criteria.UnitSet.SetConstraintValues.Count; i_0++)
						{
							intValuesFromUnitSets_0[i_0] = this.ToImpl<UnitSetSeabedImpl>(((IList<UnitSet>)criteria.UnitSet.SetConstraintValues)[i_0]).GetRootPart().GetInt(SEABED_UNIT_SET_IDX_SERVERFIELD);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValuesFromUnitSets_0)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<UnitSetSeabedImpl>((UnitSet)criteria.UnitSet.SingletonConstraintValue).GetRootPart().GetInt(SEABED_UNIT_SET_IDX_SERVERFIELD))));
					}
					return predicate;
				}
				return null;
			}

			/// <summary>
			/// Null checks bind nothing, BETWEEN and NOT_BETWEEN return null, and every other
			/// operator is passed straight into a binary predicate with one bound integer
			/// parameter. The column is read from the joined table's own query entity rather than
			/// from the model entity.
			/// </summary>
			protected IConditional GetUserDefinedBICs(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				var joinedTable = this.GetSimpleTableReference(SEABED_UNIT_SET_TABLE_NAME, this.Model.GetEntity(SEABED_MODEL_TABLE_NAME));
				if (criteria.UserDefinedBICs.Operator == PredicateOperator.IS_NULL || criteria.UserDefinedBICs.Operator == PredicateOperator.IS_NOT_NULL)
				{
                    // The criteria's operator is used as is, so one call covers both null checks
                    // without adding a binding.
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(joinedTable.QueryEntity.GetAttribute(SEABED_MODEL_USERDEFINED_BICS_SERVERFIELD), joinedTable), criteria.UserDefinedBICs.Operator);
					return predicate;
				}
				if (criteria.UserDefinedBICs.Operator == PredicateOperator.BETWEEN ||
					criteria.UserDefinedBICs.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// These are not supported.
					return predicate;
				}
				{
					// Unlike the unit-set predicates, this parameter operand is created without
					// the trailing fourth argument.
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(joinedTable.QueryEntity.GetAttribute(SEABED_MODEL_USERDEFINED_BICS_SERVERFIELD), joinedTable), criteria.UserDefinedBICs.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SEABED_IDX_SERVERFIELD));
					if (criteria.UserDefinedBICs.SetConstraintValues != null)
					{
						var intValuesFromUserDefinedBICs_0 = new Int32[criteria.UserDefinedBICs.SetConstraintValues.Count];
						// The set values are cast to a list of booleans. Each one is turned into
						// an integer by ModelSeabedImpl.ConvertToInt32Internal, and the results
						// are bound as one array.
						var constraints = (List<bool>)criteria.UserDefinedBICs.SetConstraintValues;
						for (int i_0 = 0; i_0 < criteria.UserDefinedBICs.SetConstraintValues.Count; i_0++)
						{
							intValuesFromUserDefinedBICs_0[i_0] = ModelSeabedImpl.ConvertToInt32Internal(constraints[i_0]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValuesFromUserDefinedBICs_0)));
					}
					else
					{
						// A single value goes through the same conversion, so set and singleton
						// criteria bind the same integer form.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToInt32Internal(criteria.UserDefinedBICs.SingletonConstraintValue))));
					}
					return predicate;
				}
			}
        }
	}
}
