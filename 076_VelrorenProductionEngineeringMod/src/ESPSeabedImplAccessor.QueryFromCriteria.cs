/*
 * Translates an ESP query-criteria object into query conditions, parameter bindings and ordering
 * requests for the ESP entity under the "EspBaseEquipment" table alias. MakeQueryFromCriteria
 * walks the ESP-specific criteria in a fixed sequence. A criterion with an operator has its
 * conditional built by the matching Get helper and appended to the caller's conditions list, and
 * most criteria also register an ordering on their own attribute through AddOrderingIfNotNone.
 * Three catalog-data criteria must yield a conditional, or the method returns false at once. After
 * the ESP criteria, the inherited equipment processor handles its own criteria and its result is
 * returned, and then the "EspBaseEquipment" table reference is reassigned.
 */
#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
	using SD = Velroren.Production.Engineering.Model.StandardDomain;

	#region Accessors
	public partial class ESPSeabedImplAccessor : ImplAccessor<IImplESP>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Query Processor
		internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Fills conditions and parameterBindings in place, and the base call at the end uses
			/// the same lists, so entries added here come before the ones the base call adds.
			/// Returns false as soon as a present catalog-data criterion yields no conditional;
			/// otherwise returns whatever the base implementation returns.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				var starfishQueryFactory = new StructuredQueryFactory();
				// A direct cast, so criteria of any other type throw InvalidCastException here,
				// before anything is added. A null xcriteria passes the cast and then throws
				// NullReferenceException at the first property access below.
				ESPAccessor.QueryCriteria criteria = (ESPAccessor.QueryCriteria)xcriteria;
				// Overwritten by the base call's result at the end; the early false returns never
				// read it.
				var resolved = true;
				// Every scalar criterion follows this pattern. A null criterion is skipped
				// entirely. A non-null one adds a conditional only when its Operator is set, but
				// it always reaches the ordering call. So a criterion with Operator null and
				// Ordering set adds an ordering request and no condition.
				if (criteria.Series != null)
				{
					// The Get helper receives the whole criteria object together with
					// parameterBindings, and its result goes through AddIfNonNull rather than
					// being added to conditions directly.
					if (criteria.Series.Operator != null)
					{
						AddIfNonNull(conditions, this.GetSeries(criteria, parameterBindings));
					}

					// Each block looks up its table reference by the same alias,
					// "EspBaseEquipment", and the processor's ESP entity, so all attributes here
					// are addressed through that one alias.
					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					// The attribute is chosen by a literal name, which in every block here matches
					// the criterion's property name. Ordering and OrderRank are passed through
					// unchanged.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Series"), tableRef), criteria.Series.Ordering, criteria.Series.OrderRank);
				}
				if (criteria.UseStageByStageCalc != null)
				{
					if (criteria.UseStageByStageCalc.Operator != null)
					{
						AddIfNonNull(conditions, this.GetUseStageByStageCalc(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UseStageByStageCalc"), tableRef), criteria.UseStageByStageCalc.Ordering, criteria.UseStageByStageCalc.OrderRank);
				}
				// Conditions are appended in this code sequence, Series first, whatever each
				// criterion's OrderRank is; only the ordering call receives the rank.
				if (criteria.BaseFrequency != null)
				{
					if (criteria.BaseFrequency.Operator != null)
					{
						AddIfNonNull(conditions, this.GetBaseFrequency(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("BaseFrequency"), tableRef), criteria.BaseFrequency.Ordering, criteria.BaseFrequency.OrderRank);
				}
				if (criteria.CasingID != null)
				{
					if (criteria.CasingID.Operator != null)
					{
						AddIfNonNull(conditions, this.GetCasingID(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CasingID"), tableRef), criteria.CasingID.Ordering, criteria.CasingID.OrderRank);
				}
				if (criteria.OperatingProductionRate != null)
				{
					if (criteria.OperatingProductionRate.Operator != null)
					{
						AddIfNonNull(conditions, this.GetOperatingProductionRate(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("OperatingProductionRate"), tableRef), criteria.OperatingProductionRate.Ordering, criteria.OperatingProductionRate.OrderRank);
				}
				if (criteria.OperatingFrequency != null)
				{
					if (criteria.OperatingFrequency.Operator != null)
					{
						AddIfNonNull(conditions, this.GetOperatingFrequency(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("OperatingFrequency"), tableRef), criteria.OperatingFrequency.Ordering, criteria.OperatingFrequency.OrderRank);
				}
				// Example: Diameter with an operator set and Ordering left at None reaches both
				// calls. GetDiameter's conditional is passed to AddIfNonNull, and
				// AddOrderingIfNotNone still runs with Ordering.None and the given OrderRank.
				if (criteria.Diameter != null)
				{
					if (criteria.Diameter.Operator != null)
					{
						AddIfNonNull(conditions, this.GetDiameter(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Diameter"), tableRef), criteria.Diameter.Ordering, criteria.Diameter.OrderRank);
				}
				if (criteria.GasSeparatorEfficiency != null)
				{
					if (criteria.GasSeparatorEfficiency.Operator != null)
					{
						AddIfNonNull(conditions, this.GetGasSeparatorEfficiency(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("GasSeparatorEfficiency"), tableRef), criteria.GasSeparatorEfficiency.Ordering, criteria.GasSeparatorEfficiency.OrderRank);
				}
				if (criteria.HasGasSeparator != null)
				{
					if (criteria.HasGasSeparator.Operator != null)
					{
						AddIfNonNull(conditions, this.GetHasGasSeparator(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("HasGasSeparator"), tableRef), criteria.HasGasSeparator.Ordering, criteria.HasGasSeparator.OrderRank);
				}
				if (criteria.HeadFactor != null)
				{
					if (criteria.HeadFactor.Operator != null)
					{
						AddIfNonNull(conditions, this.GetHeadFactor(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("HeadFactor"), tableRef), criteria.HeadFactor.Ordering, criteria.HeadFactor.OrderRank);
				}
				if (criteria.Manufacturer != null)
				{
					if (criteria.Manufacturer.Operator != null)
					{
						AddIfNonNull(conditions, this.GetManufacturer(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Manufacturer"), tableRef), criteria.Manufacturer.Ordering, criteria.Manufacturer.OrderRank);
				}
				if (criteria.MaxFlowRate != null)
				{
					if (criteria.MaxFlowRate.Operator != null)
					{
						AddIfNonNull(conditions, this.GetMaxFlowRate(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MaxFlowRate"), tableRef), criteria.MaxFlowRate.Ordering, criteria.MaxFlowRate.OrderRank);
				}
				if (criteria.MinFlowRate != null)
				{
					if (criteria.MinFlowRate.Operator != null)
					{
						AddIfNonNull(conditions, this.GetMinFlowRate(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("MinFlowRate"), tableRef), criteria.MinFlowRate.Ordering, criteria.MinFlowRate.OrderRank);
				}
				// criteria.Model here is the criterion. The unqualified Model in the lookup below
				// is the processor's own model, which supplies the ESP entity.
				if (criteria.Model != null)
				{
					if (criteria.Model.Operator != null)
					{
						AddIfNonNull(conditions, this.GetModel(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Model"), tableRef), criteria.Model.Ordering, criteria.Model.OrderRank);
				}
				if (criteria.NumberStages != null)
				{
					if (criteria.NumberStages.Operator != null)
					{
						AddIfNonNull(conditions, this.GetNumberStages(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("NumberStages"), tableRef), criteria.NumberStages.Ordering, criteria.NumberStages.OrderRank);
				}
				if (criteria.UseViscosityCorrection != null)
				{
					if (criteria.UseViscosityCorrection.Operator != null)
					{
						AddIfNonNull(conditions, this.GetUseViscosityCorrection(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UseViscosityCorrection"), tableRef), criteria.UseViscosityCorrection.Ordering, criteria.UseViscosityCorrection.OrderRank);
				}
				if (criteria.Power != null)
				{
					if (criteria.Power.Operator != null)
					{
						AddIfNonNull(conditions, this.GetPower(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Power"), tableRef), criteria.Power.Ordering, criteria.Power.OrderRank);
				}
				if (criteria.UsePower != null)
				{
					if (criteria.UsePower.Operator != null)
					{
						AddIfNonNull(conditions, this.GetUsePower(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UsePower"), tableRef), criteria.UsePower.Ordering, criteria.UsePower.OrderRank);
				}
				if (criteria.PermanentMagnetMotor != null)
				{
					if (criteria.PermanentMagnetMotor.Operator != null)
					{
						AddIfNonNull(conditions, this.GetPermanentMagnetMotor(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("PermanentMagnetMotor"), tableRef), criteria.PermanentMagnetMotor.Ordering, criteria.PermanentMagnetMotor.OrderRank);
				}
				if (criteria.NumberOfPoles != null)
				{
					if (criteria.NumberOfPoles.Operator != null)
					{
						AddIfNonNull(conditions, this.GetNumberOfPoles(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("NumberOfPoles"), tableRef), criteria.NumberOfPoles.Ordering, criteria.NumberOfPoles.OrderRank);
				}
				// No check ties OverrideSlippageFactor to SlippageFactor; each is filtered and
				// ordered on its own attribute.
				if (criteria.OverrideSlippageFactor != null)
				{
					if (criteria.OverrideSlippageFactor.Operator != null)
					{
						AddIfNonNull(conditions, this.GetOverrideSlippageFactor(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("OverrideSlippageFactor"), tableRef), criteria.OverrideSlippageFactor.Ordering, criteria.OverrideSlippageFactor.OrderRank);
				}
				if (criteria.SlippageFactor != null)
				{
					if (criteria.SlippageFactor.Operator != null)
					{
						AddIfNonNull(conditions, this.GetSlippageFactor(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("SlippageFactor"), tableRef), criteria.SlippageFactor.Ordering, criteria.SlippageFactor.OrderRank);
				}
				if (criteria.FlowrateFactor != null)
				{
					if (criteria.FlowrateFactor.Operator != null)
					{
						AddIfNonNull(conditions, this.GetFlowrateFactor(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("FlowrateFactor"), tableRef), criteria.FlowrateFactor.Ordering, criteria.FlowrateFactor.OrderRank);
				}
				if (criteria.PowerFactor != null)
				{
					if (criteria.PowerFactor.Operator != null)
					{
						AddIfNonNull(conditions, this.GetPowerFactor(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("PowerFactor"), tableRef), criteria.PowerFactor.Ordering, criteria.PowerFactor.OrderRank);
				}
				if (criteria.PowerCorrection != null)
				{
					if (criteria.PowerCorrection.Operator != null)
					{
						AddIfNonNull(conditions, this.GetPowerCorrection(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("PowerCorrection"), tableRef), criteria.PowerCorrection.Ordering, criteria.PowerCorrection.OrderRank);
				}
				// CoefficientA and CoefficientB are independent criteria. Supplying both appends
				// two separate conditionals and makes two ordering calls, each with its own
				// OrderRank.
				if (criteria.CoefficientA != null)
				{
					if (criteria.CoefficientA.Operator != null)
					{
						AddIfNonNull(conditions, this.GetCoefficientA(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CoefficientA"), tableRef), criteria.CoefficientA.Ordering, criteria.CoefficientA.OrderRank);
				}
				if (criteria.CoefficientB != null)
				{
					if (criteria.CoefficientB.Operator != null)
					{
						AddIfNonNull(conditions, this.GetCoefficientB(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CoefficientB"), tableRef), criteria.CoefficientB.Ordering, criteria.CoefficientB.OrderRank);
				}
				if (criteria.IsPowerCorrectionCalculated != null)
				{
					if (criteria.IsPowerCorrectionCalculated.Operator != null)
					{
						AddIfNonNull(conditions, this.GetIsPowerCorrectionCalculated(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("IsPowerCorrectionCalculated"), tableRef), criteria.IsPowerCorrectionCalculated.Ordering, criteria.IsPowerCorrectionCalculated.OrderRank);
				}
				if (criteria.CableLengthBelowPump != null)
				{
					if (criteria.CableLengthBelowPump.Operator != null)
					{
						AddIfNonNull(conditions, this.GetCableLengthBelowPump(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CableLengthBelowPump"), tableRef), criteria.CableLengthBelowPump.Ordering, criteria.CableLengthBelowPump.OrderRank);
				}
				// ViscosityCorrectionType can filter but not sort. It builds no table reference,
				// and any Ordering other than None throws NotImplementedException after its
				// conditional has already been added to conditions.
				if (criteria.ViscosityCorrectionType != null)
				{
					if (criteria.ViscosityCorrectionType.Operator != null)
					{
						AddIfNonNull(conditions, this.GetViscosityCorrectionType(criteria, parameterBindings));
					}

					if (criteria.ViscosityCorrectionType.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// RecombineGas goes back to the standard pattern: a conditional when an operator
				// is set, and an ordering on its attribute.
				if (criteria.RecombineGas != null)
				{
					if (criteria.RecombineGas.Operator != null)
					{
						AddIfNonNull(conditions, this.GetRecombineGas(criteria, parameterBindings));
					}

					var tableRef = GetSimpleTableReference("EspBaseEquipment", Model.GetEntity("ESP"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("RecombineGas"), tableRef), criteria.RecombineGas.Ordering, criteria.RecombineGas.OrderRank);
				}
				// Catalog-data criteria differ from the blocks above: the conditional is requested
				// without checking an Operator, and a null result stops the whole query build.
				if (criteria.CatalogData != null)
				{
					var conditional = this.GetCatalogData(criteria, parameterBindings);
					if (conditional != null)
					{
						AddIfNonNull(conditions, conditional);
					}
					else
					{
						// Returning here leaves every conditional and binding added so far in the
						// caller's lists. It also skips the remaining criteria, the base call and
						// the table-reference assignment.
						return false;
					}
					// Any Ordering other than None throws NotImplementedException, and by then
					// this criterion's conditional is already in the list.
					if (criteria.CatalogData.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// Same rule as CatalogData. A null conditional from GetESPMotorCatalogData returns
				// false, so CableCatalogData and the inherited criteria are never processed.
				if (criteria.ESPMotorCatalogData != null)
				{
					var conditional = this.GetESPMotorCatalogData(criteria, parameterBindings);
					if (conditional != null)
					{
						AddIfNonNull(conditions, conditional);
					}
					else
					{
						return false;
					}
					if (criteria.ESPMotorCatalogData.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// Last of the ESP criteria. A null conditional here still returns false before the
				// base processor runs, with all earlier ESP conditionals already added.
				if (criteria.CableCatalogData != null)
				{
					var conditional = this.GetCableCatalogData(criteria, parameterBindings);
					if (conditional != null)
					{
						AddIfNonNull(conditions, conditional);
					}
					else
					{
						return false;
					}
					if (criteria.CableCatalogData.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}

				// The inherited processor handles the criteria it declares and adds to the same
				// lists. Its result becomes the return value, so the initial true of resolved is
				// never returned.
				resolved = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// Runs after the base call, so whatever is stored under the "EspBaseEquipment" key
				// is replaced by a new simple table reference for the ESP entity. The early false
				// returns never reach this assignment.
				this.TableReferences["EspBaseEquipment"] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity("ESP"), "EspBaseEquipment");
				var queryEntity = base.Model.GetEntity("ESP");
				var tableReference = this.GetSimpleTableReference("EspBaseEquipment", queryEntity);
				// Reached only when each catalog criterion that is present produced a conditional.
				// The returned value is the base implementation's result.
				return resolved;
			}
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
