namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	/// <summary>
	/// <b>LocalConstraintItemSeabedImplAccessor</b> is the implementation accessor for IImplLocalConstraintItem mapped to the Seabed data store.
	/// </summary>
	public partial class LocalConstraintItemSeabedImplAccessor : ImplAccessor<IImplLocalConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <exclude/>
		internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {

            /// <summary>
            /// Build the criterion824_6 query
            /// </summary>
            protected IConditional GetMaxEvr(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion824_6 = null;
                ISimpleTableReference rootReference824_6 = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                if ((criteria.MaxEvr.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxEvr.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion824_6 = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_6.QueryEntity.GetAttribute("CstEvr"), rootReference824_6), criteria.MaxEvr.Operator);
               return criterion824_6;
                }
                if (criteria.MaxEvr.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxEvr.Operator != PredicateOperator.NOT_BETWEEN)
                {
                criterion824_6 = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_6.QueryEntity.GetAttribute("CstEvr"), rootReference824_6),
                criteria.MaxEvr.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                if (criteria.MaxEvr.SetConstraintValues != null)
                {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue((double[])criteria.MaxEvr.SetConstraintValues)));
              }
              else
              {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue(criteria.MaxEvr.SingletonConstraintValue)));
              }
                   return criterion824_6;
                }
                return criterion824_6;
            }

            /// <summary>
            /// Build the criterion824_7 query
            /// </summary>
            protected IConditional GetMaxFrequency(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion824_7 = null;
                ISimpleTableReference rootReference824_7 = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                if ((criteria.MaxFrequency.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxFrequency.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion824_7 = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_7.QueryEntity.GetAttribute("CstFrequency"), rootReference824_7), criteria.MaxFrequency.Operator);
               return criterion824_7;
                }
                if (criteria.MaxFrequency.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxFrequency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                criterion824_7 = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_7.QueryEntity.GetAttribute("CstFrequency"), rootReference824_7),
                criteria.MaxFrequency.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                if (criteria.MaxFrequency.SetConstraintValues != null)
                {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue((double[])criteria.MaxFrequency.SetConstraintValues)));
              }
              else
              {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue(criteria.MaxFrequency.SingletonConstraintValue)));
              }
                   return criterion824_7;
                }
                return criterion824_7;
            }

            /// <summary>
            /// Build the criterion824_8 query
            /// </summary>
            protected IConditional GetMaxGasliftRate(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion824_8 = null;
                ISimpleTableReference rootReference824_8 = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                if ((criteria.MaxGasliftRate.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxGasliftRate.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion824_8 = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_8.QueryEntity.GetAttribute("CstGasLiftRate"), rootReference824_8), criteria.MaxGasliftRate.Operator);
               return criterion824_8;
                }
                if (criteria.MaxGasliftRate.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxGasliftRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                criterion824_8 = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_8.QueryEntity.GetAttribute("CstGasLiftRate"), rootReference824_8),
                criteria.MaxGasliftRate.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                if (criteria.MaxGasliftRate.SetConstraintValues != null)
                {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue((double[])criteria.MaxGasliftRate.SetConstraintValues)));
              }
              else
              {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue(criteria.MaxGasliftRate.SingletonConstraintValue)));
              }
                   return criterion824_8;
                }
                return criterion824_8;
            }

            /// <summary>
            /// Build the criterion824_9 query
            /// </summary>
            protected IConditional GetMaxGor(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion824_9 = null;
                ISimpleTableReference rootReference824_9 = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                if ((criteria.MaxGor.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxGor.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion824_9 = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_9.QueryEntity.GetAttribute("CstGor"), rootReference824_9), criteria.MaxGor.Operator);
               return criterion824_9;
                }
                if (criteria.MaxGor.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxGor.Operator != PredicateOperator.NOT_BETWEEN)
                {
                criterion824_9 = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_9.QueryEntity.GetAttribute("CstGor"), rootReference824_9),
                criteria.MaxGor.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                if (criteria.MaxGor.SetConstraintValues != null)
                {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue((double[])criteria.MaxGor.SetConstraintValues)));
              }
              else
              {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue(criteria.MaxGor.SingletonConstraintValue)));
              }
                   return criterion824_9;
                }
                return criterion824_9;
            }

            /// <summary>
            /// Build the criterion824_10 query
            /// </summary>
            protected IConditional GetMaxH2s(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion824_10 = null;
                ISimpleTableReference rootReference824_10 = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                if ((criteria.MaxH2s.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxH2s.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion824_10 = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_10.QueryEntity.GetAttribute("CstH2S"), rootReference824_10), criteria.MaxH2s.Operator);
               return criterion824_10;
                }
                if (criteria.MaxH2s.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxH2s.Operator != PredicateOperator.NOT_BETWEEN)
                {
                criterion824_10 = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_10.QueryEntity.GetAttribute("CstH2S"), rootReference824_10),
                criteria.MaxH2s.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                if (criteria.MaxH2s.SetConstraintValues != null)
                {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue((double[])criteria.MaxH2s.SetConstraintValues)));
              }
              else
              {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue(criteria.MaxH2s.SingletonConstraintValue)));
              }
                   return criterion824_10;
                }
                return criterion824_10;
            }

            /// <summary>
            /// Build the criterion824_11 query
            /// </summary>
            protected IConditional GetMaxInjectionGasRate(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion824_11 = null;
                ISimpleTableReference rootReference824_11 = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                if ((criteria.MaxInjectionGasRate.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxInjectionGasRate.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion824_11 = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_11.QueryEntity.GetAttribute("CstLegacyPoweredInjRate"), rootReference824_11), criteria.MaxInjectionGasRate.Operator);
               return criterion824_11;
                }
                if (criteria.MaxInjectionGasRate.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxInjectionGasRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                criterion824_11 = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_11.QueryEntity.GetAttribute("CstLegacyPoweredInjRate"), rootReference824_11),
                criteria.MaxInjectionGasRate.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                if (criteria.MaxInjectionGasRate.SetConstraintValues != null)
                {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue((double[])criteria.MaxInjectionGasRate.SetConstraintValues)));
              }
              else
              {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue(criteria.MaxInjectionGasRate.SingletonConstraintValue)));
              }
                   return criterion824_11;
                }
                return criterion824_11;
            }

            /// <summary>
            /// Build the criterion824_12 query
            /// </summary>
            protected IConditional GetMaxLiquidRate(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion824_12 = null;
                ISimpleTableReference rootReference824_12 = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                if ((criteria.MaxLiquidRate.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxLiquidRate.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion824_12 = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_12.QueryEntity.GetAttribute("CstLiquidRate"), rootReference824_12), criteria.MaxLiquidRate.Operator);
               return criterion824_12;
                }
                if (criteria.MaxLiquidRate.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxLiquidRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                criterion824_12 = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference824_12.QueryEntity.GetAttribute("CstLiquidRate"), rootReference824_12),
                criteria.MaxLiquidRate.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                if (criteria.MaxLiquidRate.SetConstraintValues != null)
                {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue((double[])criteria.MaxLiquidRate.SetConstraintValues)));
              }
              else
              {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue(criteria.MaxLiquidRate.SingletonConstraintValue)));
              }
                   return criterion824_12;
                }
                return criterion824_12;
            }
        }
    }
}
