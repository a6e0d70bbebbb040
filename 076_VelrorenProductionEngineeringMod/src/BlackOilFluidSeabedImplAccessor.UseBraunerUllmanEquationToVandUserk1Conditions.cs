using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
	{
	/// <summary>
	/// <b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilFluid mapped to the Seabed data store.
	/// </summary>
	public partial class BlackOilFluidSeabedImplAccessor: ImplAccessor<IImplBlackOilFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
		{
		#region QueryProcessor Nested Class
		/// <summary>
		/// This inner class is used to compose and execute a query by wrapping around the Toolkit AbstractQueryProcessor.
		/// </summary>
		internal partial class QueryProcessor: FluidSeabedImplAccessor.QueryProcessor
			{
			#region Protected Methods
			/// <summary>
			/// Creates a filter on the criteria.UseBraunerUllmanEquation member.
			/// It returns an IConditional, or null if criteria.UseBraunerUllmanEquation.Operator is NONE.
			/// It adds an IValueOperand into a given list of IValueOperands to serve as a parameter binding for the value
			/// in the filter if an IConditional is created.
			/// </summary>
			/// <param name="criteria"></param>
			/// <param name="parameterBindings"></param>
			/// <returns></returns>
			protected IConditional GetUseBraunerUllmanEquation (BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference (@"dbo.BlackOilFluid", Model.GetEntity (@"BlackOilFluid"));

				if (criteria.UseBraunerUllmanEquation.Operator == PredicateOperator.IS_NULL ||
					criteria.UseBraunerUllmanEquation.Operator == PredicateOperator.IS_NOT_NULL)
					{
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UseBraunerUllmanEquation"), tableReference), criteria.UseBraunerUllmanEquation.Operator);
					return retval;
					}

				if (criteria.UseBraunerUllmanEquation.Operator != PredicateOperator.BETWEEN &&
					criteria.UseBraunerUllmanEquation.Operator != PredicateOperator.NOT_BETWEEN)
					{
					retval = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UseBraunerUllmanEquation"), tableReference), criteria.UseBraunerUllmanEquation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"[UseBraunerUllmanEquation]"));
					if (criteria.UseBraunerUllmanEquation.SetConstraintValues != null)
						{
						Int32[] constraintValues = new Int32[criteria.UseBraunerUllmanEquation.SetConstraintValues.Count]; 
						List<Boolean> values = (List<Boolean>)criteria.UseBraunerUllmanEquation.SetConstraintValues; 
						for (int i = 0; i < criteria.UseBraunerUllmanEquation.SetConstraintValues.Count; i += 1)
							constraintValues [i] = NamedItemSeabedImpl.ConvertToInt32Internal(values [i]); 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue (constraintValues)));
						}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseBraunerUllmanEquation.SingletonConstraintValue))));
					return retval;
					}

				return retval;
				}

			/// <summary>
			/// Creates a filter on the criteria.UseDeadOilDensity member.
			/// It returns an IConditional, or null if criteria.UseDeadOilDensity.Operator is NONE.
			/// It adds an IValueOperand into a given list of IValueOperands to serve as a parameter binding for the value
			/// in the filter if an IConditional is created.
			/// </summary>
			/// <param name="criteria"></param>
			/// <param name="parameterBindings"></param>
			/// <returns></returns>
			protected IConditional GetUseDeadOilDensity (BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference (@"dbo.BlackOilFluid", Model.GetEntity (@"BlackOilFluid"));

				if (criteria.UseDeadOilDensity.Operator == PredicateOperator.IS_NULL ||
					criteria.UseDeadOilDensity.Operator == PredicateOperator.IS_NOT_NULL)
					{
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UseDeadOilDensity"), tableReference), criteria.UseDeadOilDensity.Operator);
					return retval;
					}

				if (criteria.UseDeadOilDensity.Operator != PredicateOperator.BETWEEN &&
					criteria.UseDeadOilDensity.Operator != PredicateOperator.NOT_BETWEEN)
					{
					retval = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UseDeadOilDensity"), tableReference), criteria.UseDeadOilDensity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"[UseDeadOilDensity]"));
					if (criteria.UseDeadOilDensity.SetConstraintValues != null)
						{
						Int32[] constraintValues = new Int32[criteria.UseDeadOilDensity.SetConstraintValues.Count]; 
						List<Boolean> values = (List<Boolean>)criteria.UseDeadOilDensity.SetConstraintValues; 
						for (int i = 0; i < criteria.UseDeadOilDensity.SetConstraintValues.Count; i += 1)
							constraintValues [i] = NamedItemSeabedImpl.ConvertToInt32Internal(values [i]); 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue (constraintValues)));
						}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseDeadOilDensity.SingletonConstraintValue))));
					return retval;
					}

				return retval;
				}

			/// <summary>
			/// Creates a filter on the criteria.UseGasRatio member.
			/// It returns an IConditional, or null if criteria.UseGasRatio.Operator is NONE.
			/// It adds an IValueOperand into a given list of IValueOperands to serve as a parameter binding for the value
			/// in the filter if an IConditional is created.
			/// </summary>
			/// <param name="criteria"></param>
			/// <param name="parameterBindings"></param>
			/// <returns></returns>
			protected IConditional GetUseGasRatio (BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference (@"dbo.BlackOilFluid", Model.GetEntity (@"BlackOilFluid"));

				if (criteria.UseGasRatio.Operator == PredicateOperator.IS_NULL ||
					criteria.UseGasRatio.Operator == PredicateOperator.IS_NOT_NULL)
					{
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UseGasRatio"), tableReference), criteria.UseGasRatio.Operator);
					return retval;
					}

				if (criteria.UseGasRatio.Operator != PredicateOperator.BETWEEN &&
					criteria.UseGasRatio.Operator != PredicateOperator.NOT_BETWEEN)
					{
					retval = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UseGasRatio"), tableReference), criteria.UseGasRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"[UseGasRatio]"));
					if (criteria.UseGasRatio.SetConstraintValues != null)
						{
						String[] constraintValues = new String[criteria.UseGasRatio.SetConstraintValues.Count]; 
						List<GasOilRatioType> values = (List<GasOilRatioType>)criteria.UseGasRatio.SetConstraintValues; 
						for (int i = 0; i < criteria.UseGasRatio.SetConstraintValues.Count; i += 1)
							constraintValues [i] = BlackOilFluidSeabedImpl.ConvertToString (values [i]); 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue (constraintValues)));
						}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilFluidSeabedImpl.ConvertToString (criteria.UseGasRatio.SingletonConstraintValue))));
					return retval;
					}

				return retval;
				}

			/// <summary>
			/// Creates a filter on the criteria.UserWatercutCutOff member.
			/// It returns an IConditional, or null if criteria.UserWatercutCutOff.Operator is NONE.
			/// It adds an IValueOperand into a given list of IValueOperands to serve as a parameter binding for the value
			/// in the filter if an IConditional is created.
			/// </summary>
			/// <param name="criteria"></param>
			/// <param name="parameterBindings"></param>
			/// <returns></returns>
			protected IConditional GetUserWatercutCutOff (BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference (@"dbo.BlackOilFluid", Model.GetEntity (@"BlackOilFluid"));

				if (criteria.UserWatercutCutOff.Operator == PredicateOperator.IS_NULL ||
					criteria.UserWatercutCutOff.Operator == PredicateOperator.IS_NOT_NULL)
					{
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UserWatercutCutOff"), tableReference), criteria.UserWatercutCutOff.Operator);
					return retval;
					}

				if (criteria.UserWatercutCutOff.Operator != PredicateOperator.BETWEEN &&
					criteria.UserWatercutCutOff.Operator != PredicateOperator.NOT_BETWEEN)
					{
					retval = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UserWatercutCutOff"), tableReference), criteria.UserWatercutCutOff.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"[UserWatercutCutOff]"));
					if (criteria.UserWatercutCutOff.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue ((Double[])criteria.UserWatercutCutOff.SetConstraintValues)));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UserWatercutCutOff.SingletonConstraintValue)));
					return retval;
					}

				return retval;
				}

			/// <summary>
			/// Creates a filter on the criteria.UseWaterRatio member.
			/// It returns an IConditional, or null if criteria.UseWaterRatio.Operator is NONE.
			/// It adds an IValueOperand into a given list of IValueOperands to serve as a parameter binding for the value
			/// in the filter if an IConditional is created.
			/// </summary>
			/// <param name="criteria"></param>
			/// <param name="parameterBindings"></param>
			/// <returns></returns>
			protected IConditional GetUseWaterRatio (BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference (@"dbo.BlackOilFluid", Model.GetEntity (@"BlackOilFluid"));

				if (criteria.UseWaterRatio.Operator == PredicateOperator.IS_NULL ||
					criteria.UseWaterRatio.Operator == PredicateOperator.IS_NOT_NULL)
					{
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UseWaterRatio"), tableReference), criteria.UseWaterRatio.Operator);
					return retval;
					}

				if (criteria.UseWaterRatio.Operator != PredicateOperator.BETWEEN &&
					criteria.UseWaterRatio.Operator != PredicateOperator.NOT_BETWEEN)
					{
					retval = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"UseWaterRatio"), tableReference), criteria.UseWaterRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"[UseWaterRatio]"));
					if (criteria.UseWaterRatio.SetConstraintValues != null)
						{
						String[] constraintValues = new String[criteria.UseWaterRatio.SetConstraintValues.Count]; 
						List<GasWaterRatioType> values = (List<GasWaterRatioType>)criteria.UseWaterRatio.SetConstraintValues; 
						for (int i = 0; i < criteria.UseWaterRatio.SetConstraintValues.Count; i += 1)
							constraintValues [i] = BlackOilFluidSeabedImpl.ConvertToString (values [i]); 
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue (constraintValues)));
						}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilFluidSeabedImpl.ConvertToString (criteria.UseWaterRatio.SingletonConstraintValue))));
					return retval;
					}

				return retval;
				}

			/// <summary>
			/// Creates a filter on the criteria.VandUserk1 member.
			/// It returns an IConditional, or null if criteria.VandUserk1.Operator is NONE.
			/// It adds an IValueOperand into a given list of IValueOperands to serve as a parameter binding for the value
			/// in the filter if an IConditional is created.
			/// </summary>
			/// <param name="criteria"></param>
			/// <param name="parameterBindings"></param>
			/// <returns></returns>
			protected IConditional GetVandUserk1 (BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference (@"dbo.BlackOilFluid", Model.GetEntity (@"BlackOilFluid"));

				if (criteria.VandUserk1.Operator == PredicateOperator.IS_NULL ||
					criteria.VandUserk1.Operator == PredicateOperator.IS_NOT_NULL)
					{
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"VandUserk1"), tableReference), criteria.VandUserk1.Operator);
					return retval;
					}

				if (criteria.VandUserk1.Operator != PredicateOperator.BETWEEN &&
					criteria.VandUserk1.Operator != PredicateOperator.NOT_BETWEEN)
					{
					retval = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"VandUserk1"), tableReference), criteria.VandUserk1.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"[VandUserk1]"));
					if (criteria.VandUserk1.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue ((Double[])criteria.VandUserk1.SetConstraintValues)));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.VandUserk1.SingletonConstraintValue)));
					return retval;
					}

				return retval;
				}

			#endregion

			} // QueryProcessor

		#endregion
		} // BlackOilFluidSeabedImplAccessor
	}
