/*
 * Translates the well-outlet-equipment part of a well-head query criteria into a conditional
 * expression for the query toolkit. The nested query processor extends the equipment query
 * processor, and its one method resolves the equipment and well-head entities and three table
 * references, then branches on the criterion's predicate operator. The equality and inequality
 * branches build a three-part AND conditional and append the constraint's Id to a parameter list
 * shared by the caller, so that list grows as criteria are translated and each value's position
 * must match its placeholder index. The null-check branches produce a constant predicate and bind
 * nothing.
 */
using System;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    //---------------------------------------------------------------------------------------

    /// <summary>
    /// <b>WellHeadSeabedImplAccessor</b> is the seabed implementation accessor for the IImplWellHead interface.
    /// </summary>

    public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>
    {
        //-------------------------------------------
        // Query Processor for WellHeadSeabedImplAccessor
        //-------------------------------------------

        /// <summary>
        /// This class is a query processor for the associated criteria based query methods.
        /// </summary>

        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the conditional for criteria.WellOutletEquipment, appending to
            /// parameterBindings only in the EQUAL_TO and NOT_EQUAL_TO branches; the placeholder
            /// index it writes into the expression is the list's count before that append.
            /// </summary>
            protected IConditional GetWellOutletEquipment( WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Both entities are resolved by name from the model: the equipment entity supplies
                // the class-type attribute on the well-head side, and the well-head entity
                // supplies the equipment ID, class-type and item-name attributes compared in the
                // outlet branches.
                var equipmentEntity = this.Model.GetEntity(WellHeadAccessorMetaData.Entity.EquipmentEntityName);
                var wellHeadEntity  = this.Model.GetEntity(WellHeadAccessorMetaData.Entity.WellHeadEntityName);

                // The well-head table reference is taken against the equipment entity, and it is
                // the reference the class-type attribute of that entity is read from in both
                // outlet branches.
                var wellHeadTable               = this.GetSimpleTableReference(WellHeadAccessorMetaData.Entity.WellHeadEntityName, equipmentEntity);
                // Used by the EQUAL_TO branch for all three attributes read on the
                // outlet-equipment side.
                var wellHeadTableOutletEquipment = this.GetSimpleTableReference(WellHeadAccessorMetaData.Entity.WellHeadOutletEquipmentTableName, wellHeadEntity);
                // Used by the NOT_EQUAL_TO branch in the places where the EQUAL_TO branch uses the
                // outlet-equipment reference.
                var wellHeadTableWellSegment     = this.GetSimpleTableReference(WellHeadAccessorMetaData.Entity.WellHeadTableWellSegmentName, wellHeadEntity);

                // IS_NULL becomes the constant predicate 1 = 1, which is true for every row, so
                // this criterion leaves the query unfiltered and adds no binding.
                if (criteria.WellOutletEquipment.Operator == PredicateOperator.IS_NULL)
                {
                    // 1 = 1

                    var predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(

                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")),

                        PredicateOperator.EQUAL_TO,

                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, ""))
                    );

                    return predicate;
                }
                else if (criteria.WellOutletEquipment.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // 1 = 1

                    var predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(

                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "")),

                        PredicateOperator.EQUAL_TO,

                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, ""))
                    );

                    // IS_NOT_NULL builds the same constant 1 = 1 as IS_NULL; neither branch
                    // touches parameterBindings, so the next criterion's placeholder index is
                    // unchanged.
                    return predicate;
                }
                else if (criteria.WellOutletEquipment.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The result is right-nested: ID = parameter AND (class type on the outlet
                    // side = class type on the well-head side AND item name on the outlet side =
                    // the pseudo outlet-equipment name constant); all three parts must hold for a
                    // row to match.
                    var predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(

                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(wellHeadEntity.GetAttribute(WellHeadSeabedImplAccessor.WellHeadMetaData.Attribute.EquipmentEquipmentIDName), wellHeadTableOutletEquipment),

                            PredicateOperator.EQUAL_TO,

                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0)),

                        LogicalOperator.AND,

                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(

                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                    wellHeadEntity.GetAttribute(AbstractWellHeadSeabedImplAccessor.EquipmentMetaData.Attribute.CLASSTYPEName),
                                    wellHeadTableOutletEquipment),

                                PredicateOperator.EQUAL_TO,

                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                    equipmentEntity.GetAttribute(WellHeadAccessorMetaData.Attribute.ClassTypeName),
                                    wellHeadTable)),

                            LogicalOperator.AND,

                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(wellHeadEntity.GetAttribute(WellHeadAccessor.ModelItemMetaData.Attribute.ITEMNAMEName), wellHeadTableOutletEquipment), 
                                PredicateOperator.EQUAL_TO, 
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellHeadAccessorMetaData.Attribute.PseudoWellHeadOutletEquipmentNAME, QueryDataTypes.VARCHAR, ""))))
                    );

                    // The value is appended only after the parameter operand has read
                    // parameterBindings.Count, so the placeholder index equals this value's
                    // position; for example, with two bindings already present the placeholder
                    // gets index 2 and the Id lands at index 2. Swapping these steps would shift
                    // every later index by one.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellOutletEquipment.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "")));

                    // The returned conditional and the binding just added belong together;
                    // discarding one without the other leaves placeholders and values misaligned.
                    return predicate;
                }
                else if (criteria.WellOutletEquipment.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same nested shape as the EQUAL_TO branch, except that the ID comparison is
                    // NOT_EQUAL_TO and every outlet-side attribute is read through the
                    // well-segment table reference; the class-type and item-name terms remain
                    // equalities.
                    var predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(

                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(wellHeadEntity.GetAttribute(WellHeadSeabedImplAccessor.WellHeadMetaData.Attribute.EquipmentEquipmentIDName), wellHeadTableWellSegment),
                            PredicateOperator.NOT_EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0)),

                        LogicalOperator.AND,

                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(

                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    wellHeadEntity.GetAttribute(AbstractWellHeadSeabedImplAccessor.EquipmentMetaData.Attribute.CLASSTYPEName), 
                                    wellHeadTableWellSegment),

                                PredicateOperator.EQUAL_TO,

                                StarfishQueryFactory.CreateAttributeOperand(
                                    equipmentEntity.GetAttribute(WellHeadAccessorMetaData.Attribute.ClassTypeName), 
                                    wellHeadTable)),

                            LogicalOperator.AND,

                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(wellHeadEntity.GetAttribute(WellHeadAccessor.ModelItemMetaData.Attribute.ITEMNAMEName), wellHeadTableWellSegment),
                                PredicateOperator.EQUAL_TO, 
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellHeadAccessorMetaData.Attribute.PseudoWellHeadOutletEquipmentNAME, QueryDataTypes.VARCHAR, ""))))
                    );

                    // As in the EQUAL_TO branch, the Id is appended after the placeholder was
                    // created from the current count, keeping the index and list position in step.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellOutletEquipment.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "")));

                    return predicate;
                }
                else if (criteria.WellOutletEquipment.Operator == PredicateOperator.IN)
                {
                    throw new NotImplementedException();
                }
                else if (criteria.WellOutletEquipment.Operator == PredicateOperator.NOT_IN)
                {
                    throw new NotImplementedException();
                }
                else
                {
                    // Any operator not handled above yields null and adds no binding, so the
                    // caller receives no term for this criterion.
                    return default(IConditional);
                }
            }
        }
    }
}
