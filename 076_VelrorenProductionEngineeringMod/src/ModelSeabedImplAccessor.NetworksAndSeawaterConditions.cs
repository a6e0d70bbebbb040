/*
 * Turns single fields of a Model query criteria object into query conditions against the "Model"
 * table reference. Each method reads the operator of one criterion and builds a predicate on one
 * attribute. When a value is compared, the method creates a parameter operand whose index is the
 * current count of parameterBindings and then appends the value to that list, so the operand's
 * index always matches the position of its bound value. Null-test operators build a predicate with
 * no parameter. A null result means the criterion adds no condition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	 /// <summary> 
	 /// <b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel 
	 /// mapped to the Seabed data store.
	 /// </summary>
	public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Internal
		#region QueryProcessor

		internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Builds the condition for the NetTopKeywords string attribute. IS_NULL and
			/// IS_NOT_NULL give a unary predicate. BETWEEN and NOT_BETWEEN give null. Every other
			/// operator gives a binary predicate with one NVARCHAR parameter.
			/// </summary>
			protected IConditional GetNetTopKeywords(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition0 = null;
				ISimpleTableReference reference0 =
				GetSimpleTableReference("Model", Model.GetEntity("Model"));

				// Null tests compare no value, so parameterBindings is left unchanged on this
				// path.
				if(criteria.NetTopKeywords.Operator == PredicateOperator.IS_NULL || criteria.NetTopKeywords.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute("NetTopKeywords"), reference0), criteria.NetTopKeywords.Operator);
					return condition0;
				}
				else

				if(criteria.NetTopKeywords.Operator != PredicateOperator.BETWEEN && criteria.NetTopKeywords.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The column is wrapped in UPPER and every bound value is upper-cased, so both
					// sides compare in upper case. For example, a criterion value "pump" then
					// matches a stored "Pump".
					if(criteria.NetTopKeywords.IsCaseInsensitive)
					{
						// The parameter index is read before the value is added. With two bindings
						// already present, the operand gets index 2 and the value is appended as
						// the third entry.
						condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, new IAttributeOperand[]{AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute("NetTopKeywords"), reference0)}), 
						criteria.NetTopKeywords.Operator, 
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "ModelQuery_Parameter_NetTopKeywords"));
						if(criteria.NetTopKeywords.SetConstraintValues != null)
						{
							// Copying into a new array lets the values be upper-cased without
							// changing the criterion's own set values.
							string[] upperValues = new string[criteria.NetTopKeywords.SetConstraintValues.Count];
							criteria.NetTopKeywords.SetConstraintValues.CopyTo(upperValues, 0);
							for(int i = 0; i < upperValues.Length; i++)
							{
								// string.ToUpper uses the current culture. A null element in the
								// set throws here.
								upperValues[i] = upperValues[i].ToUpper();
							}
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(upperValues)));
						}
						else
						{
							// With no set values, the single constraint value is upper-cased and
							// bound. A null singleton throws at ToUpper.
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.NetTopKeywords.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute("NetTopKeywords"), reference0), criteria.NetTopKeywords.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "ModelQuery_Parameter_NetTopKeywords"));
						if(criteria.NetTopKeywords.SetConstraintValues != null)
						{
							// The cast needs the set values object to actually be a string array.
							// Any other collection type throws InvalidCastException.
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.NetTopKeywords.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.NetTopKeywords.SingletonConstraintValue)));
						}
					}
					return condition0;
				}
				// Reached only for BETWEEN and NOT_BETWEEN. Null is returned and nothing is bound.
				return condition0;
			}
			/// <summary>
			/// Resolves the Model entity and table reference but always returns null, so a Networks
			/// criterion adds no condition and binds no parameter.
			/// </summary>
			protected IConditional GetNetworks(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity0 =
				Model.GetEntity("Model");
				ISimpleTableReference reference0 =
				GetSimpleTableReference("Model", entity0);
				IModel model = this.Model;
				return null;
			}
			/// <summary>
			/// Like the Networks method, this always returns null, so an Operations criterion adds
			/// no condition.
			/// </summary>
			protected IConditional GetOperations(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity0 =
				Model.GetEntity("Model");
				ISimpleTableReference reference0 =
				GetSimpleTableReference("Model", entity0);
				IModel model = this.Model;

				return null;
			}
			/// <summary>
			/// Builds the condition for the Options attribute by comparing it with the integer
			/// optionsKey of each OptionCollection involved. It handles IS_NULL, IS_NOT_NULL,
			/// EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN. Any other operator returns null.
			/// </summary>
			protected IConditional GetOptions(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity0 = Model.GetEntity("Model");
				ISimpleTableReference reference0 = GetSimpleTableReference("Model", entity0);
				IModel model = this.Model;

				if(criteria.Options.Operator == PredicateOperator.IS_NULL)
				{
					// Uses entity0 directly for the attribute, whereas the string-valued methods
					// go through reference0.QueryEntity.
					IConditional condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("Options"),
						reference0), PredicateOperator.IS_NULL);
					return condition0;
				}
				else

				if(criteria.Options.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("Options"),
						reference0), PredicateOperator.IS_NOT_NULL);
					return condition0;
				}
				else

				if(criteria.Options.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("Options"), reference0), PredicateOperator.EQUAL_TO, 
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ModelQuery_Parameter_Options",0));
					// The OptionCollection is converted to its Seabed implementation. Its root
					// part is fetched with AlwaysGetExisting, and that part's "optionsKey" integer
					// is bound in place of the object itself.
					parameterBindings.Add(
						AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<OptionCollectionSeabedImpl>(criteria.Options.SingletonConstraintValue).GetRootPart(EntityCreateOption.AlwaysGetExisting).GetInt("optionsKey"))));
					return condition0;
				}
				else
				if(criteria.Options.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// NOT_EQUAL_TO follows the same steps as EQUAL_TO and binds one key.
					IConditional condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("Options"), reference0), PredicateOperator.NOT_EQUAL_TO, 
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ModelQuery_Parameter_Options",0));
					parameterBindings.Add(
						AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<OptionCollectionSeabedImpl>(criteria.Options.SingletonConstraintValue).GetRootPart(EntityCreateOption.AlwaysGetExisting).GetInt("optionsKey"))));
					return condition0;
				}
				else

				if(criteria.Options.Operator == PredicateOperator.IN)
				{
					// IN binds an int array when set values exist. Otherwise it binds the
					// singleton's key.
					IConditional condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("Options"), reference0), PredicateOperator.IN, 
							AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ModelQuery_Parameter_Options",0));
					if(criteria.Options.SetConstraintValues != null)
					{
						// The keys array has one slot per set value, in the same order. Three
						// collections yield three keys at indexes 0 to 2.
						int[] keys = new int[criteria.Options.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Options.SetConstraintValues.Count; i++)
						{
							// The cast needs the set values to implement IList<OptionCollection>.
							// Each element is resolved to its key the same way as the singleton
							// case.
							keys[i] = this.ToImpl<OptionCollectionSeabedImpl>(((IList<OptionCollection>)criteria.Options.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.AlwaysGetExisting).GetInt("optionsKey");
						}

						parameterBindings.Add(
						AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(keys)));
					}
					else
					{
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<OptionCollectionSeabedImpl>(criteria.Options.SingletonConstraintValue).GetRootPart(EntityCreateOption.AlwaysGetExisting).GetInt("optionsKey"))));
					}
					return condition0;
				}
				else

				if(criteria.Options.Operator == PredicateOperator.NOT_IN)
				{
					// NOT_IN mirrors IN. Only the operator passed to the predicate differs.
					IConditional condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("Options"), reference0), PredicateOperator.NOT_IN, 
							AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ModelQuery_Parameter_Options",0));
					if(criteria.Options.SetConstraintValues != null)
					{
						int[] keys = new int[criteria.Options.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Options.SetConstraintValues.Count; i++)
						{
							keys[i] = this.ToImpl<OptionCollectionSeabedImpl>(((IList<OptionCollection>)criteria.Options.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.AlwaysGetExisting).GetInt("optionsKey");
						}

						parameterBindings.Add(
						AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(keys)));
					}
					else
					{
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<OptionCollectionSeabedImpl>(criteria.Options.SingletonConstraintValue).GetRootPart(EntityCreateOption.AlwaysGetExisting).GetInt("optionsKey"))));
					}
					return condition0;
				}
				// Operators not tested above, such as BETWEEN, fall through to here without
				// binding a value.
				return null;
			}
			/// <summary>
			/// Builds the condition for SalinityModelType. The enum values are turned into strings
			/// with ModelSeabedImpl.ConvertToString and compared as NVARCHAR. BETWEEN and
			/// NOT_BETWEEN return null.
			/// </summary>
			protected IConditional GetSalinityModelType(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition0 = null;
				ISimpleTableReference reference0 =
				GetSimpleTableReference("Model", Model.GetEntity("Model"));

				// As with keywords, null tests produce a unary predicate and leave
				// parameterBindings unchanged.
				if(criteria.SalinityModelType.Operator == PredicateOperator.IS_NULL || criteria.SalinityModelType.Operator == PredicateOperator.IS_NOT_NULL )
				{
					condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute("SalinityModelType"), reference0), criteria.SalinityModelType.Operator);
					return condition0;
				}
				else

				if(criteria.SalinityModelType.Operator != PredicateOperator.BETWEEN && criteria.SalinityModelType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is taken from parameterBindings.Count before the value
					// is appended, which keeps operand and binding aligned.
					condition0 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute("SalinityModelType"), reference0), criteria.SalinityModelType.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "ModelQuery_Parameter_SalinityModelType"));
					if(criteria.SalinityModelType.SetConstraintValues != null)
					{
						string[] stringConstraints = new string[criteria.SalinityModelType.SetConstraintValues.Count];
						// The cast needs the set values to be a List<SalinityModelType>. Another
						// collection type throws InvalidCastException.
						List<SalinityModelType> salinityModelTypeConstraints = (List<SalinityModelType>)criteria.SalinityModelType.SetConstraintValues;
						for (int i = 0; i < criteria.SalinityModelType.SetConstraintValues.Count; i++)
						{
							// Each enum is converted in order, so stringConstraints[i] matches the
							// i-th constraint.
							stringConstraints[i] = ModelSeabedImpl.ConvertToString(salinityModelTypeConstraints[i]);
						}
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(stringConstraints)));
					}
					else
					{
						// With no set values, the singleton enum is converted and bound as one
						// string.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.SalinityModelType.SingletonConstraintValue))));
					}
					return condition0;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, giving no condition.
				return condition0;
			}
			/// <summary>
			/// Always returns null, so a SeawaterGeothermalTable criterion adds no condition and
			/// binds no parameter.
			/// </summary>
			protected IConditional GetSeawaterGeothermalTable(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity0 =
				Model.GetEntity("Model");
				ISimpleTableReference reference0 =
				GetSimpleTableReference("Model", entity0);
				IModel model = this.Model;
				return null;
			}
		}
		#endregion

		#endregion
	}
}
