namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class DarcyCompletionModelSeabedImplAccessor
    {
        internal partial class QueryProcessor
        {
            #region obsoleteCompactedZoneDiameterOperand
            /// <summary>
            /// Returns a conditional expression based on if any value was passed for the criteria of ObsoleteCompactedZoneDiameter.
            /// </summary>
            /// <param name="criteria">The criteria that the conditional expression will be generated from.</param>
            /// <param name="parameterBindings">A list of parameter bindings that will be used for parameterizing the query.</param>
            /// <returns>An <see cref="IConditional"/> expression based on the passed in obsoleteCompactedZoneDiameter criteria.</returns>
            protected IConditional GetObsoleteCompactedZoneDiameter(
                DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var simpleTableReference = GetSimpleTableReference("COMPLETION_FORMATION_PROPERTY", Model.GetEntity("DARCY_COMPLETION_FORM"));

                if ((criteria.ObsoleteCompactedZoneDiameter.Operator == PredicateOperator.IS_NULL) || (criteria.ObsoleteCompactedZoneDiameter.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("COMPACTED_ZONE_DIAMETER"), simpleTableReference), criteria.ObsoleteCompactedZoneDiameter.Operator);
                    return conditional;
                }

                if ((criteria.ObsoleteCompactedZoneDiameter.Operator != PredicateOperator.BETWEEN) && (criteria.ObsoleteCompactedZoneDiameter.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("COMPACTED_ZONE_DIAMETER"), simpleTableReference),
                        criteria.ObsoleteCompactedZoneDiameter.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE"));

                    if (criteria.ObsoleteCompactedZoneDiameter.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ObsoleteCompactedZoneDiameter.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ObsoleteCompactedZoneDiameter.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            #endregion
            #region obsoleteDamagedZoneDiameterOperand
            /// <summary>
            /// Returns a conditional expression based on if any value was passed for the criteria of ObsoleteDamagedZoneDiameter.
            /// </summary>
            /// <param name="criteria">The criteria that the conditional expression will be generated from.</param>
            /// <param name="parameterBindings">A list of parameter bindings that will be used for parameterizing the query.</param>
            /// <returns>An <see cref="IConditional"/> expression based on the passed in obsoleteDamagedZoneDiameter criteria.</returns>
            protected IConditional GetObsoleteDamagedZoneDiameter(
                DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var simpleTableReference = GetSimpleTableReference("COMPLETION_FORMATION_PROPERTY", Model.GetEntity("DARCY_COMPLETION_FORM"));

                if ((criteria.ObsoleteDamagedZoneDiameter.Operator == PredicateOperator.IS_NULL) || (criteria.ObsoleteDamagedZoneDiameter.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("DAMAGED_ZONE_DIAMETER"), simpleTableReference), criteria.ObsoleteDamagedZoneDiameter.Operator);
                    return conditional;
                }

                if ((criteria.ObsoleteDamagedZoneDiameter.Operator != PredicateOperator.BETWEEN) && (criteria.ObsoleteDamagedZoneDiameter.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("DAMAGED_ZONE_DIAMETER"), simpleTableReference),
                        criteria.ObsoleteDamagedZoneDiameter.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE"));

                    if (criteria.ObsoleteDamagedZoneDiameter.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ObsoleteDamagedZoneDiameter.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ObsoleteDamagedZoneDiameter.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }
            #endregion
            #region partialPenetrationSkinOperand
            /// <summary>
            /// Returns a conditional expression based on if any value was passed for the criteria of PartialPenetrationSkin.
            /// </summary>
            /// <param name="criteria">The criteria that the conditional expression will be generated from.</param>
            /// <param name="parameterBindings">A list of parameter bindings that will be used for parameterizing the query.</param>
            /// <returns>An <see cref="IConditional"/> expression based on the passed in partialPenetrationSkin criteria.</returns>
            protected IConditional GetPartialPenetrationSkin(
                DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var simpleTableReference = GetSimpleTableReference("COMPLETION_FORMATION_PROPERTY", Model.GetEntity("DARCY_COMPLETION_FORM"));

                if ((criteria.PartialPenetrationSkin.Operator == PredicateOperator.IS_NULL) || (criteria.PartialPenetrationSkin.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PARTIAL_PENETRATION_SKIN"), simpleTableReference), criteria.PartialPenetrationSkin.Operator);
                    return conditional;
                }

                if ((criteria.PartialPenetrationSkin.Operator != PredicateOperator.BETWEEN) && (criteria.PartialPenetrationSkin.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PARTIAL_PENETRATION_SKIN"), simpleTableReference),
                        criteria.PartialPenetrationSkin.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE"));

                    if (criteria.PartialPenetrationSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PartialPenetrationSkin.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PartialPenetrationSkin.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }
            #endregion
            #region perforationSkinOperand
            /// <summary>
            /// Returns a conditional expression based on if any value was passed for the criteria of PerforationSkin.
            /// </summary>
            /// <param name="criteria">The criteria that the conditional expression will be generated from.</param>
            /// <param name="parameterBindings">A list of parameter bindings that will be used for parameterizing the query.</param>
            /// <returns>An <see cref="IConditional"/> expression based on the passed in perforationSkin criteria.</returns>
            protected IConditional GetPerforationSkin(
                DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var simpleTableReference = GetSimpleTableReference("COMPLETION_FORMATION_PROPERTY", Model.GetEntity("DARCY_COMPLETION_FORM"));

                if ((criteria.PerforationSkin.Operator == PredicateOperator.IS_NULL) || (criteria.PerforationSkin.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PERFORATION_SKIN"), simpleTableReference), criteria.PerforationSkin.Operator);
                    return conditional;
                }

                if ((criteria.PerforationSkin.Operator != PredicateOperator.BETWEEN) && (criteria.PerforationSkin.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PERFORATION_SKIN"), simpleTableReference),
                        criteria.PerforationSkin.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE"));

                    if (criteria.PerforationSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PerforationSkin.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PerforationSkin.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }
            #endregion
            #region perfSkinMethodOperand
            /// <summary>
            /// Returns a conditional expression based on if any value was passed for the criteria of PerfSkinMethod.
            /// </summary>
            /// <param name="criteria">The criteria that the conditional expression will be generated from.</param>
            /// <param name="parameterBindings">A list of parameter bindings that will be used for parameterizing the query.</param>
            /// <returns>An <see cref="IConditional"/> expression based on the passed in perfSkinMethod criteria.</returns>
            protected IConditional GetPerfSkinMethod(
                DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var simpleTableReference = GetSimpleTableReference("COMPLETION_FORMATION_PROPERTY", Model.GetEntity("DARCY_COMPLETION_FORM"));

                if ((criteria.PerfSkinMethod.Operator == PredicateOperator.IS_NULL) || (criteria.PerfSkinMethod.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PERF_SKIN_METHOD"), simpleTableReference), criteria.PerfSkinMethod.Operator);
                    return conditional;
                }

                if ((criteria.PerfSkinMethod.Operator != PredicateOperator.BETWEEN) && (criteria.PerfSkinMethod.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PERF_SKIN_METHOD"), simpleTableReference),
                        criteria.PerfSkinMethod.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR"));

                    if (criteria.PerfSkinMethod.SetConstraintValues != null)
                    {
                        var strings = new string[criteria.PerfSkinMethod.SetConstraintValues.Count];

                        var entries = (List<PerforationSkinMethod>)criteria.PerfSkinMethod.SetConstraintValues;

                        for (var i = 0; i < criteria.PerfSkinMethod.SetConstraintValues.Count; i++)
                        {
                            strings[i] = DarcyCompletionModelSeabedImpl.ConvertToString(entries[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(strings)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToString(criteria.PerfSkinMethod.SingletonConstraintValue))));
                    }

                    return conditional;
                }

                return conditional;
            }
            #endregion
            #region porosityOperand
            /// <summary>
            /// Returns a conditional expression based on if any value was passed for the criteria of Porosity.
            /// </summary>
            /// <param name="criteria">The criteria that the conditional expression will be generated from.</param>
            /// <param name="parameterBindings">A list of parameter bindings that will be used for parameterizing the query.</param>
            /// <returns>An <see cref="IConditional"/> expression based on the passed in porosity criteria.</returns>
            protected IConditional GetPorosity(
                DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                var simpleTableReference = GetSimpleTableReference("COMPLETION_FORMATION_PROPERTY", Model.GetEntity("DARCY_COMPLETION_FORM"));

                if ((criteria.Porosity.Operator == PredicateOperator.IS_NULL) || (criteria.Porosity.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("POROSITY"), simpleTableReference), criteria.Porosity.Operator);
                    return conditional;
                }

                if ((criteria.Porosity.Operator != PredicateOperator.BETWEEN) && (criteria.Porosity.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("POROSITY"), simpleTableReference),
                        criteria.Porosity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE"));

                    if (criteria.Porosity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Porosity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Porosity.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            #endregion
        }
    }
}
