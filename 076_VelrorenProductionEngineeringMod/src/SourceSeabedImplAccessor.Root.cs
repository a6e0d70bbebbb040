/*
 * Builds the filter conditions and sort orderings for a Seabed data-store query over source
 * entities, in a nested QueryProcessor that extends the equipment query processor.
 * MakeQueryFromCriteria reads a criteria object field by field in a fixed order. It appends
 * conditionals to the caller's list and registers orderings against table references obtained from
 * GetSimpleTableReference. Criteria that refer to other entities must yield a conditional, or the
 * method stops and returns false. Once every source field is handled, the base equipment processor
 * adds its own conditions, its result becomes the return value, and a table reference entry is
 * written last.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>SourceSeabedImplAccessor</b> is the implementation accessor for IImplSource mapped to the Seabed data store.
    /// </summary>
    [Description("<b>SourceSeabedImplAccessor</b> is the implementation accessor for IImplSource mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class SourceSeabedImplAccessor : ImplAccessor<IImplSource>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Appends to conditions and parameterBindings rather than replacing them, so the
            /// caller's lists may already hold entries when this runs. The returned flag reports
            /// whether the criteria could be turned into a query. Every criterion property is
            /// optional: a null property contributes nothing here, so a criteria object whose
            /// properties are all null adds only what the base processor adds.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var f = new StructuredQueryFactory();

                // There is no type test before this cast, so passing any AbstractQueryCriteria
                // that is not a SourceAccessor.QueryCriteria throws InvalidCastException before
                // anything is appended to either list.
                var criteria = (SourceAccessor.QueryCriteria)xcriteria;

                var completed = true;

                // Value criteria follow one pattern. The filter is built only when an Operator is
                // set, but the ordering step runs whenever the criterion object itself exists, so
                // a caller can sort on a field without filtering on it. For example, a UsePQCurve
                // criterion with a null Operator and an ascending Ordering adds no conditional,
                // yet its Ordering and OrderRank are still handed to AddOrderingIfNotNone.
                if (criteria.UsePQCurve != null)
                {
                    if (criteria.UsePQCurve.Operator != null)
                    {
                        // The Get helper receives the whole criteria object together with
                        // parameterBindings, and its result goes through AddIfNonNull instead of
                        // being added directly, so this call does not itself test the result for
                        // null.
                        this.AddIfNonNull(conditions, GetUsePQCurve(criteria, parameterBindings));
                    }

                    // The ordering operand is an attribute of the entity behind a table reference
                    // from GetSimpleTableReference. OrderRank travels with the Ordering and gives
                    // this criterion's place among the orderings requested in the same call.
                    var r2i1 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i1.QueryEntity.GetAttribute(""), r2i1), criteria.UsePQCurve.Ordering, criteria.UsePQCurve.OrderRank);
                }

                // Temperature, and each flow-rate, pressure and ratio field below with its own
                // table reference variable, repeats the UsePQCurve pattern. Reordering these
                // blocks changes the order of the appended conditionals and of the ordering calls.
                if (criteria.Temperature != null)
                {
                    if (criteria.Temperature.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetTemperature(criteria, parameterBindings));
                    }

                    var r2i2 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i2.QueryEntity.GetAttribute(""), r2i2), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
                }

                // SelectedRateType can be filtered the same way when its Operator is set, but
                // unlike the flow-rate fields no table reference or attribute operand is built for
                // it here.
                if (criteria.SelectedRateType != null)
                {
                    if (criteria.SelectedRateType.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetSelectedRateType(criteria, parameterBindings));
                    }

                    if (criteria.SelectedRateType.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // GasFlowRate, LiquidFlowRate and MassFlowRate each build their own table
                // reference and attribute operand, so the ordering for each refers to its own
                // operand even when several are set together.
                if (criteria.GasFlowRate != null)
                {
                    if (criteria.GasFlowRate.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetGasFlowRate(criteria, parameterBindings));
                    }

                    var r2i3 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i3.QueryEntity.GetAttribute(""), r2i3), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
                }

                if (criteria.LiquidFlowRate != null)
                {
                    if (criteria.LiquidFlowRate.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetLiquidFlowRate(criteria, parameterBindings));
                    }

                    var r2i4 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i4.QueryEntity.GetAttribute(""), r2i4), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
                }

                if (criteria.MassFlowRate != null)
                {
                    if (criteria.MassFlowRate.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetMassFlowRate(criteria, parameterBindings));
                    }

                    var r2i5 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i5.QueryEntity.GetAttribute(""), r2i5), criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank);
                }

                if (criteria.Pressure != null)
                {
                    if (criteria.Pressure.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
                    }

                    var r2i6 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i6.QueryEntity.GetAttribute(""), r2i6), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
                }

                // UseGasRatio and UseWaterRatio, like SelectedRateType, get a filter when an
                // Operator is set, and no table reference or attribute operand is built for them.
                if (criteria.UseGasRatio != null)
                {
                    if (criteria.UseGasRatio.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetUseGasRatio(criteria, parameterBindings));
                    }

                    if (criteria.UseGasRatio.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                if (criteria.UseWaterRatio != null)
                {
                    if (criteria.UseWaterRatio.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetUseWaterRatio(criteria, parameterBindings));
                    }

                    if (criteria.UseWaterRatio.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                if (criteria.GOR != null)
                {
                    if (criteria.GOR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetGOR(criteria, parameterBindings));
                    }

                    var r2i7 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i7.QueryEntity.GetAttribute(""), r2i7), criteria.GOR.Ordering, criteria.GOR.OrderRank);
                }

                if (criteria.OGR != null)
                {
                    if (criteria.OGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetOGR(criteria, parameterBindings));
                    }

                    var r2i8 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i8.QueryEntity.GetAttribute(""), r2i8), criteria.OGR.Ordering, criteria.OGR.OrderRank);
                }

                if (criteria.GLR != null)
                {
                    if (criteria.GLR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetGLR(criteria, parameterBindings));
                    }

                    var r2i9 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i9.QueryEntity.GetAttribute(""), r2i9), criteria.GLR.Ordering, criteria.GLR.OrderRank);
                }

                if (criteria.LGR != null)
                {
                    if (criteria.LGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetLGR(criteria, parameterBindings));
                    }

                    var r2i10 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i10.QueryEntity.GetAttribute(""), r2i10), criteria.LGR.Ordering, criteria.LGR.OrderRank);
                }

                if (criteria.GWR != null)
                {
                    if (criteria.GWR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetGWR(criteria, parameterBindings));
                    }

                    var r2i11 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i11.QueryEntity.GetAttribute(""), r2i11), criteria.GWR.Ordering, criteria.GWR.OrderRank);
                }

                if (criteria.WGR != null)
                {
                    if (criteria.WGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetWGR(criteria, parameterBindings));
                    }

                    var r2i12 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i12.QueryEntity.GetAttribute(""), r2i12), criteria.WGR.Ordering, criteria.WGR.OrderRank);
                }

                if (criteria.WaterCut != null)
                {
                    if (criteria.WaterCut.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetWaterCut(criteria, parameterBindings));
                    }

                    var r2i13 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i13.QueryEntity.GetAttribute(""), r2i13), criteria.WaterCut.Ordering, criteria.WaterCut.OrderRank);
                }

                // UseFluidOverrides and OverridesInitialized take the full value pattern, with
                // both a conditional when an Operator is set and an ordering step through their
                // own table reference.
                if (criteria.UseFluidOverrides != null)
                {
                    if (criteria.UseFluidOverrides.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetUseFluidOverrides(criteria, parameterBindings));
                    }

                    var r2i14 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i14.QueryEntity.GetAttribute(""), r2i14), criteria.UseFluidOverrides.Ordering, criteria.UseFluidOverrides.OrderRank);
                }

                if (criteria.OverridesInitialized != null)
                {
                    if (criteria.OverridesInitialized.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetOverridesInitialized(criteria, parameterBindings));
                    }

                    var r2i15 = this.GetSimpleTableReference("", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(r2i15.QueryEntity.GetAttribute(""), r2i15), criteria.OverridesInitialized.Ordering, criteria.OverridesInitialized.OrderRank);
                }

                // Reference criteria are handled differently. No Operator check is made, the Get
                // helper is always called, and a null conditional makes the whole method return
                // false at once. Conditionals appended by earlier blocks stay in the caller's
                // list, and the base processor is never reached. For example, Pressure with an
                // Operator set plus a PQCurve criterion for which GetPQCurve returns null leaves
                // the Pressure conditional in conditions and returns false.
                if (criteria.PQCurve != null)
                {
                    var conditional = GetPQCurve(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        // The conditional has already been tested and is not null at this point,
                        // so AddIfNonNull always receives a value on this path.
                        this.AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.PQCurve.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // Parent is reached only after PQCurve, if present, produced a conditional. The
                // five reference criteria run in the order PQCurve, Parent,
                // AssociatedBlackOilFluid, AssociatedCompositionalFluid and AssociatedMFLFluid,
                // and the first null conditional among them decides the false return.
                if (criteria.Parent != null)
                {
                    var conditional = GetParent(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        this.AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.Parent.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // Same rule as PQCurve and Parent: a set AssociatedBlackOilFluid criterion with no
                // resulting conditional ends the method with false before the base processor runs.
                if (criteria.AssociatedBlackOilFluid != null)
                {
                    var conditional = GetAssociatedBlackOilFluid(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        this.AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.AssociatedBlackOilFluid.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                if (criteria.AssociatedCompositionalFluid != null)
                {
                    // Declared as IConditional instead of var. The null test and early false
                    // return behave exactly as in the blocks above.
                    IConditional conditional = GetAssociatedCompositionalFluid(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        this.AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.AssociatedCompositionalFluid.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                if (criteria.AssociatedMFLFluid != null)
                {
                    IConditional conditional = GetAssociatedMFLFluid(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        this.AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.AssociatedMFLFluid.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // Fluids goes back to the value pattern. A null Operator adds no filter, and a
                // null result from GetFluids is passed to AddIfNonNull instead of ending the
                // method with false as the reference criteria do.
                if (criteria.Fluids != null)
                {
                    if (criteria.Fluids.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetFluids(criteria, parameterBindings));
                    }

                    if (criteria.Fluids.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // The base equipment processor runs only after every source criterion has been
                // accepted. It gets the same xcriteria and the same two lists, so its conditions
                // land after the source ones. Whatever it returns, true or false, becomes this
                // method's result, which discards the initial true.
                completed = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Runs only after the base call, so none of the condition or ordering steps above
                // can see the table reference created here.
                this.TableReferences[""] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(""), "");

                var eni4 = this.Model.GetEntity("");
                var esp5 = this.GetSimpleTableReference("", eni4);

                return completed;
            }

            /// <summary>
            /// Static, so one array is shared by every QueryProcessor instance. It is created once
            /// with exactly one entry.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new[] { "" };
        }
    }
}
