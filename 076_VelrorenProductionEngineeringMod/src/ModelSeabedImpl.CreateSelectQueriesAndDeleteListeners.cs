/*
 * Builds the select queries used to load seabed model rows and selected attributes of
 * ModelSeabedImpl, supplies the handlers that drop a deleted object from the cache, and adds two
 * int/bool conversion helpers. Each of the five query builders gets an entity definition from the
 * given model, binds it to a table, lists the attribute operands to select, and passes them to the
 * factory's CreateSelectQuery with a modelId filter. A built query is kept in a static field of
 * its own and returned again while the caller passes the model instance recorded in the shared
 * static drm88gsj. Every build overwrites drm88gsj, so the reuse check compares against the model
 * most recently passed to any builder, not against the model that particular query was built from.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Reactive.Subjects;

    /// <summary>
    /// Domain Object Implementation for object type ModelSeabedImpl.
    /// </summary>
    public partial class ModelSeabedImpl : Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
    {
        /// <summary>
        /// Builds the query over entity ModelSeabedImpl and table "ModSeabed". It selects ten
        /// attributes and keeps only rows whose modelId and modelType both equal the supplied
        /// parameter operands.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _CreateSelectQueryForGetsSeabedByModelId(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel aModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory aFactory)
        {
            // Reuse needs both a cached query and the exact same model object by reference; an
            // equal but different IModel instance still causes a rebuild.
            if (wwe_eewy_4kruafgqw9 != null && object.ReferenceEquals(aModel, drm88gsj))
            {
                return wwe_eewy_4kruafgqw9;
            }
            // The entity and every attribute are looked up by string name, so a name that the
            // model does not define fails here or in the GetAttribute calls below, depending on
            // what IModel does with unknown names.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = aModel.GetEntity("ModelSeabedImpl");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = aFactory.CreateSimpleTableReference(entity, "ModSeabed");
            // The two leading false flags are passed unchanged to the factory. The ten operands
            // are temperature through objId, then nuId, all bound to the same table reference.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression = aFactory.CreateAttributeExpression(false, false, aFactory.CreateAttributeOperand(entity.GetAttribute("temperature"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("traversalParentBased"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("modelPool"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("name"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("shortDescription"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("auditCreateInfo"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("auditUpdateInfo"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("objId"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("nuId"), table));
            // The where clause is a single binary conditional that joins two equality predicates
            // with AND: modelId against an INTEGER parameter operand, and modelType against a
            // VARCHAR parameter operand. The trailing null is passed straight to
            // CreateSelectQuery.
            wwe_eewy_4kruafgqw9 = aFactory.CreateSelectQuery(attributeExpression, table, aFactory.CreateBinaryConditional(aFactory.CreateBinaryPredicate(aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, aFactory.CreateParameterOperand(1, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "noinst3", 0)), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, aFactory.CreateBinaryPredicate(aFactory.CreateAttributeOperand(entity.GetAttribute("modelType"), table), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, aFactory.CreateParameterOperand(0, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "seabed", 0))), null);
            // The model is recorded only after the query is stored, so the reuse check at the top
            // can succeed from the next call on.
            drm88gsj = aModel;
            return wwe_eewy_4kruafgqw9;
        }

        /// <summary>
        /// Same filter as the Gets query above, but it reads entity ModelItemSeabedImpl from table
        /// "ModLineItems". It selects fifteen attributes, adding _extensionsArray,
        /// _customPropertyClass, objInfo, objType and objVersion to the Gets set.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _CreateSelectQueryForFindsSeabedByModelId(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel aModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory aFactory)
        {
            // Uses its own cache field pt23a22j3febv8k5m5d but the same shared drm88gsj as the
            // other builders.
            if (pt23a22j3febv8k5m5d != null && object.ReferenceEquals(aModel, drm88gsj))
            {
                return pt23a22j3febv8k5m5d;
            }
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = aModel.GetEntity("ModelItemSeabedImpl");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = aFactory.CreateSimpleTableReference(entity, "ModLineItems");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression = aFactory.CreateAttributeExpression(false, false, aFactory.CreateAttributeOperand(entity.GetAttribute("temperature"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("traversalParentBased"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("_extensionsArray"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("_customPropertyClass"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("modelPool"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("name"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("shortDescription"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("auditCreateInfo"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("auditUpdateInfo"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("objId"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("objInfo"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("objType"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("objVersion"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("nuId"), table));
            // The predicate structure and the parameter operands match the Gets query. Only the
            // entity, the table and the selected columns differ.
            pt23a22j3febv8k5m5d = aFactory.CreateSelectQuery(attributeExpression, table, aFactory.CreateBinaryConditional(aFactory.CreateBinaryPredicate(aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, aFactory.CreateParameterOperand(1, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "noinst3", 0)), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, aFactory.CreateBinaryPredicate(aFactory.CreateAttributeOperand(entity.GetAttribute("modelType"), table), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, aFactory.CreateParameterOperand(0, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "seabed", 0))), null);
            // Recording this model overwrites the value the other builders compare against.
            drm88gsj = aModel;
            return pt23a22j3febv8k5m5d;
        }

        /// <summary>
        /// Builds the query behind the temperature attribute selector on "ModSeabed". It selects
        /// thirteen attributes, including _extensionsArray, _customPropertyClass and objInfo, and
        /// filters on modelId alone, with no modelType condition.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _CreateSelectQueryForAttributeSelectorTemperature(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel aModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory aFactory)
        {
            // Follows the same cache rule as the other builders: the field h3xzji6g6_49bhd8bih is
            // reused only while drm88gsj is this exact model.
            if (h3xzji6g6_49bhd8bih != null && object.ReferenceEquals(aModel, drm88gsj))
            {
                return h3xzji6g6_49bhd8bih;
            }
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = aModel.GetEntity("ModelSeabedImpl");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = aFactory.CreateSimpleTableReference(entity, "ModSeabed");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression = aFactory.CreateAttributeExpression(false, false, aFactory.CreateAttributeOperand(entity.GetAttribute("temperature"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("traversalParentBased"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("modelPool"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("name"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("shortDescription"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("auditCreateInfo"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("auditUpdateInfo"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("objId"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("_extensionsArray"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("_customPropertyClass"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("objInfo"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("nuId"), table));
            // The condition is a bare binary predicate rather than a conditional. Unlike the
            // two-predicate queries above, the modelId parameter operand here is created with 0 as
            // its first argument.
            h3xzji6g6_49bhd8bih = aFactory.CreateSelectQuery(attributeExpression, table, aFactory.CreateBinaryPredicate(aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, aFactory.CreateParameterOperand(0, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "noinst3", 0)), null);
            drm88gsj = aModel;
            return h3xzji6g6_49bhd8bih;
        }

        /// <summary>
        /// Builds the query for the traversalParentBased selector on "ModSeabed". It selects only
        /// five attributes (traversalParentBased, modelPool, temperature, modelId, nuId), in a
        /// different order from the temperature selector.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _CreateSelectQueryForAttributeSelectorTraversalParentBased(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel aModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory aFactory)
        {
            if (p92cm013spr8evuv8qb != null && object.ReferenceEquals(aModel, drm88gsj))
            {
                return p92cm013spr8evuv8qb;
            }
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = aModel.GetEntity("ModelSeabedImpl");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = aFactory.CreateSimpleTableReference(entity, "ModSeabed");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression = aFactory.CreateAttributeExpression(false, false, aFactory.CreateAttributeOperand(entity.GetAttribute("traversalParentBased"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("modelPool"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("temperature"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("nuId"), table));
            // The where clause is the same single modelId equality as in the temperature selector.
            p92cm013spr8evuv8qb = aFactory.CreateSelectQuery(attributeExpression, table, aFactory.CreateBinaryPredicate(aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, aFactory.CreateParameterOperand(0, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "noinst3", 0)), null);
            drm88gsj = aModel;
            return p92cm013spr8evuv8qb;
        }

        /// <summary>
        /// Builds the query for the modelPool selector, which reads "ModLineItems" through entity
        /// ModelItemSeabedImpl. It selects just modelId and nuId, so the caller gets identifiers
        /// back rather than attribute values.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _CreateSelectQueryForAttributeSelectorModelPool(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel aModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory aFactory)
        {
            if (mwxamn2i7wa6ctwon7a != null && object.ReferenceEquals(aModel, drm88gsj))
            {
                return mwxamn2i7wa6ctwon7a;
            }
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = aModel.GetEntity("ModelItemSeabedImpl");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = aFactory.CreateSimpleTableReference(entity, "ModLineItems");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression = aFactory.CreateAttributeExpression(false, false, aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), aFactory.CreateAttributeOperand(entity.GetAttribute("nuId"), table));
            // This is the smallest projection in the set, filtered only by modelId equality.
            mwxamn2i7wa6ctwon7a = aFactory.CreateSelectQuery(attributeExpression, table, aFactory.CreateBinaryPredicate(aFactory.CreateAttributeOperand(entity.GetAttribute("modelId"), table), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, aFactory.CreateParameterOperand(0, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "noinst3", 0)), null);
            // As in every builder, the model is recorded last and affects the cache checks of all
            // five builders.
            drm88gsj = aModel;
            return mwxamn2i7wa6ctwon7a;
        }

        /// <summary>
        /// Each of the four delete listeners has the same body: it casts the event's TargetObject
        /// to ModelSeabedImpl and calls Uncache on it. A target of any other type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private static void OnDeleteListener_ModelSeabedImpl20(object sender, ObjectDeletedDispatchedEventArgs negatableParameter)
        {
            ((ModelSeabedImpl)negatableParameter.TargetObject).Uncache();
        }

        /// <summary>
        /// Same behaviour as the listener above, registered under a ModelItemSeabedImpl name. The
        /// target must still be a ModelSeabedImpl.
        /// </summary>
        private static void OnDeleteListener_ModelItemSeabedImpl30(object sender, ObjectDeletedDispatchedEventArgs negatableParameter)
        {
            ((ModelSeabedImpl)negatableParameter.TargetObject).Uncache();
        }

        /// <summary>
        /// Same behaviour again. The name suffix and the type mentioned in the name do not change
        /// the cast.
        /// </summary>
        private static void OnDeleteListener_ModelItemProtoModelSurfaceImpl40(object sender, ObjectDeletedDispatchedEventArgs negatableParameter)
        {
            ((ModelSeabedImpl)negatableParameter.TargetObject).Uncache();
        }

        /// <summary>
        /// Last of the identical listeners. It also calls Uncache on a ModelSeabedImpl target and
        /// nothing else.
        /// </summary>
        private static void OnDeleteListener_ModelProtoItemImpl50(object sender, ObjectDeletedDispatchedEventArgs negatableParameter)
        {
            ((ModelSeabedImpl)negatableParameter.TargetObject).Uncache();
        }

        /// <summary>
        /// Converts the original value to boolean type
        /// </summary>
        public static bool ConvertToBooleanInternal(int originalValue)
        {
            // The parameter is declared int, so this type test compares the runtime type of the
            // boxed int with typeof(int).
            if (originalValue.GetType() == typeof(int))
            {
                // Convert.ToBoolean on an int returns false only for zero. For example, 0 gives
                // false, while 1, 5 and -3 all give true.
                return System.Convert.ToBoolean(originalValue);
            }

            return ConvertToBoolean(originalValue);
        }

        /// <summary>
        /// Converts the original value to int type
        /// </summary>
        public static int ConvertToInt32Internal(bool originalValue)
        {
            // The parameter is declared bool, so this type test compares the runtime type of the
            // boxed bool with typeof(bool).
            if (originalValue.GetType() == typeof(bool))
            {
                // Convert.ToInt32 on a bool maps true to 1 and false to 0, so the result is always
                // one of those two values.
                return System.Convert.ToInt32(originalValue);
            }

            return ConvertToInt32(originalValue);
        }
    }
}
