/*
 * Builds and caches the select queries that read six entities (Model, ModelItem, NetworkBoundary,
 * FlowLine, WellBore, CompletedWellbore) through the structured query factory. Each static builder
 * follows the same pattern: return its cached query if the model matches, otherwise build a table
 * reference, list the selected attributes, add a filter on NuColumn_2, store the result and record
 * the model. The cache check for every builder compares against the single field cif9kb1n, and
 * every builder overwrites that field when it builds.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class NetworkSeabedImpl
    {
        #region query definitions
        /// <summary>
        /// Returns a query over Model that selects NuColumn_1 to NuColumn_5 and keeps only rows
        /// whose NuColumn_2 equals integer parameter 0.
        /// </summary>
        private static ISelectQuery GetModelQuery(IModel model, IStructuredQueryFactory qf)
        {
            // A cached query is reused only when it exists and the caller passes the same model
            // reference that was last recorded in cif9kb1n, by any of the six builders.
            if (c7m817we24xjr3_bfxt != null && model == cif9kb1n)
                return c7m817we24xjr3_bfxt;
            IEntityDefinition entity = model.GetEntity(@"Model");
            // The alias "base" is the name that the attribute operands and the predicate below are
            // bound to through this table reference.
            ISimpleTableReference table = qf.CreateSimpleTableReference(entity, @"base");
            // The order of operands here is the order of the selected columns, so callers that
            // read results by position depend on it.
            IAttributeExpression attributes = qf.CreateAttributeExpression(false, false, new IOperand[] {
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_1"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_3"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_4"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_5"), table)
			});
            // The filter compares NuColumn_2 with parameter slot 0, named ModelIntegerColumn_2 and
            // typed INTEGER, so every execution must bind that one integer value. The final null
            // argument is passed to CreateSelectQuery as is.
            c7m817we24xjr3_bfxt = qf.CreateSelectQuery(attributes, table, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ModelIntegerColumn_2", 0)), null);
            // Recording the model only after the query is stored means a throw during building
            // leaves the previous model recorded.
            cif9kb1n = model;
            return c7m817we24xjr3_bfxt;
        }

        /// <summary>
        /// Same pattern as the Model query, but it selects only NuColumn_1, NuColumn_2, NuColumn_4
        /// and NuColumn_5, with NuColumn_3 left out.
        /// </summary>
        private static ISelectQuery GetModelItemQuery(IModel model, IStructuredQueryFactory qf)
        {
            if (qjb751s89tgjbk9d7u8 != null && model == cif9kb1n)
                return qjb751s89tgjbk9d7u8;
            IEntityDefinition entity = model.GetEntity(@"ModelItem");
            ISimpleTableReference table = qf.CreateSimpleTableReference(entity, @"base");
            // Four columns are selected here, so results have one column fewer than the Model
            // query.
            IAttributeExpression attributes = qf.CreateAttributeExpression(false, false, new IOperand[] {
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_1"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_4"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_5"), table)
			});
            qjb751s89tgjbk9d7u8 = qf.CreateSelectQuery(attributes, table, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ModelIntegerColumn_2", 0)), null);
            cif9kb1n = model;
            return qjb751s89tgjbk9d7u8;
        }

        private static ISelectQuery GetNetworkBoundaryQuery(IModel model, IStructuredQueryFactory qf)
        {
            if (wfluf9un5q3sl8ivrr6 != null && model == cif9kb1n)
                return wfluf9un5q3sl8ivrr6;
            IEntityDefinition entity = model.GetEntity(@"NetworkBoundary");
            // Unlike the Model and ModelItem queries, this table is aliased "networkBoundary"; the
            // operands below are built from this reference, so they use the same alias.
            ISimpleTableReference table = qf.CreateSimpleTableReference(entity, @"networkBoundary");
            IAttributeExpression attributes = qf.CreateAttributeExpression(false, false, new IOperand[] {
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_1"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_4"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_5"), table)
			});
            wfluf9un5q3sl8ivrr6 = qf.CreateSelectQuery(attributes, table, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ModelIntegerColumn_2", 0)), null);
            cif9kb1n = model;
            return wfluf9un5q3sl8ivrr6;
        }

        /// <summary>
        /// Selects seven columns, with NuColumn_key, NuColumn_lockTime and FlowLineColumn_3 placed
        /// ahead of the four shared columns NuColumn_1, NuColumn_2, NuColumn_4 and NuColumn_5.
        /// </summary>
        private static ISelectQuery GetFlowLineQuery(IModel model, IStructuredQueryFactory qf)
        {
            if (v90lfqk4thk03kfjb5i != null && model == cif9kb1n)
                return v90lfqk4thk03kfjb5i;
            IEntityDefinition entity = model.GetEntity(@"FlowLine");
            ISimpleTableReference table = qf.CreateSimpleTableReference(entity, @"flowLine");
            // For example, NuColumn_1 is the fourth column here but the first in the other
            // queries, so positional reads must account for the three extra leading columns.
            IAttributeExpression attributes = qf.CreateAttributeExpression(false, false, new IOperand[] {
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_key"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_lockTime"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"FlowLineColumn_3"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_1"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_4"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_5"), table)
			});
            // The filter is the same NuColumn_2 test on integer parameter 0 used by the other five
            // queries.
            v90lfqk4thk03kfjb5i = qf.CreateSelectQuery(attributes, table, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ModelIntegerColumn_2", 0)), null);
            cif9kb1n = model;
            return v90lfqk4thk03kfjb5i;
        }

        /// <summary>
        /// Selects five columns: the four shared ones with WellBoreColumn_3 placed between
        /// NuColumn_2 and NuColumn_4.
        /// </summary>
        private static ISelectQuery GetWellBoreQuery(IModel model, IStructuredQueryFactory qf)
        {
            if (b77kr1q4abyoqss74w3 != null && model == cif9kb1n)
                return b77kr1q4abyoqss74w3;
            IEntityDefinition entity = model.GetEntity(@"WellBore");
            ISimpleTableReference table = qf.CreateSimpleTableReference(entity, @"wellBore");
            IAttributeExpression attributes = qf.CreateAttributeExpression(false, false, new IOperand[] {
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_1"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"WellBoreColumn_3"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_4"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_5"), table)
			});
            b77kr1q4abyoqss74w3 = qf.CreateSelectQuery(attributes, table, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ModelIntegerColumn_2", 0)), null);
            cif9kb1n = model;
            return b77kr1q4abyoqss74w3;
        }

        /// <summary>
        /// Selects the same four shared columns as the ModelItem and NetworkBoundary queries, from
        /// a table aliased "completedWellbore".
        /// </summary>
        private static ISelectQuery GetCompletedWellboreQuery(IModel model, IStructuredQueryFactory qf)
        {
            if (nw7149qvsbzdlgjldon != null && model == cif9kb1n)
                return nw7149qvsbzdlgjldon;
            IEntityDefinition entity = model.GetEntity(@"CompletedWellbore");
            ISimpleTableReference table = qf.CreateSimpleTableReference(entity, @"completedWellbore");
            IAttributeExpression attributes = qf.CreateAttributeExpression(false, false, new IOperand[] {
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_1"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_4"), table),
				qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_5"), table)
			});
            // As in each builder, the stored query is returned on later calls only while cif9kb1n
            // still holds this model.
            nw7149qvsbzdlgjldon = qf.CreateSelectQuery(attributes, table, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entity.GetAttribute(@"NuColumn_2"), table), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ModelIntegerColumn_2", 0)), null);
            cif9kb1n = model;
            return nw7149qvsbzdlgjldon;
        }
        #endregion
    }
}
