/*
 * Builds and caches structured select queries over the PersistentWellString entity, each reading a
 * fixed list of columns from one table aliased PWS. Every method runs the same steps: it returns
 * its own static cached query when that query exists and the supplied model is the one recorded in
 * dh4sp856. Otherwise it resolves the entity from the model, builds the column list and WHERE
 * clause through the query factory, stores the result and records the model. The two ID-only
 * queries filter on WELLSTR_ID with one integer parameter, while the three project queries filter
 * on MODELITEM_ID and PROJECTREF_ID with two parameters. All five methods share the one dh4sp856
 * field, so a call with a different model changes the check that every other method makes on its
 * next call.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class WellStringSeabedImpl: NamedItemSeabedImpl, IImplWellString {

        /// <summary>
        /// Returns a query that selects WSTEMP, the IPR flag, date and identifier columns, PWS_ID
        /// and WELLSTR_ID for rows whose WELLSTR_ID equals the single integer parameter at index 0,
        /// named ID. The query is cached in psv6x_iy49_rpdfq871.
        /// </summary>
        private static ISelectQuery GetSelectByIdQuery(IModel model, IStructuredQueryFactory queryFactory) {
            // The shortcut needs both a built query and the same model instance as the last one
            // recorded, since == on interface-typed values compares references. On the first call
            // the field is null, so the query is built.
            if (psv6x_iy49_rpdfq871 != null && model == dh4sp856)
                return psv6x_iy49_rpdfq871;
            // The entity and its attributes are looked up by name, so these strings must match the
            // names defined in the model.
            var entityPersistentWellString = model.GetEntity("PersistentWellString");
            // Every operand below is bound to this one table reference, so the selected columns
            // and the predicate all refer to the same PWS alias.
            var simpleTableReference = queryFactory.CreateSimpleTableReference(entityPersistentWellString, "PWS");
            // This operand list is the select list, in this order.
            var attributeExpression = queryFactory.CreateAttributeExpression(
                false, false,
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WSTEMP"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_TEST_DATA_DEFINED_ON_CURVE"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_KNOWN_TOP_NODE_DATA_DEFINED_ON_PHASE"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_DIAGNOSTIC_TEST_DATE"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_ANCHOR_DEPTH_MD_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_ANCHOR_PRESSURE_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_INTAKE_PRESSURE_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_DRAWDOWN_PRESSURE_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_THP_OPERATING_POINT_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_TEST_RATE_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_OPERATING_POINT_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PWS_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WELLSTR_ID"), simpleTableReference));
            // The WHERE clause compares WELLSTR_ID with parameter 0, typed INTEGER, so a caller
            // supplies one integer value bound at index 0. For example, binding 17 selects the row
            // or rows whose WELLSTR_ID is 17.
            psv6x_iy49_rpdfq871 = queryFactory.CreateSelectQuery(attributeExpression, simpleTableReference,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WELLSTR_ID"), simpleTableReference),
                    PredicateOperator.EQUAL_TO,
                    queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)));
            // The model is recorded only after the query is stored, so the check at the top
            // succeeds on the next call with this same model instance. This assignment also
            // replaces the model that the other four methods compare against.
            dh4sp856 = model;
            return psv6x_iy49_rpdfq871;
        }

        /// <summary>
        /// Returns a query that selects PROJECTREF_ID, WELLSTR_ID, PWS_ID, REV_NUM and MODELITEM_ID
        /// for rows that match both an item ID and a project ID. The query is cached in
        /// gmc95xideeqhn1syxwd.
        /// </summary>
        private static ISelectQuery GetSelectByIdAndProjectQuery(IModel model, IStructuredQueryFactory queryFactory) {
            // The cache is checked against the shared dh4sp856, which holds the model passed by
            // whichever of the five methods last built a query.
            if (gmc95xideeqhn1syxwd != null && model == dh4sp856)
                return gmc95xideeqhn1syxwd;
            var entityPersistentWellString = model.GetEntity("PersistentWellString");
            var simpleTableReference = queryFactory.CreateSimpleTableReference(entityPersistentWellString, "PWS");
            // This select list reads the project reference, the key columns and the revision
            // number, not the IPR columns.
            var attributeExpression = queryFactory.CreateAttributeExpression(
                false, false,
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PROJECTREF_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WELLSTR_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PWS_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("REV_NUM"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("MODELITEM_ID"), simpleTableReference));
            // Parameter indexes do not follow the textual order. The integer ID compared with
            // MODELITEM_ID is index 1, and the VARCHAR ProjectID compared with PROJECTREF_ID is
            // index 0. A caller binding by index therefore supplies the project ID first: for item
            // 42 in project "P1", index 0 gets "P1" and index 1 gets 42. The AND means a row
            // matches only when both comparisons hold.
            gmc95xideeqhn1syxwd = queryFactory.CreateSelectQuery(attributeExpression, simpleTableReference,
                queryFactory.CreateBinaryConditional(
                     queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("MODELITEM_ID"), simpleTableReference),
                        PredicateOperator.EQUAL_TO,
                         queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "ID", 0)),
                      LogicalOperator.AND,
                      queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PROJECTREF_ID"), simpleTableReference),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "ProjectID", 0))));
            // Recording the model here lets later calls with the same model instance reuse the
            // stored query.
            dh4sp856 = model;
            return gmc95xideeqhn1syxwd;
        }

        /// <summary>
        /// Builds a query with the same columns, predicates and parameter layout as
        /// GetSelectByIdAndProjectQuery and caches it in q1xuati7bb1p28a9cop. That cache is
        /// separate from the other method's, so each method builds its own query on its first call.
        /// </summary>
        private static ISelectQuery GetSelectByIdAndProjectQuery2(IModel model, IStructuredQueryFactory queryFactory) {
            if (q1xuati7bb1p28a9cop != null && model == dh4sp856)
                return q1xuati7bb1p28a9cop;
            var entityPersistentWellString = model.GetEntity("PersistentWellString");
            var simpleTableReference = queryFactory.CreateSimpleTableReference(entityPersistentWellString, "PWS");
            var attributeExpression = queryFactory.CreateAttributeExpression(
                false, false,
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PROJECTREF_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WELLSTR_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PWS_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("REV_NUM"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("MODELITEM_ID"), simpleTableReference));
            // As above, MODELITEM_ID is compared with the integer parameter at index 1 and
            // PROJECTREF_ID with the VARCHAR parameter at index 0, joined by AND.
            q1xuati7bb1p28a9cop = queryFactory.CreateSelectQuery(attributeExpression, simpleTableReference,
                queryFactory.CreateBinaryConditional(
                     queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("MODELITEM_ID"), simpleTableReference),
                        PredicateOperator.EQUAL_TO,
                         queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "ID", 0)),
                      LogicalOperator.AND,
                      queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PROJECTREF_ID"), simpleTableReference),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "ProjectID", 0))));
            // Overwrites the shared model record, which also affects the cache checks of the other
            // methods.
            dh4sp856 = model;
            return q1xuati7bb1p28a9cop;
        }

        /// <summary>
        /// Another project-filtered query with the same five columns and the same AND of
        /// MODELITEM_ID against parameter 1 and PROJECTREF_ID against parameter 0. It is stored in
        /// a6pgwpe_10_mmkhdh53 and reused only while the shared model record matches the supplied
        /// model.
        /// </summary>
        private static ISelectQuery GetSelectByIdAndProjectQuery3(IModel model, IStructuredQueryFactory queryFactory) {
            if (a6pgwpe_10_mmkhdh53 != null && model == dh4sp856)
                return a6pgwpe_10_mmkhdh53;
            var entityPersistentWellString = model.GetEntity("PersistentWellString");
            var simpleTableReference = queryFactory.CreateSimpleTableReference(entityPersistentWellString, "PWS");
            var attributeExpression = queryFactory.CreateAttributeExpression(
                false, false,
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PROJECTREF_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WELLSTR_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PWS_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("REV_NUM"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("MODELITEM_ID"), simpleTableReference));
            // The parameter types must match the bound values: an integer for index 1 and a string
            // for index 0.
            a6pgwpe_10_mmkhdh53 = queryFactory.CreateSelectQuery(attributeExpression, simpleTableReference,
                queryFactory.CreateBinaryConditional(
                     queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("MODELITEM_ID"), simpleTableReference),
                        PredicateOperator.EQUAL_TO,
                         queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "ID", 0)),
                      LogicalOperator.AND,
                      queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PROJECTREF_ID"), simpleTableReference),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "ProjectID", 0))));
            // Storing the model last keeps the cache check consistent with the query just
            // assigned.
            dh4sp856 = model;
            return a6pgwpe_10_mmkhdh53;
        }

        /// <summary>
        /// Returns a query filtered on WELLSTR_ID by one integer parameter at index 0, as in
        /// GetSelectByIdQuery. Its select list replaces the IPR date and identifier columns with
        /// PWS_ID, REV_NUM and MODELITEM_ID, and it is cached in k9x9l7wex7gob2pr3lp.
        /// </summary>
        private static ISelectQuery GetSelectByIdQuery2(IModel model, IStructuredQueryFactory queryFactory) {
            if (k9x9l7wex7gob2pr3lp != null && model == dh4sp856)
                return k9x9l7wex7gob2pr3lp;
            var entityPersistentWellString = model.GetEntity("PersistentWellString");
            var simpleTableReference = queryFactory.CreateSimpleTableReference(entityPersistentWellString, "PWS");
            // The select list combines WSTEMP and the two IPR flag columns with the well string,
            // key, revision and item columns.
            var attributeExpression = queryFactory.CreateAttributeExpression(
                false, false,
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WSTEMP"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_TEST_DATA_DEFINED_ON_CURVE"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("IPR_KNOWN_TOP_NODE_DATA_DEFINED_ON_PHASE"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute(""), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WELLSTR_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("PWS_ID"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("REV_NUM"), simpleTableReference),
                queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("MODELITEM_ID"), simpleTableReference));
            // The WHERE clause is WELLSTR_ID equal to the integer parameter at index 0, named ID,
            // so a caller binds one value.
            k9x9l7wex7gob2pr3lp = queryFactory.CreateSelectQuery(attributeExpression, simpleTableReference,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(entityPersistentWellString.GetAttribute("WELLSTR_ID"), simpleTableReference),
                    PredicateOperator.EQUAL_TO,
                    queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)));
            // After this assignment, a call to any of the five methods with this model returns
            // that method's stored query once it has been built.
            dh4sp856 = model;
            return k9x9l7wex7gob2pr3lp;
        }
    }
}
