/*
 * Turns TaskExecution query criteria into Starfish query conditions and bound parameter values for
 * the Seabed store, and supplies the accessor hooks that create, delete and map TaskExecution
 * implementations. MakeQueryFromCriteria visits the criteria properties in a fixed order. For each
 * property that carries an operator, it calls a per-property builder that returns an IConditional
 * and appends the matching value operands to the shared parameterBindings list, and it then
 * records any requested ordering. Every builder follows one convention: a parameter operand is
 * numbered with parameterBindings.Count just before exactly one value is appended, so operand
 * indexes and binding positions stay paired across all builders. The outer accessor is built only
 * through Create, hooks its removal handler into ImplRemoving, and hands out a new QueryProcessor
 * for each meta model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	///<summary>
	///<para><b>TaskExecutionSeabedImplAccessor</b> is the implementation accessor for
	///IImplTaskExecution mapped to the Seabed data store.</para>
	///</summary>
	[Description("<b>TaskExecutionSeabedImplAccessor</b> is the implementation accessor for IImplTaskExecution mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public partial class TaskExecutionSeabedImplAccessor : ImplAccessor<IImplTaskExecution>
	{
		#region QueryProcessor implementation
		[ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : AbstractQueryProcessor
		{
			/// <summary>
			/// Holds only the TaskExecution entity name, so the concrete subtype list names just
			/// the root entity itself. GetConcreteSubtypeNames returns this same static array
			/// instance on every call, so a caller that writes into it changes it for every
			/// processor.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = {
				TaskExecutionDataModelType.EntityName
			};

			/// <summary>
			/// Passes the meta model straight to the base processor. This nested class keeps no
			/// instance state of its own.
			/// </summary>
			public QueryProcessor(IModel metaModel) :
				base(metaModel)
			{
			}
			
			///<summary>
			///<para>The entity name as defined in the data object model of the (abstract) entity type of this query processor</para>
			///</summary>
			protected override string RootEntityTypeName
			{
				// Every builder below resolves its entity definition and table reference from this
				// name, so all conditions and orderings refer to the same TaskExecution table
				// under _TableAlias.
				get { return TaskExecutionDataModelType.EntityName; }
			}

			#region CONDITIONAL GETTERS - METHODS TO GET A CONDITIONAL FROM A CORRESPONDING OPERATOR OBJECT


			/// <summary>
			///<para>GetComments method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetComments(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the condition for the Comments text column. For null tests the result is
				// a unary predicate with no binding. For other operators it is a binary predicate
				// whose value is appended to parameterBindings. MakeQueryFromCriteria passes
				// whatever this returns to AddIfNonNull.
				IConditional resultConditional = null;
				// Resolves the aliased table reference for the root entity; the attribute operand
				// below is taken from its QueryEntity, so the column is qualified by _TableAlias.
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// Null tests need no value: a unary predicate is built and parameterBindings is
				// left unchanged, so the next builder's parameter index is not shifted.
				if (criteria.Comments.Operator == PredicateOperator.IS_NULL || criteria.Comments.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constComments), tableRef),
										criteria.Comments.Operator);
					return resultConditional;
				}
				// The remaining operators, such as EQUAL_TO or IN, compare the column with one
				// bound parameter.
				if (criteria.Comments.Operator != PredicateOperator.BETWEEN && criteria.Comments.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Case-insensitive matching wraps the column in the UPPER scalar function and
					// upper-cases the bound values in .NET, so both sides are compared in upper
					// case. For example, a stored 'Draft' matches a criterion value 'dRAFT'
					// because both become 'DRAFT'.
					if (criteria.Comments.IsCaseInsensitive)
					{
						// The parameter operand is numbered with the binding count taken before
						// the value is added. With two bindings already present it gets index 2,
						// and the value appended just after lands at position 2. Appending the
						// value first would make the operand point one position too far.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(
														StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
														StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constComments), tableRef)),
														criteria.Comments.Operator,
														StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						// A non-null set means a multi-value comparison such as IN; the whole set
						// is bound as one array value under the single parameter index.
						if (criteria.Comments.SetConstraintValues != null)
						{
							// If this is a set operation
							string[] constraintValue = new string[criteria.Comments.SetConstraintValues.Count];
							// Copies into a new array so that the upper-casing below leaves the
							// caller's criteria set unchanged.
							criteria.Comments.SetConstraintValues.CopyTo(constraintValue, 0);
							for (int setIndex = 0; setIndex < constraintValue.Length; setIndex++)
							{
								// string.ToUpper uses the current culture, and a null element
								// would throw NullReferenceException here.
								constraintValue[setIndex] = constraintValue[setIndex].ToUpper();
							}
							// One binding carries the whole upper-cased array; for example
							// {'a','B'} is bound as {'A','B'}.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])constraintValue)));
						}
						else
						{
							// Single-value path: SingletonConstraintValue must not be null,
							// because ToUpper is called on it directly.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Comments.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive path: the column is compared as stored, with no UPPER
						// wrapper, and values are bound exactly as supplied.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constComments), tableRef),
																						criteria.Comments.Operator,
																						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						// The set is bound through a cast to a string array, with no copy and no
						// case change.
						if (criteria.Comments.SetConstraintValues != null)
						{
							// If this is a set operation
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.Comments.SetConstraintValues)));
						}
						else
						{
							// The single value is handed to CreateDataValue unchanged; unlike the
							// case-insensitive path, nothing is dereferenced here.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Comments.SingletonConstraintValue)));
						}
					}
					// Whichever of the set or singleton paths ran, exactly one binding has been
					// appended by this point, matching the one parameter operand in the predicate.
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}
			/// <summary>
			///<para>GetConcreteSubtypeNames method will return the concrete subtype name for TaskExecution</para>
			/// </summary>		
			protected override string[] GetConcreteSubtypeNames()
			{
				// Returns the shared static array described at ms_ConcreteSubtypeNames.
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			///<para>GetConfigurationReference method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetConfigurationReference(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Applies the same scheme as GetComments to the ConfigurationReference column,
				// with an NVARCHAR parameter. Null tests build a unary predicate. Other operators
				// build a binary predicate that consumes one binding.
				IConditional resultConditional = null;
				// The table reference is resolved through the shared alias, so this condition
				// joins the others on the same root table.
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// IS_NULL and IS_NOT_NULL produce a unary predicate and consume no parameter
				// index.
				if (criteria.ConfigurationReference.Operator == PredicateOperator.IS_NULL || criteria.ConfigurationReference.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constConfigurationReference), tableRef),
										criteria.ConfigurationReference.Operator);
					return resultConditional;
				}
				// Past the null tests, every handled operator pairs the column with exactly one
				// parameter operand.
				if (criteria.ConfigurationReference.Operator != PredicateOperator.BETWEEN && criteria.ConfigurationReference.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// When IsCaseInsensitive is set, the column is upper-cased through UPPER and
					// the bound values through ToUpper, so letter case is ignored on both sides.
					if (criteria.ConfigurationReference.IsCaseInsensitive)
					{
						// The parameter index is parameterBindings.Count taken before the Add
						// below, which keeps operand and binding positions paired.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(
														StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
														StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constConfigurationReference), tableRef)),
														criteria.ConfigurationReference.Operator,
														StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						// A set is bound as a single array value; the singleton branch binds one
						// string instead.
						if (criteria.ConfigurationReference.SetConstraintValues != null)
						{
							// If this is a set operation
							string[] constraintValue = new string[criteria.ConfigurationReference.SetConstraintValues.Count];
							// Copies into a new array first, so that upper-casing leaves the
							// caller's set untouched.
							criteria.ConfigurationReference.SetConstraintValues.CopyTo(constraintValue, 0);
							for (int setIndex = 0; setIndex < constraintValue.Length; setIndex++)
							{
								// Each element is upper-cased in place in the copy; a null element
								// would throw.
								constraintValue[setIndex] = constraintValue[setIndex].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])constraintValue)));
						}
						else
						{
							// A null singleton value would throw here, because ToUpper is called
							// on it.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ConfigurationReference.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Exact-case comparison: no UPPER is applied to the column, and values are
						// bound as supplied.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constConfigurationReference), tableRef),
																						criteria.ConfigurationReference.Operator,
																						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						// Set values are bound as one string array and singleton values as one
						// string; either way only one binding is added.
						if (criteria.ConfigurationReference.SetConstraintValues != null)
						{
							// If this is a set operation
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.ConfigurationReference.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ConfigurationReference.SingletonConstraintValue)));
						}
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetDescription method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetDescription(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the Description condition with the same text-column scheme as
				// GetComments; only the attribute constant differs.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// Null tests leave parameterBindings untouched.
				if (criteria.Description.Operator == PredicateOperator.IS_NULL || criteria.Description.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constDescription), tableRef),
										criteria.Description.Operator);
					return resultConditional;
				}
				if (criteria.Description.Operator != PredicateOperator.BETWEEN && criteria.Description.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// In case-insensitive mode, both the column and the values are compared in
					// upper case.
					if (criteria.Description.IsCaseInsensitive)
					{
						// The operand index equals the number of bindings present before this
						// builder appends its value.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(
														StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
														StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constDescription), tableRef)),
														criteria.Description.Operator,
														StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.Description.SetConstraintValues != null)
						{
							// If this is a set operation
							string[] constraintValue = new string[criteria.Description.SetConstraintValues.Count];
							// The copy keeps the criteria's own set unchanged while its elements
							// are upper-cased.
							criteria.Description.SetConstraintValues.CopyTo(constraintValue, 0);
							for (int setIndex = 0; setIndex < constraintValue.Length; setIndex++)
							{
								constraintValue[setIndex] = constraintValue[setIndex].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])constraintValue)));
						}
						else
						{
							// Requires a non-null singleton value, because ToUpper is called on
							// it.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive branch: the plain column is compared with values bound as
						// given.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constDescription), tableRef),
																						criteria.Description.Operator,
																						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.Description.SetConstraintValues != null)
						{
							// If this is a set operation
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.Description.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue)));
						}
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetId method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetId(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the condition on the Id attribute, taken from
				// AbstractDOGObject.IdEntityAttribute rather than a TaskExecution constant. Ids
				// are compared exactly, with no case handling, and are bound with the INTEGER
				// type.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// Null tests on Id build a unary predicate and add no binding.
				if (criteria.Id.Operator == PredicateOperator.IS_NULL || criteria.Id.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(AbstractDOGObject.IdEntityAttribute), tableRef),
										criteria.Id.Operator);
					return resultConditional;
				}
				if (criteria.Id.Operator != PredicateOperator.BETWEEN && criteria.Id.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The index is the binding count before the Add. Id is the first property
					// MakeQueryFromCriteria visits, so if parameterBindings arrives empty, this
					// operand gets index 0 and its value sits at position 0.
					resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(AbstractDOGObject.IdEntityAttribute), tableRef),
																					criteria.Id.Operator,
																					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _ParameterPrefix));
					// A set of ids is bound as one Int32 array under the single parameter index.
					if (criteria.Id.SetConstraintValues != null)
					{
						// If this is a set operation
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Int32[])criteria.Id.SetConstraintValues)));
					}
					else
					{
						// A single id is bound unchanged.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetInsertDate method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetInsertDate(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the InsertDate condition. Date columns use the DATE parameter type and
				// have no case-insensitive branch.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// Null tests need no bound value.
				if (criteria.InsertDate.Operator == PredicateOperator.IS_NULL || criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constInsertDate), tableRef),
										criteria.InsertDate.Operator);
					return resultConditional;
				}
				if (criteria.InsertDate.Operator != PredicateOperator.BETWEEN && criteria.InsertDate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The DATE parameter takes the index given by the binding count before the Add
					// below.
					resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constInsertDate), tableRef),
																					criteria.InsertDate.Operator,
																					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, _ParameterPrefix));
					// A set of dates is bound as one DateTime array; a single date is bound as one
					// value.
					if (criteria.InsertDate.SetConstraintValues != null)
					{
						// If this is a set operation
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.DateTime[])criteria.InsertDate.SetConstraintValues)));
					}
					else
					{
						// The single DateTime is bound unchanged.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetInsertUser method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetInsertUser(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the InsertUser condition with the text-column scheme: an optional UPPER
				// on both sides and one NVARCHAR binding for any operator other than the null
				// tests.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// A unary null test consumes no parameter index.
				if (criteria.InsertUser.Operator == PredicateOperator.IS_NULL || criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constInsertUser), tableRef),
										criteria.InsertUser.Operator);
					return resultConditional;
				}
				if (criteria.InsertUser.Operator != PredicateOperator.BETWEEN && criteria.InsertUser.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Case-insensitive comparisons upper-case the column in the query and the
					// values before binding.
					if (criteria.InsertUser.IsCaseInsensitive)
					{
						// The operand index is fixed from the binding count before this builder's
						// Add, so the value appended next matches it.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(
														StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
														StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constInsertUser), tableRef)),
														criteria.InsertUser.Operator,
														StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.InsertUser.SetConstraintValues != null)
						{
							// If this is a set operation
							string[] constraintValue = new string[criteria.InsertUser.SetConstraintValues.Count];
							// Copies the set so that the caller's values keep their case.
							criteria.InsertUser.SetConstraintValues.CopyTo(constraintValue, 0);
							for (int setIndex = 0; setIndex < constraintValue.Length; setIndex++)
							{
								constraintValue[setIndex] = constraintValue[setIndex].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])constraintValue)));
						}
						else
						{
							// ToUpper on the singleton requires it to be non-null.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Without case folding, the column and the values are compared as they
						// are.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constInsertUser), tableRef),
																						criteria.InsertUser.Operator,
																						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						// A set of user values is bound as one array, and a single value as one
						// string.
						if (criteria.InsertUser.SetConstraintValues != null)
						{
							// If this is a set operation
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.InsertUser.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
						}
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetInvolvedEntities method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetInvolvedEntities(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultConditional = null;
				var entityDefInCurrentModel = Model.GetEntity(RootEntityTypeName);
				var tableRef = GetSimpleTableReference(_TableAlias, entityDefInCurrentModel);
				return resultConditional;
				
			}
		
			/// <summary>
			///<para>GetIsTransient method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetIsTransient(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the IsTransient condition. Boolean criterion values are turned into
				// integers through TaskExecutionSeabedImpl.ConvertToInt32Internal, so the bound
				// value matches the INTEGER type declared for the parameter.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// Null tests on the flag need no binding.
				if (criteria.IsTransient.Operator == PredicateOperator.IS_NULL || criteria.IsTransient.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constIsTransient), tableRef),
										criteria.IsTransient.Operator);
					return resultConditional;
				}
				if (criteria.IsTransient.Operator != PredicateOperator.BETWEEN && criteria.IsTransient.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The INTEGER parameter operand is numbered with the binding count before the
					// Add below.
					resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constIsTransient), tableRef),
																					criteria.IsTransient.Operator,
																					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _ParameterPrefix));
					// A set of flags is converted element by element into an int array that is
					// bound once.
					if (criteria.IsTransient.SetConstraintValues != null)
					{
						// If this is a set operation
                        var tmpValues = new int[criteria.IsTransient.SetConstraintValues.Count];
                        // The set must be a List<bool> at runtime; any other collection type makes
                        // this cast throw InvalidCastException.
                        var tmpList = (List<bool>) criteria.IsTransient.SetConstraintValues;

                        // Flags are converted in list order, so tmpValues[i] corresponds to the
                        // i-th criterion value.
                        for (int i = 0; i < criteria.IsTransient.SetConstraintValues.Count; i++)
                        {
                            tmpValues[i] = TaskExecutionSeabedImpl.ConvertToInt32Internal(tmpList[i]);
                        }
                        // One binding carries the whole converted int array.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmpValues)));
					}
					else
					{
                        // A single flag is converted with the same helper and bound as one int.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TaskExecutionSeabedImpl.ConvertToInt32Internal(criteria.IsTransient.SingletonConstraintValue))));
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetResults method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetResults(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional resultConditional = null;
				var entityDefInCurrentModel = Model.GetEntity(RootEntityTypeName);
				var tableRef = GetSimpleTableReference(_TableAlias, entityDefInCurrentModel);
				return resultConditional;
				
			}
		
			/// <summary>
			///<para>GetStatus method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetStatus(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the Status condition with the same text-column scheme as GetComments,
				// binding NVARCHAR values.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// IS_NULL and IS_NOT_NULL yield a unary predicate without a binding.
				if (criteria.Status.Operator == PredicateOperator.IS_NULL || criteria.Status.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constStatus), tableRef),
										criteria.Status.Operator);
					return resultConditional;
				}
				if (criteria.Status.Operator != PredicateOperator.BETWEEN && criteria.Status.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// If case is ignored, UPPER is applied to the column and ToUpper to every
					// value.
					if (criteria.Status.IsCaseInsensitive)
					{
						// The operand index is taken before the value is added, so index and
						// binding position stay equal.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(
														StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
														StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constStatus), tableRef)),
														criteria.Status.Operator,
														StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.Status.SetConstraintValues != null)
						{
							// If this is a set operation
							string[] constraintValue = new string[criteria.Status.SetConstraintValues.Count];
							// The set is copied into a fresh array before upper-casing, leaving
							// the criteria set as it was.
							criteria.Status.SetConstraintValues.CopyTo(constraintValue, 0);
							for (int setIndex = 0; setIndex < constraintValue.Length; setIndex++)
							{
								constraintValue[setIndex] = constraintValue[setIndex].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])constraintValue)));
						}
						else
						{
							// The singleton must be non-null here, because it is upper-cased
							// before binding.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Status.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive branch: the raw column is compared against values bound
						// without change.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constStatus), tableRef),
																						criteria.Status.Operator,
																						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						// A set goes in as one string array and a singleton as one string; exactly
						// one binding either way.
						if (criteria.Status.SetConstraintValues != null)
						{
							// If this is a set operation
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.Status.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Status.SingletonConstraintValue)));
						}
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetStudy method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetStudy(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the condition on the Study reference column s_constSystemStudy by
				// comparing it with the integer ids of Study objects. Only IS_NULL, IS_NOT_NULL,
				// EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN are handled. For any other operator the
				// method returns null, and MakeQueryFromCriteria then returns false.
				var entityDefInCurrentModel = Model.GetEntity(RootEntityTypeName);
				var tableRef = GetSimpleTableReference(_TableAlias, entityDefInCurrentModel);
				
                
                // A null test on the reference needs no value and adds no binding.
                if (criteria.Study.Operator == PredicateOperator.IS_NULL) {
				    // The attribute is taken from the entity definition directly and qualified
				    // with the aliased tableRef.
				    var idox = StarfishQueryFactory.CreateAttributeOperand(entityDefInCurrentModel.GetAttribute(TaskExecutionSeabedImpl.s_constSystemStudy), tableRef);
                    return StarfishQueryFactory.CreatePredicate(idox,PredicateOperator.IS_NULL);
				}
				if (criteria.Study.Operator == PredicateOperator.IS_NOT_NULL) {
				    var idox = StarfishQueryFactory.CreateAttributeOperand(entityDefInCurrentModel.GetAttribute(TaskExecutionSeabedImpl.s_constSystemStudy), tableRef);
                    return StarfishQueryFactory.CreatePredicate(idox,PredicateOperator.IS_NOT_NULL);
				}
				// Equality compares the stored study id with one INTEGER parameter, numbered with
				// the current binding count.
				if (criteria.Study.Operator == PredicateOperator.EQUAL_TO) {
				    var idox = StarfishQueryFactory.CreateAttributeOperand(entityDefInCurrentModel.GetAttribute(TaskExecutionSeabedImpl.s_constSystemStudy), tableRef);
					IConditional tmp = StarfishQueryFactory.CreateBinaryPredicate(idox,
					                                                  PredicateOperator.EQUAL_TO,
					                                                  StarfishQueryFactory.CreateParameterOperand(
					                                                      parameterBindings.Count,
					                                                      QueryDataTypes.INTEGER, _ParameterPrefix));
					// The bound value is derived from the criterion's Study: ToImpl gives its
					// StudySeabedImpl, whose root part is fetched with OnlyIfExists, and whose Id
					// attribute is read as an int. A Study whose Id is 42 is therefore bound as
					// the integer 42.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
					                                                                  ((AbstractDOGObject)
					                                                                   ToImpl<StudySeabedImpl>(
					                                                                       criteria.Study.
					                                                                           SingletonConstraintValue)).
					                                                                  GetRootPart(
					                                                                      EntityCreateOption.OnlyIfExists)
					                                                                  .GetInt(
					                                                                      AbstractDOGObject.
					                                                                          IdEntityAttribute))));
					return tmp;
				}
				// Works like the EQUAL_TO branch but uses NOT_EQUAL_TO; the study id is resolved
				// in the same way.
				if (criteria.Study.Operator == PredicateOperator.NOT_EQUAL_TO) {
				    var idox = StarfishQueryFactory.CreateAttributeOperand(entityDefInCurrentModel.GetAttribute(TaskExecutionSeabedImpl.s_constSystemStudy), tableRef);
					IConditional tmp = StarfishQueryFactory.CreateBinaryPredicate(idox,
					                                                  PredicateOperator.NOT_EQUAL_TO,
					                                                  StarfishQueryFactory.CreateParameterOperand(
					                                                      parameterBindings.Count,
					                                                      QueryDataTypes.INTEGER, _ParameterPrefix));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
					                                                                  ((AbstractDOGObject)
					                                                                   ToImpl<StudySeabedImpl>(
					                                                                       criteria.Study.
					                                                                           SingletonConstraintValue)).
					                                                                  GetRootPart(
					                                                                      EntityCreateOption.OnlyIfExists)
					                                                                  .GetInt(
					                                                                      AbstractDOGObject.
					                                                                          IdEntityAttribute))));
					return tmp;
				}
				// IN binds the study ids as one int array under a single parameter index.
				if (criteria.Study.Operator == PredicateOperator.IN) {
				    var idox = StarfishQueryFactory.CreateAttributeOperand(entityDefInCurrentModel.GetAttribute(TaskExecutionSeabedImpl.s_constSystemStudy), tableRef);
					IConditional tmp = StarfishQueryFactory.CreateBinaryPredicate(idox,
					                                                              PredicateOperator.IN,
					                                                              StarfishQueryFactory.
					                                                                  CreateParameterOperand(
					                                                                      parameterBindings.Count,
					                                                                      QueryDataTypes.INTEGER,
					                                                                      _ParameterPrefix));
					// With a set, each Study is resolved to its id. The set is read through a cast
					// to IList<Study>, so it must support indexed access as that type.
					if (criteria.Study.SetConstraintValues != null) {
						// If this is a set operation
						var tmp2 = new int[criteria.Study.SetConstraintValues.Count];
						// Ids are taken in set order; Studies with ids 3 and 7 yield tmp2 = {3,
						// 7}.
						for (int i = 0; i < criteria.Study.SetConstraintValues.Count; i++) {
							tmp2[i] =
								((AbstractDOGObject)
								 ToImpl<StudySeabedImpl>(((IList<Study>)
								                          criteria.Study.
								                              SetConstraintValues)[i]))
									.GetRootPart(
										EntityCreateOption.OnlyIfExists).GetInt(
											AbstractDOGObject.IdEntityAttribute);
						}
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Int32[])tmp2)));
					}
					else {
						// Without a set, IN binds the single id resolved from
						// SingletonConstraintValue.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)
							                                                                              ToImpl<StudySeabedImpl>(
							                                                                              	criteria.Study.
							                                                                              		SingletonConstraintValue)).
							                                                             GetRootPart(
							                                                             	EntityCreateOption.
							                                                             		OnlyIfExists).GetInt(
							                                                             			AbstractDOGObject.
							                                                             				IdEntityAttribute))));
					}
					return tmp;
				}
				// NOT_IN mirrors IN with the operator reversed, and resolves ids the same way for
				// both the set and singleton cases.
				if (criteria.Study.Operator == PredicateOperator.NOT_IN) {
				    var idox = StarfishQueryFactory.CreateAttributeOperand(entityDefInCurrentModel.GetAttribute(TaskExecutionSeabedImpl.s_constSystemStudy), tableRef);
					IConditional tmp = StarfishQueryFactory.CreateBinaryPredicate(idox,
					                                                              PredicateOperator.NOT_IN,
					                                                              StarfishQueryFactory.
					                                                                  CreateParameterOperand(
					                                                                      parameterBindings.Count,
					                                                                      QueryDataTypes.INTEGER,
					                                                                      _ParameterPrefix));
					if (criteria.Study.SetConstraintValues != null) {
						// If this is a set operation
						var tmp2 = new int[criteria.Study.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Study.SetConstraintValues.Count; i++) {
							tmp2[i] =
								((AbstractDOGObject)
								 ToImpl<StudySeabedImpl>(((IList<Study>)
								                          criteria.Study.
								                              SetConstraintValues)[i]))
									.GetRootPart(
										EntityCreateOption.OnlyIfExists).GetInt(
											AbstractDOGObject.IdEntityAttribute);
						}
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Int32[])tmp2)));
					}
					else {
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)
							                                                                              ToImpl<StudySeabedImpl>(
							                                                                              	criteria.Study.
							                                                                              		SingletonConstraintValue)).
							                                                             GetRootPart(
							                                                             	EntityCreateOption.
							                                                             		OnlyIfExists).GetInt(
							                                                             			AbstractDOGObject.
							                                                             				IdEntityAttribute))));
					}
					return tmp;
				}
				// Reached for any operator not handled above, including BETWEEN. The null makes
				// MakeQueryFromCriteria stop and return false.
				return null;
			}
		
			/// <summary>
			///<para>GetTaskName method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetTaskName(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the TaskName condition with the text-column scheme: null tests without a
				// binding, other operators with one NVARCHAR binding and optional case folding.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// Null tests produce a unary predicate and leave the binding count unchanged.
				if (criteria.TaskName.Operator == PredicateOperator.IS_NULL || criteria.TaskName.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constTaskName), tableRef),
										criteria.TaskName.Operator);
					return resultConditional;
				}
				if (criteria.TaskName.Operator != PredicateOperator.BETWEEN && criteria.TaskName.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Case-insensitive mode upper-cases the column through UPPER and the values
					// through ToUpper.
					if (criteria.TaskName.IsCaseInsensitive)
					{
						// The index passed here is the count of bindings before this builder
						// appends, so it points at the value added next.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(
														StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
														StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constTaskName), tableRef)),
														criteria.TaskName.Operator,
														StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.TaskName.SetConstraintValues != null)
						{
							// If this is a set operation
							string[] constraintValue = new string[criteria.TaskName.SetConstraintValues.Count];
							// The copy keeps the caller's names in their original case.
							criteria.TaskName.SetConstraintValues.CopyTo(constraintValue, 0);
							for (int setIndex = 0; setIndex < constraintValue.Length; setIndex++)
							{
								constraintValue[setIndex] = constraintValue[setIndex].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])constraintValue)));
						}
						else
						{
							// ToUpper on a null singleton would throw NullReferenceException.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TaskName.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Exact-case comparison against values bound unchanged.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constTaskName), tableRef),
																						criteria.TaskName.Operator,
																						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.TaskName.SetConstraintValues != null)
						{
							// If this is a set operation
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.TaskName.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TaskName.SingletonConstraintValue)));
						}
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetType method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetType(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the condition for the Type text column. Because it takes parameters, it
				// is an overload alongside object.GetType() and does not replace it.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// A null test consumes no parameter index.
				if (criteria.Type.Operator == PredicateOperator.IS_NULL || criteria.Type.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constType), tableRef),
										criteria.Type.Operator);
					return resultConditional;
				}
				if (criteria.Type.Operator != PredicateOperator.BETWEEN && criteria.Type.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Ignoring case means both the column and the values are compared in upper
					// case.
					if (criteria.Type.IsCaseInsensitive)
					{
						// The operand index is the binding count before the Add that follows.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(
														StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
														StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constType), tableRef)),
														criteria.Type.Operator,
														StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.Type.SetConstraintValues != null)
						{
							// If this is a set operation
							string[] constraintValue = new string[criteria.Type.SetConstraintValues.Count];
							// Copies before upper-casing, so the criteria's set is not changed.
							criteria.Type.SetConstraintValues.CopyTo(constraintValue, 0);
							for (int setIndex = 0; setIndex < constraintValue.Length; setIndex++)
							{
								constraintValue[setIndex] = constraintValue[setIndex].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])constraintValue)));
						}
						else
						{
							// The singleton must be non-null, because it is upper-cased.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Type.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive path with the plain column and values bound unchanged.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constType), tableRef),
																						criteria.Type.Operator,
																						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.Type.SetConstraintValues != null)
						{
							// If this is a set operation
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.Type.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Type.SingletonConstraintValue)));
						}
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetUpdateDate method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetUpdateDate(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the UpdateDate condition in the same way as GetInsertDate, with a DATE
				// parameter and no case handling.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// Null tests add no binding.
				if (criteria.UpdateDate.Operator == PredicateOperator.IS_NULL || criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constUpdateDate), tableRef),
										criteria.UpdateDate.Operator);
					return resultConditional;
				}
				if (criteria.UpdateDate.Operator != PredicateOperator.BETWEEN && criteria.UpdateDate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The DATE operand index equals the number of bindings already present.
					resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constUpdateDate), tableRef),
																					criteria.UpdateDate.Operator,
																					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, _ParameterPrefix));
					// A set of dates is bound as one DateTime array, and a single date as one
					// value.
					if (criteria.UpdateDate.SetConstraintValues != null)
					{
						// If this is a set operation
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.DateTime[])criteria.UpdateDate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}

			/// <summary>
			///<para>GetUpdateUser method will return the type IConditional for the given the type</para>
			/// </summary>		
			protected IConditional GetUpdateUser(TaskExecutionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the UpdateUser condition with the same text-column scheme as
				// GetInsertUser.
				IConditional resultConditional = null;
				var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
				// IS_NULL and IS_NOT_NULL need no parameter.
				if (criteria.UpdateUser.Operator == PredicateOperator.IS_NULL || criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL)
				{
					resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constUpdateUser), tableRef),
										criteria.UpdateUser.Operator);
					return resultConditional;
				}
				if (criteria.UpdateUser.Operator != PredicateOperator.BETWEEN && criteria.UpdateUser.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// When IsCaseInsensitive is set, upper-casing on both sides makes the
					// comparison ignore case.
					if (criteria.UpdateUser.IsCaseInsensitive)
					{
						// The index is taken from the binding count before this builder adds its
						// value.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(
														StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
														StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constUpdateUser), tableRef)),
														criteria.UpdateUser.Operator,
														StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.UpdateUser.SetConstraintValues != null)
						{
							// If this is a set operation
							string[] constraintValue = new string[criteria.UpdateUser.SetConstraintValues.Count];
							// The set is copied so that upper-casing does not touch the caller's
							// list.
							criteria.UpdateUser.SetConstraintValues.CopyTo(constraintValue, 0);
							for (int setIndex = 0; setIndex < constraintValue.Length; setIndex++)
							{
								constraintValue[setIndex] = constraintValue[setIndex].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])constraintValue)));
						}
						else
						{
							// A null singleton would throw here, because ToUpper is called on it.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive comparison with values bound as given.
						resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constUpdateUser), tableRef),
																						criteria.UpdateUser.Operator,
																						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _ParameterPrefix));
						if (criteria.UpdateUser.SetConstraintValues != null)
						{
							// If this is a set operation
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.UpdateUser.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
						}
					}
					return resultConditional;
				}
				else
				{
					return resultConditional;
				}
			}




			#endregion

			#region MODEL/STORAGE SPECIFIC METHODS
			/// <summary>
			///<para>Returns the primary key attribute operands of the root entity.</para>
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
			    // Returns a single operand, the Id attribute qualified by _TableAlias, so the root
			    // entity's key is just its integer Id.
			    var rootEntityDef = Model.GetEntity(RootEntityTypeName);
				return new IOperand[] { 
					StarfishQueryFactory.CreateAttributeOperand(rootEntityDef.GetAttribute(AbstractDOGObject.IdEntityAttribute), GetSimpleTableReference(_TableAlias, rootEntityDef)) };
			}
			/// <summary>
			///<para>Creates a query object based on the given criteria.</para>
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				var queryFactory = new StructuredQueryFactory();
				// The cast requires a TaskExecutionAccessor.QueryCriteria; any other
				// AbstractQueryCriteria throws InvalidCastException.
				var criteria = (TaskExecutionAccessor.QueryCriteria)xcriteria;

				// Stays true unless the Study criterion cannot be translated.
				bool result = true;
				// Properties are visited in a fixed order: Id, InsertUser, InsertDate, UpdateUser,
				// UpdateDate, ConfigurationReference, TaskName, IsTransient, Status, Description,
				// Comments, Type, Study, InvolvedEntities, Results. This order fixes the order of
				// both the conditions and the parameter bindings, so reordering these blocks
				// renumbers the parameters.
				if (criteria.Id != null)
				{
					// A property criterion may be present only to sort. Without an Operator no
					// condition is built, but its ordering is still passed on below.
					if (criteria.Id.Operator != null)
					{
						// GetId appends its binding while it builds the condition, so binding
						// positions follow the order of these calls.
						AddIfNonNull(conditions, GetId(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					// Passes the Id column together with the criterion's Ordering and OrderRank;
					// this happens whether or not a filter was added.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(AbstractDOGObject.IdEntityAttribute), tableRef), criteria.Id.Ordering, criteria.Id.OrderRank);
				}

				// InsertUser follows the same filter-then-ordering pattern as Id.
				if (criteria.InsertUser!= null)
				{
					if (criteria.InsertUser.Operator != null)
					{
						AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					// Ordering uses the same aliased column that the filter compared.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constInsertUser), tableRef), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
				}

				// InsertDate: optional filter, then ordering on the date column.
				if (criteria.InsertDate!= null)
				{
					if (criteria.InsertDate.Operator != null)
					{
						AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constInsertDate), tableRef), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
				}

				// UpdateUser: filter only when an operator is set, with ordering passed either
				// way.
				if (criteria.UpdateUser!= null)
				{
					if (criteria.UpdateUser.Operator != null)
					{
						AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constUpdateUser), tableRef), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
				}

				// UpdateDate follows the same pattern.
				if (criteria.UpdateDate!= null)
				{
					if (criteria.UpdateDate.Operator != null)
					{
						AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constUpdateDate), tableRef), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
				}

				// ConfigurationReference follows the same pattern.
				if (criteria.ConfigurationReference!= null)
				{
					if (criteria.ConfigurationReference.Operator != null)
					{
						AddIfNonNull(conditions, GetConfigurationReference(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constConfigurationReference), tableRef), criteria.ConfigurationReference.Ordering, criteria.ConfigurationReference.OrderRank);
				}

				// TaskName follows the same pattern.
				if (criteria.TaskName!= null)
				{
					if (criteria.TaskName.Operator != null)
					{
						AddIfNonNull(conditions, GetTaskName(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constTaskName), tableRef), criteria.TaskName.Ordering, criteria.TaskName.OrderRank);
				}

				// IsTransient: its builder converts boolean values to integers before binding
				// them.
				if (criteria.IsTransient!= null)
				{
					if (criteria.IsTransient.Operator != null)
					{
						AddIfNonNull(conditions, GetIsTransient(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constIsTransient), tableRef), criteria.IsTransient.Ordering, criteria.IsTransient.OrderRank);
				}

				// Status follows the same pattern.
				if (criteria.Status!= null)
				{
					if (criteria.Status.Operator != null)
					{
						AddIfNonNull(conditions, GetStatus(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constStatus), tableRef), criteria.Status.Ordering, criteria.Status.OrderRank);
				}

				// Description follows the same pattern.
				if (criteria.Description!= null)
				{
					if (criteria.Description.Operator != null)
					{
						AddIfNonNull(conditions, GetDescription(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constDescription), tableRef), criteria.Description.Ordering, criteria.Description.OrderRank);
				}

				// Comments follows the same pattern.
				if (criteria.Comments!= null)
				{
					if (criteria.Comments.Operator != null)
					{
						AddIfNonNull(conditions, GetComments(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constComments), tableRef), criteria.Comments.Ordering, criteria.Comments.OrderRank);
				}

				// Type calls the GetType overload that takes criteria, not object.GetType.
				if (criteria.Type!= null)
				{
					if (criteria.Type.Operator != null)
					{
						AddIfNonNull(conditions, GetType(criteria, parameterBindings));
					}
					var tableRef = GetSimpleTableReference(_TableAlias, Model.GetEntity(RootEntityTypeName));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(TaskExecutionSeabedImpl.s_constType), tableRef), criteria.Type.Ordering, criteria.Type.OrderRank);
				}

				// Study is handled differently: GetStudy is called without first checking for an
				// Operator. A null result ends the whole translation with false, and the
				// conditions and bindings appended so far stay in the lists.
				if (criteria.Study != null) {
					
					IConditional study = GetStudy(criteria, parameterBindings);
					if (study != null) {
						AddIfNonNull(conditions,study);
					}
					else {
						// Returning here skips the remaining criteria and the table reference
						// registration below.
						return false;
					}
					if (criteria.Study.Ordering != Ordering.None)
						{ throw new NotImplementedException();}
				}

				if (criteria.InvolvedEntities!= null)
				{
					if (criteria.InvolvedEntities.Operator != null)
					{
						AddIfNonNull(conditions, GetInvolvedEntities(criteria, parameterBindings));
					}
					if (criteria.InvolvedEntities.Ordering != Ordering.None)
						{ throw new NotImplementedException();}
				}
				
				if (criteria.Results!= null)
				{
					if (criteria.Results.Operator != null)
					{
						AddIfNonNull(conditions, GetResults(criteria, parameterBindings));
					}
					if (criteria.Results.Ordering != Ordering.None)
						{ throw new NotImplementedException();}
				}

			
				// Stores the root table reference under _TableAlias, the alias that every
				// condition and ordering built above refers to.
				TableReferences[_TableAlias] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(RootEntityTypeName),_TableAlias);

			    var entityDefInCurrentModel = Model.GetEntity(RootEntityTypeName);
				var rootTableRef = GetSimpleTableReference(_TableAlias, entityDefInCurrentModel);

				// The result is still true here, because only the Study branch sets a false
				// outcome, and it returns early.
				return result;
			}




			#endregion
		}
		#endregion

		/// <summary>
		/// A shared model type naming the TaskExecution entity, returned by DataModelType for every
		/// accessor instance.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType(TaskExecutionDataModelType.EntityName);
		/// <summary>
		/// Private, so instances come only from Create. The constructor subscribes
		/// OnImplRemovingHandler to ImplRemoving, so every accessor consults the facade's accessor
		/// before an impl is removed.
		/// </summary>
		private TaskExecutionSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			ImplRemoving += this.OnImplRemovingHandler;
		}
		protected override StringDataModelType DataModelType { get { return ms_DataModelType; }}
		#region METHODS - pass-through methods since you can't call on base class in delegates.
		/// <summary>
		/// Exposes base.OnImplRemoving to callers outside this class and returns the base result
		/// unchanged.
		/// </summary>
		internal bool CallBaseOnImplRemoving(IImplTaskExecution impl)
		{
			return base.OnImplRemoving(impl);
		}
		/// <summary>
		/// Factory that stands in for the private constructor and passes its three arguments
		/// through unchanged.
		/// </summary>
		internal static TaskExecutionSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new TaskExecutionSeabedImplAccessor(dataSource, host, associationService);
		}
		#endregion
		/// <summary>
		/// Maps a facade property name to the attribute that stores it. Matching is exact and
		/// case-sensitive, and each known property maps to one attribute with partName set to null.
		/// For example, 'TaskName' yields attributeNames {s_constTaskName} and returns true.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// The Id property maps to s_constId, not to AbstractDOGObject.IdEntityAttribute, which
			// the query processor uses for its Id conditions.
			if ("Id" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constId };
				return true;
			}
			if ("InsertDate" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constInsertDate };
				return true;
			}
			if ("InsertUser" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constInsertUser };
				return true;
			}
			if ("IsTransient" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constIsTransient };
				return true;
			}
			if ("ConfigurationReference" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constConfigurationReference };
				return true;
			}
			if ("Status" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constStatus };
				return true;
			}
			if ("UpdateDate" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constUpdateDate };
				return true;
			}
			if ("UpdateUser" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constUpdateUser };
				return true;
			}
			if ("Description" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constDescription };
				return true;
			}
			if ("Comments" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constComments };
				return true;
			}
			if ("TaskName" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constTaskName };
				return true;
			}
			if ("Type" == propertyName)
			{
				partName = null;
				attributeNames = new String[] { TaskExecutionSeabedImpl.s_constType };
				return true;
			}

			// Any other name, including Study, InvolvedEntities and Results, returns false with an
			// empty part name and an empty list, so both out values are always assigned.
			partName = string.Empty;
            attributeNames = new List<string>();
			return false;
		
		}
		protected override String[] GetPartConditionsAndParameters(string partName, IModel metaModel, 
			IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, 
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings, 
			IList<IConditional> conditions, IList<IJoinedTableReference> joins, 
			IList<String> otherAttributes)
		{
			IEntityDefinition entityDefinition = metaModel.GetEntity(TaskExecutionDataModelType.EntityName);
			ISimpleTableReference tableRef = getSimpleTableReference(_TableAlias, entityDefinition);
			if (string.IsNullOrEmpty(partName))
			{
				return new String[] { }; 
			}
			return new String[] { }; // Unknown partName (a bug in input)
		}


		/// <summary>
		/// Runs before an impl is removed. It finds the impl's facade and asks that facade's
		/// accessor whether deletion may go ahead; a false answer cancels the removal through
		/// e.SetCancelled.
		/// </summary>
		private void OnImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplTaskExecution> e)
		{
		    var eventOrigin = Host.Admin.ToFacade<TaskExecution>(e.Impl);
            // The accessor is cast to Accessor<TaskExecution, IImplTaskExecution> before the
            // facade null check, so an accessor of another type throws even when there is no
            // facade.
            var callingAccessor = (Accessor<TaskExecution, IImplTaskExecution>)Host.Admin.GetFacadeAccessor(e.Impl);
			// With no facade, the event is left as it is and removal continues.
			if (eventOrigin != null && !callingAccessor.OnFacadeDeleting(eventOrigin)) {
				e.SetCancelled();
			}
		}

		/// <summary>
		/// Creates an impl from initValuePairs together with the accessor's cache and data source.
		/// Unlike the root-part overload, it neither registers the impl in ImplCache nor calls
		/// ToFacade.
		/// </summary>
		protected override IImplTaskExecution MakeNewImpl(object[] initValuePairs)
		{
			return new TaskExecutionSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Wraps an existing root part. The part is cast through DataObject to IDictionaryObject,
		/// the new impl is registered in ImplCache, and ToFacade is then called for it with its
		/// result discarded; registration comes before that call.
		/// </summary>
		protected override IImplTaskExecution MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplTaskExecution newImpl = new TaskExecutionSeabedImpl(Cache, this, DataSource, (IDictionaryObject)(DataObject)rootPart);
			ImplCache.Register(newImpl);
			Host.Admin.ToFacade<TaskExecution>(newImpl);
			return newImpl;
		}
        /// <summary>
        /// Each call creates a new QueryProcessor bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

		/// <summary>
		/// Deletion is a short-circuit chain. An impl whose IsGood is false returns false at once.
		/// Otherwise the impl's own Delete runs, and base.DeleteImpl runs only if that succeeds.
		/// The cast requires a TaskExecutionSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplTaskExecution impl)
		{
			return impl.IsGood && ((TaskExecutionSeabedImpl)impl).Delete()
				&& base.DeleteImpl(impl);
		}
	}
}
