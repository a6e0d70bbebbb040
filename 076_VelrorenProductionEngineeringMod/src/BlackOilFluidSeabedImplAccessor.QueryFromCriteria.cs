/*
 * Turns a black-oil fluid criteria object into filter conditions and sort requests for a query on
 * the Seabed entity, then lets the base fluid query processor add the criteria it handles.
 * MakeQueryFromCriteria walks the criteria properties in a fixed order. A present property with an
 * Operator adds a condition built by its matching Get method, and most present scalar properties
 * also request a sort on their entity attribute. The conditions and parameterBindings lists passed
 * in are shared by every builder and by the base call, so they collect entries across the whole
 * pass. Related-data criteria end the method with false as soon as their builder yields null, and
 * after the base call the table reference stored under the black-oil table alias is replaced with
 * a newly created one.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

	/// <summary>
	/// <b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilFluid mapped to the Seabed data store.
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("<b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilFluid mapped to the Seabed data store.")]
	public partial class BlackOilFluidSeabedImplAccessor : ImplAccessor<IImplBlackOilFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{                
		[ExcludeFromCodeCoverage]
        internal new partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The query is not returned; it is built by appending to conditions, and
            /// parameterBindings is handed to each Get builder. The bool result tells the caller
            /// whether the criteria could be expressed. Criteria properties left null are skipped
            /// entirely. So when every property is null, nothing is added here and the result is
            /// whatever the base processor returns for the same criteria and lists.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var factory = new StructuredQueryFactory();

                // No type test guards this cast, so criteria of any other type throws
                // InvalidCastException before a single condition or ordering is added. Only
                // black-oil criteria, or types derived from them, may be routed to this processor.
                var criteria = (BlackOilFluidAccessor.QueryCriteria)xcriteria;

                var returnValue = true;
                // A null property means the caller put no requirement on this column. A non-null
                // property whose Operator is null asks only for sorting, because the ordering step
                // below does not depend on the Operator.
                if (criteria.API != null)
                {
                    // if needed, add condition to query
                    if (criteria.API.Operator != null)
                    {
                        // GetAPI receives the whole criteria and the shared bindings list, and its
                        // result is handed to AddIfNonNull. Unlike the related-data branches near
                        // the end, a null result from a scalar builder such as this one does not
                        // make the method return false; processing simply continues with the next
                        // property.
                        this.AddIfNonNull(conditions, this.GetAPI(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    // Ordering runs whenever API is present, even without an Operator. The operand
                    // points at the attribute named by APIAttributeName on the entity resolved
                    // from BlackOilFluidSeabedAccessor.EntityName, bound to the black-oil table
                    // alias. Ordering and OrderRank are passed through exactly as given. For
                    // example, API with a null Operator, an Ordering other than None and OrderRank
                    // 1 adds no condition but still reaches AddOrderingIfNotNone with rank 1.
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.APIAttributeName), tableReference), criteria.API.Ordering, criteria.API.OrderRank);
                }
                // CO2Fraction and the scalar columns that follow repeat the API pattern: only the
                // criteria property, the Get builder and the attribute-name constant change. When
                // adding a column, all three must name the same field, or its filter and its sort
                // would act on different data.
                if (criteria.CO2Fraction != null)
                {
                    // if needed, add condition to query
                    if (criteria.CO2Fraction.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetCO2Fraction(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    // The table reference is fetched again in each branch rather than held in one
                    // variable. Each ordering operand is therefore bound to whatever
                    // GetSimpleTableReference returns for the alias and entity at that point in
                    // the pass.
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.CO2FractionAttributeName), tableReference), criteria.CO2Fraction.Ordering, criteria.CO2Fraction.OrderRank);
                }
                if (criteria.COFraction != null)
                {
                    // if needed, add condition to query
                    if (criteria.COFraction.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetCOFraction(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.COFractionAttributeName), tableReference), criteria.COFraction.Ordering, criteria.COFraction.OrderRank);
                }
                // Worked case: GasSpecificGravity with an Operator set and Ordering None runs
                // GetGasSpecificGravity once and offers its result to conditions.
                // AddOrderingIfNotNone is then still called, this time with None.
                if (criteria.GasSpecificGravity != null)
                {
                    // if needed, add condition to query
                    if (criteria.GasSpecificGravity.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetGasSpecificGravity(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.GasSpecificGravityAttributeName), tableReference), criteria.GasSpecificGravity.Ordering, criteria.GasSpecificGravity.OrderRank);
                }
                // Builder calls follow branch order, not alphabetical order. If API, GLR and GOR
                // all carry an Operator, GetAPI runs first, then GetGLR, then GetGOR. Any bindings
                // they register reach parameterBindings in that same sequence.
                if (criteria.GLR != null)
                {
                    // if needed, add condition to query
                    if (criteria.GLR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetGLR(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    // OrderRank is passed separately from the call sequence, so the order of these
                    // requests, fixed by the branch order, need not match the ranks. For example,
                    // GLR with rank 2 is requested before GOR with rank 1.
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.GLRAttributeName), tableReference), criteria.GLR.Ordering, criteria.GLR.OrderRank);
                }
                if (criteria.GOR != null)
                {
                    // if needed, add condition to query
                    if (criteria.GOR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetGOR(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.GORAttributeName), tableReference), criteria.GOR.Ordering, criteria.GOR.OrderRank);
                }
                // UseGasRatio is only filterable here. Its branch builds no attribute operand and
                // uses no attribute-name constant from BlackOilFluidSeabedAccessor, so no sort on
                // it is requested.
                if (criteria.UseGasRatio != null)
                {
                    // if needed, add condition to query
                    if (criteria.UseGasRatio.Operator != null)
                    {
                        // Only the condition path exists for this flag. A present UseGasRatio with
                        // a null Operator and Ordering None contributes nothing.
                        this.AddIfNonNull(conditions, this.GetUseGasRatio(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    if (criteria.UseGasRatio.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // UseWaterRatio follows the same filter-only shape as UseGasRatio, with its own
                // builder, GetUseWaterRatio.
                if (criteria.UseWaterRatio != null)
                {
                    // if needed, add condition to query
                    if (criteria.UseWaterRatio.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUseWaterRatio(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    if (criteria.UseWaterRatio.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // GWR sits after the two Use flags rather than next to GLR and GOR. Its builder
                // therefore runs after theirs, which matters only for the order in which entries
                // reach the shared lists.
                if (criteria.GWR != null)
                {
                    // if needed, add condition to query
                    if (criteria.GWR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetGWR(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.GWRAttributeName), tableReference), criteria.GWR.Ordering, criteria.GWR.OrderRank);
                }
                // H2Fraction, H2SFraction and N2Fraction are three independent criteria. Setting
                // one neither filters nor sorts on the others.
                if (criteria.H2Fraction != null)
                {
                    // if needed, add condition to query
                    if (criteria.H2Fraction.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetH2Fraction(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.H2FractionAttributeName), tableReference), criteria.H2Fraction.Ordering, criteria.H2Fraction.OrderRank);
                }
                if (criteria.H2SFraction != null)
                {
                    // if needed, add condition to query
                    if (criteria.H2SFraction.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetH2SFraction(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.H2SFractionAttributeName), tableReference), criteria.H2SFraction.Ordering, criteria.H2SFraction.OrderRank);
                }
                if (criteria.N2Fraction != null)
                {
                    // if needed, add condition to query
                    if (criteria.N2Fraction.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetN2Fraction(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.N2FractionAttributeName), tableReference), criteria.N2Fraction.Ordering, criteria.N2Fraction.OrderRank);
                }
                // WaterCut filters through GetWaterCut and sorts on WaterCutAttributeName. It is
                // independent of UserWatercutCutOff further down, which has its own builder and
                // attribute.
                if (criteria.WaterCut != null)
                {
                    // if needed, add condition to query
                    if (criteria.WaterCut.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetWaterCut(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.WaterCutAttributeName), tableReference), criteria.WaterCut.Ordering, criteria.WaterCut.OrderRank);
                }
                if (criteria.WaterSpecificGravity != null)
                {
                    // if needed, add condition to query
                    if (criteria.WaterSpecificGravity.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetWaterSpecificGravity(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.WaterSpecificGravityAttributeName), tableReference), criteria.WaterSpecificGravity.Ordering, criteria.WaterSpecificGravity.OrderRank);
                }
                // DeadOilDensity and UseDeadOilDensity are separate criteria, and a filter on one
                // does not imply anything about the other.
                if (criteria.DeadOilDensity != null)
                {
                    // if needed, add condition to query
                    if (criteria.DeadOilDensity.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetDeadOilDensity(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.DeadOilDensityAttributeName), tableReference), criteria.DeadOilDensity.Ordering, criteria.DeadOilDensity.OrderRank);
                }
                // Unlike UseGasRatio and UseWaterRatio, this flag has an attribute-name constant
                // and takes part in ordering like the scalar columns.
                if (criteria.UseDeadOilDensity != null)
                {
                    // if needed, add condition to query
                    if (criteria.UseDeadOilDensity.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUseDeadOilDensity(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.UseDeadOilDensityAttributeName), tableReference), criteria.UseDeadOilDensity.Ordering, criteria.UseDeadOilDensity.OrderRank);
                }
                // DeadOilViscosityCorr can only filter, through GetDeadOilViscosityCorr. No
                // attribute operand is built for it.
                if (criteria.DeadOilViscosityCorr != null)
                {
                    // if needed, add condition to query
                    if (criteria.DeadOilViscosityCorr.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetDeadOilViscosityCorr(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    if (criteria.DeadOilViscosityCorr.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // The two temperatures and the two viscosities are four separate criteria. Setting
                // DeadOilTemperature1 does not bring in DeadOilViscosity1, so each needs its own
                // Operator to filter and its own Ordering to sort.
                if (criteria.DeadOilTemperature1 != null)
                {
                    // if needed, add condition to query
                    if (criteria.DeadOilTemperature1.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetDeadOilTemperature1(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.DeadOilTemperature1AttributeName), tableReference), criteria.DeadOilTemperature1.Ordering, criteria.DeadOilTemperature1.OrderRank);
                }
                if (criteria.DeadOilTemperature2 != null)
                {
                    // if needed, add condition to query
                    if (criteria.DeadOilTemperature2.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetDeadOilTemperature2(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.DeadOilTemperature2AttributeName), tableReference), criteria.DeadOilTemperature2.Ordering, criteria.DeadOilTemperature2.OrderRank);
                }
                // DeadOilViscosity1 and DeadOilViscosity2 sort on their own attribute constants.
                // Requesting both adds two ordering requests, distinguished by their OrderRank
                // values.
                if (criteria.DeadOilViscosity1 != null)
                {
                    // if needed, add condition to query
                    if (criteria.DeadOilViscosity1.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetDeadOilViscosity1(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.DeadOilViscosity1AttributeName), tableReference), criteria.DeadOilViscosity1.Ordering, criteria.DeadOilViscosity1.OrderRank);
                }
                if (criteria.DeadOilViscosity2 != null)
                {
                    // if needed, add condition to query
                    if (criteria.DeadOilViscosity2.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetDeadOilViscosity2(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.DeadOilViscosity2AttributeName), tableReference), criteria.DeadOilViscosity2.Ordering, criteria.DeadOilViscosity2.OrderRank);
                }
                // LiveOilViscosityCorr and LiquidViscosityCalc, like the other Corr and Calc
                // selectors, get a condition path only. Neither builds an attribute operand.
                if (criteria.LiveOilViscosityCorr != null)
                {
                    // if needed, add condition to query
                    if (criteria.LiveOilViscosityCorr.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetLiveOilViscosityCorr(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    if (criteria.LiveOilViscosityCorr.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                if (criteria.LiquidViscosityCalc != null)
                {
                    // if needed, add condition to query
                    if (criteria.LiquidViscosityCalc.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetLiquidViscosityCalc(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    if (criteria.LiquidViscosityCalc.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // UseBraunerUllmanEquation is another flag that, unlike UseGasRatio, has an
                // attribute constant and can request a sort.
                if (criteria.UseBraunerUllmanEquation != null)
                {
                    // if needed, add condition to query
                    if (criteria.UseBraunerUllmanEquation.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUseBraunerUllmanEquation(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.UseBraunerUllmanEquationAttributeName), tableReference), criteria.UseBraunerUllmanEquation.Ordering, criteria.UseBraunerUllmanEquation.OrderRank);
                }
                // UserWatercutCutOff filters through GetUserWatercutCutOff and sorts on
                // UserWatercutCutOffAttributeName.
                if (criteria.UserWatercutCutOff != null)
                {
                    // if needed, add condition to query
                    if (criteria.UserWatercutCutOff.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUserWatercutCutOff(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.UserWatercutCutOffAttributeName), tableReference), criteria.UserWatercutCutOff.Ordering, criteria.UserWatercutCutOff.OrderRank);
                }
                // UndersaturatedOilViscosityParA and ParB each have their own builder and
                // attribute constant, so each one can filter and sort independently of the other.
                if (criteria.UndersaturatedOilViscosityParA != null)
                {
                    // if needed, add condition to query
                    if (criteria.UndersaturatedOilViscosityParA.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUndersaturatedOilViscosityParA(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.UndersaturatedOilViscosityParAAttributeName), tableReference), criteria.UndersaturatedOilViscosityParA.Ordering, criteria.UndersaturatedOilViscosityParA.OrderRank);
                }
                if (criteria.UndersaturatedOilViscosityParB != null)
                {
                    // if needed, add condition to query
                    if (criteria.UndersaturatedOilViscosityParB.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUndersaturatedOilViscosityParB(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.UndersaturatedOilViscosityParBAttributeName), tableReference), criteria.UndersaturatedOilViscosityParB.Ordering, criteria.UndersaturatedOilViscosityParB.OrderRank);
                }
                // UndersaturatedOilViscosityCorr filters only. No operand on the entity is built
                // for it.
                if (criteria.UndersaturatedOilViscosityCorr != null)
                {
                    // if needed, add condition to query
                    if (criteria.UndersaturatedOilViscosityCorr.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUndersaturatedOilViscosityCorr(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    if (criteria.UndersaturatedOilViscosityCorr.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // VandUserk1 and VandUserk2 follow the scalar pattern, each with its own Get
                // builder and attribute-name constant.
                if (criteria.VandUserk1 != null)
                {
                    // if needed, add condition to query
                    if (criteria.VandUserk1.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetVandUserk1(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.VandUserk1AttributeName), tableReference), criteria.VandUserk1.Ordering, criteria.VandUserk1.OrderRank);
                }
                if (criteria.VandUserk2 != null)
                {
                    // if needed, add condition to query
                    if (criteria.VandUserk2.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetVandUserk2(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.VandUserk2AttributeName), tableReference), criteria.VandUserk2.Ordering, criteria.VandUserk2.OrderRank);
                }
                // Richardsonkoiw and Richardsonkwio are two distinct properties with distinct
                // builders and attributes. Their similar names make it easy to wire one branch to
                // the other's constant by mistake.
                if (criteria.Richardsonkoiw != null)
                {
                    // if needed, add condition to query
                    if (criteria.Richardsonkoiw.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetRichardsonkoiw(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.RichardsonkoiwAttributeName), tableReference), criteria.Richardsonkoiw.Ordering, criteria.Richardsonkoiw.OrderRank);
                }
                if (criteria.Richardsonkwio != null)
                {
                    // if needed, add condition to query
                    if (criteria.Richardsonkwio.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetRichardsonkwio(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.RichardsonkwioAttributeName), tableReference), criteria.Richardsonkwio.Ordering, criteria.Richardsonkwio.OrderRank);
                }
                // OGR, LGR and WGR come last among the scalar columns, so their builders run after
                // all the property branches above them and before the related-data criteria.
                if (criteria.OGR != null)
                {
                    // if needed, add condition to query
                    if (criteria.OGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetOGR(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.OGRAttributeName), tableReference), criteria.OGR.Ordering, criteria.OGR.OrderRank);
                }
                if (criteria.LGR != null)
                {
                    // if needed, add condition to query
                    if (criteria.LGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetLGR(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.LGRAttributeName), tableReference), criteria.LGR.Ordering, criteria.LGR.OrderRank);
                }
                if (criteria.WGR != null)
                {
                    // if needed, add condition to query
                    if (criteria.WGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetWGR(criteria, parameterBindings));
                    }

                    // if ordering is needed, apply it
                    var tableReference = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(BlackOilFluidSeabedAccessor.WGRAttributeName), tableReference), criteria.WGR.Ordering, criteria.WGR.OrderRank);
                }
                // Related-data criteria differ from the scalar columns: no Operator is checked.
                // GetCalibrationData runs whenever the property is present, and its result decides
                // whether the method continues at all.
                if (criteria.CalibrationData != null)
                {
                    var criteria4Xrel = this.GetCalibrationData(criteria, parameterBindings);
                    // A null result means the calibration criteria could not be turned into a
                    // condition. The method then stops instead of building a query that ignores
                    // them.
                    if (criteria4Xrel != null)
                    {
                        this.AddIfNonNull(conditions, criteria4Xrel);
                    }
                    else
                    {
                        // This early false skips the base call and the table-reference reset
                        // below. Entries added to conditions and parameterBindings by earlier
                        // branches stay in the lists. For example, API with an Operator plus a
                        // CalibrationData whose builder returns null leaves API's condition in
                        // place and returns false.
                        return false;
                    }
                    if (criteria.CalibrationData.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // Because CalibrationData is checked first, a failing calibration builder means
                // GetThermalData never runs.
                if (criteria.ThermalData != null)
                {
                    var criteria9Xrel = this.GetThermalData(criteria, parameterBindings);
                    if (criteria9Xrel != null)
                    {
                        this.AddIfNonNull(conditions, criteria9Xrel);
                    }
                    else
                    {
                        // This has the same effect as the calibration case: false is returned with
                        // everything added so far left in the lists, and the base processor is not
                        // consulted.
                        return false;
                    }
                    if (criteria.ThermalData.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // EmulsionData is the last criterion that can stop the method early. It is reached
                // only if the calibration and thermal builders, when present, returned non-null.
                if (criteria.EmulsionData != null)
                {
                    var criteria11Xrel = this.GetEmulsionData(criteria, parameterBindings);
                    if (criteria11Xrel != null)
                    {
                        this.AddIfNonNull(conditions, criteria11Xrel);
                    }
                    else
                    {
                        // Returning false here leaves all the scalar conditions and the
                        // calibration and thermal conditions already in the lists.
                        return false;
                    }
                    if (criteria.EmulsionData.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // ViscosityData is related data but is handled like a scalar filter. It needs an
                // Operator, and a null result from GetViscosityData does not make the method
                // return false.
                if (criteria.ViscosityData != null)
                {
                    if (criteria.ViscosityData.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetViscosityData(criteria, parameterBindings));
                    }
                    // if ordering is needed, apply it
                    if (criteria.ViscosityData.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // The base fluid processor receives the uncast criteria and the same two lists, so
                // its conditions come after the black-oil ones. Its bool becomes the result, so a
                // true return needs the base to report true.
                returnValue = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // The entry under the black-oil table alias is replaced by a newly created simple
                // table reference to the same entity. Later readers of TableReferences get this
                // reference, whatever was stored under that alias during the branches or the base
                // call.
                this.TableReferences[BlackOilFluidAccessor.TableAlias] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName), BlackOilFluidAccessor.TableAlias);

                var entity4Xrel = this.Model.GetEntity(BlackOilFluidSeabedAccessor.EntityName);
                var tableReference4Xrel = this.GetSimpleTableReference(BlackOilFluidAccessor.TableAlias, entity4Xrel);

                // This is reached only when no related-data builder returned null. A false from
                // here therefore comes only from the base processor.
                return returnValue;
            }
        }
	} // BlackOilFluidSeabedImplAccessor
} // Velroren.Production.Engineering.Model.StandardDomain
