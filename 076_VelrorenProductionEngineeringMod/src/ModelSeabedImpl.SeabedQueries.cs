/*
 * Builds and caches parameterized select queries over the SEABED entities: one builder per entity
 * variant, plus one reduced query that reads only the id and the model version number. Each
 * builder looks up its entity by name in the supplied model, creates a single-table reference,
 * lists the attribute operands to read, and filters on Seabed.id through positional parameters.
 * The finished query is stored in a static field owned by that builder and returned on later calls
 * while the supplied model equals drm88gsj. All six builders write drm88gsj after building, so it
 * holds the model passed to the most recent build by any of them, not a separate model per query.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
    {
        /// <summary>
        /// Builds the full-row query for SEABED.Seabed, which selects more columns than any other
        /// builder in this class.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetSeabedQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory)
        {
            // Reuse needs both conditions: the field must already hold a query, and the caller's
            // model must equal drm88gsj. On the first call the field is null, so the query is
            // built.
            if (null != u6i0bvrqtw7a2pr7oh8 && model == drm88gsj)
            {
                return u6i0bvrqtw7a2pr7oh8;
            }
            // The entity name and every attribute name below are plain strings resolved at build
            // time, so a renamed attribute in the model surfaces here, not at compile time.
            var entity = model.GetEntity("SEABED.Seabed");
            // The second argument is the alias for this table reference, and every attribute
            // operand below is bound to that same reference.
            var table = factory.CreateSimpleTableReference(entity, "EE1CO1");
            // Selects twelve attributes. Only this builder includes
            // Seabed.activeModelVersionNumber and Seabed.attribute. DataObject.modelVersionNumber
            // is resolved through the same entity and table as the Seabed attributes.
            var attributes = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("Seabed.activeModelVersionNumber"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.createTimestamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.ipmInterfaceFlag"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.name"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.timeStamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.traceContext"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.attribute"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.updateTimestamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.utxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.uxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("DataObject.modelVersionNumber"), table));
            // The only filter is Seabed.id equal to parameter 0, typed INTEGER, so running the
            // query needs one integer bound at position 0. The final argument of CreateSelectQuery
            // is null here and in every builder in this class.
            u6i0bvrqtw7a2pr7oh8 = factory.CreateSelectQuery(attributes, table, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Not null", 0)), null);
            // drm88gsj is written only after the field is assigned, so a concurrent or later
            // caller never sees the new model paired with an empty field from this method.
            drm88gsj = model;
            return u6i0bvrqtw7a2pr7oh8;
        }
        /// <summary>
        /// Same construction for SEABED.SeabedOffshore, with its own alias and cache field
        /// m13jxcglyh3td5bbxbg.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetSeabedOffshoreQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory)
        {
            // The model check uses drm88gsj, the field that every builder here overwrites, rather
            // than a model stored per query.
            if (null != m13jxcglyh3td5bbxbg && model == drm88gsj)
            {
                return m13jxcglyh3td5bbxbg;
            }
            var entity = model.GetEntity("SEABED.SeabedOffshore");
            var table = factory.CreateSimpleTableReference(entity, "EE2CO2");
            // Ten attributes: the Seabed list without activeModelVersionNumber and attribute, but
            // keeping createTimestamp.
            var attributes = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("Seabed.createTimestamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.ipmInterfaceFlag"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.name"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.timeStamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.traceContext"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.updateTimestamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.utxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.uxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("DataObject.modelVersionNumber"), table));
            // The filter has the same shape as the full Seabed query: one INTEGER id bound at
            // parameter position 0.
            m13jxcglyh3td5bbxbg = factory.CreateSelectQuery(attributes, table, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Not null", 0)), null);
            // Calling this builder with a new model replaces the model the other builders compare
            // against as well.
            drm88gsj = model;
            return m13jxcglyh3td5bbxbg;
        }
        /// <summary>
        /// Builds the SEABED.SeabedSubSea query and caches it in c5x4yocf41s8_8_7nov.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetSeabedSubSeaQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory)
        {
            // A null field always forces a rebuild, whatever drm88gsj holds.
            if (null != c5x4yocf41s8_8_7nov && model == drm88gsj)
            {
                return c5x4yocf41s8_8_7nov;
            }
            var entity = model.GetEntity("SEABED.SeabedSubSea");
            var table = factory.CreateSimpleTableReference(entity, "EE3CO3");
            // Nine attributes: unlike the Offshore and Surface variants, createTimestamp is not
            // selected.
            var attributes = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("Seabed.ipmInterfaceFlag"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.name"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.timeStamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.traceContext"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.updateTimestamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.utxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.uxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("DataObject.modelVersionNumber"), table));
            // The id filter is again bound at parameter position 0 as an INTEGER.
            c5x4yocf41s8_8_7nov = factory.CreateSelectQuery(attributes, table, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Not null", 0)), null);
            drm88gsj = model;
            return c5x4yocf41s8_8_7nov;
        }
        /// <summary>
        /// Builds the SEABED.SeabedSurface query and caches it in pfsxeoo1zzpd9y024ee.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetSeabedSurfaceQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory)
        {
            if (null != pfsxeoo1zzpd9y024ee && model == drm88gsj)
            {
                return pfsxeoo1zzpd9y024ee;
            }
            var entity = model.GetEntity("SEABED.SeabedSurface");
            var table = factory.CreateSimpleTableReference(entity, "EE4CO4");
            // The ten selected attributes match the Offshore variant's list, in the same order.
            var attributes = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("Seabed.createTimestamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.ipmInterfaceFlag"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.name"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.timeStamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.traceContext"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.updateTimestamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.utxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.uxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("DataObject.modelVersionNumber"), table));
            // Callers pass a single integer id at position 0, as with the other per-entity
            // builders.
            pfsxeoo1zzpd9y024ee = factory.CreateSelectQuery(attributes, table, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Not null", 0)), null);
            drm88gsj = model;
            return pfsxeoo1zzpd9y024ee;
        }
        /// <summary>
        /// Builds the SEABED.SeabedLandWell query and caches it in o4mv1bho3mectc7gpb3.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetSeabedLandWellQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory)
        {
            if (null != o4mv1bho3mectc7gpb3 && model == drm88gsj)
            {
                return o4mv1bho3mectc7gpb3;
            }
            var entity = model.GetEntity("SEABED.SeabedLandWell");
            var table = factory.CreateSimpleTableReference(entity, "EE5CO5");
            // The same nine attributes as the SubSea variant, with no createTimestamp.
            var attributes = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("Seabed.ipmInterfaceFlag"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.name"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.timeStamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.traceContext"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.updateTimestamp"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.utxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("Seabed.uxcInterval"), table), factory.CreateAttributeOperand(entity.GetAttribute("DataObject.modelVersionNumber"), table));
            // The filter is Seabed.id equal to INTEGER parameter 0, the same as every entity
            // builder above.
            o4mv1bho3mectc7gpb3 = factory.CreateSelectQuery(attributes, table, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Not null", 0)), null);
            drm88gsj = model;
            return o4mv1bho3mectc7gpb3;
        }
        /// <summary>
        /// Builds a narrow query over SEABED.Seabed that returns only the id and
        /// DataObject.modelVersionNumber. The filter here has three positional parameters instead
        /// of one.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetSeabedVersionQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory)
        {
            // This builder shares the drm88gsj check with the others but has its own cache field,
            // vj5tu700zh2u7frfgdu.
            if (null != vj5tu700zh2u7frfgdu && model == drm88gsj)
            {
                return vj5tu700zh2u7frfgdu;
            }
            var entity = model.GetEntity("SEABED.Seabed");
            // The alias differs from the one in the full Seabed query, although both queries read
            // the same entity.
            var table = factory.CreateSimpleTableReference(entity, "pm");
            // Two selected operands: the id first, then the model version number.
            var attributes = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), factory.CreateAttributeOperand(entity.GetAttribute("DataObject.modelVersionNumber"), table));
            // The condition nests as id = parameter 2 AND (activeModelVersionNumber = parameter 0
            // AND activeModelVersionNumber = parameter 1). The id is INTEGER at index 2, and the
            // two VARCHAR values are at indexes 0 and 1, so bind order does not follow reading
            // order. Both VARCHAR parameters compare against DataObject.activeModelVersionNumber.
            vj5tu700zh2u7frfgdu = factory.CreateSelectQuery(attributes, table, factory.CreateBinaryConditional(factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("Seabed.id"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(2, QueryDataTypes.INTEGER, "Not null", 0)), LogicalOperator.AND, factory.CreateBinaryConditional(factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("DataObject.activeModelVersionNumber"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "'I'", 0)), LogicalOperator.AND, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("DataObject.activeModelVersionNumber"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "'I'", 0)))), null);
            // Like every builder here, this updates the shared model reference after the new query
            // has been stored.
            drm88gsj = model;
            return vj5tu700zh2u7frfgdu;
        }
    }
}
