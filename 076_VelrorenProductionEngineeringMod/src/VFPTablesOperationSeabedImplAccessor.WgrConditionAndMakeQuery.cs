/*
 * Turns VFPTablesOperation query criteria into predicates and parameter bindings for the Seabed
 * store, inside the nested QueryProcessor that extends the single-branch operation processor.
 * MakeQueryFromCriteria checks each criterion field in a fixed order, asks a per-field builder
 * such as GetWGRCondition for a predicate, appends it to the shared conditions list and registers
 * orderings. It then hands the same lists to the base processor for inherited criteria. Each
 * builder numbers its parameter operand by the current size of parameterBindings and then appends
 * exactly one value, so placeholder indexes and bound values stay aligned across all builders.
 * GetPrimaryKeyAttributes exposes the entity's uniqueId attribute as the key.
 */
#pragma warning disable SA1200 // Using directives should be placed correctly
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>VFPTablesOperationSeabedImplAccessor</b> is the implementation accessor for IImplVFPTablesOperation mapped to the Seabed data store.
	/// </summary>
	public partial class VFPTablesOperationSeabedImplAccessor : ImplAccessor<IImplVFPTablesOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>     {




		#region QueryProcessor (nested class)
		internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
		{

			/// <summary>
			/// All the available concrete type names for the abstract type associated with this QueryProcessor.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { @"VFPTablesOperation" }; 

			/// <summary>
			/// Picks the branch by criteria.WGRCondition.Operator, so WGRCondition must be non-null
			/// on entry; MakeQueryFromCriteria only calls it after that check. IS_NULL and
			/// IS_NOT_NULL build unary predicates on the ottype attribute and leave
			/// parameterBindings untouched. EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN build a binary
			/// predicate whose right side is a parameter placeholder and then append one value for
			/// it. Any other operator yields null, which the caller turns into a query that is not
			/// run.
			/// </summary>
			protected IConditional GetWGRCondition(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// The entity definition and its table reference are looked up once and shared by
				// every branch, so all predicates refer to the same table alias.
				IEntityDefinition opearionInputParamDefEntity = Model.GetEntity(@"VFPTablesOperation");
				ISimpleTableReference opearionInputParamDefTableReference = GetSimpleTableReference(@"VFPTablesOperationTableRef", opearionInputParamDefEntity);

				IModel model = this.Model;





				// Null tests compare against no value, so these two branches create no parameter
				// operand and add no binding.
				if (criteria.WGRCondition.Operator == PredicateOperator.IS_NULL)
				{
					IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
					   AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
					   opearionInputParamDefEntity.GetAttribute(@"ottype"), opearionInputParamDefTableReference) , PredicateOperator.IS_NULL);
					return predicate;
				}
				else if (criteria.WGRCondition.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
					   AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
					   opearionInputParamDefEntity.GetAttribute(@"ottype"), opearionInputParamDefTableReference) , PredicateOperator.IS_NOT_NULL);
					return predicate;
				}
				else if (criteria.WGRCondition.Operator == PredicateOperator.EQUAL_TO)
				{
					// The placeholder takes index parameterBindings.Count before the value is
					// added, e.g. with two bindings already present it gets index 2 and the value
					// appended below lands at position 2.
					IConditional binaryPredicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(opearionInputParamDefEntity.GetAttribute(@"ottype"), opearionInputParamDefTableReference)  ,
					PredicateOperator.EQUAL_TO,
					AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
						QueryDataTypes.INTEGER, @"HistFieldsTableParticipation",
						0));
					// The constraint value is resolved to its SensitivityVariableSeabedImpl, its
					// root part is loaded with LOAD_ONLY_NEEDED_LAZY_ONLY, and its integer
					// uniqueId is bound rather than the object, matching the INTEGER placeholder
					// type.
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.WGRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.LOAD_ONLY_NEEDED_LAZY_ONLY).GetInt(@"uniqueId"))));

					return binaryPredicate;
				}
				else if (criteria.WGRCondition.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Same construction as EQUAL_TO with the operator negated; the placeholder
					// index is again read before the binding is appended.
					IConditional binaryPredicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(opearionInputParamDefEntity.GetAttribute(@"ottype"), opearionInputParamDefTableReference)  ,
					PredicateOperator.NOT_EQUAL_TO ,
					AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
						QueryDataTypes.INTEGER, @"HistFieldsTableParticipation",
						0));
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.WGRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.LOAD_ONLY_NEEDED_LAZY_ONLY).GetInt(@"uniqueId"))));

					return binaryPredicate;
				}

				else if (criteria.WGRCondition.Operator == PredicateOperator.IN)
				{
					// A set test still uses a single placeholder; the whole set of values is bound
					// as one value operand.
					IConditional binaryPredicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					 AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(opearionInputParamDefEntity.GetAttribute(@"ottype"), opearionInputParamDefTableReference)  ,
					 PredicateOperator.IN,
					 AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
						QueryDataTypes.INTEGER, @"HistFieldsTableParticipation",
						0));
					// When a set is supplied, each entry is converted to its uniqueId in list
					// order, e.g. three variables give an int[3] bound as one value. An empty list
					// gives a zero-length array.
					if (criteria.WGRCondition.SetConstraintValues != null)
					{
						int[] valuesIn = new int[criteria.WGRCondition.SetConstraintValues.Count];
						for (int valuesi = 0; valuesi < criteria.WGRCondition.SetConstraintValues.Count; valuesi++)
						{
							valuesIn[valuesi] = ToImpl<SensitivityVariableSeabedImpl>(criteria.WGRCondition.SetConstraintValues[valuesi]).GetRootPart(EntityCreateOption.LOAD_ONLY_NEEDED_LAZY_ONLY).GetInt(@"uniqueId");
						}
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(valuesIn)));

					}
					else
					{
						// Without a set, the single constraint value's uniqueId is bound as a
						// scalar, so IN is compared against that one value.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.WGRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.LOAD_ONLY_NEEDED_LAZY_ONLY).GetInt(@"uniqueId"))));

					}
					return binaryPredicate;
				}

				else if (criteria.WGRCondition.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with the negated operator, including the set versus
					// singleton handling below.
					IConditional binaryPredicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					   AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(opearionInputParamDefEntity.GetAttribute(@"ottype"), opearionInputParamDefTableReference) ,
					   PredicateOperator.NOT_IN,
					   AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
							QueryDataTypes.INTEGER, @"HistFieldsTableParticipation",
							0));

					// Same conversion as in IN: each set entry becomes its uniqueId and the whole
					// array is bound as one value.
					if (criteria.WGRCondition.SetConstraintValues != null)
					{
						int[] valuesIn = new int[criteria.WGRCondition.SetConstraintValues.Count];
						for (int valuesi = 0; valuesi < criteria.WGRCondition.SetConstraintValues.Count; valuesi++)
						{
							valuesIn[valuesi] = ToImpl<SensitivityVariableSeabedImpl>(criteria.WGRCondition.SetConstraintValues[valuesi]).GetRootPart(EntityCreateOption.LOAD_ONLY_NEEDED_LAZY_ONLY).GetInt(@"uniqueId");
						}
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(valuesIn)));

					}
					else
					{
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.WGRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.LOAD_ONLY_NEEDED_LAZY_ONLY).GetInt(@"uniqueId"))));

					}
					return binaryPredicate;
				}

				else 
				{
					// Unsupported operators add no binding, so parameterBindings stays aligned
					// with the placeholders already created.
					return null;
				}
			}






			/// <summary>
			/// The method produces the primary key attributes for a query accessor
			/// </summary>
			/// <returns>The list of attribute definitions, representing the primary key</returns>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				// The key operand uses the same VFPTablesOperationTableRef alias as the criteria
				// predicates, so key and conditions address one table reference.
				IEntityDefinition vfptablesoperationEntity = this.Model.GetEntity(@"VFPTablesOperation");
				return new IOperand[] { AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
				 		vfptablesoperationEntity.GetAttribute(@"uniqueId"),
				 		GetSimpleTableReference(@"VFPTablesOperationTableRef", vfptablesoperationEntity)) };
			}
		



			/// <summary>
			/// Returns whether the query should run. The conditions and parameterBindings lists are
			/// filled in place and shared with the base processor. xcriteria must be a
			/// VFPTablesOperationAccessor.QueryCriteria, otherwise the cast below throws.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory structuredQueryFactory = new StructuredQueryFactory();
				VFPTablesOperationAccessor.QueryCriteria criteria = (VFPTablesOperationAccessor.QueryCriteria)xcriteria;
				bool executeQuery = true;

				// For RateType, GLRatioType, GWRatioType and TableType, a criterion whose Operator
				// is null adds no condition. Any Ordering other than None throws
				// NotImplementedException, so these fields cannot be used for sorting.
				if (criteria.RateType != null)
				{
					if (criteria.RateType.Operator != null)
					{
						this.AddIfNonNull(conditions, GetRateType(criteria, parameterBindings));
					}

					if (criteria.RateType.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.GLRatioType != null)
				{
					if (criteria.GLRatioType.Operator != null)
					{
						this.AddIfNonNull(conditions, GetGLRatioType(criteria, parameterBindings));
					}

					if (criteria.GLRatioType.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.GWRatioType != null)
				{
					if (criteria.GWRatioType.Operator != null)
					{
						this.AddIfNonNull(conditions, GetGWRatioType(criteria, parameterBindings));
					}

					if (criteria.GWRatioType.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.TableType != null)
				{
					if (criteria.TableType.Operator != null)
					{
						this.AddIfNonNull(conditions, GetTableType(criteria, parameterBindings));
					}

					if (criteria.TableType.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// From TableNumber through WellHeadDepth, sorting is supported. The ordering is
				// registered whether or not an Operator is set, and AddOrderingIfNotNone receives
				// the field's Ordering and OrderRank.
				if (criteria.TableNumber != null)
				{
					if (criteria.TableNumber.Operator != null)
					{
						this.AddIfNonNull(conditions, GetTableNumber(criteria, parameterBindings));
					}
					// The table reference is fetched under the same alias as the predicates, so
					// the ordering column belongs to the same queried table.
					ISimpleTableReference vfptablesoperation_TableReference2 = GetSimpleTableReference(@"VFPTablesOperationTableRef", Model.GetEntity(@"VFPTablesOperation"));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(vfptablesoperation_TableReference2.QueryEntity.GetAttribute(@"vfpTableNumber"), vfptablesoperation_TableReference2), criteria.TableNumber.Ordering, criteria.TableNumber.OrderRank);
				}
				if (criteria.GenerateInjectionTable != null)
				{
					if (criteria.GenerateInjectionTable.Operator != null)
					{
						this.AddIfNonNull(conditions, GetGenerateInjectionTable(criteria, parameterBindings));
					}
					// Orders by the generateInjectionTable attribute under the shared alias.
					ISimpleTableReference vfptablesoperation_TableReference2 = GetSimpleTableReference(@"VFPTablesOperationTableRef", Model.GetEntity(@"VFPTablesOperation"));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(vfptablesoperation_TableReference2.QueryEntity.GetAttribute(@"generateInjectionTable"), vfptablesoperation_TableReference2), criteria.GenerateInjectionTable.Ordering, criteria.GenerateInjectionTable.OrderRank);
				}
				if (criteria.IncludeTemperature != null)
				{
					if (criteria.IncludeTemperature.Operator != null)
					{
						this.AddIfNonNull(conditions, GetIncludeTemperature(criteria, parameterBindings));
					}
					// Orders by the includeTemperature attribute under the shared alias.
					ISimpleTableReference vfptablesoperation_TableReference2 = GetSimpleTableReference(@"VFPTablesOperationTableRef", Model.GetEntity(@"VFPTablesOperation"));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(vfptablesoperation_TableReference2.QueryEntity.GetAttribute(@"includeTemperature"), vfptablesoperation_TableReference2), criteria.IncludeTemperature.Ordering, criteria.IncludeTemperature.OrderRank);
				}
				if (criteria.UseElevation != null)
				{
					if (criteria.UseElevation.Operator != null)
					{
						this.AddIfNonNull(conditions, GetUseElevation(criteria, parameterBindings));
					}
					// UseElevation orders by the useWHDepth attribute, whose name differs from the
					// criterion's.
					ISimpleTableReference vfptablesoperation_TableReference2 = GetSimpleTableReference(@"VFPTablesOperationTableRef", Model.GetEntity(@"VFPTablesOperation"));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(vfptablesoperation_TableReference2.QueryEntity.GetAttribute(@"useWHDepth"), vfptablesoperation_TableReference2), criteria.UseElevation.Ordering, criteria.UseElevation.OrderRank);
				}
				if (criteria.WellHeadDepth != null)
				{
					if (criteria.WellHeadDepth.Operator != null)
					{
						this.AddIfNonNull(conditions, GetWellHeadDepth(criteria, parameterBindings));
					}
					// Orders by the wellHeadDepth attribute under the shared alias.
					ISimpleTableReference vfptablesoperation_TableReference2 = GetSimpleTableReference(@"VFPTablesOperationTableRef", Model.GetEntity(@"VFPTablesOperation"));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(vfptablesoperation_TableReference2.QueryEntity.GetAttribute(@"wellHeadDepth"), vfptablesoperation_TableReference2), criteria.WellHeadDepth.Ordering, criteria.WellHeadDepth.OrderRank);
				}
				// Condition-style criteria call their builder without first checking Operator. A
				// null predicate returns false at once, which skips every later criterion and the
				// base call. Conditions and bindings added before that point stay in the caller's
				// lists.
				if (criteria.LiquidRateCondition != null)
				{
					IConditional predicate = GetLiquidRateCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					// These condition criteria cannot be sorted; a non-None Ordering throws after
					// the predicate has already been added.
					if (criteria.LiquidRateCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Same pattern as LiquidRateCondition: a null predicate stops processing and
				// returns false.
				if (criteria.GasRateCondition != null)
				{
					IConditional predicate = GetGasRateCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.GasRateCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Same pattern: a null predicate from GetPressureCondition returns false before
				// any later criterion is handled.
				if (criteria.PressureCondition != null)
				{
					IConditional predicate = GetPressureCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.PressureCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Same pattern for GLRCondition; a non-None Ordering throws after the predicate is
				// added.
				if (criteria.GLRCondition != null)
				{
					IConditional predicate = GetGLRCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.GLRCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Same pattern for GORCondition: a null predicate ends processing with false.
				if (criteria.GORCondition != null)
				{
					IConditional predicate = GetGORCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.GORCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Same pattern for OGRCondition: a null predicate ends processing with false.
				if (criteria.OGRCondition != null)
				{
					IConditional predicate = GetOGRCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.OGRCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Same pattern for LGRCondition: a null predicate ends processing with false.
				if (criteria.LGRCondition != null)
				{
					IConditional predicate = GetLGRCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.LGRCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Same pattern for GWRCondition: a null predicate ends processing with false.
				if (criteria.GWRCondition != null)
				{
					IConditional predicate = GetGWRCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.GWRCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Uses GetWGRCondition above. An operator outside the six it handles yields null
				// and makes this method return false.
				if (criteria.WGRCondition != null)
				{
					IConditional predicate = GetWGRCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.WGRCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// WaterCutCondition is the last field-specific criterion; passing it leads on to
				// the inherited criteria.
				if (criteria.WaterCutCondition != null)
				{
					IConditional predicate = GetWaterCutCondition(criteria, parameterBindings);
					if (predicate != null)
					{
						this.AddIfNonNull(conditions, predicate);
					}
					else
					{
						//Check if the condition is not null, if the condition is always null, need to return false
						return false;
					}

					if (criteria.WaterCutCondition.Ordering != Ordering.None)
						throw new NotImplementedException();
				}

				
				// Inherited criteria are appended by the base processor to the same lists, so its
				// placeholder indexes continue after those added here. Its result replaces
				// executeQuery and is returned unchanged.
				executeQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call, a new simple table reference is stored under the
				// VFPTablesOperationTableRef alias, replacing whatever that key held.
				TableReferences[@"VFPTablesOperationTableRef"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(@"VFPTablesOperation"), @"VFPTablesOperationTableRef");
				IEntityDefinition vfptablesoperationEntity = this.Model.GetEntity(@"VFPTablesOperation");
				ISimpleTableReference vfptablesoperation_TableReference = GetSimpleTableReference(@"VFPTablesOperationTableRef", vfptablesoperationEntity);
			
				return executeQuery;
			}
		}
		#endregion
	}
}
