/*
 * Turns a model calibration query criteria object into filter conditions and sort terms, then
 * hands over to the base query processor. Each criterion field is checked in a fixed order. When a
 * field is set, a filter condition is built if it carries an operator. For most fields, an
 * attribute operand on the model calibration table is also passed to the ordering step with the
 * field's ordering and rank. Conditions and parameter bindings build up in the caller's lists in
 * this field order. Some fields reject ordering by throwing, and two override-option fields can
 * end the method early with false before the base processor runs.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class ModelCalibrationOperationSeabedImplAccessor
	{
		new internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Returns the base processor's result, or false when either override-option criterion
			/// produces no condition. The caller's conditions and parameterBindings lists are
			/// changed in place and never rolled back, so on an early false or an exception they
			/// keep every entry added by the blocks that already ran. xcriteria must be a
			/// ModelCalibrationOperationAccessor.QueryCriteria. Any other type makes the cast below
			/// throw InvalidCastException. A null xcriteria passes the cast as null and then fails
			/// with NullReferenceException at the first field read.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<Infrastructure.Toolkit.Query.IConditional> conditions, IList<Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				var structuredQueryFactory = new Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				// Every field read below goes through this typed view. The base call at the end
				// still receives the untyped xcriteria reference, not this cast.
				var criteria = (ModelCalibrationOperationAccessor.QueryCriteria)xcriteria;

				/*==================================================================================================================================================================================================================================
				*   GENERIC FILTERING CONDITIONS
				*  =========================== 
				*/
				if (criteria.GasFlowRate != null)
				{
					// A null field means the criterion is absent and the whole block is skipped. A
					// field can be present with a null Operator. In that case no filter condition
					// is made, but the ordering step below still runs, so a criterion can serve
					// only to sort. GetGasFlowRate builds the condition, receives
					// parameterBindings too, and its result goes through AddIfNonNull rather than
					// straight into the list.
					if (criteria.GasFlowRate.Operator != null) AddIfNonNull(conditions, GetGasFlowRate(criteria, parameterBindings));
					// The table reference comes from the model calibration REFERENCE and the
					// entity looked up by UNIQUE_ID. Every sortable field below repeats this
					// lookup with the same arguments. Only the attribute constant passed to
					// GetAttribute differs from block to block.
					var GasFlowRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					// The operand is built whenever the field is present, even if no sort was
					// asked for. The field's Ordering and OrderRank travel with it, so
					// AddOrderingIfNotNone gets both the column and its sort settings. Since this
					// block runs first, GasFlowRate is always the first sort candidate handed over
					// in a call.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(GasFlowRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.GAS_FLOW_RATE_ATTRIBUTE), GasFlowRateInModelSimpleTableReference), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
				}
				// Same three steps as GasFlowRate: an optional filter from GetLiquidFlowRate, the
				// table reference lookup, then an operand on LIQUID_FLOW_RATE_ATTRIBUTE for the
				// ordering step.
				if (criteria.LiquidFlowRate != null)
				{
					// The operator check guards only the filter. A LiquidFlowRate criterion with a
					// null Operator and a set Ordering still reaches the ordering call two lines
					// down.
					if (criteria.LiquidFlowRate.Operator != null) AddIfNonNull(conditions, GetLiquidFlowRate(criteria, parameterBindings));
					var LiquidFlowRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(LiquidFlowRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.LIQUID_FLOW_RATE_ATTRIBUTE), LiquidFlowRateInModelSimpleTableReference), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
				}
				// Mass flow rate follows the same filter-then-ordering pattern, using
				// MASS_FLOW_RATE_ATTRIBUTE as the sort column.
				if (criteria.MassFlowRate != null)
				{
					if (criteria.MassFlowRate.Operator != null) AddIfNonNull(conditions, GetMassFlowRate(criteria, parameterBindings));
					var MassFlowRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(MassFlowRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.MASS_FLOW_RATE_ATTRIBUTE), MassFlowRateInModelSimpleTableReference), criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank);
				}
				// The inlet and outlet pressure blocks differ only in their condition builder and
				// attribute constant. Their conditions are appended in that order after the three
				// flow rate conditions.
				if (criteria.InletPressure != null)
				{
					if (criteria.InletPressure.Operator != null) AddIfNonNull(conditions, GetInletPressure(criteria, parameterBindings));
					var InletPressureInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(InletPressureInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.INLET_PRESSURE_ATTRIBUTE), InletPressureInModelSimpleTableReference), criteria.InletPressure.Ordering, criteria.InletPressure.OrderRank);
				}
				// The outlet pressure block mirrors inlet pressure, with OUTLET_PRESSURE_ATTRIBUTE
				// as the sort column.
				if (criteria.OutletPressure != null)
				{
					if (criteria.OutletPressure.Operator != null) AddIfNonNull(conditions, GetOutletPressure(criteria, parameterBindings));
					var OutletPressureInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(OutletPressureInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.OUTLET_PRESSURE_ATTRIBUTE), OutletPressureInModelSimpleTableReference), criteria.OutletPressure.Ordering, criteria.OutletPressure.OrderRank);
				}
				// FlowRateType can filter but cannot sort. It builds no table reference or
				// operand.
				if (criteria.FlowRateType != null)
				{
					// The condition is appended before the ordering check below. If that check
					// throws, this condition stays in the caller's list.
					if (criteria.FlowRateType.Operator != null) AddIfNonNull(conditions, GetFlowRateType(criteria, parameterBindings));
					// Any Ordering other than NONE throws NotImplementedException. For example, a
					// criteria object with GasFlowRate carrying an operator and FlowRateType
					// carrying both an operator and an ordering leaves conditions holding the
					// GasFlowRate and FlowRateType conditions when the exception escapes. No later
					// field is processed in that case.
					if (criteria.FlowRateType.Ordering != Infrastructure.Toolkit.Common.Ordering.NONE) throw new NotImplementedException();
				}
				// The two survey data GUID fields are sortable. Each builds its own condition
				// through a dedicated Get method and its operand on the shared table reference.
				if (criteria.WellLevelSurveyDataGuid != null)
				{
					if (criteria.WellLevelSurveyDataGuid.Operator != null) AddIfNonNull(conditions, GetWellLevelSurveyDataGuid(criteria, parameterBindings));
					var WellLevelSurveyDataGuidInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellLevelSurveyDataGuidInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_LEVEL_SURVEY_DATA_GUID_ATTRIBUTE), WellLevelSurveyDataGuidInModelSimpleTableReference), criteria.WellLevelSurveyDataGuid.Ordering, criteria.WellLevelSurveyDataGuid.OrderRank);
				}
				// Same structure as the well-level GUID block, with
				// FLOWLINE_SURVEY_DATA_GUID_ATTRIBUTE as the sort column.
				if (criteria.FlowlineSurveyDataGuid != null)
				{
					if (criteria.FlowlineSurveyDataGuid.Operator != null) AddIfNonNull(conditions, GetFlowlineSurveyDataGuid(criteria, parameterBindings));
					var FlowlineSurveyDataGuidInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlowlineSurveyDataGuidInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FLOWLINE_SURVEY_DATA_GUID_ATTRIBUTE), FlowlineSurveyDataGuidInModelSimpleTableReference), criteria.FlowlineSurveyDataGuid.Ordering, criteria.FlowlineSurveyDataGuid.OrderRank);
				}
				// The following run of WellSurvey fields (name, date, oil, gas and water rates,
				// the two ratios, comment, type, phase and the use flag) all share the same block
				// shape. Each one is filterable when its Operator is set and is always offered to
				// the ordering step when present.
				if (criteria.WellSurveyName != null)
				{
					if (criteria.WellSurveyName.Operator != null) AddIfNonNull(conditions, GetWellSurveyName(criteria, parameterBindings));
					var WellSurveyNameInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyNameInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_NAME_ATTRIBUTE), WellSurveyNameInModelSimpleTableReference), criteria.WellSurveyName.Ordering, criteria.WellSurveyName.OrderRank);
				}
				// Date, rate and ratio fields differ only in their condition builder and attribute
				// constant. Any value conversion happens inside the Get method, not here.
				if (criteria.WellSurveyDate != null)
				{
					if (criteria.WellSurveyDate.Operator != null) AddIfNonNull(conditions, GetWellSurveyDate(criteria, parameterBindings));
					var WellSurveyDateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyDateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_DATE_ATTRIBUTE), WellSurveyDateInModelSimpleTableReference), criteria.WellSurveyDate.Ordering, criteria.WellSurveyDate.OrderRank);
				}
				if (criteria.WellSurveyOilRate != null)
				{
					if (criteria.WellSurveyOilRate.Operator != null) AddIfNonNull(conditions, GetWellSurveyOilRate(criteria, parameterBindings));
					var WellSurveyOilRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyOilRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_OIL_RATE_ATTRIBUTE), WellSurveyOilRateInModelSimpleTableReference), criteria.WellSurveyOilRate.Ordering, criteria.WellSurveyOilRate.OrderRank);
				}
				if (criteria.WellSurveyGasRate != null)
				{
					if (criteria.WellSurveyGasRate.Operator != null) AddIfNonNull(conditions, GetWellSurveyGasRate(criteria, parameterBindings));
					var WellSurveyGasRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyGasRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_GAS_RATE_ATTRIBUTE), WellSurveyGasRateInModelSimpleTableReference), criteria.WellSurveyGasRate.Ordering, criteria.WellSurveyGasRate.OrderRank);
				}
				if (criteria.WellSurveyWaterRate != null)
				{
					if (criteria.WellSurveyWaterRate.Operator != null) AddIfNonNull(conditions, GetWellSurveyWaterRate(criteria, parameterBindings));
					var WellSurveyWaterRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyWaterRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_WATER_RATE_ATTRIBUTE), WellSurveyWaterRateInModelSimpleTableReference), criteria.WellSurveyWaterRate.Ordering, criteria.WellSurveyWaterRate.OrderRank);
				}
				// The ratio fields use WELL_SURVEY_WATER_OIL_RATIO_ATTRIBUTE and
				// WELL_SURVEY_WATER_GAS_RATIO_ATTRIBUTE as sort columns, like the rate fields
				// before them.
				if (criteria.WellSurveyWaterOilRatio != null)
				{
					if (criteria.WellSurveyWaterOilRatio.Operator != null) AddIfNonNull(conditions, GetWellSurveyWaterOilRatio(criteria, parameterBindings));
					var WellSurveyWaterOilRatioInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyWaterOilRatioInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_WATER_OIL_RATIO_ATTRIBUTE), WellSurveyWaterOilRatioInModelSimpleTableReference), criteria.WellSurveyWaterOilRatio.Ordering, criteria.WellSurveyWaterOilRatio.OrderRank);
				}
				if (criteria.WellSurveyWaterGasRatio != null)
				{
					if (criteria.WellSurveyWaterGasRatio.Operator != null) AddIfNonNull(conditions, GetWellSurveyWaterGasRatio(criteria, parameterBindings));
					var WellSurveyWaterGasRatioInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyWaterGasRatioInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_WATER_GAS_RATIO_ATTRIBUTE), WellSurveyWaterGasRatioInModelSimpleTableReference), criteria.WellSurveyWaterGasRatio.Ordering, criteria.WellSurveyWaterGasRatio.OrderRank);
				}
				// The comment field is sortable like the numeric fields. This method applies no
				// type-specific handling.
				if (criteria.WellSurveyComment != null)
				{
					if (criteria.WellSurveyComment.Operator != null) AddIfNonNull(conditions, GetWellSurveyComment(criteria, parameterBindings));
					var WellSurveyCommentInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyCommentInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_COMMENT_ATTRIBUTE), WellSurveyCommentInModelSimpleTableReference), criteria.WellSurveyComment.Ordering, criteria.WellSurveyComment.OrderRank);
				}
				if (criteria.WellSurveyType != null)
				{
					if (criteria.WellSurveyType.Operator != null) AddIfNonNull(conditions, GetWellSurveyType(criteria, parameterBindings));
					var WellSurveyTypeInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyTypeInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_TYPE_ATTRIBUTE), WellSurveyTypeInModelSimpleTableReference), criteria.WellSurveyType.Ordering, criteria.WellSurveyType.OrderRank);
				}
				if (criteria.WellSurveyPhase != null)
				{
					if (criteria.WellSurveyPhase.Operator != null) AddIfNonNull(conditions, GetWellSurveyPhase(criteria, parameterBindings));
					var WellSurveyPhaseInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(WellSurveyPhaseInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.WELL_SURVEY_PHASE_ATTRIBUTE), WellSurveyPhaseInModelSimpleTableReference), criteria.WellSurveyPhase.Ordering, criteria.WellSurveyPhase.OrderRank);
				}
				// UseWellSurveyData closes the well survey group. Its condition is the last one
				// appended for that group.
				if (criteria.UseWellSurveyData != null)
				{
					if (criteria.UseWellSurveyData.Operator != null) AddIfNonNull(conditions, GetUseWellSurveyData(criteria, parameterBindings));
					var UseWellSurveyDataInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(UseWellSurveyDataInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.USE_WELL_SURVEY_DATA_ATTRIBUTE), UseWellSurveyDataInModelSimpleTableReference), criteria.UseWellSurveyData.Ordering, criteria.UseWellSurveyData.OrderRank);
				}
				// The FlSurvey fields repeat the WellSurvey group one for one, with FL_SURVEY
				// attribute constants and their own Get methods. Their conditions come after all
				// WellSurvey conditions in the list.
				if (criteria.FlSurveyName != null)
				{
					if (criteria.FlSurveyName.Operator != null) AddIfNonNull(conditions, GetFlSurveyName(criteria, parameterBindings));
					var FlSurveyNameInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyNameInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_NAME_ATTRIBUTE), FlSurveyNameInModelSimpleTableReference), criteria.FlSurveyName.Ordering, criteria.FlSurveyName.OrderRank);
				}
				if (criteria.FlSurveyDate != null)
				{
					if (criteria.FlSurveyDate.Operator != null) AddIfNonNull(conditions, GetFlSurveyDate(criteria, parameterBindings));
					var FlSurveyDateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyDateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_DATE_ATTRIBUTE), FlSurveyDateInModelSimpleTableReference), criteria.FlSurveyDate.Ordering, criteria.FlSurveyDate.OrderRank);
				}
				// The oil, gas and water rate blocks here behave exactly like their WellSurvey
				// counterparts. Only the attribute passed to GetAttribute changes.
				if (criteria.FlSurveyOilRate != null)
				{
					if (criteria.FlSurveyOilRate.Operator != null) AddIfNonNull(conditions, GetFlSurveyOilRate(criteria, parameterBindings));
					var FlSurveyOilRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyOilRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_OIL_RATE_ATTRIBUTE), FlSurveyOilRateInModelSimpleTableReference), criteria.FlSurveyOilRate.Ordering, criteria.FlSurveyOilRate.OrderRank);
				}
				if (criteria.FlSurveyGasRate != null)
				{
					if (criteria.FlSurveyGasRate.Operator != null) AddIfNonNull(conditions, GetFlSurveyGasRate(criteria, parameterBindings));
					var FlSurveyGasRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyGasRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_GAS_RATE_ATTRIBUTE), FlSurveyGasRateInModelSimpleTableReference), criteria.FlSurveyGasRate.Ordering, criteria.FlSurveyGasRate.OrderRank);
				}
				if (criteria.FlSurveyWaterRate != null)
				{
					if (criteria.FlSurveyWaterRate.Operator != null) AddIfNonNull(conditions, GetFlSurveyWaterRate(criteria, parameterBindings));
					var FlSurveyWaterRateInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyWaterRateInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_WATER_RATE_ATTRIBUTE), FlSurveyWaterRateInModelSimpleTableReference), criteria.FlSurveyWaterRate.Ordering, criteria.FlSurveyWaterRate.OrderRank);
				}
				if (criteria.FlSurveyWaterOilRatio != null)
				{
					if (criteria.FlSurveyWaterOilRatio.Operator != null) AddIfNonNull(conditions, GetFlSurveyWaterOilRatio(criteria, parameterBindings));
					var FlSurveyWaterOilRatioInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyWaterOilRatioInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_WATER_OIL_RATIO_ATTRIBUTE), FlSurveyWaterOilRatioInModelSimpleTableReference), criteria.FlSurveyWaterOilRatio.Ordering, criteria.FlSurveyWaterOilRatio.OrderRank);
				}
				if (criteria.FlSurveyWaterGasRatio != null)
				{
					if (criteria.FlSurveyWaterGasRatio.Operator != null) AddIfNonNull(conditions, GetFlSurveyWaterGasRatio(criteria, parameterBindings));
					var FlSurveyWaterGasRatioInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyWaterGasRatioInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_WATER_GAS_RATIO_ATTRIBUTE), FlSurveyWaterGasRatioInModelSimpleTableReference), criteria.FlSurveyWaterGasRatio.Ordering, criteria.FlSurveyWaterGasRatio.OrderRank);
				}
				// The comment, type and phase blocks keep the same filter-then-ordering shape as
				// the rest of the FlSurvey group.
				if (criteria.FlSurveyComment != null)
				{
					if (criteria.FlSurveyComment.Operator != null) AddIfNonNull(conditions, GetFlSurveyComment(criteria, parameterBindings));
					var FlSurveyCommentInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyCommentInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_COMMENT_ATTRIBUTE), FlSurveyCommentInModelSimpleTableReference), criteria.FlSurveyComment.Ordering, criteria.FlSurveyComment.OrderRank);
				}
				if (criteria.FlSurveyType != null)
				{
					if (criteria.FlSurveyType.Operator != null) AddIfNonNull(conditions, GetFlSurveyType(criteria, parameterBindings));
					var FlSurveyTypeInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyTypeInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_TYPE_ATTRIBUTE), FlSurveyTypeInModelSimpleTableReference), criteria.FlSurveyType.Ordering, criteria.FlSurveyType.OrderRank);
				}
				if (criteria.FlSurveyPhase != null)
				{
					if (criteria.FlSurveyPhase.Operator != null) AddIfNonNull(conditions, GetFlSurveyPhase(criteria, parameterBindings));
					var FlSurveyPhaseInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FlSurveyPhaseInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.FL_SURVEY_PHASE_ATTRIBUTE), FlSurveyPhaseInModelSimpleTableReference), criteria.FlSurveyPhase.Ordering, criteria.FlSurveyPhase.OrderRank);
				}
				// UseFlSurveyData ends the FlSurvey group. Like UseWellSurveyData, it is both
				// filterable and sortable.
				if (criteria.UseFlSurveyData != null)
				{
					if (criteria.UseFlSurveyData.Operator != null) AddIfNonNull(conditions, GetUseFlSurveyData(criteria, parameterBindings));
					var UseFlSurveyDataInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(UseFlSurveyDataInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.USE_FL_SURVEY_DATA_ATTRIBUTE), UseFlSurveyDataInModelSimpleTableReference), criteria.UseFlSurveyData.Ordering, criteria.UseFlSurveyData.OrderRank);
				}
				// DefaultProfilePlotOption follows the FlowRateType rule: filtering is supported,
				// and any Ordering other than NONE throws after its condition has already been
				// appended.
				if (criteria.DefaultProfilePlotOption != null)
				{
					if (criteria.DefaultProfilePlotOption.Operator != null) AddIfNonNull(conditions, GetDefaultProfilePlotOption(criteria, parameterBindings));
					if (criteria.DefaultProfilePlotOption.Ordering != Infrastructure.Toolkit.Common.Ordering.NONE) throw new NotImplementedException();
				}
				// SwapAngle returns to the sortable pattern, with SWAP_ANGLE_ATTRIBUTE as the sort
				// column.
				if (criteria.SwapAngle != null)
				{
					if (criteria.SwapAngle.Operator != null) AddIfNonNull(conditions, GetSwapAngle(criteria, parameterBindings));
					var SwapAngleInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(SwapAngleInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.SWAP_ANGLE_ATTRIBUTE), SwapAngleInModelSimpleTableReference), criteria.SwapAngle.Ordering, criteria.SwapAngle.OrderRank);
				}
				// The two enable-override flags are sortable columns on the same table reference.
				// They are independent of the override option objects handled after them.
				if (criteria.EnableOverrideTransferOptions != null)
				{
					if (criteria.EnableOverrideTransferOptions.Operator != null) AddIfNonNull(conditions, GetEnableOverrideTransferOptions(criteria, parameterBindings));
					var EnableOverrideTransferOptionsInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(EnableOverrideTransferOptionsInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.ENABLE_OVERRIDE_TRANSFER_OPTIONS_ATTRIBUTE), EnableOverrideTransferOptionsInModelSimpleTableReference), criteria.EnableOverrideTransferOptions.Ordering, criteria.EnableOverrideTransferOptions.OrderRank);
				}
				// Same shape as EnableOverrideTransferOptions, with
				// ENABLE_OVERRIDE_SURVEY_DATA_ATTRIBUTE as the sort column.
				if (criteria.EnableOverrideSurveyData != null)
				{
					if (criteria.EnableOverrideSurveyData.Operator != null) AddIfNonNull(conditions, GetEnableOverrideSurveyData(criteria, parameterBindings));
					var EnableOverrideSurveyDataInModelSimpleTableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(EnableOverrideSurveyDataInModelSimpleTableReference.QueryEntity.GetAttribute(Starfish.StandardDomain.Common.ModelCalibrationOperation.ENABLE_OVERRIDE_SURVEY_DATA_ATTRIBUTE), EnableOverrideSurveyDataInModelSimpleTableReference), criteria.EnableOverrideSurveyData.Ordering, criteria.EnableOverrideSurveyData.OrderRank);
				}
				// Unlike the fields above, this field's condition is built without checking
				// Operator. GetOverrideWellTransferOptions is called whenever the criterion is
				// present.
				if (criteria.OverrideWellTransferOptions != null)
				{
					var OverrideWellTransferOptionsConditional = GetOverrideWellTransferOptions(criteria, parameterBindings);
					// A null condition makes the whole method return false. That skips every later
					// field and the base call, while leaving all conditions appended so far in the
					// caller's list.
					if (OverrideWellTransferOptionsConditional != null)
					{
						AddIfNonNull(conditions, OverrideWellTransferOptionsConditional);
					}
					else
					{
						// Early exit. For example, with GasFlowRate filtered and
						// OverrideWellTransferOptions yielding null, the caller gets false and a
						// conditions list holding just the GasFlowRate condition.
						return false;
					}
					// The ordering check runs only on the non-null path. It throws for any
					// Ordering other than NONE, after the condition has been added.
					if (criteria.OverrideWellTransferOptions.Ordering != Infrastructure.Toolkit.Common.Ordering.NONE) throw new NotImplementedException();
				}
				// Same handling as the well transfer options. It is reached only if that block did
				// not return false.
				if (criteria.OverrideFlowlineTransferOptions != null)
				{
					var OverrideFlowlineTransferOptionsConditional = GetOverrideFlowlineTransferOptions(criteria, parameterBindings);
					// Trace: if the well transfer options produce a condition but this one returns
					// null, the method returns false with the well condition already appended.
					if (OverrideFlowlineTransferOptionsConditional != null)
					{
						AddIfNonNull(conditions, OverrideFlowlineTransferOptionsConditional);
					}
					else
					{
						return false;
					}
					// Ordering on flowline transfer options is rejected the same way as on the
					// well options.
					if (criteria.OverrideFlowlineTransferOptions.Ordering != Infrastructure.Toolkit.Common.Ordering.NONE) throw new NotImplementedException();
				}
				// The measured data and correlation fields are filter-only. Each honours its
				// Operator like the ordinary fields, but any requested ordering throws
				// NotImplementedException.
				if (criteria.WellLevelMeasuredData != null)
				{
					if (criteria.WellLevelMeasuredData.Operator != null) AddIfNonNull(conditions, GetWellLevelMeasuredData(criteria, parameterBindings));
					// The throw comes after the condition append, so a failed call still leaves
					// this field's condition in the list.
					if (criteria.WellLevelMeasuredData.Ordering != Infrastructure.Toolkit.Common.Ordering.NONE) throw new NotImplementedException();
				}
				if (criteria.FlowlineMeasuredData != null)
				{
					if (criteria.FlowlineMeasuredData.Operator != null) AddIfNonNull(conditions, GetFlowlineMeasuredData(criteria, parameterBindings));
					if (criteria.FlowlineMeasuredData.Ordering != Infrastructure.Toolkit.Common.Ordering.NONE) throw new NotImplementedException();
				}
				// The vertical and horizontal correlation blocks are the last of this type's
				// fields. Their conditions end this type's part of the list.
				if (criteria.VerticalFlowCorrelations != null)
				{
					if (criteria.VerticalFlowCorrelations.Operator != null) AddIfNonNull(conditions, GetVerticalFlowCorrelations(criteria, parameterBindings));
					if (criteria.VerticalFlowCorrelations.Ordering != Infrastructure.Toolkit.Common.Ordering.NONE) throw new NotImplementedException();
				}
				if (criteria.HorizontalFlowCorrelations != null)
				{
					if (criteria.HorizontalFlowCorrelations.Operator != null) AddIfNonNull(conditions, GetHorizontalFlowCorrelations(criteria, parameterBindings));
					// Same filter-only rule as the vertical correlations. This is the final check
					// before the base call.
					if (criteria.HorizontalFlowCorrelations.Ordering != Infrastructure.Toolkit.Common.Ordering.NONE) throw new NotImplementedException();
				}
				
				// The base processor receives the same lists, already holding this type's
				// conditions, and its boolean result becomes this method's result.
				return base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
			}
		}
	}
}
