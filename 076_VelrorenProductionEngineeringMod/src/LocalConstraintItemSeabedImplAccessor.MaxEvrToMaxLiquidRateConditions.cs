/*
 * Turns seven numeric filters of a LocalConstraintItem query criteria object into query
 * conditionals, each against one attribute of the LocalConstraintItem entity. MaxInjectionGasRate
 * maps to CstLegacyPoweredInjRate; each other filter maps to the Cst-prefixed attribute of
 * matching name. Each method chooses by the filter's operator between a null test that needs no
 * value and a comparison whose value is bound as a numbered parameter. Placeholders and values
 * share the caller's parameterBindings list. Each placeholder index is the list's count just
 * before its value is appended, so calling several of these methods in turn on one list keeps
 * every placeholder aligned with its own value.
 */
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
            /// Build the criterion query
            /// </summary>
            protected IConditional GetMaxEvr(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The criterion starts null, and only the two operator branches below assign it.
                IConditional criterion = null;
                // The root reference's QueryEntity supplies the CstEvr attribute. The same
                // reference is passed to the attribute operand, which binds the column to this
                // table.
                ISimpleTableReference rootReference = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                // IS_NULL and IS_NOT_NULL test the column alone, so a unary predicate is built and
                // nothing is added to parameterBindings. Any constraint values held in MaxEvr are
                // not read on this path.
                if ((criteria.MaxEvr.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxEvr.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstEvr"), rootReference), criteria.MaxEvr.Operator);
               return criterion;
                }
                // Any operator other than the null tests and the BETWEEN pair becomes a comparison
                // of the column with one parameter operand, compared as double.
                if (criteria.MaxEvr.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxEvr.Operator != PredicateOperator.NOT_BETWEEN)
                {
                // The placeholder index is parameterBindings.Count taken before the matching value
                // is appended below, so both land at the same position. For example, with two
                // bindings already present, the placeholder gets index 2 and the new value becomes
                // element 2.
                criterion = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstEvr"), rootReference),
                criteria.MaxEvr.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                // A non-null SetConstraintValues takes priority over SingletonConstraintValue and
                // must actually be a double[], because the cast throws InvalidCastException
                // otherwise. Either way, exactly one value operand is appended for the one
                // placeholder.
                if (criteria.MaxEvr.SetConstraintValues != null)
                {
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue((double[])criteria.MaxEvr.SetConstraintValues)));
              }
              else
              {
                   // When no set is given, the single value is bound, whatever
                   // SingletonConstraintValue currently holds.
                   parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                   StarfishQueryFactory.CreateDataValue(criteria.MaxEvr.SingletonConstraintValue)));
              }
                   // The returned criterion refers to its value only by index into
                   // parameterBindings, so the criterion and the list must be used together.
                   return criterion;
                }
                return criterion;
            }

            /// <summary>
            /// Build the criterion query
            /// </summary>
            protected IConditional GetMaxFrequency(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Follows the same steps as GetMaxEvr, applied to MaxFrequency and the
                // CstFrequency attribute.
                IConditional criterion = null;
                ISimpleTableReference rootReference = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                // The null tests take no binding, so parameterBindings.Count is unchanged after
                // this path.
                if ((criteria.MaxFrequency.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxFrequency.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstFrequency"), rootReference), criteria.MaxFrequency.Operator);
               return criterion;
                }
                if (criteria.MaxFrequency.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxFrequency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                // For example, if GetMaxEvr already appended one value to an empty list, this
                // placeholder takes index 1 and its value becomes element 1.
                criterion = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstFrequency"), rootReference),
                criteria.MaxFrequency.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                // The set form is cast to double[], as in GetMaxEvr.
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
                   // Exactly one binding was added for the one placeholder created above.
                   return criterion;
                }
                return criterion;
            }

            /// <summary>
            /// Build the criterion query
            /// </summary>
            protected IConditional GetMaxGasliftRate(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Applies the GetMaxEvr pattern to MaxGasliftRate. The attribute name is
                // CstGasLiftRate, with a capital L that differs from the criteria property's
                // casing.
                IConditional criterion = null;
                ISimpleTableReference rootReference = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                // Null checks are built from the column alone and consume no parameter slot.
                if ((criteria.MaxGasliftRate.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxGasliftRate.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstGasLiftRate"), rootReference), criteria.MaxGasliftRate.Operator);
               return criterion;
                }
                if (criteria.MaxGasliftRate.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxGasliftRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                // The parameter index comes from the current list size, so this method must append
                // its value before any other placeholder is created against the same list.
                criterion = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstGasLiftRate"), rootReference),
                criteria.MaxGasliftRate.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                // Only one of the two value forms is bound, and a non-null set wins.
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
                   return criterion;
                }
                return criterion;
            }

            /// <summary>
            /// Build the criterion query
            /// </summary>
            protected IConditional GetMaxGor(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Applies the GetMaxEvr pattern to MaxGor and the CstGor attribute.
                IConditional criterion = null;
                ISimpleTableReference rootReference = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                // A null test on MaxGor leaves the binding list untouched.
                if ((criteria.MaxGor.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxGor.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstGor"), rootReference), criteria.MaxGor.Operator);
               return criterion;
                }
                if (criteria.MaxGor.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxGor.Operator != PredicateOperator.NOT_BETWEEN)
                {
                // This comparison uses MaxGor's own operator with a double placeholder at the next
                // free index.
                criterion = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstGor"), rootReference),
                criteria.MaxGor.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                // When a set is supplied it must be a double[]; otherwise the singleton value is
                // bound.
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
                   return criterion;
                }
                return criterion;
            }

            /// <summary>
            /// Build the criterion query
            /// </summary>
            protected IConditional GetMaxH2s(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Applies the GetMaxEvr pattern to MaxH2s; the attribute name is spelled CstH2S.
                IConditional criterion = null;
                ISimpleTableReference rootReference = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                // No value operand is created for the null tests, so placeholder numbering for
                // later criteria is not shifted.
                if ((criteria.MaxH2s.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxH2s.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstH2S"), rootReference), criteria.MaxH2s.Operator);
               return criterion;
                }
                if (criteria.MaxH2s.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxH2s.Operator != PredicateOperator.NOT_BETWEEN)
                {
                // Placeholder index and appended value stay paired, because nothing else touches
                // parameterBindings between these two steps.
                criterion = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstH2S"), rootReference),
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
                   return criterion;
                }
                return criterion;
            }

            /// <summary>
            /// Build the criterion query
            /// </summary>
            protected IConditional GetMaxInjectionGasRate(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // MaxInjectionGasRate is matched against the CstLegacyPoweredInjRate attribute,
                // not an attribute of matching name. Otherwise the steps are those of GetMaxEvr.
                IConditional criterion = null;
                ISimpleTableReference rootReference = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                // The null test checks CstLegacyPoweredInjRate alone and adds no binding.
                if ((criteria.MaxInjectionGasRate.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxInjectionGasRate.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstLegacyPoweredInjRate"), rootReference), criteria.MaxInjectionGasRate.Operator);
               return criterion;
                }
                if (criteria.MaxInjectionGasRate.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxInjectionGasRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                // The comparison targets CstLegacyPoweredInjRate, with its value read from
                // MaxInjectionGasRate.
                criterion = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstLegacyPoweredInjRate"), rootReference),
                criteria.MaxInjectionGasRate.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                // A non-null set must be a double[], and it is bound in place of the singleton
                // value.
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
                   return criterion;
                }
                return criterion;
            }

            /// <summary>
            /// Build the criterion query
            /// </summary>
            protected IConditional GetMaxLiquidRate(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Applies the GetMaxEvr pattern to MaxLiquidRate and the CstLiquidRate attribute.
                IConditional criterion = null;
                ISimpleTableReference rootReference = this.GetSimpleTableReference(DiagnosticRes.EmptyString,this.Model.GetEntity("LocalConstraintItem"));
                // The null tests return at once, with no entry added to parameterBindings.
                if ((criteria.MaxLiquidRate.Operator == PredicateOperator.IS_NULL ||
                criteria.MaxLiquidRate.Operator == PredicateOperator.IS_NOT_NULL))
                {
                criterion = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstLiquidRate"), rootReference), criteria.MaxLiquidRate.Operator);
               return criterion;
                }
                if (criteria.MaxLiquidRate.Operator != PredicateOperator.BETWEEN &&
                criteria.MaxLiquidRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                // For example, if five bindings were already present, this placeholder is index 5
                // and the value appended below becomes element 5.
                criterion = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(rootReference.QueryEntity.GetAttribute("CstLiquidRate"), rootReference),
                criteria.MaxLiquidRate.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DiagnosticRes.EmptyString));
                // A set takes priority over the singleton, and it must be a double[] for the cast
                // to succeed.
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
                   // The caller receives the comparison together with exactly one new binding at
                   // the index the placeholder names.
                   return criterion;
                }
                return criterion;
            }
        }
    }
}
