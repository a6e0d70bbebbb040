/*
 * Builds WHERE-clause predicates for the ModelItem entity's id and audit columns (contextId,
 * Created, CreatedBy, updateDate, UpdatedBy) inside a nested query processor. Each Get method
 * reads one criterion's operator and takes one of three paths. IS_NULL and IS_NOT_NULL give a
 * unary predicate with no parameter. BETWEEN and NOT_BETWEEN return null. Every other operator
 * gives a binary predicate with a positional parameter operand. Its index is taken from
 * parameterBindings.Count before the matching value is appended, so the shared bindings list and
 * the predicates stay aligned only if each method creates its operand and then adds exactly one
 * value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>ModelItemSeabedImplAccessor</b> is the implementation accessor
	/// for IImplModelItem mapped to the Seabed data store.
	/// </summary>
	/// <remarks>
	/// Warning: DO NOT modify this file directly; changes will be overwritten
	/// on a subsequent generation. Make any changes to:
	/// Solutions\Velroren.Production.Engineering.Model.StandardDomain\Toolkit\Extension\DAL\ModelItemSeabedImplAccessor.cs
	/// </remarks>
	public partial class ModelItemSeabedImplAccessor : Toolkit.Common.ImplAccessor<IImplModelItem>, Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Static field built from the same "ModelItem" name that RootEntityTypeName returns and
		/// that each Get method passes to Model.GetEntity.
		/// </summary>
		private static Infrastructure.DictionaryCache.StringDataModelType _rootEntityTypeNameField = new Infrastructure.DictionaryCache.StringDataModelType("ModelItem");
		
		/// <summary>
		/// Centralizes query building capabilities to service ModelItemSeabedImplAccessor.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : Toolkit.Common.AbstractQueryProcessor
		{
			/// <summary>
			/// Constructs a QueryProcessor instance.
			/// </summary>
			/// <param name="metaModel">The meta model.</param>
			public QueryProcessor(Toolkit.Query.IModel metaModel)
			: base(metaModel)
			{
				// do nothing
			}
			/// <summary>
			/// Gets the name of the root entity type.
			/// </summary>
			/// <value>The name of the root entity type.</value>
			protected override string RootEntityTypeName
			{
				// Returns a literal, so renaming the entity means changing this string and every
				// Model.GetEntity("ModelItem") call in this class together.
				get
				{
					return "ModelItem";
				}
			}
			
			/// <summary>
			/// Returns the static array reference itself rather than a copy, so any change a caller
			/// makes to its elements is seen by every later call.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}
			
			/// <summary>
			/// Builds an Id predicate used for WHERE clause generation.
			/// </summary>
			/// <param name="criteria">The criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>
			/// <see cref="Toolkit.Query.IConditional"/> predicate or null.
			/// </returns>
			protected Toolkit.Query.IConditional GetId(ModelItemAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				// Stays null on the BETWEEN/NOT_BETWEEN path, which is what the method returns for
				// those operators.
				Toolkit.Query.IConditional conditional = null;
				// Each method here and GetPrimaryKeyAttributes ask for the same "contextIds" alias
				// on the ModelItem entity, so all id and audit predicates name columns through
				// that one alias.
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("contextIds", Model.GetEntity("ModelItem"));
				// Null checks carry no value, so this branch adds nothing to parameterBindings and
				// the next parameter index is left unchanged.
				if ( criteria.Id.Operator == Toolkit.Query.PredicateOperator.IS_NULL
				  || criteria.Id.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(
					StarfishQueryFactory.CreateAttributeOperand(
					simpleTableReference.QueryEntity.GetAttribute("contextId"), simpleTableReference),
					criteria.Id.Operator
					);
					return conditional;
				}
				// Range operators are not built here: they fall through to the final return with a
				// null predicate and no binding added.
				if ( criteria.Id.Operator != Toolkit.Query.PredicateOperator.BETWEEN
				  && criteria.Id.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN )
				{
					// The parameter index is read before the Add below. For example, with two
					// bindings already present, the operand gets index 2 and the value added next
					// lands at position 2. Swapping the two steps would point the operand one past
					// its value.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(
					simpleTableReference.QueryEntity.GetAttribute("contextId"), simpleTableReference),
					criteria.Id.Operator,
					StarfishQueryFactory.CreateParameterOperand(
					parameterBindings.Count,
					Toolkit.Query.QueryDataTypes.INTEGER,
					"ShortID"));

					// A set constraint (several values, as for an IN-style operator) is bound as
					// one array value. The cast needs the stored collection to be an Int32[] at
					// runtime, or it throws InvalidCastException.
					if (criteria.Id.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((Int32[])criteria.Id.SetConstraintValues)));
					}
					else
					{
						// Without a set, the single constraint value is bound instead; exactly one
						// binding is added either way.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds an InsertDate predicate used for WHERE clause generation.
			/// </summary>
			/// <param name="criteria">The criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>
			/// <see cref="Toolkit.Query.IConditional"/> predicate or null.
			/// </returns>
			protected Toolkit.Query.IConditional GetInsertDate(ModelItemAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IConditional conditional = null;
				// Same flow as GetId, but against the Created column, with a DATE parameter and
				// DateTime values.
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("contextIds", Model.GetEntity("ModelItem"));
				if ( criteria.InsertDate.Operator == Toolkit.Query.PredicateOperator.IS_NULL
				  || criteria.InsertDate.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(
					StarfishQueryFactory.CreateAttributeOperand(
					simpleTableReference.QueryEntity.GetAttribute("Created"), simpleTableReference),
					criteria.InsertDate.Operator
					);
					return conditional;
				}
				if ( criteria.InsertDate.Operator != Toolkit.Query.PredicateOperator.BETWEEN
				  && criteria.InsertDate.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN )
				{
					// As in GetId, the index comes from the count before the value is appended.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(
					simpleTableReference.QueryEntity.GetAttribute("Created"), simpleTableReference),
					criteria.InsertDate.Operator,
					StarfishQueryFactory.CreateParameterOperand(
					parameterBindings.Count,
					Toolkit.Query.QueryDataTypes.DATE,
					"DateTime")
					);
					// The set path casts to DateTime[], so the criteria must hold a real DateTime
					// array for this cast to succeed.
					if (criteria.InsertDate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((DateTime[])criteria.InsertDate.SetConstraintValues)
						));
					}
					else
					{
						// Single DateTime value bound at the index chosen above.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)
						));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds an InsertUser predicate used for WHERE clause generation.
			/// </summary>
			/// <param name="criteria">The criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>
			/// <see cref="Toolkit.Query.IConditional"/> predicate or null.
			/// </returns>
			protected Toolkit.Query.IConditional GetInsertUser(ModelItemAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IConditional conditional = null;
				// Same alias and null-check handling as the other methods; only the CreatedBy
				// column and the case-insensitive branch differ.
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("contextIds", Model.GetEntity("ModelItem"));
				if ( criteria.InsertUser.Operator == Toolkit.Query.PredicateOperator.IS_NULL
				  || criteria.InsertUser.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(
					StarfishQueryFactory.CreateAttributeOperand(
					simpleTableReference.QueryEntity.GetAttribute("CreatedBy"), simpleTableReference),
					criteria.InsertUser.Operator
					);
					return conditional;
				}
				if ( criteria.InsertUser.Operator != Toolkit.Query.PredicateOperator.BETWEEN
				  && criteria.InsertUser.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN )
				{
					// Case-insensitive matching wraps the column in UPPER and upper-cases every
					// bound value, so both sides compare in upper case. For example, a criterion
					// value "abc" is bound as "ABC" and matches stored "Abc" or "abc".
					if (criteria.InsertUser.IsCaseInsensitive)
					{
						// The operand keeps the NVARCHAR type and the same index rule as the
						// case-sensitive branch; only the left side is wrapped in the scalar
						// function.
						conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(
						Toolkit.Query.ScalarFunctionType.UPPER,
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTableReference.QueryEntity.GetAttribute("CreatedBy"), simpleTableReference)
						),
						criteria.InsertUser.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count,
						Toolkit.Query.QueryDataTypes.NVARCHAR,
						"CSSNWID"));
						if (criteria.InsertUser.SetConstraintValues != null)
						{
							// Copies into a fresh array so upper-casing leaves the caller's
							// criteria values untouched; the array length follows the collection's
							// Count.
							string[] toUpper = new string[criteria.InsertUser.SetConstraintValues.Count];
							criteria.InsertUser.SetConstraintValues.CopyTo(toUpper, 0);
							for (var i = 0; i < toUpper.Length; i++)
							{
								// String.ToUpper() with no argument uses the current culture, and
								// a null element here throws NullReferenceException.
								toUpper[i] = toUpper[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(toUpper)
							));
						}
						else
						{
							// A null singleton value throws NullReferenceException at ToUpper
							// rather than binding a null parameter.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())
							));
						}
					}
					else
					{
						// Case-sensitive path compares the raw column against values bound exactly
						// as given.
						conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTableReference.QueryEntity.GetAttribute("CreatedBy"), simpleTableReference),
						criteria.InsertUser.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count,
						Toolkit.Query.QueryDataTypes.NVARCHAR,
						"CSSNWID")
						);

						if (criteria.InsertUser.SetConstraintValues != null)
						{
							// Needs the set to be a String[] at runtime for the cast; the values
							// are not copied or changed.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((String[])criteria.InsertUser.SetConstraintValues)
							));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)
							));
						}
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds an UpdateDate predicate used for WHERE clause generation.
			/// </summary>
			/// <param name="criteria">The criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>
			/// <see cref="Toolkit.Query.IConditional"/> predicate or null.
			/// </returns>
			protected Toolkit.Query.IConditional GetUpdateDate(ModelItemAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IConditional conditional = null;
				// Mirrors GetInsertDate on the updateDate column, with the same DATE parameter
				// type and DateTime casts.
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("contextIds", Model.GetEntity("ModelItem"));
				if ( criteria.UpdateDate.Operator == Toolkit.Query.PredicateOperator.IS_NULL
				  || criteria.UpdateDate.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(
					StarfishQueryFactory.CreateAttributeOperand(
					simpleTableReference.QueryEntity.GetAttribute("updateDate"), simpleTableReference),
					criteria.UpdateDate.Operator
					);
					return conditional;
				}
				if ( criteria.UpdateDate.Operator != Toolkit.Query.PredicateOperator.BETWEEN
				  && criteria.UpdateDate.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN )
				{
					// One binding follows this operand, keeping later parameter indexes in step.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(
					simpleTableReference.QueryEntity.GetAttribute("updateDate"), simpleTableReference),
					criteria.UpdateDate.Operator,
					StarfishQueryFactory.CreateParameterOperand(
					parameterBindings.Count,
					Toolkit.Query.QueryDataTypes.DATE,
					"DateTime")
					);
					if (criteria.UpdateDate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((DateTime[])criteria.UpdateDate.SetConstraintValues)
						));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)
						));
					}
					return conditional;
				}
				return conditional;
			}
			/// <summary>
			/// Builds an UpdateUser predicate used for WHERE clause generation.
			/// </summary>
			/// <param name="criteria">The criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>
			/// <see cref="Toolkit.Query.IConditional"/> predicate or null.
			/// </returns>
			protected Toolkit.Query.IConditional GetUpdateUser(ModelItemAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IConditional conditional = null;
				// Mirrors GetInsertUser on the UpdatedBy column, including the UPPER handling for
				// case-insensitive criteria.
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("contextIds", Model.GetEntity("ModelItem"));
				if ( criteria.UpdateUser.Operator == Toolkit.Query.PredicateOperator.IS_NULL
				  || criteria.UpdateUser.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(
					StarfishQueryFactory.CreateAttributeOperand(
					simpleTableReference.QueryEntity.GetAttribute("UpdatedBy"), simpleTableReference),
					criteria.UpdateUser.Operator
					);
					return conditional;
				}
				if ( criteria.UpdateUser.Operator != Toolkit.Query.PredicateOperator.BETWEEN
				  && criteria.UpdateUser.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN )
				{
					// Same rule as the insert-user branch: column and values are both upper-cased
					// so case is ignored on either side.
					if (criteria.UpdateUser.IsCaseInsensitive)
					{
						conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(
						Toolkit.Query.ScalarFunctionType.UPPER,
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTableReference.QueryEntity.GetAttribute("UpdatedBy"), simpleTableReference)
						),
						criteria.UpdateUser.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count,
						Toolkit.Query.QueryDataTypes.NVARCHAR,
						"CSSNWID"));
						if (criteria.UpdateUser.SetConstraintValues != null)
						{
							// Upper-cases a private copy so the criteria collection keeps its
							// original casing for any later use.
							string[] toUpper = new string[criteria.UpdateUser.SetConstraintValues.Count];
							criteria.UpdateUser.SetConstraintValues.CopyTo(toUpper, 0);
							for (var i = 0; i < toUpper.Length; i++)
							{
								toUpper[i] = toUpper[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(toUpper)
							));
						}
						else
						{
							// As with InsertUser, a null singleton value here throws when ToUpper
							// is called.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())
							));
						}
					}
					else
					{
						conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						simpleTableReference.QueryEntity.GetAttribute("UpdatedBy"), simpleTableReference),
						criteria.UpdateUser.Operator,
						StarfishQueryFactory.CreateParameterOperand(
						parameterBindings.Count,
						Toolkit.Query.QueryDataTypes.NVARCHAR,
						"CSSNWID")
						);

						// Case-sensitive set values are bound as-is after the String[] cast.
						if (criteria.UpdateUser.SetConstraintValues != null)
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((String[])criteria.UpdateUser.SetConstraintValues)
							));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)
							));
						}
					}
					return conditional;
				}
				return conditional;
			}

			
			/// <summary>
			/// Gets the primary key attributes.
			/// </summary>
			public override Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
			{
				// Returns a single-element key made of contextId through the same "contextIds"
				// alias, so it names the same column that GetId filters on.
				Toolkit.Query.IEntityDefinition queryEntity = Model.GetEntity("ModelItem");
				return new Toolkit.Query.IOperand[] {
				StarfishQueryFactory.CreateAttributeOperand(
				queryEntity.GetAttribute("contextId"), GetSimpleTableReference("contextIds", queryEntity))
				};
			}
		}

	}
}
