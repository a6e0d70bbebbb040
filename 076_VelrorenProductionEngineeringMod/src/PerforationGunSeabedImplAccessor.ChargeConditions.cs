/*
 * Builds the query conditions for the charge attributes of perforation gun criteria, all against
 * columns of the SOUT_OBJ_ESTABLISH table, one method per criteria attribute. Each method branches
 * on the attribute's operator. IS_NULL and IS_NOT_NULL produce a unary predicate with no bound
 * value, and the other operators, apart from BETWEEN and NOT_BETWEEN, produce a binary predicate
 * whose right side is a numbered parameter placeholder. The placeholder number is read from the
 * length of the caller's parameterBindings list, and the matching value is appended right after,
 * so that list is shared state whose order must track the placeholders across every call made for
 * one query. The three string attributes can also compare without regard to case by wrapping the
 * column in UPPER and upper-casing the bound values.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;

	using Velroren.Production.Engineering.CommonInterfaces;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.StandardDomain;

	#region Backing Store Accessor Implementation

	/// <summary> <b>PerforationGunSeabedImplAccessor</b> is the implementation accessor for IImplPerforationGun mapped to the Seabed data store. </summary> 
	public partial class PerforationGunSeabedImplAccessor : ImplAccessor<IImplPerforationGun>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem> { 

		#region Query Processor Implementation 

		internal new partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			#region Attribute Accessors 

			/// <summary>
			/// Builds the condition on the integer CHARGE_EXPLOSIVE_CODE column. Each binary
			/// predicate appends exactly one entry to parameterBindings, so calls that share the
			/// list get consecutive placeholder numbers.
			/// </summary>
			protected IConditional GetChargeExplosiveCode(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Starts as null and is replaced only by the branches below; the method returns
				// whatever this holds at the end.
				IConditional conditional = default(IConditional);

				// Attribute is exposed as an attribute on the SOUT_OBJ_ESTABLISH table 
				ISimpleTableReference simpleTableReferenceForSOUT_OBJ_ESTABLISH = GetSimpleTableReference(@"SOUT_OBJ_ESTABLISH", Model.GetEntity("PerforationGun"));
				// This query attribute has null semantics 
				if ((criteria.ChargeExplosiveCode.Operator == PredicateOperator.IS_NULL) || (criteria.ChargeExplosiveCode.Operator == PredicateOperator.IS_NOT_NULL))
				{
					// A null test carries no value, so nothing is appended to parameterBindings
					// here and the next placeholder number stays the same.
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_EXPLOSIVE_CODE")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeExplosiveCode.Operator);
				}
				else
				{
					// In the binary predicate below, the placeholder number is
					// parameterBindings.Count, read before the Add that follows. With two bindings
					// already present, the placeholder gets number 2 and this value lands at
					// position 2. Appending before creating the placeholder would shift the number
					// by one.
					if ((criteria.ChargeExplosiveCode.Operator != PredicateOperator.BETWEEN) && (criteria.ChargeExplosiveCode.Operator != PredicateOperator.NOT_BETWEEN))
					{
						// Binary predicates

						conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_EXPLOSIVE_CODE")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeExplosiveCode.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "A-parameter-for-ChargeExplosiveCode"));

						// Add set constraint or singleton constraint value

						if (criteria.ChargeExplosiveCode.SetConstraintValues != null) {
							// A set constraint takes priority over the singleton and is bound as
							// one array operand. The stored collection must really be an int[], or
							// the cast throws InvalidCastException.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.ChargeExplosiveCode.SetConstraintValues))); 
						} else { 
							// With no set, the single value is bound instead; either branch
							// appends exactly one entry, which keeps one binding for each
							// placeholder.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeExplosiveCode.SingletonConstraintValue))); 
						} 
					}
				}

				// Any value the predicate needs is already in parameterBindings at the number the
				// placeholder carries.
				return conditional;
			}

			/// <summary>
			/// Follows the same steps as the explosive code method, but on the
			/// CHARGE_EXPLOSIVE_MASS column, with the placeholder typed DOUBLE and set values cast
			/// to double[].
			/// </summary>
			protected IConditional GetChargeExplosiveMass(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = default(IConditional);

				// Attribute is exposed as an attribute on the SOUT_OBJ_ESTABLISH table 
				ISimpleTableReference simpleTableReferenceForSOUT_OBJ_ESTABLISH = GetSimpleTableReference(@"SOUT_OBJ_ESTABLISH", Model.GetEntity("PerforationGun"));
				// This query attribute has null semantics 
				if ((criteria.ChargeExplosiveMass.Operator == PredicateOperator.IS_NULL) || (criteria.ChargeExplosiveMass.Operator == PredicateOperator.IS_NOT_NULL))
				{
					// No binding is appended here, so an attribute method called next reuses the
					// same placeholder number.
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_EXPLOSIVE_MASS")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeExplosiveMass.Operator);
				}
				else
				{
					// For example, with an empty parameterBindings the mass placeholder gets
					// number 0, and the value appended below becomes entry 0.
					if ((criteria.ChargeExplosiveMass.Operator != PredicateOperator.BETWEEN) && (criteria.ChargeExplosiveMass.Operator != PredicateOperator.NOT_BETWEEN))
					{
						// Binary predicates

						conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_EXPLOSIVE_MASS")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeExplosiveMass.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "A-parameter-for-ChargeExplosiveMass"));

						// Add set constraint or singleton constraint value

						if (criteria.ChargeExplosiveMass.SetConstraintValues != null) {
							// The set must be stored as a double[]; any other collection type
							// makes this cast throw.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ChargeExplosiveMass.SetConstraintValues))); 
						} else { 
							// The singleton mass is bound as a single double value at the position
							// that matches the placeholder.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeExplosiveMass.SingletonConstraintValue))); 
						} 
					}
				}

				return conditional;
			}

			/// <summary>
			/// Builds the condition on the string CHARGE_LINER column. It adds an optional
			/// case-insensitive form to the steps used for the numeric attributes.
			/// </summary>
			protected IConditional GetChargeLiner(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = default(IConditional);

				// Attribute is exposed as an attribute on the SOUT_OBJ_ESTABLISH table 
				ISimpleTableReference simpleTableReferenceForSOUT_OBJ_ESTABLISH = GetSimpleTableReference(@"SOUT_OBJ_ESTABLISH", Model.GetEntity("PerforationGun"));
				// This query attribute has null semantics 
				if ((criteria.ChargeLiner.Operator == PredicateOperator.IS_NULL) || (criteria.ChargeLiner.Operator == PredicateOperator.IS_NOT_NULL))
				{
					// The IsCaseInsensitive flag is not read on the null-test path, because there
					// is no value to compare.
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_LINER")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeLiner.Operator);
				}
				else
				{
					if ((criteria.ChargeLiner.Operator != PredicateOperator.BETWEEN) && (criteria.ChargeLiner.Operator != PredicateOperator.NOT_BETWEEN))
					{
						// Binary predicates
						if (criteria.ChargeLiner.IsCaseInsensitive)
						{
							// The UPPER function is applied to the column inside the query, so the
							// bound values are upper-cased below as well. Then a stored "Copper"
							// and a requested "copper" both compare as "COPPER".
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_LINER")), simpleTableReferenceForSOUT_OBJ_ESTABLISH)), criteria.ChargeLiner.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "B-parameter-for-ChargeLiner"));

							// Add set constraint or singleton constraint value
							if (criteria.ChargeLiner.SetConstraintValues != null)
							{
								// Soui semantics are not to check for case in set membership
								string[] tmp = new string[criteria.ChargeLiner.SetConstraintValues.Count];

								// The values are copied into a new array so that the upper-casing
								// below does not change the criteria's own collection.
								criteria.ChargeLiner.SetConstraintValues.CopyTo(tmp, 0);

								for (int i = 0; i < tmp.Length; i++)
								{
									// ToUpper uses the current culture, and a null member throws
									// NullReferenceException here, so every set member must be
									// non-null on this path.
									tmp[i] = tmp[i].ToUpper();
								}

								// The upper-cased copy is bound as one array operand at the number
								// taken when the placeholder was created.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmp))); }
							else
							{
								// The singleton is upper-cased the same way, so it must not be
								// null when case-insensitive comparison is requested.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeLiner.SingletonConstraintValue.ToUpper())));
							}
						}
						else
						{
							// The case-sensitive form compares the raw column with the raw value,
							// with no UPPER call on either side.
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_LINER")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeLiner.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "B-parameter-for-ChargeLiner"));

							// Add set constraint or singleton constraint value

							if (criteria.ChargeLiner.SetConstraintValues != null) {
								// The set is bound without copying or changing case; the cast
								// needs it to be stored as a string[].
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.ChargeLiner.SetConstraintValues))); 
							} else { 
								// The singleton string is bound exactly as given, and a null value
								// is passed on to CreateDataValue unchanged.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeLiner.SingletonConstraintValue))); 
							} 
						}
					}
				}

				// As with the other methods, at most one binding has been appended before this
				// return.
				return conditional;
			}

			/// <summary>
			/// Builds the condition on the CHARGE_LONG_NAME column, with the same null, binary and
			/// case-insensitive branches as the liner method.
			/// </summary>
			protected IConditional GetChargeLongName(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = default(IConditional);

				// Attribute is exposed as an attribute on the SOUT_OBJ_ESTABLISH table 
				ISimpleTableReference simpleTableReferenceForSOUT_OBJ_ESTABLISH = GetSimpleTableReference(@"SOUT_OBJ_ESTABLISH", Model.GetEntity("PerforationGun"));
				// This query attribute has null semantics 
				if ((criteria.ChargeLongName.Operator == PredicateOperator.IS_NULL) || (criteria.ChargeLongName.Operator == PredicateOperator.IS_NOT_NULL))
				{
					// A unary null test with no bound value; the case flag plays no part here.
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_LONG_NAME")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeLongName.Operator);
				}
				else
				{
					if ((criteria.ChargeLongName.Operator != PredicateOperator.BETWEEN) && (criteria.ChargeLongName.Operator != PredicateOperator.NOT_BETWEEN))
					{
						// Binary predicates
						if (criteria.ChargeLongName.IsCaseInsensitive)
						{
							// UPPER wraps the column, so the bound long-name values must be
							// upper-cased to match.
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_LONG_NAME")), simpleTableReferenceForSOUT_OBJ_ESTABLISH)), criteria.ChargeLongName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "B-parameter-for-ChargeLongName"));

							// Add set constraint or singleton constraint value
							if (criteria.ChargeLongName.SetConstraintValues != null)
							{
								// Soui semantics are not to check for case in set membership
								string[] tmp = new string[criteria.ChargeLongName.SetConstraintValues.Count];

								// Copying first leaves the caller's set untouched by the
								// upper-casing that follows.
								criteria.ChargeLongName.SetConstraintValues.CopyTo(tmp, 0);

								for (int i = 0; i < tmp.Length; i++)
								{
									// Each member must be non-null, and the conversion follows the
									// current culture.
									tmp[i] = tmp[i].ToUpper();
								}

								// Exactly one array operand is appended, which matches the single
								// placeholder created above.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmp))); }
							else
							{
								// The singleton must be non-null here, because ToUpper is called
								// on it.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeLongName.SingletonConstraintValue.ToUpper())));
							}
						}
						else
						{
							// A case-sensitive comparison against the raw CHARGE_LONG_NAME column.
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_LONG_NAME")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeLongName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "B-parameter-for-ChargeLongName"));

							// Add set constraint or singleton constraint value

							if (criteria.ChargeLongName.SetConstraintValues != null) {
								// This path requires the set to be stored as a string[] for the
								// cast to succeed.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.ChargeLongName.SetConstraintValues))); 
							} else { 
								// The single value is bound unchanged, at the placeholder's
								// number.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeLongName.SingletonConstraintValue))); 
							} 
						}
					}
				}

				// Returns the predicate built for CHARGE_LONG_NAME.
				return conditional;
			}

			/// <summary>
			/// Builds the condition on the CHARGE_NAME column, with the same branches and binding
			/// order as the other string attributes.
			/// </summary>
			protected IConditional GetChargeName(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = default(IConditional);

				// Attribute is exposed as an attribute on the SOUT_OBJ_ESTABLISH table 
				ISimpleTableReference simpleTableReferenceForSOUT_OBJ_ESTABLISH = GetSimpleTableReference(@"SOUT_OBJ_ESTABLISH", Model.GetEntity("PerforationGun"));
				// This query attribute has null semantics 
				if ((criteria.ChargeName.Operator == PredicateOperator.IS_NULL) || (criteria.ChargeName.Operator == PredicateOperator.IS_NOT_NULL))
				{
					// The null test appends nothing, so the placeholder numbering continues
					// unchanged for any later attribute.
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_NAME")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeName.Operator);
				}
				else
				{
					if ((criteria.ChargeName.Operator != PredicateOperator.BETWEEN) && (criteria.ChargeName.Operator != PredicateOperator.NOT_BETWEEN))
					{
						// Binary predicates
						if (criteria.ChargeName.IsCaseInsensitive)
						{
							// The case-insensitive form compares UPPER(CHARGE_NAME) with a value
							// that is upper-cased below.
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_NAME")), simpleTableReferenceForSOUT_OBJ_ESTABLISH)), criteria.ChargeName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "B-parameter-for-ChargeName"));

							// Add set constraint or singleton constraint value
							if (criteria.ChargeName.SetConstraintValues != null)
							{
								// Soui semantics are not to check for case in set membership
								string[] tmp = new string[criteria.ChargeName.SetConstraintValues.Count];

								// This copy keeps the criteria's set in its original case for any
								// later use.
								criteria.ChargeName.SetConstraintValues.CopyTo(tmp, 0);

								for (int i = 0; i < tmp.Length; i++)
								{
									// A null member throws here, so the set must contain only
									// non-null strings.
									tmp[i] = tmp[i].ToUpper();
								}

								// The upper-cased array is bound as one operand.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmp))); }
							else
							{
								// The singleton is upper-cased, so it must be non-null on this
								// path.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeName.SingletonConstraintValue.ToUpper())));
							}
						}
						else
						{
							// A case-sensitive binary comparison with no UPPER call.
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand((simpleTableReferenceForSOUT_OBJ_ESTABLISH.QueryEntity.GetAttribute(@"CHARGE_NAME")), simpleTableReferenceForSOUT_OBJ_ESTABLISH), criteria.ChargeName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "B-parameter-for-ChargeName"));

							// Add set constraint or singleton constraint value

							if (criteria.ChargeName.SetConstraintValues != null) {
								// The cast requires the set to be stored as a string[].
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.ChargeName.SetConstraintValues))); 
							} else { 
								// The singleton is bound as given, which completes the one-to-one
								// pairing of placeholder and binding.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeName.SingletonConstraintValue))); 
							} 
						}
					}
				}

				// Returns the CHARGE_NAME predicate; any binding it needs is already in the
				// caller's list.
				return conditional;
			}

			#endregion
		} // QueryProcessor
		#endregion
	}
	#endregion
}
