using System.Linq;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using LC = Velroren.Production.Engineering.Model.Infrastructure.Interfaces.Query.QueryLanguageConstants;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink {
        #region Queries

        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery(IModel model, IStructuredQueryFactory queryFactory) {
            if (jdrcj_dvfje22lywxj5 != null && model == q3cuxo9s)
                return jdrcj_dvfje22lywxj5;

            IEntityDefinition entity = model.GetEntity("3.201000");
            ISimpleTableReference from = (ISimpleTableReference)queryFactory.CreateSimpleTableReference(entity, "T_201000");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            jdrcj_dvfje22lywxj5 = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            q3cuxo9s = model;
            return jdrcj_dvfje22lywxj5;
        }
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery_tagFrom(IModel model, IStructuredQueryFactory queryFactory) {
            if (b3mcdslauf_9g4u6jl6 != null && model == q3cuxo9s)
                return b3mcdslauf_9g4u6jl6;

            IEntityDefinition entity = model.GetEntity("3.3590");
            ISimpleTableReference from = (ISimpleTableReference)queryFactory.CreateSimpleTableReference(entity, "_5702");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            b3mcdslauf_9g4u6jl6 = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            q3cuxo9s = model;
            return b3mcdslauf_9g4u6jl6;
        }
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery_tagFromTo(IModel model, IStructuredQueryFactory queryFactory) {
            if (wqwzv9wbbnqu5w20fbw != null && model == q3cuxo9s)
                return wqwzv9wbbnqu5w20fbw;

            IEntityDefinition entity = model.GetEntity("3.3593");
            ISimpleTableReference from = (ISimpleTableReference)queryFactory.CreateSimpleTableReference(entity, "_11984");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000002"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000007"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000041"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000018"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000017"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("ATTRIBUTE_ID_PLACEHOLDER"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            wqwzv9wbbnqu5w20fbw = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            q3cuxo9s = model;
            return wqwzv9wbbnqu5w20fbw;
        }
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery_tagTo(IModel model, IStructuredQueryFactory queryFactory) {
            if (rtu7i23t_rvfkvprboi != null && model == q3cuxo9s)
                return rtu7i23t_rvfkvprboi;

            IEntityDefinition entity = model.GetEntity("3.3592");
            ISimpleTableReference from = (ISimpleTableReference)queryFactory.CreateSimpleTableReference(entity, "_5743");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000002"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000007"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000041"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000018"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000017"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("ATTRIBUTE_ID_PLACEHOLDER"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            rtu7i23t_rvfkvprboi = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            q3cuxo9s = model;
            return rtu7i23t_rvfkvprboi;
        }
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery_tagNested(IModel model, IStructuredQueryFactory queryFactory) {
            if (os4_d53x6jv046p3gi0 != null && model == q3cuxo9s)
                return os4_d53x6jv046p3gi0;

            IEntityDefinition entity = model.GetEntity("3.3596");
            ISimpleTableReference from = (ISimpleTableReference)queryFactory.CreateSimpleTableReference(entity, "_6533");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000002"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000007"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000041"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000018"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000017"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("ATTRIBUTE_ID_PLACEHOLDER"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            os4_d53x6jv046p3gi0 = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            q3cuxo9s = model;
            return os4_d53x6jv046p3gi0;
        }

        #endregion
    }
}
