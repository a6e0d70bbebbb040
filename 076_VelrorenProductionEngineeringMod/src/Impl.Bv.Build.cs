/*
 * Builds the filter conditions and sort requests for a perforation gun search. It walks a criteria
 * object field by field. Each field that is set can add a condition through its matching Get
 * helper, and most fields can also add an ordering on the matching attribute of the
 * PerforationGunSeabed table. The conditions and parameterBindings lists are shared with the base
 * named-item query processor, which is called afterwards to append its own criteria, and its
 * result is returned. The PerforationGunSeabed table reference is then stored in TableReferences.
 * Asking to sort on several type-like fields, or on Operation, throws NotImplementedException.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class PerforationGunSeabedImplAccessor : Infrastructure.Toolkit.Common.ImplAccessor<IImplPerforationGun>, Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>, Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Appends one condition for each criteria field whose Operator is set and passes on a
            /// sort request for each field that can be sorted. It then defers to the base processor
            /// for the inherited fields. The xcriteria argument must be a
            /// PerforationGunAccessor.QueryCriteria, or the cast throws. Fields left null add
            /// nothing. A field whose Operator is null but which carries an Ordering only sorts and
            /// does not filter. The method returns false early when an Operation is given but no
            /// condition can be built for it; otherwise it returns whatever the base call returns.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new StructuredQueryFactory();
                // This is a direct cast, so an xcriteria of another type throws
                // InvalidCastException, and a null xcriteria fails at the first member access
                // below.
                PerforationGunAccessor.QueryCriteria criteria = (PerforationGunAccessor.QueryCriteria) xcriteria;

                // The initial true is not what gets returned on the normal path, because the
                // variable is overwritten by the base call's result; only the Operation branch
                // returns a value of its own.
                bool qbeOnlyCriteria = true;

                // Each block below follows the same pattern. A null field is skipped entirely. A
                // non-null Operator adds the helper's condition, and AddIfNonNull drops a null
                // result. Then the field's Ordering and OrderRank are forwarded whether or not a
                // condition was added.
                if (criteria.OpenPerforations != null)
                {
                    // The helper is called only when Operator is set. It receives
                    // parameterBindings, so it can add bound values to the same list the base
                    // processor later appends to.
                    if (criteria.OpenPerforations.Operator != null)
                        AddIfNonNull(conditions, this.GetOpenPerforations(criteria, parameterBindings));

                    // The table reference is looked up by the PerforationGunSeabed id together
                    // with its entity definition, so the sort operand is tied to that table
                    // reference and not just to the bare entity.
                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    // The attribute is resolved by its URI on the table's entity and paired with
                    // the table reference into an operand. That operand is then handed to
                    // AddOrderingIfNotNone with the requested direction and rank.
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeOpenPerforationsURI), queryTableRef), criteria.OpenPerforations.Ordering, criteria.OpenPerforations.OrderRank);
                }
        
                // Conditions are appended in the order the blocks appear, so this block order also
                // fixes the order of the perforation-gun entries in conditions, ahead of anything
                // the base call adds.
                if (criteria.LongName != null)
                {
                    if (criteria.LongName.Operator != null)
                        AddIfNonNull(conditions, this.GetLongName(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeLongNameURI), queryTableRef), criteria.LongName.Ordering, criteria.LongName.OrderRank);
                }
        
                // The carrier fields use the same PerforationGunSeabed id and entity as the gun
                // fields, so no other table reference is brought in for them.
                if (criteria.CarrierName != null)
                {
                    if (criteria.CarrierName.Operator != null)
                        AddIfNonNull(conditions, this.GetCarrierName(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeCarrierNameURI), queryTableRef), criteria.CarrierName.Ordering, criteria.CarrierName.OrderRank);
                }
        
                if (criteria.CarrierLongName != null)
                {
                    if (criteria.CarrierLongName.Operator != null)
                        AddIfNonNull(conditions, this.GetCarrierLongName(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeCarrierLongNameURI), queryTableRef), criteria.CarrierLongName.Ordering, criteria.CarrierLongName.OrderRank);
                }
        
                // Example: Diameter with an Operator and an ordering other than None appends one
                // condition from GetDiameter and one sort request on the Diameter attribute. With
                // Operator null, only the sort request is passed on.
                if (criteria.Diameter != null)
                {
                    if (criteria.Diameter.Operator != null)
                        AddIfNonNull(conditions, this.GetDiameter(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeDiameterURI), queryTableRef), criteria.Diameter.Ordering, criteria.Diameter.OrderRank);
                }
        
                // WebThickness and ScallopDepth follow the same filter-and-sort pattern, each
                // resolving its own attribute URI on the shared table.
                if (criteria.WebThickness != null)
                {
                    if (criteria.WebThickness.Operator != null)
                        AddIfNonNull(conditions, this.GetWebThickness(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeWebThicknessURI), queryTableRef), criteria.WebThickness.Ordering, criteria.WebThickness.OrderRank);
                }
        
                if (criteria.ScallopDepth != null)
                {
                    if (criteria.ScallopDepth.Operator != null)
                        AddIfNonNull(conditions, this.GetScallopDepth(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeScallopDepthURI), queryTableRef), criteria.ScallopDepth.Ordering, criteria.ScallopDepth.OrderRank);
                }
        
                // PositionType can filter but not sort. Any Ordering other than None throws
                // NotImplementedException, and by then its condition has already been appended to
                // conditions.
                if (criteria.PositionType != null)
                {
                    if (criteria.PositionType.Operator != null)
                        AddIfNonNull(conditions, this.GetPositionType(criteria, parameterBindings));

                    // Throwing here ends the whole method. Later fields and the base criteria are
                    // never processed, and TableReferences is not updated, while conditions keeps
                    // whatever was appended before this point.
                    if (criteria.PositionType.Ordering != Ordering.None)
                        throw new System.NotImplementedException();
                }
        
                // StandOff and the measurement fields that follow return to the pattern that
                // allows sorting.
                if (criteria.StandOff != null)
                {
                    if (criteria.StandOff.Operator != null)
                        AddIfNonNull(conditions, this.GetStandOff(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeStandOffURI), queryTableRef), criteria.StandOff.Ordering, criteria.StandOff.OrderRank);
                }
        
                // ShotDensity and NominalShotDensity are separate fields. Setting both with
                // Operators yields two independent conditions in the same list.
                if (criteria.ShotDensity != null)
                {
                    if (criteria.ShotDensity.Operator != null)
                        AddIfNonNull(conditions, this.GetShotDensity(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeShotDensityURI), queryTableRef), criteria.ShotDensity.Ordering, criteria.ShotDensity.OrderRank);
                }
        
                if (criteria.NominalShotDensity != null)
                {
                    if (criteria.NominalShotDensity.Operator != null)
                        AddIfNonNull(conditions, this.GetNominalShotDensity(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeNominalShotDensityURI), queryTableRef), criteria.NominalShotDensity.Ordering, criteria.NominalShotDensity.OrderRank);
                }
        
                if (criteria.OffsetAngle != null)
                {
                    if (criteria.OffsetAngle.Operator != null)
                        AddIfNonNull(conditions, this.GetOffsetAngle(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeOffsetAngleURI), queryTableRef), criteria.OffsetAngle.Ordering, criteria.OffsetAngle.OrderRank);
                }
        
                // Like PositionType, PhaseAngleType supports filtering only, and its ordering
                // check throws for anything but Ordering.None.
                if (criteria.PhaseAngleType != null)
                {
                    if (criteria.PhaseAngleType.Operator != null)
                        AddIfNonNull(conditions, this.GetPhaseAngleType(criteria, parameterBindings));

                    if (criteria.PhaseAngleType.Ordering != Ordering.None)
                        throw new System.NotImplementedException();
                }
        
                // HardwareType is another filter-only field, so code that builds criteria must
                // leave its Ordering at None or the query build fails here.
                if (criteria.HardwareType != null)
                {
                    if (criteria.HardwareType.Operator != null)
                        AddIfNonNull(conditions, this.GetHardwareType(criteria, parameterBindings));

                    if (criteria.HardwareType.Ordering != Ordering.None)
                        throw new System.NotImplementedException();
                }
        
                // The charge fields from ChargeName through ChargeExplosiveCode are all attributes
                // of the PerforationGunSeabed entity, and each accepts both filtering and sorting.
                if (criteria.ChargeName != null)
                {
                    if (criteria.ChargeName.Operator != null)
                        AddIfNonNull(conditions, this.GetChargeName(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeChargeNameURI), queryTableRef), criteria.ChargeName.Ordering, criteria.ChargeName.OrderRank);
                }
        
                if (criteria.ChargeLongName != null)
                {
                    if (criteria.ChargeLongName.Operator != null)
                        AddIfNonNull(conditions, this.GetChargeLongName(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeChargeLongNameURI), queryTableRef), criteria.ChargeLongName.Ordering, criteria.ChargeLongName.OrderRank);
                }
        
                if (criteria.ChargeDiameter != null)
                {
                    if (criteria.ChargeDiameter.Operator != null)
                        AddIfNonNull(conditions, this.GetChargeDiameter(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeChargeDiameterURI), queryTableRef), criteria.ChargeDiameter.Ordering, criteria.ChargeDiameter.OrderRank);
                }
        
                if (criteria.ChargeLiner != null)
                {
                    if (criteria.ChargeLiner.Operator != null)
                        AddIfNonNull(conditions, this.GetChargeLiner(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeChargeLinerURI), queryTableRef), criteria.ChargeLiner.Ordering, criteria.ChargeLiner.OrderRank);
                }
        
                if (criteria.ChargeExplosiveMass != null)
                {
                    if (criteria.ChargeExplosiveMass.Operator != null)
                        AddIfNonNull(conditions, this.GetChargeExplosiveMass(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeChargeExplosiveMassURI), queryTableRef), criteria.ChargeExplosiveMass.Ordering, criteria.ChargeExplosiveMass.OrderRank);
                }
        
                // After this block, the penetration model fields switch back to filter-only
                // handling.
                if (criteria.ChargeExplosiveCode != null)
                {
                    if (criteria.ChargeExplosiveCode.Operator != null)
                        AddIfNonNull(conditions, this.GetChargeExplosiveCode(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeChargeExplosiveCodeURI), queryTableRef), criteria.ChargeExplosiveCode.Ordering, criteria.ChargeExplosiveCode.OrderRank);
                }
        
                // PenetrationModelOptions and the following PenetrationModelType are both
                // filter-only. Either one with an ordering throws after its condition has been
                // added.
                if (criteria.PenetrationModelOptions != null)
                {
                    if (criteria.PenetrationModelOptions.Operator != null)
                        AddIfNonNull(conditions, this.GetPenetrationModelOptions(criteria, parameterBindings));

                    if (criteria.PenetrationModelOptions.Ordering != Ordering.None)
                        throw new System.NotImplementedException();
                }
        
                if (criteria.PenetrationModelType != null)
                {
                    if (criteria.PenetrationModelType.Operator != null)
                        AddIfNonNull(conditions, this.GetPenetrationModelType(criteria, parameterBindings));

                    if (criteria.PenetrationModelType.Ordering != Ordering.None)
                        throw new System.NotImplementedException();
                }
        
                // The reference and section fields from ReferenceDOP through
                // SectionICasingThickness all support sorting through the shared table reference.
                if (criteria.ReferenceDOP != null)
                {
                    if (criteria.ReferenceDOP.Operator != null)
                        AddIfNonNull(conditions, this.GetReferenceDOP(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeReferenceDOPURI), queryTableRef), criteria.ReferenceDOP.Ordering, criteria.ReferenceDOP.OrderRank);
                }
        
                if (criteria.ReferenceAlpha != null)
                {
                    if (criteria.ReferenceAlpha.Operator != null)
                        AddIfNonNull(conditions, this.GetReferenceAlpha(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeReferenceAlphaURI), queryTableRef), criteria.ReferenceAlpha.Ordering, criteria.ReferenceAlpha.OrderRank);
                }
        
                if (criteria.SectionITotalPenetration != null)
                {
                    if (criteria.SectionITotalPenetration.Operator != null)
                        AddIfNonNull(conditions, this.GetSectionITotalPenetration(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeSectionITotalPenetrationURI), queryTableRef), criteria.SectionITotalPenetration.Ordering, criteria.SectionITotalPenetration.OrderRank);
                }
        
                if (criteria.SectionIEntranceHoleDiameter != null)
                {
                    if (criteria.SectionIEntranceHoleDiameter.Operator != null)
                        AddIfNonNull(conditions, this.GetSectionIEntranceHoleDiameter(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeSectionIEntranceHoleDiameterURI), queryTableRef), criteria.SectionIEntranceHoleDiameter.Ordering, criteria.SectionIEntranceHoleDiameter.OrderRank);
                }
        
                if (criteria.ModifiedAPIPenetration != null)
                {
                    if (criteria.ModifiedAPIPenetration.Operator != null)
                        AddIfNonNull(conditions, this.GetModifiedAPIPenetration(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeModifiedAPIPenetrationURI), queryTableRef), criteria.ModifiedAPIPenetration.Ordering, criteria.ModifiedAPIPenetration.OrderRank);
                }
        
                if (criteria.ModifiedAPIEntranceHoleDiameter != null)
                {
                    if (criteria.ModifiedAPIEntranceHoleDiameter.Operator != null)
                        AddIfNonNull(conditions, this.GetModifiedAPIEntranceHoleDiameter(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeModifiedAPIEntranceHoleDiameterURI), queryTableRef), criteria.ModifiedAPIEntranceHoleDiameter.Ordering, criteria.ModifiedAPIEntranceHoleDiameter.OrderRank);
                }
        
                if (criteria.EntranceHoleDiameterZeroStandoff != null)
                {
                    if (criteria.EntranceHoleDiameterZeroStandoff.Operator != null)
                        AddIfNonNull(conditions, this.GetEntranceHoleDiameterZeroStandoff(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeEntranceHoleDiameterZeroStandoffURI), queryTableRef), criteria.EntranceHoleDiameterZeroStandoff.Ordering, criteria.EntranceHoleDiameterZeroStandoff.OrderRank);
                }
        
                // ChargeNo sits among the section and standoff fields but is handled exactly like
                // them.
                if (criteria.ChargeNo != null)
                {
                    if (criteria.ChargeNo.Operator != null)
                        AddIfNonNull(conditions, this.GetChargeNo(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeChargeNoURI), queryTableRef), criteria.ChargeNo.Ordering, criteria.ChargeNo.OrderRank);
                }
        
                if (criteria.SectionIStandOff != null)
                {
                    if (criteria.SectionIStandOff.Operator != null)
                        AddIfNonNull(conditions, this.GetSectionIStandOff(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeSectionIStandOffURI), queryTableRef), criteria.SectionIStandOff.Ordering, criteria.SectionIStandOff.OrderRank);
                }
        
                if (criteria.SectionICasingThickness != null)
                {
                    if (criteria.SectionICasingThickness.Operator != null)
                        AddIfNonNull(conditions, this.GetSectionICasingThickness(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeSectionICasingThicknessURI), queryTableRef), criteria.SectionICasingThickness.Ordering, criteria.SectionICasingThickness.OrderRank);
                }
        
                // APITestEdition is filter-only, while the two API19BToRP43 fields after it can
                // also be sorted.
                if (criteria.APITestEdition != null)
                {
                    if (criteria.APITestEdition.Operator != null)
                        AddIfNonNull(conditions, this.GetAPITestEdition(criteria, parameterBindings));

                    if (criteria.APITestEdition.Ordering != Ordering.None)
                        throw new System.NotImplementedException();
                }
        
                // Example: a criteria object with only API19BToRP43 set, an Operator given and
                // Ordering None adds at most one condition here. Everything else then comes from
                // the base call.
                if (criteria.API19BToRP43 != null)
                {
                    if (criteria.API19BToRP43.Operator != null)
                        AddIfNonNull(conditions, this.GetAPI19BToRP43(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeAPI19BToRP43URI), queryTableRef), criteria.API19BToRP43.Ordering, criteria.API19BToRP43.OrderRank);
                }
        
                if (criteria.UseAPI19BToRP43 != null)
                {
                    if (criteria.UseAPI19BToRP43.Operator != null)
                        AddIfNonNull(conditions, this.GetUseAPI19BToRP43(criteria, parameterBindings));

                    ISimpleTableReference queryTableRef = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTableRef.QueryEntity.GetAttribute(Infrastructure.ModelManager.AttributeUseAPI19BToRP43URI), queryTableRef), criteria.UseAPI19BToRP43.Ordering, criteria.UseAPI19BToRP43.OrderRank);
                }

        
                // Operation differs from every other field. Its condition is requested without
                // checking an Operator, and a null result is treated as failure. In that case the
                // method returns false at once: the conditions already appended stay in the list,
                // the base criteria are skipped and the table reference is not stored.
                if (criteria.Operation != null)
                {
                    IConditional operationOperand = this.GetOperation(criteria, parameterBindings);
                    // Only a non-null condition reaches AddIfNonNull here; the null case takes the
                    // else branch, which carries the failure result.
                    if (operationOperand != null)
                        AddIfNonNull(conditions, operationOperand);
                    else
                        return false;

                    // This check runs after the condition has been added, so asking to sort on
                    // Operation throws with that condition already in conditions.
                    if (criteria.Operation.Ordering != Ordering.None)
                        throw new System.NotImplementedException();
                }

                // The base named-item processor gets the same xcriteria and the same two lists, so
                // it keeps appending after all the perforation-gun entries. Its boolean result
                // becomes this method's return value.
                qbeOnlyCriteria = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Stores a newly created PerforationGunSeabed table reference under its id in
                // TableReferences. This runs only after the base call, so it is skipped whenever
                // an earlier throw or the early false ends the method.
                TableReferences[NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI), NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed);

                // Looks up the entity definition and the table reference for the id that was just
                // stored, the same pair of lookups each field block makes above.
                IEntityDefinition queryEntity = Model.GetEntity(Infrastructure.ModelManager.PerforationGunSeabedEntityURI);
                ISimpleTableReference queryTableReference = GetSimpleTableReference(NamedItemSeabedImplAccessor.TableReferenceIds.PerforationGunSeabed, queryEntity);

                // This line is reached only when no field threw and, if an Operation was given, a
                // condition was built for it.
                return qbeOnlyCriteria;
            }   
        }
    }
}
