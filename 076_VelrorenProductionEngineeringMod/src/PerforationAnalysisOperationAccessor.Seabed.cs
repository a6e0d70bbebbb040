/*
 * Turns a perforation-analysis query criteria object into query conditions, parameter bindings and
 * sort orderings for the PerforationAnalysisOperationSeabed entity. The single method checks each
 * criterion property in a fixed sequence. A non-null criterion with an operator adds a condition
 * built by its matching Get helper, which also receives the shared parameterBindings list. Most
 * criteria also add an ordering on a named attribute of that entity. After its own properties, the
 * method passes the same lists to the SingleBranchOperationSeabedImplAccessor query processor for
 * inherited criteria, then stores a table reference under the entity name and returns the base
 * result.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    public partial class PerforationAnalysisOperationSeabedImplAccessor
    {
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Holds one concrete subtype name, the same string used below as both the entity name
            /// and the table-reference key.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {
				
				"PerforationAnalysisOperationSeabed",
			};
			
			/// <summary>
			/// A Method for constructing query from attribute criteria
			/// </summary>
			public override bool MakeQueryFromCriteria(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria xcriteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
                // The cast throws InvalidCastException when xcriteria is any other criteria type.
                // A null xcriteria casts to null, and the first property read below then throws
                // NullReferenceException.
                var criteria = (PerforationAnalysisOperationAccessor.QueryCriteria) xcriteria;
                var anyNewCriterion = true;
				// Every scalar criterion has the same shape. A null property means the caller
				// neither filters nor sorts on that field. A non-null property with a null
				// Operator adds no condition but still reaches the ordering step, so a field can
				// be sorted without being filtered.
				if (criteria.WellName != null)
				{
                    if (criteria.WellName.Operator != null)
                    {
					    // The helper is given the criteria and the shared parameterBindings list,
					    // so conditions and their bound values build up in the two lists the
					    // caller supplied.
					    AddIfNonNull(conditions, GetWellName(criteria, parameterBindings));
                    }
                    // The table reference is fetched by entity name and model inside each block.
                    // Its QueryEntity supplies the attribute for sorting, and here WellName maps
                    // to the attribute operationWellNameLine.
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// Example: WellName with a null Operator, a non-None Ordering and OrderRank 1
					// appends nothing to conditions. It still passes an operationWellNameLine
					// operand, that Ordering and rank 1 to AddOrderingIfNotNone.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("operationWellNameLine"), tableReference), criteria.WellName.Ordering, criteria.WellName.OrderRank);
				}
				// Conditions are appended in this sequence of checks, so FieldName's condition
				// follows WellName's. Sort precedence is carried separately by each criterion's
				// OrderRank.
				if (criteria.FieldName != null)
				{
                    if (criteria.FieldName.Operator != null)
                    {
					    AddIfNonNull(conditions, GetFieldName(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// FieldName sorts on the attribute fkFieldXrefWellOpr, not on a column named
					// after the criterion.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("fkFieldXrefWellOpr"), tableReference), criteria.FieldName.Ordering, criteria.FieldName.OrderRank);
				}
				if (criteria.Country != null)
				{
                    if (criteria.Country.Operator != null)
                    {
					    AddIfNonNull(conditions, GetCountry(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// Country sorts on the attribute dCountry.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("dCountry"), tableReference), criteria.Country.Ordering, criteria.Country.OrderRank);
				}
				if (criteria.AnalysisDate != null)
				{
                    if (criteria.AnalysisDate.Operator != null)
                    {
					    AddIfNonNull(conditions, GetAnalysisDate(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// AnalysisDate sorts on the attribute operationDate.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("operationDate"), tableReference), criteria.AnalysisDate.Ordering, criteria.AnalysisDate.OrderRank);
				}
				if (criteria.GeneratedBy != null)
				{
                    if (criteria.GeneratedBy.Operator != null)
                    {
					    AddIfNonNull(conditions, GetGeneratedBy(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// GeneratedBy sorts on dFullName and GeneratedFor, below, sorts on dGenFor;
					// the criterion names and attribute names differ.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("dFullName"), tableReference), criteria.GeneratedBy.Ordering, criteria.GeneratedBy.OrderRank);
				}
				if (criteria.GeneratedFor != null)
				{
                    if (criteria.GeneratedFor.Operator != null)
                    {
					    AddIfNonNull(conditions, GetGeneratedFor(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("dGenFor"), tableReference), criteria.GeneratedFor.Ordering, criteria.GeneratedFor.OrderRank);
				}
				if (criteria.PerforationDepth != null)
				{
                    if (criteria.PerforationDepth.Operator != null)
                    {
					    AddIfNonNull(conditions, GetPerforationDepth(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// PerforationDepth sorts on the attribute detonationMD.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("detonationMD"), tableReference), criteria.PerforationDepth.Ordering, criteria.PerforationDepth.OrderRank);
				}
				if (criteria.PerforationName != null)
				{
                    if (criteria.PerforationName.Operator != null)
                    {
					    AddIfNonNull(conditions, GetPerforationName(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// PerforationName sorts on the attribute psName.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("psName"), tableReference), criteria.PerforationName.Ordering, criteria.PerforationName.OrderRank);
				}
				// BoreholeFluidType adds a condition only when its Operator is set, and unlike the
				// scalar blocks it fetches no table reference.
				if (criteria.BoreholeFluidType != null)
				{
					if (criteria.BoreholeFluidType.Operator != null)
					{
						AddIfNonNull(conditions, GetBoreholeFluidType(criteria, parameterBindings));
					}
					if (criteria.BoreholeFluidType.Ordering != Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}
				if (criteria.BoreholeFluidDensity != null)
				{
                    if (criteria.BoreholeFluidDensity.Operator != null)
                    {
					    AddIfNonNull(conditions, GetBoreholeFluidDensity(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// BoreholeFluidDensity sorts on an attribute of the same name in lower camel
					// case.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("boreholeFluidDensity"), tableReference), criteria.BoreholeFluidDensity.Ordering, criteria.BoreholeFluidDensity.OrderRank);
				}
				// FormationFluidType follows the same condition-only pattern as BoreholeFluidType.
				if (criteria.FormationFluidType != null)
				{
					if (criteria.FormationFluidType.Operator != null)
					{
						AddIfNonNull(conditions, GetFormationFluidType(criteria, parameterBindings));
					}
					if (criteria.FormationFluidType.Ordering != Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}
				if (criteria.BulkDensity != null)
				{
                    if (criteria.BulkDensity.Operator != null)
                    {
					    AddIfNonNull(conditions, GetBulkDensity(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// BulkDensity sorts on the attribute RockBulkDensity, spelled with a capital R
					// as the entity defines it.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("RockBulkDensity"), tableReference), criteria.BulkDensity.Ordering, criteria.BulkDensity.OrderRank);
				}
				if (criteria.Porosity != null)
				{
                    if (criteria.Porosity.Operator != null)
                    {
					    AddIfNonNull(conditions, GetPorosity(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// Porosity sorts on the attribute formationPorosity.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("formationPorosity"), tableReference), criteria.Porosity.Ordering, criteria.Porosity.OrderRank);
				}
				// RockType follows the same condition-only pattern as the fluid-type criteria.
				if (criteria.RockType != null)
				{
					if (criteria.RockType.Operator != null)
					{
						AddIfNonNull(conditions, GetRockType(criteria, parameterBindings));
					}
					if (criteria.RockType.Ordering != Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}
				if (criteria.RockStrength != null)
				{
                    if (criteria.RockStrength.Operator != null)
                    {
					    AddIfNonNull(conditions, GetRockStrength(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// RockStrength sorts on the attribute rockCompressiveStrength.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("rockCompressiveStrength"), tableReference), criteria.RockStrength.Ordering, criteria.RockStrength.OrderRank);
				}
				if (criteria.VerticalStress != null)
				{
                    if (criteria.VerticalStress.Operator != null)
                    {
					    AddIfNonNull(conditions, GetVerticalStress(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// VerticalStress and VerticalStressGradient, below, sort on attributes named
					// like the criteria in lower camel case, as do PorePressure and
					// DamagedZoneThickness.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("verticalStress"), tableReference), criteria.VerticalStress.Ordering, criteria.VerticalStress.OrderRank);
				}
				if (criteria.VerticalStressGradient != null)
				{
                    if (criteria.VerticalStressGradient.Operator != null)
                    {
					    AddIfNonNull(conditions, GetVerticalStressGradient(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("verticalStressGradient"), tableReference), criteria.VerticalStressGradient.Ordering, criteria.VerticalStressGradient.OrderRank);
				}
				if (criteria.PorePressure != null)
				{
                    if (criteria.PorePressure.Operator != null)
                    {
					    AddIfNonNull(conditions, GetPorePressure(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("porePressure"), tableReference), criteria.PorePressure.Ordering, criteria.PorePressure.OrderRank);
				}
				if (criteria.DamagedZoneThickness != null)
				{
                    if (criteria.DamagedZoneThickness.Operator != null)
                    {
					    AddIfNonNull(conditions, GetDamagedZoneThickness(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("damagedZoneThickness"), tableReference), criteria.DamagedZoneThickness.Ordering, criteria.DamagedZoneThickness.OrderRank);
				}
				if (criteria.LiquidFlowRate != null)
				{
                    if (criteria.LiquidFlowRate.Operator != null)
                    {
					    AddIfNonNull(conditions, GetLiquidFlowRate(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// LiquidFlowRate sorts on the attribute liquidRate.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("liquidRate"), tableReference), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
				}
				if (criteria.GasFlowRate != null)
				{
                    if (criteria.GasFlowRate.Operator != null)
                    {
					    AddIfNonNull(conditions, GetGasFlowRate(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// GasFlowRate, FlowingBHP and UseFlowrate sort on attributes that keep the
					// criterion names in lower camel case.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("gasFlowRate"), tableReference), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
				}
				if (criteria.FlowingBHP != null)
				{
                    if (criteria.FlowingBHP.Operator != null)
                    {
					    AddIfNonNull(conditions, GetFlowingBHP(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("flowingBHP"), tableReference), criteria.FlowingBHP.Ordering, criteria.FlowingBHP.OrderRank);
				}
				if (criteria.UseFlowrate != null)
				{
                    if (criteria.UseFlowrate.Operator != null)
                    {
					    AddIfNonNull(conditions, GetUseFlowrate(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("useFlowrate"), tableReference), criteria.UseFlowrate.Ordering, criteria.UseFlowrate.OrderRank);
				}
				if (criteria.CalculateVerticalStress != null)
				{
                    if (criteria.CalculateVerticalStress.Operator != null)
                    {
					    AddIfNonNull(conditions, GetCalculateVerticalStress(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PerforationAnalysisOperationSeabed", Model.GetEntity("PerforationAnalysisOperationSeabed"));
					// CalculateVerticalStress sorts on the attribute computeStress.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("computeStress"), tableReference), criteria.CalculateVerticalStress.Ordering, criteria.CalculateVerticalStress.OrderRank);
				}
				// PerforationFlowRateType adds a condition only when its Operator is set.
				if (criteria.PerforationFlowRateType != null)
				{
					if (criteria.PerforationFlowRateType.Operator != null)
					{
						AddIfNonNull(conditions, GetPerforationFlowRateType(criteria, parameterBindings));
					}
					if (criteria.PerforationFlowRateType.Ordering != Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}
				// Unlike the other criteria, AssociatedPerforation builds its condition whenever
				// the property is non-null, without checking an Operator first.
				if (criteria.AssociatedPerforation != null)
				{
					// The helper's result decides whether the whole call succeeds, so a null
					// result here is treated as a failure rather than as "no condition".
					var conditional = GetAssociatedPerforation(criteria, parameterBindings);
					if (conditional != null)
					{
						AddIfNonNull(conditions, conditional);
					}
					else
					{
						// Returning false ends the method early. The base processor never runs,
						// the TableReferences entry is not stored, and conditions or bindings
						// already appended by earlier criteria stay in the caller's lists.
						return false;
					}
					if (criteria.AssociatedPerforation.Ordering != Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}
				// PositionedTubingSections and Guns, below, add a condition only when their
				// Operator is set, and neither fetches a table reference.
				if (criteria.PositionedTubingSections != null)
				{
					if (criteria.PositionedTubingSections.Operator != null)
					{
						AddIfNonNull(conditions, GetPositionedTubingSections(criteria, parameterBindings));
					}
					if (criteria.PositionedTubingSections.Ordering != Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}
				if (criteria.Guns != null)
				{
					if (criteria.Guns.Operator != null)
					{
						AddIfNonNull(conditions, GetGuns(criteria, parameterBindings));
					}
					if (criteria.Guns.Ordering != Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}
				// The base processor appends its own criteria to the same conditions and
				// parameterBindings lists, after every entry added above. Its return value
				// replaces the initial true and becomes this method's result.
				anyNewCriterion = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // This runs after the base call and every block above. The indexer replaces any
                // entry already held under this key with a newly created simple table reference,
                // using the entity name as the alias.
                TableReferences["PerforationAnalysisOperationSeabed"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("PerforationAnalysisOperationSeabed"), "PerforationAnalysisOperationSeabed");
                // This method returns false only through the AssociatedPerforation branch;
                // otherwise it returns whatever the base processor reported.
                return anyNewCriterion;
			}
		}
    }
}
