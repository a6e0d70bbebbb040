/*
 * Turns a flowline query-criteria object into structured query parts. It adds filter conditions
 * and parameter bindings to lists the caller supplies, and it adds ordering terms through
 * AddOrderingIfNotNone. Each non-null criterion property is handled in a fixed sequence. Its
 * filter condition comes from a matching Get* helper on this processor, and its ordering terms are
 * built against columns of the IIDB_TopSite entity under the canonical alias. After its own
 * criteria, the method passes the same lists to the inherited equipment processor, so the
 * conditions added here come before the inherited ones. A required criterion that yields no
 * condition ends the build with false before the inherited processing runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Inner Classes/// <summary>QueryProcessor for FlowlineSeabedImplAccessor</summary>
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            #region Methods

            /// <summary>
            /// Returns false when the Section criterion or one of the Override* model criteria
            /// yields no condition. Otherwise it returns whatever the inherited
            /// MakeQueryFromCriteria reports. The conditions and parameterBindings lists are shared
            /// with every Get* helper and with the base call, and they are changed in place, so the
            /// caller must pass writable lists. A false return can leave conditions and bindings
            /// from earlier blocks in those lists, so a caller that retries must clear them first.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var factory = new StructuredQueryFactory();
                // The cast throws InvalidCastException when xcriteria is not a
                // FlowlineAccessor.QueryCriteria or a derived type. A null xcriteria passes the
                // cast as null and then fails with NullReferenceException at the first property
                // access below, so callers must pass a non-null criteria object of the flowline
                // type.
                var criteria = (FlowlineAccessor.QueryCriteria)xcriteria;
                var result = true;


                #region Criteria

                // Each scalar criterion follows one pattern: a non-null criterion may carry a
                // filter (Operator set) and an ordering, and the two are independent. For example,
                // a ShowAsRiser criterion with a null Operator and an ascending Ordering adds no
                // condition, but it still supplies an ordering on ShowAsRiser_Name with its
                // OrderRank. A criterion left null adds neither.
                if (criteria.ShowAsRiser != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.ShowAsRiser.Operator != null)
                        AddIfNonNull(conditions, this.GetShowAsRiser(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    // The ordering operand names a column of IIDB_TopSite, not the criterion
                    // property itself. The column suffix differs by property: _Name here, _Enable
                    // for the Use* switches, _Value for measured quantities, and none for
                    // IsFlipped and OverrideCorrosion. A new criterion must use the exact
                    // attribute name the entity defines. The table reference is looked up even
                    // when Ordering is NONE.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("ShowAsRiser_Name"), entityReference), criteria.ShowAsRiser.Ordering, criteria.ShowAsRiser.OrderRank);
                }
                if (criteria.DetailedModel != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.DetailedModel.Operator != null)
                        AddIfNonNull(conditions, this.GetDetailedModel(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    // DetailedModel and ShowAsRiser are the only two criteria here that order on a
                    // _Name column.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("DetailedModel_Name"), entityReference), criteria.DetailedModel.Ordering, criteria.DetailedModel.OrderRank);
                }
                // UseGISData shares the _Enable column form with UseGlobalSettings,
                // UseEnvironmentalData and UseDepth further down.
                if (criteria.UseGISData != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.UseGISData.Operator != null)
                        AddIfNonNull(conditions, this.GetUseGISData(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("UseGISData_Enable"), entityReference), criteria.UseGISData.Ordering, criteria.UseGISData.OrderRank);
                }
                // Each numeric quantity from UndulationRate through OverrideMAOP orders on a
                // _Value column of the same IIDB_TopSite reference. Each one passes its own
                // OrderRank with its Ordering, so the rank values, not the order of these blocks,
                // carry the intended priority among several sort terms.
                if (criteria.UndulationRate != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.UndulationRate.Operator != null)
                        AddIfNonNull(conditions, this.GetUndulationRate(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("UndulationRate_Value"), entityReference), criteria.UndulationRate.Ordering, criteria.UndulationRate.OrderRank);
                }
                // EnterSurveyLength, MeasuredDistance, HorizontalDistance and ElevationDifference
                // are separate criteria, each with its own helper and column. Setting two of them
                // with Operators adds two conditions to the list, one after the other.
                if (criteria.EnterSurveyLength != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.EnterSurveyLength.Operator != null)
                        AddIfNonNull(conditions, this.GetEnterSurveyLength(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("EnterSurveyLength_Value"), entityReference), criteria.EnterSurveyLength.Ordering, criteria.EnterSurveyLength.OrderRank);
                }
                if (criteria.MeasuredDistance != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.MeasuredDistance.Operator != null)
                        AddIfNonNull(conditions, this.GetMeasuredDistance(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("MeasuredDistance_Value"), entityReference), criteria.MeasuredDistance.Ordering, criteria.MeasuredDistance.OrderRank);
                }
                if (criteria.HorizontalDistance != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.HorizontalDistance.Operator != null)
                        AddIfNonNull(conditions, this.GetHorizontalDistance(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("HorizontalDistance_Value"), entityReference), criteria.HorizontalDistance.Ordering, criteria.HorizontalDistance.OrderRank);
                }
                if (criteria.ElevationDifference != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.ElevationDifference.Operator != null)
                        AddIfNonNull(conditions, this.GetElevationDifference(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("ElevationDifference_Value"), entityReference), criteria.ElevationDifference.Ordering, criteria.ElevationDifference.OrderRank);
                }


                // Within each block the filter helper runs before the ordering term is built. The
                // ordering call does not receive parameterBindings, so the bindings list grows
                // only through the helpers, in the same sequence as these blocks.
                if (criteria.SeabedDepth != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.SeabedDepth.Operator != null)
                        AddIfNonNull(conditions, this.GetSeabedDepth(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("SeabedDepth_Value"), entityReference), criteria.SeabedDepth.Ordering, criteria.SeabedDepth.OrderRank);
                }
                // PlatformHeight is set apart from SeabedDepth, with its own PlatformHeight_Value
                // column, so filters on both are added as two independent conditions.
                if (criteria.PlatformHeight != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.PlatformHeight.Operator != null)
                        AddIfNonNull(conditions, this.GetPlatformHeight(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("PlatformHeight_Value"), entityReference), criteria.PlatformHeight.Ordering, criteria.PlatformHeight.OrderRank);
                }
                if (criteria.AmbientTemperature != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.AmbientTemperature.Operator != null)
                        AddIfNonNull(conditions, this.GetAmbientTemperature(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("AmbientTemperature_Value"), entityReference), criteria.AmbientTemperature.Ordering, criteria.AmbientTemperature.OrderRank);
                }
                // AmbientAirTemperature and AmbientWaterTemperature are independent of
                // AmbientTemperature above. Setting all three with Operators adds three
                // conditions, each tied to its own _Value column for ordering.
                if (criteria.AmbientAirTemperature != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.AmbientAirTemperature.Operator != null)
                        AddIfNonNull(conditions, this.GetAmbientAirTemperature(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("AmbientAirTemperature_Value"), entityReference), criteria.AmbientAirTemperature.Ordering, criteria.AmbientAirTemperature.OrderRank);
                }
                if (criteria.AmbientWaterTemperature != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.AmbientWaterTemperature.Operator != null)
                        AddIfNonNull(conditions, this.GetAmbientWaterTemperature(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("AmbientWaterTemperature_Value"), entityReference), criteria.AmbientWaterTemperature.Ordering, criteria.AmbientWaterTemperature.OrderRank);
                }
                if (criteria.AmbientTemperatureOptions != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.AmbientTemperatureOptions.Operator != null)
                        AddIfNonNull(conditions, this.GetAmbientTemperatureOptions(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.AmbientTemperatureOptions.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.AmbientFluidType != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.AmbientFluidType.Operator != null)
                        AddIfNonNull(conditions, this.GetAmbientFluidType(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.AmbientFluidType.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.WaterInterpolationMethod != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.WaterInterpolationMethod.Operator != null)
                        AddIfNonNull(conditions, this.GetWaterInterpolationMethod(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.WaterInterpolationMethod.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.DeviationSurveyCalc != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.DeviationSurveyCalc.Operator != null)
                        AddIfNonNull(conditions, this.GetDeviationSurveyCalc(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.DeviationSurveyCalc.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // IsFlipped orders on a column whose name is the property name itself, with no
                // suffix.
                if (criteria.IsFlipped != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.IsFlipped.Operator != null)
                        AddIfNonNull(conditions, this.GetIsFlipped(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("IsFlipped"), entityReference), criteria.IsFlipped.Ordering, criteria.IsFlipped.OrderRank);
                }
                if (criteria.GeothermalSurveyIndex != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.GeothermalSurveyIndex.Operator != null)
                        AddIfNonNull(conditions, this.GetGeothermalSurveyIndex(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.GeothermalSurveyIndex.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // UseGlobalSettings orders on UseGlobalSettings_Enable, the same _Enable form as
                // the other Use* switches.
                if (criteria.UseGlobalSettings != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.UseGlobalSettings.Operator != null)
                        AddIfNonNull(conditions, this.GetUseGlobalSettings(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("UseGlobalSettings_Enable"), entityReference), criteria.UseGlobalSettings.Ordering, criteria.UseGlobalSettings.OrderRank);
                }
                // IsDowncomer orders on IsDowncomer_Value, not on an _Enable column, although it
                // sits among the Use* switches.
                if (criteria.IsDowncomer != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.IsDowncomer.Operator != null)
                        AddIfNonNull(conditions, this.GetIsDowncomer(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("IsDowncomer_Value"), entityReference), criteria.IsDowncomer.Ordering, criteria.IsDowncomer.OrderRank);
                }
                if (criteria.UseEnvironmentalData != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.UseEnvironmentalData.Operator != null)
                        AddIfNonNull(conditions, this.GetUseEnvironmentalData(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("UseEnvironmentalData_Enable"), entityReference), criteria.UseEnvironmentalData.Ordering, criteria.UseEnvironmentalData.OrderRank);
                }
                // SurfaceTemperature uses the optional-filter pattern: a null result from its
                // helper is passed to AddIfNonNull and does not end the build.
                if (criteria.SurfaceTemperature != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.SurfaceTemperature.Operator != null)
                        AddIfNonNull(conditions, this.GetSurfaceTemperature(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("SurfaceTemperature_Value"), entityReference), criteria.SurfaceTemperature.Ordering, criteria.SurfaceTemperature.OrderRank);
                }
                // DepthAtStart and the UseDepth switch below are independent criteria: a filter on
                // one adds no condition for the other.
                if (criteria.DepthAtStart != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.DepthAtStart.Operator != null)
                        AddIfNonNull(conditions, this.GetDepthAtStart(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("DepthAtStart_Value"), entityReference), criteria.DepthAtStart.Ordering, criteria.DepthAtStart.OrderRank);
                }
                if (criteria.UseDepth != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.UseDepth.Operator != null)
                        AddIfNonNull(conditions, this.GetUseDepth(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("UseDepth_Enable"), entityReference), criteria.UseDepth.Ordering, criteria.UseDepth.OrderRank);
                }
                // OverrideCorrosion orders on a bare column name, while the scalar OverrideMAOP
                // block below orders on OverrideMAOP_Value.
                if (criteria.OverrideCorrosion != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.OverrideCorrosion.Operator != null)
                        AddIfNonNull(conditions, this.GetOverrideCorrosion(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("OverrideCorrosion"), entityReference), criteria.OverrideCorrosion.Ordering, criteria.OverrideCorrosion.OrderRank);
                }
                if (criteria.OverrideMAOP != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.OverrideMAOP.Operator != null)
                        AddIfNonNull(conditions, this.GetOverrideMAOP(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    var entityReference = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, Model.GetEntity("IIDB_TopSite"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(entityReference.QueryEntity.GetAttribute("OverrideMAOP_Value"), entityReference), criteria.OverrideMAOP.Ordering, criteria.OverrideMAOP.OrderRank);
                }

                // The Section block and the five Override* blocks after it differ from the scalar
                // ones. They never check an Operator and always call their Get* helper. A null
                // result fails the whole build, and the method returns false before the inherited
                // criteria are processed.
                if (criteria.Section != null)
                {
                    // Example: if Section is set but GetSection returns null, the method returns
                    // false. At that point conditions still holds whatever the scalar blocks above
                    // already added, and no later criterion is examined.
                    var sectionCriterion = this.GetSection(criteria, parameterBindings);
                    // Because of this null check, AddIfNonNull always receives a non-null
                    // condition on this path. The check exists to tell failure apart from success,
                    // not to filter the value.
                    if (sectionCriterion != null)
                        AddIfNonNull(conditions, sectionCriterion);
                    else
                        return false;

                    //  Apply optional ordering criterion.
                    if (criteria.Section.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // OverrideCorrelation uses the same required-filter rule as Section. If both are
                // set and Section fails, GetOverrideCorrelation is never called.
                if (criteria.OverrideCorrelation != null)
                {
                    var overrideCorrelationCriterion = this.GetOverrideCorrelation(criteria, parameterBindings);
                    if (overrideCorrelationCriterion != null)
                        AddIfNonNull(conditions, overrideCorrelationCriterion);
                    else
                        return false;

                    //  Apply optional ordering criterion.
                    if (criteria.OverrideCorrelation.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // These blocks run in a fixed sequence, so a failure here skips
                // OverrideTpaCorrosionModel, OverrideDeWaardCorrosionModel, OverrideMAOPModel, the
                // survey criteria and the base call.
                if (criteria.OverrideTransferOptions != null)
                {
                    var overrideTransferOptionsCriterion = this.GetOverrideTransferOptions(criteria, parameterBindings);
                    if (overrideTransferOptionsCriterion != null)
                        AddIfNonNull(conditions, overrideTransferOptionsCriterion);
                    else
                        return false;

                    //  Apply optional ordering criterion.
                    if (criteria.OverrideTransferOptions.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // OverrideTpaCorrosionModel and OverrideDeWaardCorrosionModel are checked one
                // after the other, each as its own required condition. Setting both requires both
                // helpers to return a condition for the build to continue.
                if (criteria.OverrideTpaCorrosionModel != null)
                {
                    var overrideTpaCorrosionModelCriterion = this.GetOverrideTpaCorrosionModel(criteria, parameterBindings);
                    if (overrideTpaCorrosionModelCriterion != null)
                        AddIfNonNull(conditions, overrideTpaCorrosionModelCriterion);
                    else
                        return false;

                    //  Apply optional ordering criterion.
                    if (criteria.OverrideTpaCorrosionModel.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.OverrideDeWaardCorrosionModel != null)
                {
                    var overrideDeWaardCorrosionModelCriterion = this.GetOverrideDeWaardCorrosionModel(criteria, parameterBindings);
                    if (overrideDeWaardCorrosionModelCriterion != null)
                        AddIfNonNull(conditions, overrideDeWaardCorrosionModelCriterion);
                    else
                        return false;

                    //  Apply optional ordering criterion.
                    if (criteria.OverrideDeWaardCorrosionModel.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // OverrideMAOPModel is the last required-filter criterion. It is separate from the
                // scalar OverrideMAOP block, which allows a missing filter and orders on
                // OverrideMAOP_Value.
                if (criteria.OverrideMAOPModel != null)
                {
                    var overrideMAOPModelCriterion = this.GetOverrideMAOPModel(criteria, parameterBindings);
                    if (overrideMAOPModelCriterion != null)
                        AddIfNonNull(conditions, overrideMAOPModelCriterion);
                    else
                        return false;

                    //  Apply optional ordering criterion.
                    if (criteria.OverrideMAOPModel.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }

                // The survey collection criteria go back to the optional-filter pattern: a filter
                // is added only when Operator is set, and a null from the helper does not stop the
                // build.
                if (criteria.DeviationSurveys != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.DeviationSurveys.Operator != null)
                        AddIfNonNull(conditions, this.GetDeviationSurveys(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.DeviationSurveys.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // SimpleGeographicSurveys, DetailedGeographicSurveys and GeoSurveys are three
                // separate criteria. Each one with an Operator adds its own condition in this
                // sequence.
                if (criteria.SimpleGeographicSurveys != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.SimpleGeographicSurveys.Operator != null)
                        AddIfNonNull(conditions, this.GetSimpleGeographicSurveys(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.SimpleGeographicSurveys.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.DetailedGeographicSurveys != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.DetailedGeographicSurveys.Operator != null)
                        AddIfNonNull(conditions, this.GetDetailedGeographicSurveys(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.DetailedGeographicSurveys.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.GeoSurveys != null)
                {
                    //  Apply optional filter criterion.
                    if (criteria.GeoSurveys.Operator != null)
                        AddIfNonNull(conditions, this.GetGeoSurveys(criteria, parameterBindings));

                    //  Apply optional ordering criterion.
                    if (criteria.GeoSurveys.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                #endregion

                // The inherited processor receives the original xcriteria and the same two lists,
                // so its conditions and bindings are added after those built above. Its return
                // value becomes the result and replaces the initial true.
                result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // This runs after the base call, so the canonical alias is set to a new
                // IIDB_TopSite table reference, whatever the inherited processing stored under
                // that alias.
                TableReferences[CANONICAL_ENTITY_ALIAS] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("IIDB_TopSite"), CANONICAL_ENTITY_ALIAS);
                var entityDef = Model.GetEntity("IIDB_TopSite");
                var entityRef = GetSimpleTableReference(CANONICAL_ENTITY_ALIAS, entityDef);

                // The result here comes only from the base call, because every failure in this
                // method's own criteria has already returned false directly.
                return result;
            }

            #endregion
        }
        #endregion
    }
}
