using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>FluidLinkSeabedImplAccessor</b> is the implementation accessor for IImplFluidLink mapped to the Seabed data store.
	/// </summary>
	public partial class FluidLinkSeabedImplAccessor: ImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Internal Classes

		/// <summary>
		/// <b>QueryProcessor</b> is the Seabed implementation of AbstractQueryProcessor.
		/// </summary>
		internal partial class QueryProcessor: EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// <para>GetLGR returns the criteria to locate objects matching the LGR predicate..</para>
			/// </summary>
			/// <param name="criteria">The FluidLinkAccessor.QueryCriteria criteria to use.</param>
			/// <param name="parameterBindings">The IList&lt;IValueOperand&gt; parameterBindings to add the query value.</param>
			/// <returns>The matching IConditional.</returns>
			protected IConditional GetLGR(FluidLinkAccessor.QueryCriteria criteria, IList< IValueOperand> parameterBindings)
			{
				IConditional retVal = null;

				ISimpleTableReference FluidLinkTableReference = GetSimpleTableReference(SeabedConstants.FLUID_LINK_ENTITY_BY_NATURAL_KEY, Model.GetEntity(SeabedConstants.FLUID_LINK_TABLE));



				if (criteria.LGR.Operator == PredicateOperator.IS_NULL || criteria.LGR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// No further parameter binding required.
					retVal = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_LGR), FluidLinkTableReference), criteria.LGR.Operator);
					return retVal;
				}

				if (criteria.LGR.Operator != PredicateOperator.BETWEEN && criteria.LGR.Operator != PredicateOperator.NOT_BETWEEN)
				{
					retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_LGR), FluidLinkTableReference), criteria.LGR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedConstants.QUERY_PARAMETER_NAME_VALUE));
					if (criteria.LGR.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LGR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LGR.SingletonConstraintValue)));
					}
					return retVal;
				}

				// Setting and binding referenced attributes not yet supported.
				return retVal;
			}

			/// <summary>
			/// <para>GetOGR returns the criteria to locate objects matching the OGR predicate..</para>
			/// </summary>
			/// <param name="criteria">The FluidLinkAccessor.QueryCriteria criteria to use.</param>
			/// <param name="parameterBindings">The IList&lt;IValueOperand&gt; parameterBindings to add the query value.</param>
			/// <returns>The matching IConditional.</returns>
			protected IConditional GetOGR(FluidLinkAccessor.QueryCriteria criteria, IList< IValueOperand> parameterBindings)
			{
				IConditional retVal = null;

				ISimpleTableReference FluidLinkTableReference = GetSimpleTableReference(SeabedConstants.FLUID_LINK_ENTITY_BY_NATURAL_KEY, Model.GetEntity(SeabedConstants.FLUID_LINK_TABLE));



				if (criteria.OGR.Operator == PredicateOperator.IS_NULL || criteria.OGR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// No further parameter binding required.
					retVal = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_OGR), FluidLinkTableReference), criteria.OGR.Operator);
					return retVal;
				}

				if (criteria.OGR.Operator != PredicateOperator.BETWEEN && criteria.OGR.Operator != PredicateOperator.NOT_BETWEEN)
				{
					retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_OGR), FluidLinkTableReference), criteria.OGR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedConstants.QUERY_PARAMETER_NAME_VALUE));
					if (criteria.OGR.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OGR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OGR.SingletonConstraintValue)));
					}
					return retVal;
				}

				// Setting and binding referenced attributes not yet supported.
				return retVal;
			}

			/// <summary>
			/// <para>GetOverridesInitialized returns the criteria to locate objects matching the OverridesInitialized predicate..</para>
			/// </summary>
			/// <param name="criteria">The FluidLinkAccessor.QueryCriteria criteria to use.</param>
			/// <param name="parameterBindings">The IList&lt;IValueOperand&gt; parameterBindings to add the query value.</param>
			/// <returns>The matching IConditional.</returns>
			protected IConditional GetOverridesInitialized(FluidLinkAccessor.QueryCriteria criteria, IList< IValueOperand> parameterBindings)
			{
				IConditional retVal = null;

				ISimpleTableReference FluidLinkTableReference = GetSimpleTableReference(SeabedConstants.FLUID_LINK_ENTITY_BY_NATURAL_KEY, Model.GetEntity(SeabedConstants.FLUID_LINK_TABLE));



				if (criteria.OverridesInitialized.Operator == PredicateOperator.IS_NULL || criteria.OverridesInitialized.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// No further parameter binding required.
					retVal = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_OVERRIDES_INITIALIZED), FluidLinkTableReference), criteria.OverridesInitialized.Operator);
					return retVal;
				}

				if (criteria.OverridesInitialized.Operator != PredicateOperator.BETWEEN && criteria.OverridesInitialized.Operator != PredicateOperator.NOT_BETWEEN)
				{
					retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_OVERRIDES_INITIALIZED), FluidLinkTableReference), criteria.OverridesInitialized.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SeabedConstants.QUERY_PARAMETER_NAME_BOOLEAN_VALUE));
					if (criteria.OverridesInitialized.SetConstraintValues != null)
					{
						Int32[] setConstraintValuesAsInt32s = new Int32[criteria.OverridesInitialized.SetConstraintValues.Count];
						var setConstraintValues = (System.Collections.Generic.List<Boolean>)criteria.OverridesInitialized.SetConstraintValues;
						for (int ii = 0; ii < criteria.OverridesInitialized.SetConstraintValues.Count; ++ii ) 
						{
							setConstraintValuesAsInt32s[ii] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[ii]);
						}					
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValuesAsInt32s)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.OverridesInitialized.SingletonConstraintValue))));
					}
					return retVal;
				}

				// Setting and binding referenced attributes not yet supported.
				return retVal;
			}

			/// <summary>
			/// <para>GetReservoirPressure returns the criteria to locate objects matching the ReservoirPressure predicate..</para>
			/// </summary>
			/// <param name="criteria">The FluidLinkAccessor.QueryCriteria criteria to use.</param>
			/// <param name="parameterBindings">The IList&lt;IValueOperand&gt; parameterBindings to add the query value.</param>
			/// <returns>The matching IConditional.</returns>
			protected IConditional GetReservoirPressure(FluidLinkAccessor.QueryCriteria criteria, IList< IValueOperand> parameterBindings)
			{
				IConditional retVal = null;

				ISimpleTableReference FluidLinkTableReference = GetSimpleTableReference(SeabedConstants.FLUID_LINK_ENTITY_BY_NATURAL_KEY, Model.GetEntity(SeabedConstants.FLUID_LINK_TABLE));



				if (criteria.ReservoirPressure.Operator == PredicateOperator.IS_NULL || criteria.ReservoirPressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// No further parameter binding required.
					retVal = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_RESERVOIR_PRESSURE), FluidLinkTableReference), criteria.ReservoirPressure.Operator);
					return retVal;
				}

				if (criteria.ReservoirPressure.Operator != PredicateOperator.BETWEEN && criteria.ReservoirPressure.Operator != PredicateOperator.NOT_BETWEEN)
				{
					retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_RESERVOIR_PRESSURE), FluidLinkTableReference), criteria.ReservoirPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedConstants.QUERY_PARAMETER_NAME_VALUE));
					if (criteria.ReservoirPressure.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirPressure.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirPressure.SingletonConstraintValue)));
					}
					return retVal;
				}

				// Setting and binding referenced attributes not yet supported.
				return retVal;
			}

			/// <summary>
			/// <para>GetReservoirTemperature returns the criteria to locate objects matching the ReservoirTemperature predicate..</para>
			/// </summary>
			/// <param name="criteria">The FluidLinkAccessor.QueryCriteria criteria to use.</param>
			/// <param name="parameterBindings">The IList&lt;IValueOperand&gt; parameterBindings to add the query value.</param>
			/// <returns>The matching IConditional.</returns>
			protected IConditional GetReservoirTemperature(FluidLinkAccessor.QueryCriteria criteria, IList< IValueOperand> parameterBindings)
			{
				IConditional retVal = null;

				ISimpleTableReference FluidLinkTableReference = GetSimpleTableReference(SeabedConstants.FLUID_LINK_ENTITY_BY_NATURAL_KEY, Model.GetEntity(SeabedConstants.FLUID_LINK_TABLE));



				if (criteria.ReservoirTemperature.Operator == PredicateOperator.IS_NULL || criteria.ReservoirTemperature.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// No further parameter binding required.
					retVal = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_RESERVOIR_TEMPERATURE), FluidLinkTableReference), criteria.ReservoirTemperature.Operator);
					return retVal;
				}

				if (criteria.ReservoirTemperature.Operator != PredicateOperator.BETWEEN && criteria.ReservoirTemperature.Operator != PredicateOperator.NOT_BETWEEN)
				{
					retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_RESERVOIR_TEMPERATURE), FluidLinkTableReference), criteria.ReservoirTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedConstants.QUERY_PARAMETER_NAME_VALUE));
					if (criteria.ReservoirTemperature.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirTemperature.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirTemperature.SingletonConstraintValue)));
					}
					return retVal;
				}

				// Setting and binding referenced attributes not yet supported.
				return retVal;
			}

			/// <summary>
			/// <para>GetTestData returns the criteria to locate objects matching the TestData predicate.</para>
			/// </summary>
			/// <param name="criteria">The FluidLinkAccessor.QueryCriteria criteria to use.</param>
			/// <param name="parameterBindings">The IList&lt;IValueOperand&gt; parameterBindings to add the query value.</param>
			/// <returns>The matching IConditional.</returns>
			protected IConditional GetTestData(FluidLinkAccessor.QueryCriteria criteria, IList< IValueOperand> parameterBindings)
			{
IEntityDefinition baseQueryEntity = Model.GetEntity(SeabedConstants.FLUID_LINK_TABLE);
				ISimpleTableReference FluidLinkTableReference = GetSimpleTableReference(SeabedConstants.FLUID_LINK_ENTITY_BY_NATURAL_KEY, baseQueryEntity);

				IModel applicationModel = Model;

				return null;
			}

			/// <summary>
			/// <para>GetUseConingData returns the criteria to locate objects matching the UseConingData predicate..</para>
			/// </summary>
			/// <param name="criteria">The FluidLinkAccessor.QueryCriteria criteria to use.</param>
			/// <param name="parameterBindings">The IList&lt;IValueOperand&gt; parameterBindings to add the query value.</param>
			/// <returns>The matching IConditional.</returns>
			protected IConditional GetUseConingData(FluidLinkAccessor.QueryCriteria criteria, IList< IValueOperand> parameterBindings)
			{
				IConditional retVal = null;

				ISimpleTableReference FluidLinkTableReference = GetSimpleTableReference(SeabedConstants.FLUID_LINK_ENTITY_BY_NATURAL_KEY, Model.GetEntity(SeabedConstants.FLUID_LINK_TABLE));





				if (criteria.UseConingData.Operator == PredicateOperator.IS_NULL || criteria.UseConingData.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// No further parameter binding required.
					retVal = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_USE_CONING_DATA), FluidLinkTableReference), criteria.UseConingData.Operator);
					return retVal;
				}

				if (criteria.UseConingData.Operator != PredicateOperator.BETWEEN && criteria.UseConingData.Operator != PredicateOperator.NOT_BETWEEN)
				{
					retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(FluidLinkTableReference.QueryEntity.GetAttribute(SeabedConstants.FLUID_LINK_USE_CONING_DATA), FluidLinkTableReference), criteria.UseConingData.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SeabedConstants.QUERY_PARAMETER_NAME_BOOLEAN_VALUE));
					if (criteria.UseConingData.SetConstraintValues != null)
					{
						Int32[] setConstraintValuesAsInt32s = new Int32[criteria.UseConingData.SetConstraintValues.Count];
						var setConstraintValues = (System.Collections.Generic.List<Boolean>)criteria.UseConingData.SetConstraintValues;
						for (int ii = 0; ii < criteria.UseConingData.SetConstraintValues.Count; ++ii ) 
						{
							setConstraintValuesAsInt32s[ii] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[ii]);
						}					
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValuesAsInt32s)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseConingData.SingletonConstraintValue))));
					}
					return retVal;
				}

				// Setting and binding referenced attributes not yet supported.
				return retVal;
			}

		}

		#endregion Internal Classes
	}
}
