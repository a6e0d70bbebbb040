	/*
	 * Turns single fields of a model calibration operation query criteria object into query
	 * conditions over the SimulationOperationBase entity, reached through the table reference
	 * "MECO_SO". Each builder reads one criterion's operator and constraint values and creates a
	 * predicate on one attribute. When the predicate needs a value, the builder appends it to the
	 * shared parameterBindings list. The parameter operand is numbered with the list's count read
	 * just before the append, so each placeholder index matches the slot its value lands in. A
	 * builder yields null for operators it does not handle.
	 */
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Common.Diagnostics;
	
	namespace Velroren.Production.Engineering.Model.StandardDomain
	{
		/// <summary>
		/// <b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for IImplModelCalibrationOperation mapped to the Seabed data store.
		/// </summary>
		public partial class ModelCalibrationOperationSeabedImplAccessor : ImplAccessor<IImplModelCalibrationOperation>
		{
		
			#region QueryProcessor
		
			internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor 
			{

					
						
				#region GenerateQueries

				/// <summary>
				/// Builds the condition on the "SWctos" attribute from the
				/// OverrideWellTransferOptions criterion, whose constraint values are heat transfer
				/// options objects rather than plain numbers. Each object is mapped to its Seabed
				/// implementation, and the integer id is read from its root part, so the column is
				/// compared against ids. Null tests add no binding; equality, inequality and set
				/// membership each add exactly one.
				/// </summary>
				protected IConditional GetOverrideWellTransferOptions( Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperationAccessor.QueryCriteria  criteria, IList<IValueOperand> parameterBindings)
				{
					// Entity definition and table reference are resolved once here and reused by
					// every operator branch below.
					IEntityDefinition simulationOperationBaseEntity = (Model.GetEntity("SimulationOperationBase"));
					ISimpleTableReference tableRef = GetSimpleTableReference("MECO_SO", simulationOperationBaseEntity);
					IModel model = this.Model;
				

					 // IS_NULL and IS_NOT_NULL test the column alone, so nothing is added to
					 // parameterBindings and the numbering of later parameters is unaffected.
					 if( criteria.OverrideWellTransferOptions.Operator == PredicateOperator.IS_NULL )
					 {
						 return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simulationOperationBaseEntity.GetAttribute("SWctos"), tableRef), PredicateOperator.IS_NULL);
					 }
	
					 if( criteria.OverrideWellTransferOptions.Operator == PredicateOperator.IS_NOT_NULL )
					 {
						 return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simulationOperationBaseEntity.GetAttribute("SWctos"), tableRef), PredicateOperator.IS_NOT_NULL);
					 }
	
					 if( criteria.OverrideWellTransferOptions.Operator == PredicateOperator.EQUAL_TO )
					 {
						 // The placeholder index is parameterBindings.Count read before the Add on
						 // the next line. For example, with two bindings already present the
						 // placeholder is 2 and the id is stored at index 2. Swapping the two
						 // statements would point the placeholder one slot past its value.
						 IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simulationOperationBaseEntity.GetAttribute("SWctos"), tableRef), PredicateOperator.EQUAL_TO,  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Id", 0));
						 // The bound value is the id itself, not the options object, which matches
						 // the INTEGER type of the placeholder.
						 parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideWellTransferOptions.SingletonConstraintValue).GetRootPart( EntityCreateOption.Created ).GetInt("Id "))));
						 return  predicate;
					 }
	
					 if( criteria.OverrideWellTransferOptions.Operator == PredicateOperator.NOT_EQUAL_TO )
					 {
						 IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simulationOperationBaseEntity.GetAttribute("SWctos"), tableRef), PredicateOperator.NOT_EQUAL_TO,  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Id", 0));
						 parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideWellTransferOptions.SingletonConstraintValue).GetRootPart( EntityCreateOption.Created ).GetInt("Id "))));
						 return  predicate;
					 }
	
					 // IN uses one placeholder for the whole set: the set values become a single
					 // int array bound once, so three options produce one binding holding three
					 // ids, not three bindings.
					 if( criteria.OverrideWellTransferOptions.Operator == PredicateOperator.IN )
					 {
						 IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simulationOperationBaseEntity.GetAttribute("SWctos"), tableRef), PredicateOperator.IN,  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Id", 0));
						 // When no set is given, the singleton value is bound instead, giving a
						 // membership test against a single id.
						 if ( criteria.OverrideWellTransferOptions.SetConstraintValues != null )
						 {
							 // The array is sized from the set count and filled in the set's
							 // order, one id per option.
							 int[] array = new int[criteria.OverrideWellTransferOptions.SetConstraintValues.Count];
							 for ( int i = 0; i < criteria.OverrideWellTransferOptions.SetConstraintValues.Count; i++ )
							 {
								 array[i] = ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideWellTransferOptions.SetConstraintValues[i]).GetRootPart( EntityCreateOption.Created ).GetInt("Id ");
							 }
							 parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(array)));
						 }
						 else
						 {
							  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideWellTransferOptions.SingletonConstraintValue).GetRootPart( EntityCreateOption.Created ).GetInt("Id "))));
	
						 }
						 return  predicate;
					 }
	
					 // Same as the IN branch with the operator reversed; the binding layout is
					 // identical, so the two branches must change together.
					 if( criteria.OverrideWellTransferOptions.Operator == PredicateOperator.NOT_IN )
					 {
						 IConditional predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simulationOperationBaseEntity.GetAttribute("SWctos"), tableRef), PredicateOperator.NOT_IN,  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Id", 0));
						 if ( criteria.OverrideWellTransferOptions.SetConstraintValues != null )
						 {
							 int[] array = new int[criteria.OverrideWellTransferOptions.SetConstraintValues.Count];
							 for ( int i = 0; i < criteria.OverrideWellTransferOptions.SetConstraintValues.Count; i++ )
							 {
								 array[i] = ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideWellTransferOptions.SetConstraintValues[i]).GetRootPart( EntityCreateOption.Created ).GetInt("Id ");
							 }
							 parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(array)));
						 }
						 else
						 {
							  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideWellTransferOptions.SingletonConstraintValue).GetRootPart( EntityCreateOption.Created ).GetInt("Id "))));
	
						 }
						 return  predicate;
					 }
			
					// Reached for any operator not tested above, such as BETWEEN or the ordering
					// comparisons; the caller gets null and no binding has been added.
					return null;	
				}
						
						

				/// <summary>
				/// Builds the condition on the "SWctsswap" attribute from the SwapAngle criterion,
				/// with values bound as DOUBLE. Null tests pass the criterion's operator straight
				/// through. Every other operator except BETWEEN and NOT_BETWEEN becomes a binary
				/// predicate with one binding.
				/// </summary>
				protected IConditional GetSwapAngle( Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperationAccessor.QueryCriteria  criteria, IList<IValueOperand> parameterBindings)
				{
					IConditional predicate = null;
					ISimpleTableReference tableRef = GetSimpleTableReference("MECO_SO", Model.GetEntity("SimulationOperationBase"));
					// Both null tests share one branch because the operator is passed through
					// unchanged and no value is bound.
					if( criteria.SwapAngle.Operator == PredicateOperator.IS_NULL ||  criteria.SwapAngle.Operator == PredicateOperator.IS_NOT_NULL)
					{
						predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("SWctsswap"), tableRef), criteria.SwapAngle.Operator);
						return  predicate;
					}
					// BETWEEN and NOT_BETWEEN skip this block, so for them the method returns the
					// still-null predicate with nothing added to the bindings.
					if( criteria.SwapAngle.Operator != PredicateOperator.BETWEEN &&  criteria.SwapAngle.Operator != PredicateOperator.NOT_BETWEEN)
					{
						predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("SWctsswap"), tableRef), criteria.SwapAngle.Operator,  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "Angle in Tool Coordinate System"));
						if ( criteria.SwapAngle.SetConstraintValues != null )
						{
							// A set of angles is bound as one double array under the single
							// placeholder, so SetConstraintValues must be castable to double[] or
							// the cast throws InvalidCastException.
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.SwapAngle.SetConstraintValues)));
						}
						else
						{
							 // Without a set, the single angle value is bound as it is.
							 parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.SwapAngle.SingletonConstraintValue)));
	
						}
						return  predicate;
					}
					
					return predicate;
				}
						
						

				/// <summary>
				/// Builds the condition on the "SURVFLadj" attribute from the UseFlSurveyData
				/// criterion. The criterion holds booleans while the placeholder is typed INTEGER,
				/// so each value passes through OperationSeabedImpl.ConvertToInt32Internal before
				/// binding. Operators are handled as in GetSwapAngle: null tests bind nothing,
				/// BETWEEN and NOT_BETWEEN give null, and all others bind one value.
				/// </summary>
				protected IConditional GetUseFlSurveyData( Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperationAccessor.QueryCriteria  criteria, IList<IValueOperand> parameterBindings)
				{
					IConditional predicate = null;
					ISimpleTableReference tableRef = GetSimpleTableReference("MECO_SO", Model.GetEntity("SimulationOperationBase"));
					if( criteria.UseFlSurveyData.Operator == PredicateOperator.IS_NULL ||  criteria.UseFlSurveyData.Operator == PredicateOperator.IS_NOT_NULL)
					{
						predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("SURVFLadj"), tableRef), criteria.UseFlSurveyData.Operator);
						return  predicate;
					}
					if( criteria.UseFlSurveyData.Operator != PredicateOperator.BETWEEN &&  criteria.UseFlSurveyData.Operator != PredicateOperator.NOT_BETWEEN)
					{
						predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("SURVFLadj"), tableRef), criteria.UseFlSurveyData.Operator,  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Id"));
						if ( criteria.UseFlSurveyData.SetConstraintValues != null )
						{
							int[] convertedParams = new int[criteria.UseFlSurveyData.SetConstraintValues.Count];
							// The set values must be a List<Boolean>; any other collection type
							// makes this cast throw InvalidCastException before anything is bound.
							List<Boolean> arrayBoolean= (List<Boolean>)criteria.UseFlSurveyData.SetConstraintValues;
							for ( int i = 0; i < criteria.UseFlSurveyData.SetConstraintValues.Count; i++ )
							{
								// Values are converted one by one into the int array so the bound
								// set matches the INTEGER placeholder; a set of two flags yields
								// one binding holding two integers.
								convertedParams[i] = OperationSeabedImpl.ConvertToInt32Internal(arrayBoolean[i]);
							}
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(convertedParams)));
						}
						else
						{
							 // A single flag goes through the same conversion, keeping single and
							 // set comparisons on the same integer encoding.
							 parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.UseFlSurveyData.SingletonConstraintValue))));
	
						}
						return  predicate;
					}
					
					return predicate;
				}
						
						

				/// <summary>
				/// Same construction as GetUseFlSurveyData, applied to the UseWellSurveyData
				/// criterion and the "SURVWBadj" attribute. It keeps the boolean to integer
				/// conversion and needs a List&lt;Boolean&gt; for sets.
				/// </summary>
				protected IConditional GetUseWellSurveyData( Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperationAccessor.QueryCriteria  criteria, IList<IValueOperand> parameterBindings)
				{
					IConditional predicate = null;
					ISimpleTableReference tableRef = GetSimpleTableReference("MECO_SO", Model.GetEntity("SimulationOperationBase"));
					if( criteria.UseWellSurveyData.Operator == PredicateOperator.IS_NULL ||  criteria.UseWellSurveyData.Operator == PredicateOperator.IS_NOT_NULL)
					{
						predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("SURVWBadj"), tableRef), criteria.UseWellSurveyData.Operator);
						return  predicate;
					}
					if( criteria.UseWellSurveyData.Operator != PredicateOperator.BETWEEN &&  criteria.UseWellSurveyData.Operator != PredicateOperator.NOT_BETWEEN)
					{
						// As in the other builders, the placeholder takes the current binding
						// count, and the value is appended right after in either branch below.
						predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("SURVWBadj"), tableRef), criteria.UseWellSurveyData.Operator,  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Id"));
						if ( criteria.UseWellSurveyData.SetConstraintValues != null )
						{
							int[] convertedParams = new int[criteria.UseWellSurveyData.SetConstraintValues.Count];
							List<Boolean> arrayBoolean= (List<Boolean>)criteria.UseWellSurveyData.SetConstraintValues;
							for ( int i = 0; i < criteria.UseWellSurveyData.SetConstraintValues.Count; i++ )
							{
								convertedParams[i] = OperationSeabedImpl.ConvertToInt32Internal(arrayBoolean[i]);
							}
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(convertedParams)));
						}
						else
						{
							 parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.UseWellSurveyData.SingletonConstraintValue))));
	
						}
						return  predicate;
					}
					
					return predicate;
				}
						
						

				/// <summary>
				/// Resolves the same entity and table reference as the other builders but always
				/// returns null. The VerticalFlowCorrelations criterion therefore contributes no
				/// condition and adds no binding.
				/// </summary>
				protected IConditional GetVerticalFlowCorrelations( Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperationAccessor.QueryCriteria  criteria, IList<IValueOperand> parameterBindings)
				{
					IEntityDefinition simulationOperationBaseEntity = (Model.GetEntity("SimulationOperationBase"));
					ISimpleTableReference tableRef = GetSimpleTableReference("MECO_SO", simulationOperationBaseEntity);
					IModel model = this.Model;

					return null;	
				}
				
				
				#endregion
				
			}
			#endregion
			
		}
	}
