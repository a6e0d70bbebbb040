using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The queries of the network's members: the rows of an entity whose reference attribute
    /// equals the network's (or its case's) key, the last parameter.
    /// </summary>
    public partial class NetworkSeabedImpl
    {
        private static ISelectQuery BuildEquipmentQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return CreateMemberQuery(model, queryFactory, "Equipment", "idNetwork");
        }

        private static ISelectQuery BuildConnectionsQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return CreateMemberQuery(model, queryFactory, EntityNames.ENTITY_CONNECTION, AttributeNames.ATTRIBUTE_NETWORK);
        }

        private static ISelectQuery CreateFlowCorrelationQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return CreateMemberQuery(model, queryFactory, "FlowCorrelation", "CaseId");
        }

        /// <summary>
        /// The pipes of the case: its rows whose type and sub-type are the first two parameters.
        /// </summary>
        private static ISelectQuery CreatePipeQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return CreateMemberQuery(model, queryFactory, "Pipe", "CaseId", "Type", "Sub_Type");
        }

        private static ISelectQuery CreateZoneQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return CreateMemberQuery(model, queryFactory, "Zone", "CaseId");
        }

        private static ISelectQuery CreateMemberQuery(IModel model, IStructuredQueryFactory queryFactory, string entityName, string keyAttribute, params string[] leadingAttributes)
        {
            IEntityDefinition entity = model.GetEntity(entityName);
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, entityName);
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, entity.Attributes.Where(x => !x.IsBulk).Select(x => (IOperand)queryFactory.CreateAttributeOperand(x, table)).ToArray());
            IConditional condition = null;
            for (int i = 0; i < leadingAttributes.Length; i++)
            {
                IConditional predicate = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(leadingAttributes[i]), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(i, QueryDataTypes.VARCHAR, leadingAttributes[i], 0));
                condition = condition == null ? predicate : queryFactory.CreateBinaryConditional(condition, LogicalOperator.AND, predicate);
            }
            IConditional key = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(keyAttribute), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(leadingAttributes.Length, QueryDataTypes.INTEGER, keyAttribute, 0));
            return queryFactory.CreateSelectQuery(attributes, table, condition == null ? key : queryFactory.CreateBinaryConditional(condition, LogicalOperator.AND, key), null);
        }
    }
}
