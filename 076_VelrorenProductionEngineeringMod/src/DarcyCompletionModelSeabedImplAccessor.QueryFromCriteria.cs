/*
 * Converts a Darcy completion model query criteria object into query conditions, bound parameter
 * values and orderings over one model table, then passes the same lists to the inherited processor
 * so the more general criteria are added after these. Each criterion property is optional. When
 * present, a non-null operator makes its getter build a condition that is appended to conditions,
 * and for most criteria the Ordering and OrderRank are passed to AddOrderingIfNotNone against the
 * matching attribute. The conditions and parameterBindings lists are shared by every step, so the
 * fixed order of the criterion blocks fixes each condition's position and each parameter's index.
 * GetDoubleCondition shows the pattern for a double attribute: a null test needs no parameter,
 * while a comparison creates a parameter numbered by the current binding count and then adds its
 * value.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;

    using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

    /// <summary>
    /// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
    /// </summary>
    public partial class DarcyCompletionModelSeabedImplAccessor : Toolkit.Common.ImplAccessor<IImplDarcyCompletionModel>, Toolkit.Common.IAbstractEntityImplAccessor<IImplCompletionModel>, Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal new partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// <para><c>Make Query From Criteria</c> builds the conditions and orderings of the query from the criteria.</para>
            /// </summary>
            /// <param name="xcriteria">xcriteria is data which makes the query</param>
            /// <param name="conditions">conditions is a parameter to make the query</param>
            /// <param name="parameterBindings">parameterBindings is parameters for the query</param>
            /// <returns>The result of the base query processing.</returns>
            public override bool MakeQueryFromCriteria(Toolkit.Common.AbstractQueryCriteria xcriteria, IList<Toolkit.Query.IConditional> conditions, IList<Toolkit.Query.IValueOperand> parameterBindings)
            {
                Toolkit.Query.IStructuredQueryFactory val__ = new Toolkit.Query.Impl.StructuredQueryFactory();

                // The explicit cast requires the caller to pass a
                // DarcyCompletionModelAccessor.QueryCriteria. Any other criteria type raises
                // InvalidCastException here, and a null argument passes the cast but fails at the
                // first property read below.
                DarcyCompletionModelAccessor.QueryCriteria @criteria = (DarcyCompletionModelAccessor.QueryCriteria)xcriteria;

                bool ret = true;

                // Criteria are visited in a fixed sequence, and a null property skips its block
                // entirely. An absent criterion therefore adds no condition, no parameter and no
                // ordering.
                if (@criteria.RatioType != null)
                {
                    if (@criteria.RatioType.Operator != null)
                    {
                        // Conditions are appended in block order. A getter that binds a parameter
                        // numbers it from the binding list's count at that moment, so moving a
                        // block changes the parameter numbering of every later condition.
                        AddIfNonNull(conditions, GetRatioType(@criteria, parameterBindings));
                    }
                    if (@criteria.RatioType.Ordering != Toolkit.Common.Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // From this block on, filtering and sorting are decided separately. A criterion
                // with an Ordering but no Operator only sorts, and one with an Operator filters
                // and may also sort.
                if (@criteria.DamagedZonePermRatio != null)
                {
                    if (@criteria.DamagedZonePermRatio.Operator != null)
                    {
                        // The getter receives the whole criteria object, not just this property,
                        // along with the shared binding list it may append to.
                        AddIfNonNull(conditions, GetDamagedZonePermRatio(@criteria, parameterBindings));
                    }
                    // The table reference is looked up with the same alias and entity arguments in
                    // each block and in GetDoubleCondition, so filters and orderings all address
                    // the one model table. Whether repeated lookups return one object is up to
                    // GetSimpleTableReference.
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    // The attribute is resolved by name on the looked-up table's entity and
                    // wrapped in an operand bound to that table reference. The call is made even
                    // when Ordering is None, which leaves that case to AddOrderingIfNotNone.
                    // OrderRank is passed through without any check here.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 49281)), val_SelectedAsReference), @criteria.DamagedZonePermRatio.Ordering, @criteria.DamagedZonePermRatio.OrderRank);
                }
                // Example: if only this criterion is set, with Operator null and an Ordering other
                // than None, nothing is added to conditions or parameterBindings, and the
                // criterion only asks for a sort on its attribute.
                if (@criteria.CompactedZonePermRatio != null)
                {
                    if (@criteria.CompactedZonePermRatio.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompactedZonePermRatio(@criteria, parameterBindings));
                    }
                    // Each block makes its own lookup into its own local variable instead of
                    // reusing the previous block's reference. A block can therefore be removed or
                    // reordered without touching its neighbours.
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference1 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference1.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 117)), val_SelectedAsReference1), @criteria.CompactedZonePermRatio.Ordering, @criteria.CompactedZonePermRatio.OrderRank);
                }
                // Like the blocks around it, this one adds at most one condition and one ordering
                // request, and neither step depends on the other.
                if (@criteria.CompletionVerticalPermRatio != null)
                {
                    if (@criteria.CompletionVerticalPermRatio.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompletionVerticalPermRatio(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference2 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference2.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 21876)), val_SelectedAsReference2), @criteria.CompletionVerticalPermRatio.Ordering, @criteria.CompletionVerticalPermRatio.OrderRank);
                }
                // The ordering attribute here has the same name that GetCompletionIntervalRatio
                // passes to GetDoubleCondition, so the filter and the sort apply to the same
                // column.
                if (@criteria.CompletionIntervalRatio != null)
                {
                    if (@criteria.CompletionIntervalRatio.Operator != null)
                    {
                        // Worked example: the Operator is a plain comparison with a single value
                        // 0.8, and parameterBindings is still empty. GetDoubleCondition numbers
                        // the parameter 0 and appends 0.8 as binding 0.
                        AddIfNonNull(conditions, GetCompletionIntervalRatio(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference3 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference3.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 36602)), val_SelectedAsReference3), @criteria.CompletionIntervalRatio.Ordering, @criteria.CompletionIntervalRatio.OrderRank);
                }
                // The table lookup and attribute operand below are built whatever the Ordering
                // value is. This work is done even for a criterion used only as a filter.
                if (@criteria.DamagedZoneSkin != null)
                {
                    if (@criteria.DamagedZoneSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDamagedZoneSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference4 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference4.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("͍͍͉͈ͨ́͋Ͷ͉̓͂Ϳ͇͂ͅ", 812)), val_SelectedAsReference4), @criteria.DamagedZoneSkin.Ordering, @criteria.DamagedZoneSkin.OrderRank);
                }
                // The ordering attribute is chosen per criterion. When a block is copied to add a
                // criterion, the property, the getter and the attribute name must all change
                // together, or the sort lands on another column.
                if (@criteria.PerforationSkin != null)
                {
                    if (@criteria.PerforationSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPerforationSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference5 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference5.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 37785)), val_SelectedAsReference5), @criteria.PerforationSkin.Ordering, @criteria.PerforationSkin.OrderRank);
                }
                // GetCompactedZoneSkin compares the same attribute that the ordering below names.
                // Continuing the earlier example, if CompletionIntervalRatio bound 0.8 as
                // parameter 0 and nothing else was bound, a single value 1.5 here becomes
                // parameter 1.
                if (@criteria.CompactedZoneSkin != null)
                {
                    if (@criteria.CompactedZoneSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompactedZoneSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference6 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference6.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 19958)), val_SelectedAsReference6), @criteria.CompactedZoneSkin.Ordering, @criteria.CompactedZoneSkin.OrderRank);
                }
                // If the caller passes a parameterBindings list that already holds values,
                // numbering continues from that count rather than from zero. GetDoubleCondition
                // reads the list's count and keeps no counter of its own.
                if (@criteria.PartialPenetrationSkin != null)
                {
                    if (@criteria.PartialPenetrationSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPartialPenetrationSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference7 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference7.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 5635)), val_SelectedAsReference7), @criteria.PartialPenetrationSkin.Ordering, @criteria.PartialPenetrationSkin.OrderRank);
                }
                // An IS_NULL or IS_NOT_NULL operator handled by GetDoubleCondition yields a
                // condition without adding a binding. The next criterion's parameter then takes
                // the index this one would otherwise have used.
                if (@criteria.DeviationSkin != null)
                {
                    if (@criteria.DeviationSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDeviationSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference8 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference8.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 44743)), val_SelectedAsReference8), @criteria.DeviationSkin.Ordering, @criteria.DeviationSkin.OrderRank);
                }
                // OrderRank is forwarded unchanged with Ordering, and this method never compares
                // ranks between criteria. Equal or missing ranks are left to AddOrderingIfNotNone
                // and to whatever consumes the orderings.
                if (@criteria.GravelPackSkin != null)
                {
                    if (@criteria.GravelPackSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetGravelPackSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference9 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference9.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 64053)), val_SelectedAsReference9), @criteria.GravelPackSkin.Ordering, @criteria.GravelPackSkin.OrderRank);
                }
                // Only the criterion itself and its Operator are tested for null here. The
                // constraint values are not inspected, so a criterion with an operator but no
                // meaningful value still reaches its getter.
                if (@criteria.FracPackSkin != null)
                {
                    if (@criteria.FracPackSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFracPackSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference10 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference10.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 62594)), val_SelectedAsReference10), @criteria.FracPackSkin.Ordering, @criteria.FracPackSkin.OrderRank);
                }
                // This criterion follows the same filter-then-order pattern as the numeric ones,
                // and its getter decides how the value is compared.
                if (@criteria.CalculateMechanicalSkin != null)
                {
                    if (@criteria.CalculateMechanicalSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCalculateMechanicalSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference11 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference11.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 3599)), val_SelectedAsReference11), @criteria.CalculateMechanicalSkin.Ordering, @criteria.CalculateMechanicalSkin.OrderRank);
                }
                // The condition is added before the ordering operand is built. Conditions and
                // orderings go to different places, so this order affects only the condition and
                // binding lists.
                if (@criteria.CalculateRateDependentSkin != null)
                {
                    if (@criteria.CalculateRateDependentSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCalculateRateDependentSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference12 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference12.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 35395)), val_SelectedAsReference12), @criteria.CalculateRateDependentSkin.Ordering, @criteria.CalculateRateDependentSkin.OrderRank);
                }
                // Each condition is appended to the same flat conditions list with no grouping
                // here. How the entries are combined is decided by the code that consumes
                // conditions.
                if (@criteria.ChokeLength != null)
                {
                    if (@criteria.ChokeLength.Operator != null)
                    {
                        AddIfNonNull(conditions, GetChokeLength(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference13 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference13.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 56389)), val_SelectedAsReference13), @criteria.ChokeLength.Ordering, @criteria.ChokeLength.OrderRank);
                }
                // This criterion takes part in filtering and sorting in the same way as the other
                // properties.
                if (@criteria.ObsoleteCompactedZoneDiameter != null)
                {
                    if (@criteria.ObsoleteCompactedZoneDiameter.Operator != null)
                    {
                        AddIfNonNull(conditions, GetObsoleteCompactedZoneDiameter(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference14 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference14.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 14269)), val_SelectedAsReference14), @criteria.ObsoleteCompactedZoneDiameter.Ordering, @criteria.ObsoleteCompactedZoneDiameter.OrderRank);
                }
                // GetCompactedZoneThickness uses the same attribute name as the ordering in this
                // block, so filter and sort agree on the column.
                if (@criteria.CompactedZoneThickness != null)
                {
                    if (@criteria.CompactedZoneThickness.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompactedZoneThickness(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference15 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference15.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 8112)), val_SelectedAsReference15), @criteria.CompactedZoneThickness.Ordering, @criteria.CompactedZoneThickness.OrderRank);
                }
                // Only a non-null Operator triggers the getter. Leaving Operator null is the way
                // to request sorting on this attribute without any filter.
                if (@criteria.CompactedZonePermeability != null)
                {
                    if (@criteria.CompactedZonePermeability.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompactedZonePermeability(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference16 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference16.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 60410)), val_SelectedAsReference16), @criteria.CompactedZonePermeability.Ordering, @criteria.CompactedZonePermeability.OrderRank);
                }
                // GetCompletionDeviation passes GetDoubleCondition the same attribute name that
                // this block orders by.
                if (@criteria.CompletionDeviation != null)
                {
                    if (@criteria.CompletionDeviation.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompletionDeviation(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference17 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference17.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("R~|a}tex~\u007FUtgxpex~\u007F", 17)), val_SelectedAsReference17), @criteria.CompletionDeviation.Ordering, @criteria.CompletionDeviation.OrderRank);
                }
                // This block orders by the same attribute that GetCompletionVerticalPermeability
                // compares. With a set constraint of 10.0 and 20.0, GetDoubleCondition binds one
                // parameter whose value is an array of both numbers, not two parameters.
                if (@criteria.CompletionVerticalPermeability != null)
                {
                    if (@criteria.CompletionVerticalPermeability.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompletionVerticalPermeability(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference18 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference18.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 37210)), val_SelectedAsReference18), @criteria.CompletionVerticalPermeability.Ordering, @criteria.CompletionVerticalPermeability.OrderRank);
                }
                // This block orders by the same attribute that GetCompletionInterval filters on.
                // The parameter operand that getter creates is both numbered and named after that
                // attribute.
                if (@criteria.CompletionInterval != null)
                {
                    if (@criteria.CompletionInterval.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompletionInterval(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference19 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference19.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 59159)), val_SelectedAsReference19), @criteria.CompletionInterval.Ordering, @criteria.CompletionInterval.OrderRank);
                }
                // The reference variable is local to this block, so no table reference is carried
                // from one criterion to the next through locals.
                if (@criteria.DamageDepth != null)
                {
                    if (@criteria.DamageDepth.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDamageDepth(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference20 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference20.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 3047)), val_SelectedAsReference20), @criteria.DamageDepth.Ordering, @criteria.DamageDepth.OrderRank);
                }
                // This block follows the standard pattern: a getter-built condition when an
                // Operator is set, and an ordering request on the matching attribute.
                if (@criteria.ObsoleteDamagedZoneDiameter != null)
                {
                    if (@criteria.ObsoleteDamagedZoneDiameter.Operator != null)
                    {
                        AddIfNonNull(conditions, GetObsoleteDamagedZoneDiameter(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference21 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference21.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 37409)), val_SelectedAsReference21), @criteria.ObsoleteDamagedZoneDiameter.Ordering, @criteria.ObsoleteDamagedZoneDiameter.OrderRank);
                }
                // Its condition, if any, is appended after those of all earlier criteria, whatever
                // the order in which the caller set the properties.
                if (@criteria.DamagedZoneThickness != null)
                {
                    if (@criteria.DamagedZoneThickness.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDamagedZoneThickness(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference22 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference22.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 25007)), val_SelectedAsReference22), @criteria.DamagedZoneThickness.Ordering, @criteria.DamagedZoneThickness.OrderRank);
                }
                // Permeability criteria follow the same filtering and sorting rules as the ratio
                // and skin criteria above.
                if (@criteria.DamagedZonePermeability != null)
                {
                    if (@criteria.DamagedZonePermeability.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDamagedZonePermeability(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference23 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference23.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 54317)), val_SelectedAsReference23), @criteria.DamagedZonePermeability.Ordering, @criteria.DamagedZonePermeability.OrderRank);
                }
                // A criterion that is present but has both Operator null and Ordering None adds no
                // condition, yet the table lookup and attribute operand below are still built.
                if (@criteria.DrainageRadius != null)
                {
                    if (@criteria.DrainageRadius.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDrainageRadius(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference24 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference24.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 29929)), val_SelectedAsReference24), @criteria.DrainageRadius.Ordering, @criteria.DrainageRadius.OrderRank);
                }
                // This block's getter is handed the shared binding list, so any value it binds is
                // numbered after everything bound by the blocks above.
                if (@criteria.FractureChokePermeability != null)
                {
                    if (@criteria.FractureChokePermeability.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFractureChokePermeability(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference25 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference25.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 53928)), val_SelectedAsReference25), @criteria.FractureChokePermeability.Ordering, @criteria.FractureChokePermeability.OrderRank);
                }
                // The ordering request here is independent of whether the condition was built. A
                // caller can sort on this attribute while filtering on a different one.
                if (@criteria.FractureFaceDamagePermeability != null)
                {
                    if (@criteria.FractureFaceDamagePermeability.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFractureFaceDamagePermeability(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference26 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference26.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 9971)), val_SelectedAsReference26), @criteria.FractureFaceDamagePermeability.Ordering, @criteria.FractureFaceDamagePermeability.OrderRank);
                }
                // Every ordering request made in this method goes through AddOrderingIfNotNone
                // with an attribute operand on the model table. None is built against any other
                // table.
                if (@criteria.FractureHalfLength != null)
                {
                    if (@criteria.FractureHalfLength.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFractureHalfLength(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference27 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference27.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 47570)), val_SelectedAsReference27), @criteria.FractureHalfLength.Ordering, @criteria.FractureHalfLength.OrderRank);
                }
                // Like the other permeability criteria, this one adds its condition, if any,
                // before its ordering request.
                if (@criteria.FractureProppantPermeability != null)
                {
                    if (@criteria.FractureProppantPermeability.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFractureProppantPermeability(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference28 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference28.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 50263)), val_SelectedAsReference28), @criteria.FractureProppantPermeability.Ordering, @criteria.FractureProppantPermeability.OrderRank);
                }
                // The numbering rule is unchanged this far down: a parameter bound here takes the
                // count left by all the criteria that came before it.
                if (@criteria.FractureWidth != null)
                {
                    if (@criteria.FractureWidth.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFractureWidth(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference29 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference29.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 32769)), val_SelectedAsReference29), @criteria.FractureWidth.Ordering, @criteria.FractureWidth.OrderRank);
                }
                // Flag-like criteria such as this one use the same two-step pattern as the numeric
                // criteria, and their getters decide how the value is compared.
                if (@criteria.IsGasModel != null)
                {
                    if (@criteria.IsGasModel.Operator != null)
                    {
                        AddIfNonNull(conditions, GetIsGasModel(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference30 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference30.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 55398)), val_SelectedAsReference30), @criteria.IsGasModel.Ordering, @criteria.IsGasModel.OrderRank);
                }
                // Both steps use this criterion's own properties only. Nothing set on another
                // criterion changes what this block adds.
                if (@criteria.MechanicalSkin != null)
                {
                    if (@criteria.MechanicalSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMechanicalSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference31 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference31.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31794)), val_SelectedAsReference31), @criteria.MechanicalSkin.Ordering, @criteria.MechanicalSkin.OrderRank);
                }
                // Unlike most blocks, this one builds no table reference or attribute operand. The
                // criterion is used only through its getter's condition.
                if (@criteria.PerfSkinMethod != null)
                {
                    if (@criteria.PerfSkinMethod.Operator != null)
                    {
                        // The condition is added in block order like any other, so its bindings
                        // are numbered after those of the earlier criteria.
                        AddIfNonNull(conditions, GetPerfSkinMethod(@criteria, parameterBindings));
                    }
                    if (@criteria.PerfSkinMethod.Ordering != Toolkit.Common.Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // The standard pattern resumes here: a condition when an Operator is set, then an
                // ordering request on the matching attribute.
                if (@criteria.RateDependentGasSkin != null)
                {
                    if (@criteria.RateDependentGasSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetRateDependentGasSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference32 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference32.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 14767)), val_SelectedAsReference32), @criteria.RateDependentGasSkin.Ordering, @criteria.RateDependentGasSkin.OrderRank);
                }
                // The Operator and the Ordering of this criterion are read independently, so
                // either can be set without the other.
                if (@criteria.RateDependentLiquidSkin != null)
                {
                    if (@criteria.RateDependentLiquidSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetRateDependentLiquidSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference33 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference33.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 10683)), val_SelectedAsReference33), @criteria.RateDependentLiquidSkin.Ordering, @criteria.RateDependentLiquidSkin.OrderRank);
                }
                // This reservoir property is filtered and sorted on the model table like the
                // completion properties above.
                if (@criteria.ReservoirArea != null)
                {
                    if (@criteria.ReservoirArea.Operator != null)
                    {
                        AddIfNonNull(conditions, GetReservoirArea(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference34 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference34.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6825)), val_SelectedAsReference34), @criteria.ReservoirArea.Ordering, @criteria.ReservoirArea.OrderRank);
                }
                // A condition built here lands in the conditions list after the earlier reservoir
                // and completion conditions, in block order.
                if (@criteria.ReservoirPermeability != null)
                {
                    if (@criteria.ReservoirPermeability.Operator != null)
                    {
                        AddIfNonNull(conditions, GetReservoirPermeability(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference35 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference35.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 38797)), val_SelectedAsReference35), @criteria.ReservoirPermeability.Ordering, @criteria.ReservoirPermeability.OrderRank);
                }
                // A parameter this getter binds takes the binding count at this point, so it
                // depends on how many earlier criteria bound values.
                if (@criteria.ReservoirThickness != null)
                {
                    if (@criteria.ReservoirThickness.Operator != null)
                    {
                        AddIfNonNull(conditions, GetReservoirThickness(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference36 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference36.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 15326)), val_SelectedAsReference36), @criteria.ReservoirThickness.Ordering, @criteria.ReservoirThickness.OrderRank);
                }
                // This block can be used purely for sorting by leaving Operator null and setting
                // Ordering.
                if (@criteria.ShapeFactor != null)
                {
                    if (@criteria.ShapeFactor.Operator != null)
                    {
                        AddIfNonNull(conditions, GetShapeFactor(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference37 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference37.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 28200)), val_SelectedAsReference37), @criteria.ShapeFactor.Ordering, @criteria.ShapeFactor.OrderRank);
                }
                // This block follows the same flag-like pattern as the other Use criteria that
                // follow: a getter-built condition, then an ordering on the matching attribute.
                if (@criteria.UseRelativePermeability != null)
                {
                    if (@criteria.UseRelativePermeability.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseRelativePermeability(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference38 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference38.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 10447)), val_SelectedAsReference38), @criteria.UseRelativePermeability.Ordering, @criteria.UseRelativePermeability.OrderRank);
                }
                // As in every block, the criterion's OrderRank travels with its Ordering, and no
                // relative order between criteria is computed here.
                if (@criteria.UseChokeFractureSkin != null)
                {
                    if (@criteria.UseChokeFractureSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseChokeFractureSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference39 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference39.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31981)), val_SelectedAsReference39), @criteria.UseChokeFractureSkin.Ordering, @criteria.UseChokeFractureSkin.OrderRank);
                }
                // Its condition, if any, is appended after the condition of the preceding Use
                // criterion, keeping the flat block order.
                if (@criteria.UseDamagedZoneSkin != null)
                {
                    if (@criteria.UseDamagedZoneSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseDamagedZoneSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference40 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference40.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 39556)), val_SelectedAsReference40), @criteria.UseDamagedZoneSkin.Ordering, @criteria.UseDamagedZoneSkin.OrderRank);
                }
                // A lookup failure for the alias or entity would surface in each block's own
                // lookup, because nothing is cached in locals across blocks.
                if (@criteria.UseDrainageRadius != null)
                {
                    if (@criteria.UseDrainageRadius.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseDrainageRadius(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference41 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference41.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 48527)), val_SelectedAsReference41), @criteria.UseDrainageRadius.Ordering, @criteria.UseDrainageRadius.OrderRank);
                }
                // This block builds its ordering operand from the shared alias and entity pair,
                // just as the other Use criteria do.
                if (@criteria.UseFractureFaceSkin != null)
                {
                    if (@criteria.UseFractureFaceSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseFractureFaceSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference42 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference42.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 41250)), val_SelectedAsReference42), @criteria.UseFractureFaceSkin.Ordering, @criteria.UseFractureFaceSkin.OrderRank);
                }
                // Like the others, this block adds nothing when the criterion is null, whatever
                // defaults the criteria object may hold elsewhere.
                if (@criteria.UseFractureSkin != null)
                {
                    if (@criteria.UseFractureSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseFractureSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference43 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference43.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 26493)), val_SelectedAsReference43), @criteria.UseFractureSkin.Ordering, @criteria.UseFractureSkin.OrderRank);
                }
                // The pattern is unchanged: a filter only when an Operator is set, and an ordering
                // request with this criterion's Ordering and OrderRank.
                if (@criteria.UseGravelPackSkin != null)
                {
                    if (@criteria.UseGravelPackSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseGravelPackSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference44 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference44.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 37099)), val_SelectedAsReference44), @criteria.UseGravelPackSkin.Ordering, @criteria.UseGravelPackSkin.OrderRank);
                }
                // This criterion is filtered and sorted on its own attribute, independently of the
                // separate partial penetration and deviation skin criteria above.
                if (@criteria.UsePartialPenetrationDeviationSkin != null)
                {
                    if (@criteria.UsePartialPenetrationDeviationSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUsePartialPenetrationDeviationSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference45 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference45.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 58555)), val_SelectedAsReference45), @criteria.UsePartialPenetrationDeviationSkin.Ordering, @criteria.UsePartialPenetrationDeviationSkin.OrderRank);
                }
                // This block and the PerforationSkin block earlier each use their own attribute,
                // so filtering one does not filter the other.
                if (@criteria.UsePerforationSkin != null)
                {
                    if (@criteria.UsePerforationSkin.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUsePerforationSkin(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference46 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference46.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 3820)), val_SelectedAsReference46), @criteria.UsePerforationSkin.Ordering, @criteria.UsePerforationSkin.OrderRank);
                }
                // Its condition, if any, is numbered and appended according to its place in the
                // block sequence, like all the others.
                if (@criteria.UsePseudoPressureMethod != null)
                {
                    if (@criteria.UsePseudoPressureMethod.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUsePseudoPressureMethod(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference47 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference47.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 19437)), val_SelectedAsReference47), @criteria.UsePseudoPressureMethod.Ordering, @criteria.UsePseudoPressureMethod.OrderRank);
                }
                // This block follows the standard two-step pattern. Any binding its getter adds
                // comes after those of all earlier blocks.
                if (@criteria.UseVogelBelowBubblepoint != null)
                {
                    if (@criteria.UseVogelBelowBubblepoint.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseVogelBelowBubblepoint(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference48 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference48.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 34105)), val_SelectedAsReference48), @criteria.UseVogelBelowBubblepoint.Ordering, @criteria.UseVogelBelowBubblepoint.OrderRank);
                }
                // This is the last flag-like Use criterion. It follows the same pattern as the
                // ones before it.
                if (@criteria.UseVogelWaterCutCorrection != null)
                {
                    if (@criteria.UseVogelWaterCutCorrection.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseVogelWaterCutCorrection(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference49 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference49.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31517)), val_SelectedAsReference49), @criteria.UseVogelWaterCutCorrection.Ordering, @criteria.UseVogelWaterCutCorrection.OrderRank);
                }
                // Like PerfSkinMethod, this criterion is used only through its getter's condition,
                // with no table reference or attribute operand built here.
                if (@criteria.WellCompletionType != null)
                {
                    if (@criteria.WellCompletionType.Operator != null)
                    {
                        // The condition keeps its place in block order even though this block
                        // makes no ordering request.
                        AddIfNonNull(conditions, GetWellCompletionType(@criteria, parameterBindings));
                    }
                    if (@criteria.WellCompletionType.Ordering != Toolkit.Common.Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // The standard pattern resumes: a condition when an Operator is set, followed by
                // an ordering request on the model table.
                if (@criteria.IsTransient != null)
                {
                    if (@criteria.IsTransient.Operator != null)
                    {
                        AddIfNonNull(conditions, GetIsTransient(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference50 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference50.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 46705)), val_SelectedAsReference50), @criteria.IsTransient.Ordering, @criteria.IsTransient.OrderRank);
                }
                // This property is filtered and sorted like the others, and its binding index
                // follows from the count left by the blocks above.
                if (@criteria.Compressibility != null)
                {
                    if (@criteria.Compressibility.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCompressibility(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference51 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference51.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 25368)), val_SelectedAsReference51), @criteria.Compressibility.Ordering, @criteria.Compressibility.OrderRank);
                }
                // A sort requested here is handed to AddOrderingIfNotNone together with every
                // other criterion's request, tagged only by its Ordering and OrderRank.
                if (@criteria.Porosity != null)
                {
                    if (@criteria.Porosity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPorosity(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference52 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference52.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 57796)), val_SelectedAsReference52), @criteria.Porosity.Ordering, @criteria.Porosity.OrderRank);
                }
                // This is the last criterion with an ordering path. Any binding it adds takes the
                // final index before the inherited processor continues numbering.
                if (@criteria.Time != null)
                {
                    if (@criteria.Time.Operator != null)
                    {
                        AddIfNonNull(conditions, GetTime(@criteria, parameterBindings));
                    }
                    Toolkit.Query.ISimpleTableReference val_SelectedAsReference53 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(val_SelectedAsReference53.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 26682)), val_SelectedAsReference53), @criteria.Time.Ordering, @criteria.Time.OrderRank);
                }
                // The final Darcy criterion is used only through its getter's condition, with no
                // table reference or attribute operand built here.
                if (@criteria.RelativePermeabilityData != null)
                {
                    if (@criteria.RelativePermeabilityData.Operator != null)
                    {
                        AddIfNonNull(conditions, GetRelativePermeabilityData(@criteria, parameterBindings));
                    }
                    if (@criteria.RelativePermeabilityData.Ordering != Toolkit.Common.Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // The inherited criteria are processed after all of the Darcy-specific ones. Their
                // conditions follow these in the list, and any parameters they bind are numbered
                // after the ones bound here. The base result is what this method returns.
                ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base call, the inherited TableReferences entry under the shared alias
                // is assigned a newly created simple table reference for the model entity. This is
                // the last assignment to that key in this method.
                base.TableReferences[JetBrains.Annotations.dh17u8.mf5ztghr("", 1184)] = StarfishQueryFactory.CreateSimpleTableReference(base.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)), JetBrains.Annotations.dh17u8.mf5ztghr("", 1184));

                Toolkit.Query.IEntityDefinition val_xentity = Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507));

                Toolkit.Query.ISimpleTableReference val_SelectedAsReference54 = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), val_xentity);

                return ret;
            }

            /// <summary>
            /// Builds the CompletionIntervalRatio condition as a double comparison on the same
            /// attribute this criterion orders by in MakeQueryFromCriteria.
            /// </summary>
            protected Toolkit.Query.IConditional GetCompletionIntervalRatio(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.CompletionIntervalRatio, JetBrains.Annotations.dh17u8.mf5ztghr("", 36602), parameterBindings);
            }

            /// <summary>
            /// Builds the CompactedZoneSkin condition through GetDoubleCondition, so a comparison
            /// binds one parameter numbered by the current binding count.
            /// </summary>
            protected Toolkit.Query.IConditional GetCompactedZoneSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.CompactedZoneSkin, JetBrains.Annotations.dh17u8.mf5ztghr("", 19958), parameterBindings);
            }

            /// <summary>
            /// Builds the CompactedZoneThickness condition. A null test on it adds a condition but
            /// no binding.
            /// </summary>
            protected Toolkit.Query.IConditional GetCompactedZoneThickness(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.CompactedZoneThickness, JetBrains.Annotations.dh17u8.mf5ztghr("", 8112), parameterBindings);
            }

            /// <summary>
            /// Builds the CompletionDeviation condition on the attribute this criterion orders by,
            /// using the shared double-condition rules.
            /// </summary>
            protected Toolkit.Query.IConditional GetCompletionDeviation(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.CompletionDeviation, JetBrains.Annotations.dh17u8.mf5ztghr("R~|a}tex~\u007FUtgxpex~\u007F", 17), parameterBindings);
            }

            /// <summary>
            /// Builds the CompletionVerticalPermeability condition. A set constraint binds the
            /// whole set as one array-valued parameter.
            /// </summary>
            protected Toolkit.Query.IConditional GetCompletionVerticalPermeability(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.CompletionVerticalPermeability, JetBrains.Annotations.dh17u8.mf5ztghr("", 37210), parameterBindings);
            }

            /// <summary>
            /// Builds the CompletionInterval condition. Its parameter, when one is needed, is named
            /// after the attribute and numbered by the binding count.
            /// </summary>
            protected Toolkit.Query.IConditional GetCompletionInterval(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<Toolkit.Query.IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.CompletionInterval, JetBrains.Annotations.dh17u8.mf5ztghr("", 59159), parameterBindings);
            }

            // The condition on one double column of the model's own table (the table that the
            // orderings above name): a null test, or a comparison with one value or a set of values.
            private Toolkit.Query.IConditional GetDoubleCondition(Toolkit.Common.QueryConstraint<double> constraint, string attributeName, IList<Toolkit.Query.IValueOperand> parameterBindings)
            {
                // The table is looked up with the same alias and entity as the ordering blocks, so
                // the condition's attribute operand belongs to the table those orderings sort on.
                Toolkit.Query.ISimpleTableReference table = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 33507)));
                // The attribute is resolved from the name passed in, which each getter supplies to
                // match its own criterion and ordering attribute.
                Toolkit.Query.IAttributeOperand attribute = StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(attributeName), table);
                // Null tests compare against nothing, so no parameter operand is created and
                // parameterBindings is left as it was.
                if (constraint.Operator == Toolkit.Query.PredicateOperator.IS_NULL || constraint.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(attribute, constraint.Operator);
                }
                if (constraint.Operator == Toolkit.Query.PredicateOperator.BETWEEN || constraint.Operator == Toolkit.Query.PredicateOperator.NOT_BETWEEN)
                {
                    return null;
                }
                // The parameter index is read from parameterBindings.Count before the value is
                // added, so index N always matches the value appended at position N. Swapping
                // these two statements would shift every index by one. Example: with three
                // bindings already present, this operand is numbered 3 and its value becomes the
                // fourth entry.
                Toolkit.Query.IConditional result = StarfishQueryFactory.CreateBinaryPredicate(attribute, constraint.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Toolkit.Query.QueryDataTypes.DOUBLE, attributeName));
                // A set of values takes precedence over the single value. When SetConstraintValues
                // is non-null, it is copied into a double array and bound as one value, so one
                // parameter carries the whole set. Otherwise SingletonConstraintValue is bound.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(constraint.SetConstraintValues != null
                    ? StarfishQueryFactory.CreateDataValue(new List<double>(constraint.SetConstraintValues).ToArray())
                    : StarfishQueryFactory.CreateDataValue(constraint.SingletonConstraintValue)));
                // The returned predicate refers to the binding just added by its index. Its value
                // is already in parameterBindings when the caller receives it.
                return result;
            }
        }
    }
}
