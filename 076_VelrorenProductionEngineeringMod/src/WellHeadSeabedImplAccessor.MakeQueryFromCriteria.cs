/*
 * Turns a well-head query criteria object into filter conditions and sort orderings, then passes
 * the same lists to the equipment-level query processor so that it can add its own. Each criterion
 * that is set is handled in a fixed order. Plain column criteria add a condition only when they
 * carry an operator, and most of them can also add an ordering on a column of the "WellHead2"
 * table reference. Reference criteria always try to build a condition, and the whole method
 * returns false as soon as one of them cannot be built. Conditions collect in the caller's list in
 * block order, followed by whatever the base processor adds.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using JetBrains.Annotations;

    using Common = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Metadata = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class WellHeadSeabedImplAccessor : Common.ImplAccessor<IImplWellHead>, Common.IAbstractEntityImplAccessor<IImplEquipment>, Common.IAbstractEntityImplAccessor<IImplNamedItem>, Common.IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Fills conditions and parameterBindings in place rather than returning new ones, so
            /// the caller owns both lists and sees every entry added before any early return. The
            /// boolean result is false when a reference criterion yields no condition; otherwise it
            /// is the equipment-level processor's result. Sort orderings are not placed in either
            /// list; they go through AddOrderingIfNotNone.
            /// </summary>
            public override bool MakeQueryFromCriteria(Common.AbstractQueryCriteria xcriteria, IList<Metadata.IConditional> conditions, IList<Metadata.IValueOperand> parameterBindings)
            {
                Metadata.IStructuredQueryFactory factory = new Metadata.Impl.StructuredQueryFactory();

                // The explicit cast throws InvalidCastException when xcriteria is some other
                // criteria type. A null xcriteria passes the cast as null and then fails with
                // NullReferenceException at the first property access below.
                WellHeadAccessor.QueryCriteria criteria = (WellHeadAccessor.QueryCriteria)xcriteria;

                // The value set here is never returned as it stands: the only normal exit returns
                // whatever the base call assigns, and every failure path in between returns false
                // directly.
                bool enabled = true;
                #region GasFlowRate
                // A null criterion leaves the column out of the query entirely, with no condition
                // and no ordering. Every block below follows the same null-means-absent rule, so
                // an empty criteria object adds nothing here and goes straight to the base call.
                if (criteria.GasFlowRate != null)
                {
                    // The operator and the ordering are independent. A GasFlowRate criterion with
                    // a null Operator but a set Ordering adds no filter, yet the results are still
                    // sorted on this column.
                    if (criteria.GasFlowRate.Operator != null)
                    {
                        // The builder receives the whole criteria object and the shared binding
                        // list, not just the GasFlowRate entry. Its result goes through
                        // AddIfNonNull, so a null result from a column builder skips the column
                        // instead of aborting the method, unlike the reference criteria further
                        // down.
                        AddIfNonNull(conditions, this.GetGasFlowRate(criteria, parameterBindings));
                    }
                    // The table reference is looked up by the fixed name "WellHead2" together with
                    // the root entity definition. This is the same key that is written into
                    // TableReferences after the base call, so the ordering operands and that final
                    // entry share one name.
                    Metadata.ISimpleTableReference gasFlowRateTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    // The ordering operand pairs the GasFlowRate attribute of the WellHead2 schema
                    // with the table reference just obtained. Ordering and OrderRank are passed on
                    // as given. For example, GasFlowRate with rank 2 and LiquidFlowRate with rank
                    // 1 are handed over in block order, but each keeps its own rank value.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(gasFlowRateTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.GasFlowRate.Value), gasFlowRateTable), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
                }
                #endregion GasFlowRate

                #region LiquidFlowRate
                // LiquidFlowRate follows the same two-step pattern: an optional condition when an
                // operator is present, then an ordering request on its own WellHead2 column.
                if (criteria.LiquidFlowRate != null)
                {
                    if (criteria.LiquidFlowRate.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetLiquidFlowRate(criteria, parameterBindings));
                    }
                    // Each block fetches its own table reference instead of sharing one. Every
                    // block passes the same name and entity, so a change to the table name has to
                    // be made in every block and also in the TableReferences assignment at the
                    // end.
                    Metadata.ISimpleTableReference liquidFlowRateTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(liquidFlowRateTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.LiquidFlowRate.Value), liquidFlowRateTable), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
                }
                #endregion LiquidFlowRate

                #region MassFlowRate
                // MassFlowRate is a third flow-rate column handled the same way. If all three
                // flow-rate criteria carry an operator, three separate conditions are appended in
                // the order gas, liquid, mass.
                if (criteria.MassFlowRate != null)
                {
                    if (criteria.MassFlowRate.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetMassFlowRate(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference massFlowRateTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(massFlowRateTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.MassFlowRate.Value), massFlowRateTable), criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank);
                }
                #endregion MassFlowRate

                #region FlowRateType
                // FlowRateType contributes only a filter when its operator is set. Unlike the
                // numeric blocks above, it builds no attribute operand and asks for no ordering.
                if (criteria.FlowRateType != null)
                {
                    if (criteria.FlowRateType.Operator != null)
                    {
                        // The condition comes from GetFlowRateType, which receives the whole
                        // criteria object like every other builder here.
                        AddIfNonNull(conditions, this.GetFlowRateType(criteria, parameterBindings));
                    }
                    if (criteria.FlowRateType.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion FlowRateType

                #region CheckValveSetting
                // CheckValveSetting is handled like FlowRateType: a filter only, with no ordering
                // operand built for it.
                if (criteria.CheckValveSetting != null)
                {
                    if (criteria.CheckValveSetting.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetCheckValveSetting(criteria, parameterBindings));
                    }
                    if (criteria.CheckValveSetting.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion CheckValveSetting

                #region WellheadDepth
                // WellheadDepth returns to the full pattern. With an operator set, its condition
                // is appended after any earlier flow-rate or setting conditions, so the position
                // of each block fixes where its condition sits in the caller's list.
                if (criteria.WellheadDepth != null)
                {
                    if (criteria.WellheadDepth.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetWellheadDepth(criteria, parameterBindings));
                    }
                    // The table reference is fetched again under "WellHead2"; the ordering operand
                    // below binds the WellheadDepth attribute to it.
                    Metadata.ISimpleTableReference wellheadDepthTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(wellheadDepthTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.WellheadDepth.Value), wellheadDepthTable), criteria.WellheadDepth.Ordering, criteria.WellheadDepth.OrderRank);
                }
                #endregion WellheadDepth

                #region AmbientTemperature
                // AmbientTemperature adds a filter when its operator is set and can sort on its
                // WellHead2 column using its own Ordering and OrderRank.
                if (criteria.AmbientTemperature != null)
                {
                    if (criteria.AmbientTemperature.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetAmbientTemperature(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference ambientTemperatureTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(ambientTemperatureTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.AmbientTemperature.Value), ambientTemperatureTable), criteria.AmbientTemperature.Ordering, criteria.AmbientTemperature.OrderRank);
                }
                #endregion AmbientTemperature

                #region IsBuiltinTemplate
                // IsBuiltinTemplate and the flag-like criteria that follow use the same column
                // path as the numeric ones, so they can be both filtered and sorted on.
                if (criteria.IsBuiltinTemplate != null)
                {
                    if (criteria.IsBuiltinTemplate.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetIsBuiltinTemplate(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference isBuiltinTemplateTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(isBuiltinTemplateTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.IsBuiltinTemplate.Value), isBuiltinTemplateTable), criteria.IsBuiltinTemplate.Ordering, criteria.IsBuiltinTemplate.OrderRank);
                }
                #endregion IsBuiltinTemplate

                #region OverrideCorrosion
                // OverrideCorrosion is a plain column criterion handled by the full pattern, and
                // is distinct from the reference-style corrosion model criteria further down.
                if (criteria.OverrideCorrosion != null)
                {
                    if (criteria.OverrideCorrosion.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetOverrideCorrosion(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference overrideCorrosionTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(overrideCorrosionTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.OverrideCorrosion.Value), overrideCorrosionTable), criteria.OverrideCorrosion.Ordering, criteria.OverrideCorrosion.OrderRank);
                }
                #endregion OverrideCorrosion

                #region UseGasliftValve
                // UseGasliftValve, AlhanatiCheck and the gas-lift related columns below each
                // repeat the column pattern without any dependence on one another. Setting one
                // does not change how any other is treated.
                if (criteria.UseGasliftValve != null)
                {
                    if (criteria.UseGasliftValve.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetUseGasliftValve(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference useGasliftValveTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(useGasliftValveTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.UseGasliftValve.Value), useGasliftValveTable), criteria.UseGasliftValve.Ordering, criteria.UseGasliftValve.OrderRank);
                }
                #endregion UseGasliftValve

                #region AlhanatiCheck
                if (criteria.AlhanatiCheck != null)
                {
                    if (criteria.AlhanatiCheck.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetAlhanatiCheck(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference alhanatiCheckTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alhanatiCheckTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.AlhanatiCheck.Value), alhanatiCheckTable), criteria.AlhanatiCheck.Ordering, criteria.AlhanatiCheck.OrderRank);
                }
                #endregion AlhanatiCheck

                #region TemperatureCorrection
                // TemperatureCorrection and TempCorrectionStartingDepth are independent criteria,
                // so a filter on the starting depth is added even when TemperatureCorrection is
                // null.
                if (criteria.TemperatureCorrection != null)
                {
                    if (criteria.TemperatureCorrection.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetTemperatureCorrection(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference temperatureCorrectionTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(temperatureCorrectionTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.TemperatureCorrection.Value), temperatureCorrectionTable), criteria.TemperatureCorrection.Ordering, criteria.TemperatureCorrection.OrderRank);
                }
                #endregion TemperatureCorrection

                #region TempCorrectionStartingDepth
                if (criteria.TempCorrectionStartingDepth != null)
                {
                    if (criteria.TempCorrectionStartingDepth.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetTempCorrectionStartingDepth(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference tempCorrectionStartingDepthTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tempCorrectionStartingDepthTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.TempCorrectionStartingDepth.Value), tempCorrectionStartingDepthTable), criteria.TempCorrectionStartingDepth.Ordering, criteria.TempCorrectionStartingDepth.OrderRank);
                }
                #endregion TempCorrectionStartingDepth

                #region SurfaceGasTemperature
                // SurfaceGasTemperature and SurfaceGasPressure each map to their own WellHead2
                // attribute for ordering. Each uses its own schema member, so a sort on one never
                // picks up the other's column.
                if (criteria.SurfaceGasTemperature != null)
                {
                    if (criteria.SurfaceGasTemperature.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetSurfaceGasTemperature(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference surfaceGasTemperatureTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(surfaceGasTemperatureTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.SurfaceGasTemperature.Value), surfaceGasTemperatureTable), criteria.SurfaceGasTemperature.Ordering, criteria.SurfaceGasTemperature.OrderRank);
                }
                #endregion SurfaceGasTemperature

                #region SurfaceGasPressure
                if (criteria.SurfaceGasPressure != null)
                {
                    if (criteria.SurfaceGasPressure.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetSurfaceGasPressure(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference surfaceGasPressureTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(surfaceGasPressureTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.SurfaceGasPressure.Value), surfaceGasPressureTable), criteria.SurfaceGasPressure.Ordering, criteria.SurfaceGasPressure.OrderRank);
                }
                #endregion SurfaceGasPressure

                #region TargetInjectionRate
                // TargetInjectionRate is a numeric column. It gives an optional filter plus an
                // optional ordering on its WellHead2 attribute.
                if (criteria.TargetInjectionRate != null)
                {
                    if (criteria.TargetInjectionRate.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetTargetInjectionRate(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference targetInjectionRateTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetInjectionRateTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.TargetInjectionRate.Value), targetInjectionRateTable), criteria.TargetInjectionRate.Ordering, criteria.TargetInjectionRate.OrderRank);
                }
                #endregion TargetInjectionRate

                #region MinValveInjectionDP
                // MinValveInjectionDP follows the same full pattern as the injection-rate columns.
                if (criteria.MinValveInjectionDP != null)
                {
                    if (criteria.MinValveInjectionDP.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetMinValveInjectionDP(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference minValveInjectionDPTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(minValveInjectionDPTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.MinValveInjectionDP.Value), minValveInjectionDPTable), criteria.MinValveInjectionDP.Ordering, criteria.MinValveInjectionDP.OrderRank);
                }
                #endregion MinValveInjectionDP

                #region GasLiftInputOption
                // GasLiftInputOption is handled like the other option-type criteria: a filter
                // only, with no ordering operand built.
                if (criteria.GasLiftInputOption != null)
                {
                    if (criteria.GasLiftInputOption.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetGasLiftInputOption(criteria, parameterBindings));
                    }
                    if (criteria.GasLiftInputOption.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion GasLiftInputOption

                #region GasSpecificGravity
                // GasSpecificGravity, TuningFactor and TestRackTemperature each take the full
                // column path with their own WellHead2 attribute.
                if (criteria.GasSpecificGravity != null)
                {
                    if (criteria.GasSpecificGravity.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetGasSpecificGravity(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference gasSpecificGravityTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(gasSpecificGravityTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.GasSpecificGravity.Value), gasSpecificGravityTable), criteria.GasSpecificGravity.Ordering, criteria.GasSpecificGravity.OrderRank);
                }
                #endregion GasSpecificGravity

                #region TuningFactor
                if (criteria.TuningFactor != null)
                {
                    if (criteria.TuningFactor.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetTuningFactor(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference tuningFactorTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tuningFactorTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.TuningFactor.Value), tuningFactorTable), criteria.TuningFactor.Ordering, criteria.TuningFactor.OrderRank);
                }
                #endregion TuningFactor

                #region TestRackTemperature
                if (criteria.TestRackTemperature != null)
                {
                    if (criteria.TestRackTemperature.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetTestRackTemperature(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference testRackTemperatureTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(testRackTemperatureTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.TestRackTemperature.Value), testRackTemperatureTable), criteria.TestRackTemperature.Ordering, criteria.TestRackTemperature.OrderRank);
                }
                #endregion TestRackTemperature

                #region NitrogenCorrectionType
                // NitrogenCorrectionType contributes only a filter when its operator is set, like
                // the other type and option criteria.
                if (criteria.NitrogenCorrectionType != null)
                {
                    if (criteria.NitrogenCorrectionType.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetNitrogenCorrectionType(criteria, parameterBindings));
                    }
                    if (criteria.NitrogenCorrectionType.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion NitrogenCorrectionType

                #region IsTemplate
                // IsTemplate is a separate column from IsBuiltinTemplate. Each has its own
                // criterion, condition builder and schema attribute, so filtering on one leaves
                // the other unconstrained.
                if (criteria.IsTemplate != null)
                {
                    if (criteria.IsTemplate.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetIsTemplate(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference isTemplateTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(isTemplateTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.IsTemplate.Value), isTemplateTable), criteria.IsTemplate.Ordering, criteria.IsTemplate.OrderRank);
                }
                #endregion IsTemplate

                #region Comments
                // Comments is treated as an ordinary column, so it can be filtered through
                // GetComments and sorted on its WellHead2 attribute.
                if (criteria.Comments != null)
                {
                    if (criteria.Comments.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetComments(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference commentsTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(commentsTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.Comments.Value), commentsTable), criteria.Comments.Ordering, criteria.Comments.OrderRank);
                }
                #endregion Comments

                #region IsMultiPointing
                // IsMultiPointing follows the full column pattern.
                if (criteria.IsMultiPointing != null)
                {
                    if (criteria.IsMultiPointing.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetIsMultiPointing(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference isMultiPointingTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(isMultiPointingTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.IsMultiPointing.Value), isMultiPointingTable), criteria.IsMultiPointing.Ordering, criteria.IsMultiPointing.OrderRank);
                }
                #endregion IsMultiPointing

                #region DiagnosticsType
                // DiagnosticsType, ThrottlingOption and PressureGradientType below are filter-only
                // criteria that build no ordering operand.
                if (criteria.DiagnosticsType != null)
                {
                    if (criteria.DiagnosticsType.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetDiagnosticsType(criteria, parameterBindings));
                    }
                    if (criteria.DiagnosticsType.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion DiagnosticsType

                #region ThrottlingOption
                if (criteria.ThrottlingOption != null)
                {
                    if (criteria.ThrottlingOption.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetThrottlingOption(criteria, parameterBindings));
                    }
                    if (criteria.ThrottlingOption.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion ThrottlingOption

                #region PressureGradientType
                if (criteria.PressureGradientType != null)
                {
                    if (criteria.PressureGradientType.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetPressureGradientType(criteria, parameterBindings));
                    }
                    if (criteria.PressureGradientType.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion PressureGradientType

                #region MinimumInjectionRate
                // MinimumInjectionRate and MaximumInjectionRate are independent. Setting both with
                // operators appends two conditions, minimum first, and the method does not check
                // that they form a consistent range.
                if (criteria.MinimumInjectionRate != null)
                {
                    if (criteria.MinimumInjectionRate.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetMinimumInjectionRate(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference minimumInjectionRateTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(minimumInjectionRateTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.MinimumInjectionRate.Value), minimumInjectionRateTable), criteria.MinimumInjectionRate.Ordering, criteria.MinimumInjectionRate.OrderRank);
                }
                #endregion MinimumInjectionRate

                #region MaximumInjectionRate
                if (criteria.MaximumInjectionRate != null)
                {
                    if (criteria.MaximumInjectionRate.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetMaximumInjectionRate(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference maximumInjectionRateTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(maximumInjectionRateTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.MaximumInjectionRate.Value), maximumInjectionRateTable), criteria.MaximumInjectionRate.Ordering, criteria.MaximumInjectionRate.OrderRank);
                }
                #endregion MaximumInjectionRate

                #region WellType
                // WellType and TubingConfig are filter-only criteria, like the other type and
                // option blocks.
                if (criteria.WellType != null)
                {
                    if (criteria.WellType.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetWellType(criteria, parameterBindings));
                    }
                    if (criteria.WellType.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion WellType

                #region TubingConfig
                if (criteria.TubingConfig != null)
                {
                    if (criteria.TubingConfig.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetTubingConfig(criteria, parameterBindings));
                    }
                    if (criteria.TubingConfig.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion TubingConfig

                #region IsInjectionThroughOuterTubing
                // IsInjectionThroughOuterTubing is the last plain column block with ordering
                // support before the reference criteria.
                if (criteria.IsInjectionThroughOuterTubing != null)
                {
                    if (criteria.IsInjectionThroughOuterTubing.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetIsInjectionThroughOuterTubing(criteria, parameterBindings));
                    }
                    Metadata.ISimpleTableReference isInjectionThroughOuterTubingTable = GetSimpleTableReference("WellHead2", Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(isInjectionThroughOuterTubingTable.QueryEntity.GetAttribute(Metadata.AttributeSchema.WellHead2.IsInjectionThroughOuterTubing.Value), isInjectionThroughOuterTubingTable), criteria.IsInjectionThroughOuterTubing.Ordering, criteria.IsInjectionThroughOuterTubing.OrderRank);
                }
                #endregion IsInjectionThroughOuterTubing

                #region OverrideCorrelation
                // From here on, the reference criteria ignore Operator. A non-null criterion
                // always calls its builder, and the builder's result decides whether the method
                // can continue at all.
                if (criteria.OverrideCorrelation != null)
                {
                    // The condition is built before the null test, so any entries the builder adds
                    // to parameterBindings stay in that list whichever branch is taken.
                    Metadata.IConditional overrideCorrelationCondition = this.GetOverrideCorrelation(criteria, parameterBindings);
                    // A null condition here returns false at once. For example, with GasFlowRate
                    // and OverrideCorrelation both set and GetOverrideCorrelation returning null,
                    // the GasFlowRate condition stays in the caller's list, the later blocks never
                    // run, the base processor is not called, and TableReferences is not updated.
                    if (overrideCorrelationCondition != null)
                    {
                        AddIfNonNull(conditions, overrideCorrelationCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.OverrideCorrelation.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion OverrideCorrelation

                #region OverrideTransferOptions
                // OverrideTransferOptions follows the same rule as OverrideCorrelation: its
                // condition must be buildable or the whole translation stops with false.
                if (criteria.OverrideTransferOptions != null)
                {
                    Metadata.IConditional overrideTransferOptionsCondition = this.GetOverrideTransferOptions(criteria, parameterBindings);
                    if (overrideTransferOptionsCondition != null)
                    {
                        AddIfNonNull(conditions, overrideTransferOptionsCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.OverrideTransferOptions.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion OverrideTransferOptions

                #region OverrideTpaCorrosionModel
                // OverrideTpaCorrosionModel and OverrideDeWaardCorrosionModel each follow the same
                // all-or-nothing rule. A failure in the first one means the second is never
                // examined.
                if (criteria.OverrideTpaCorrosionModel != null)
                {
                    Metadata.IConditional overrideTpaCorrosionModelCondition = this.GetOverrideTpaCorrosionModel(criteria, parameterBindings);
                    if (overrideTpaCorrosionModelCondition != null)
                    {
                        AddIfNonNull(conditions, overrideTpaCorrosionModelCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.OverrideTpaCorrosionModel.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion OverrideTpaCorrosionModel

                #region OverrideDeWaardCorrosionModel
                if (criteria.OverrideDeWaardCorrosionModel != null)
                {
                    Metadata.IConditional overrideDeWaardCorrosionModelCondition = this.GetOverrideDeWaardCorrosionModel(criteria, parameterBindings);
                    if (overrideDeWaardCorrosionModelCondition != null)
                    {
                        AddIfNonNull(conditions, overrideDeWaardCorrosionModelCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.OverrideDeWaardCorrosionModel.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion OverrideDeWaardCorrosionModel

                #region WellStreamOutlet
                // WellStreamOutlet and WellOutletEquipment are reference criteria; a null
                // condition from either one ends the method with false.
                if (criteria.WellStreamOutlet != null)
                {
                    Metadata.IConditional wellStreamOutletCondition = this.GetWellStreamOutlet(criteria, parameterBindings);
                    if (wellStreamOutletCondition != null)
                    {
                        AddIfNonNull(conditions, wellStreamOutletCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.WellStreamOutlet.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion WellStreamOutlet

                #region WellOutletEquipment
                if (criteria.WellOutletEquipment != null)
                {
                    Metadata.IConditional wellOutletEquipmentCondition = this.GetWellOutletEquipment(criteria, parameterBindings);
                    if (wellOutletEquipmentCondition != null)
                    {
                        AddIfNonNull(conditions, wellOutletEquipmentCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.WellOutletEquipment.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion WellOutletEquipment

                #region Model
                // The Model criterion is read from criteria.Model, not from the processor's own
                // Model property that the table lookups use. Its condition must be buildable, or
                // the method returns false.
                if (criteria.Model != null)
                {
                    Metadata.IConditional modelCondition = this.GetModel(criteria, parameterBindings);
                    if (modelCondition != null)
                    {
                        AddIfNonNull(conditions, modelCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.Model.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion Model

                #region AssociatedBlackOilFluid
                // The three associated-fluid criteria are checked in the order black-oil,
                // compositional, MFL. The first one whose builder returns null stops the method,
                // so the later ones are not consulted.
                if (criteria.AssociatedBlackOilFluid != null)
                {
                    Metadata.IConditional associatedBlackOilFluidCondition = this.GetAssociatedBlackOilFluid(criteria, parameterBindings);
                    if (associatedBlackOilFluidCondition != null)
                    {
                        AddIfNonNull(conditions, associatedBlackOilFluidCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.AssociatedBlackOilFluid.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion AssociatedBlackOilFluid

                #region AssociatedCompositionalFluid
                if (criteria.AssociatedCompositionalFluid != null)
                {
                    Metadata.IConditional associatedCompositionalFluidCondition = this.GetAssociatedCompositionalFluid(criteria, parameterBindings);
                    if (associatedCompositionalFluidCondition != null)
                    {
                        AddIfNonNull(conditions, associatedCompositionalFluidCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.AssociatedCompositionalFluid.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion AssociatedCompositionalFluid

                #region AssociatedMFLFluid
                if (criteria.AssociatedMFLFluid != null)
                {
                    Metadata.IConditional associatedMFLFluidCondition = this.GetAssociatedMFLFluid(criteria, parameterBindings);
                    if (associatedMFLFluidCondition != null)
                    {
                        AddIfNonNull(conditions, associatedMFLFluidCondition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.AssociatedMFLFluid.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion AssociatedMFLFluid

                #region Boreholes
                // Boreholes goes back to the operator check: without an operator no condition is
                // built, and a null builder result does not abort the method.
                if (criteria.Boreholes != null)
                {
                    if (criteria.Boreholes.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetBoreholes(criteria, parameterBindings));
                    }
                    if (criteria.Boreholes.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion Boreholes

                #region Fluids
                // Fluids is the last well-head criterion. Like Boreholes, it adds a filter only
                // when an operator is present and never causes an early false.
                if (criteria.Fluids != null)
                {
                    if (criteria.Fluids.Operator != null)
                    {
                        AddIfNonNull(conditions, this.GetFluids(criteria, parameterBindings));
                    }
                    if (criteria.Fluids.Ordering != Common.Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }
                #endregion Fluids
                // The base processor receives the same lists, so its conditions are appended after
                // all the well-head ones. Its return value becomes this method's result, which
                // means a false from the inherited criteria is passed through unchanged.
                enabled = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Runs only when no early false was taken. It stores a newly created reference
                // under "WellHead2", built from the root entity definition, and replaces any entry
                // already held under that key.
                this.TableReferences["WellHead2"] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(RootEntityTypeName), "WellHead2");
                Metadata.IEntityDefinition entityDef = this.Model.GetEntity(RootEntityTypeName);
                Metadata.ISimpleTableReference s1 = GetSimpleTableReference("WellHead2", entityDef);
                return enabled;
            }
        }
    }
}
