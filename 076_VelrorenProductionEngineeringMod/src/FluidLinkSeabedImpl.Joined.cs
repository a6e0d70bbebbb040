// Written for the build: the members that the parts of FluidLinkSeabedImpl name and that none of
// them holds. The parts come from several versions of the class; the loaders, caches and uncache
// methods they share stand under the names of FluidLinkSeabedImpl.DeleteAndFluidCollections.cs,
// .Loading.cs, .CompletionModelCollection.cs and .CacheHandling.cs. What is left is
// written here: the queries of the referenced fluids and of the collections owned by the link
// (rows whose owner type and owner key columns, as the owned object's FluidLink setter writes
// them, are the link's), and the handlers that drop a cache when its object is deleted.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public abstract partial class FluidLinkSeabedImpl
    {
        // A select of the entity's rows whose key attribute equals the one parameter.
        private static ISelectQuery SelectById(IModel model, IStructuredQueryFactory queryFactory, string entityName)
        {
            IEntityDefinition entity = model.GetEntity(entityName);
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, entityName);
            return queryFactory.CreateSelectQuery(
                queryFactory.CreateAttributeExpression(true, false),
                table,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table),
                    PredicateOperator.EQUAL_TO,
                    queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)));
        }

        // A select of the entity's rows owned by one object: its type name, then its key, in the
        // columns that the owned object's FluidLink setter writes.
        private static ISelectQuery SelectByOwner(IModel model, IStructuredQueryFactory queryFactory, string entityName, string typeColumn, string keyColumn)
        {
            IEntityDefinition entity = model.GetEntity(entityName);
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, entityName);
            return queryFactory.CreateSelectQuery(
                queryFactory.CreateAttributeExpression(true, false),
                table,
                queryFactory.CreateBinaryConditional(
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entity.GetAttribute(typeColumn), table),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(0, QueryDataTypes.NVARCHAR, typeColumn, 0)),
                    LogicalOperator.AND,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entity.GetAttribute(keyColumn), table),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, keyColumn, 0))));
        }

        // Fluids: FluidSeabedImpl's CLASS_TYPE and TARGET_ID (Holders).
        private static ISelectQuery SelectFluidsByOwner(IModel model, IStructuredQueryFactory queryFactory, string entityName) => SelectByOwner(model, queryFactory, entityName, "CLASS_TYPE", "TARGET_ID");

        // Completion models: the (hidden, empty) column names of CompletionModelSeabedImpl's setter.
        private static ISelectQuery SelectCompletionModelsByOwner(IModel model, IStructuredQueryFactory queryFactory, string entityName) => SelectByOwner(model, queryFactory, entityName, "", "");

        private static ISelectQuery BlackOilQuery(IModel model, IStructuredQueryFactory queryFactory) => SelectById(model, queryFactory, "BlackOilFluid");

        private static ISelectQuery CompositionalQuery(IModel model, IStructuredQueryFactory queryFactory) => SelectById(model, queryFactory, "CompositionalFluid");

        private static ISelectQuery MFLQuery(IModel model, IStructuredQueryFactory queryFactory) => SelectById(model, queryFactory, "MFLFluid");

        private static ISelectQuery CreateReferencesQuery(IModel model, IStructuredQueryFactory queryFactory) => SelectById(model, queryFactory, "GravelPack");

        private static ISelectQuery CreateConingPointsQuery(IModel model, IStructuredQueryFactory queryFactory) => SelectByOwner(model, queryFactory, "CompletionConingPoint", JetBrains.Annotations.EncodedStrings.Decode("", 45923), JetBrains.Annotations.EncodedStrings.Decode("", 23687));

        private static ISelectQuery CompletionTestPointSelectWithOwnerConstraint(IModel model, IStructuredQueryFactory queryFactory) => SelectByOwner(model, queryFactory, "CompletionTestPoint", "fluidLink.className", "fluidLink.k1");

        // The fluids of a link, one query per kind of fluid.
        private static ISelectQuery CreateFluidsQuery1(IModel model, IStructuredQueryFactory queryFactory) => SelectFluidsByOwner(model, queryFactory, "BlackOilFluid");

        private static ISelectQuery CreateFluidsQuery2(IModel model, IStructuredQueryFactory queryFactory) => SelectFluidsByOwner(model, queryFactory, "CompositionalFluid");

        private static ISelectQuery CreateFluidsQuery3(IModel model, IStructuredQueryFactory queryFactory) => SelectFluidsByOwner(model, queryFactory, "MFLFluid");

        private static ISelectQuery CreateFluidsQuery4(IModel model, IStructuredQueryFactory queryFactory) => SelectFluidsByOwner(model, queryFactory, "PVTFluid");

        private static ISelectQuery CreateFluidsQuery5(IModel model, IStructuredQueryFactory queryFactory) => SelectFluidsByOwner(model, queryFactory, "SteamFluid");

        // The inflow models of a link, one query per kind of completion model.
        private static ISelectQuery BuildCompletionModelQuery1(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "BackPressureCompletionModel");

        private static ISelectQuery BuildCompletionModelQuery2(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "DarcyCompletionModel");

        private static ISelectQuery BuildCompletionModelQuery3(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "DistributedCompletionModel");

        private static ISelectQuery BuildCompletionModelQuery4(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "FetkovitchEquationModel");

        private static ISelectQuery BuildCompletionModelQuery5(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "ForchheimerCompletionModel");

        private static ISelectQuery BuildCompletionModelQuery6(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "HydraulicFractureCompletionModel");

        private static ISelectQuery BuildCompletionModelQuery7(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "JonesCompletionModel");

        private static ISelectQuery BuildCompletionModelQuery8(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "MultiPointIPRModel");

        private static ISelectQuery BuildCompletionModelQuery9(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "PIModel");

        private static ISelectQuery BuildCompletionModelQuery10(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "TrilinearTransientModel");

        private static ISelectQuery BuildCompletionModelQuery11(IModel model, IStructuredQueryFactory queryFactory) => SelectCompletionModelsByOwner(model, queryFactory, "VogelModel");

        // A deleted referenced object or collection member drops the cache that holds it.
        private static void BlackOilDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FluidLinkSeabedImpl)e.TargetObject).UncacheBlackOilFluid(true);

        private static void MFLDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FluidLinkSeabedImpl)e.TargetObject).UncacheMFLFluid(true);

        private static void OnCompleteDeletedDispatchedHandler(object sender, ObjectDeletedDispatchedEventArgs e) => ((FluidLinkSeabedImpl)e.TargetObject).UncacheCompletion(true);

        private static void ReferencesDeletedDispatchedHandler(object sender, ObjectDeletedDispatchedEventArgs e) => ((FluidLinkSeabedImpl)e.TargetObject).UncacheGravelPack(true);

        private static void OnConingPointsDeletedDispatchedHandler(object sender, ObjectDeletedDispatchedEventArgs e) => ((FluidLinkSeabedImpl)e.TargetObject).UncacheCompletionConingPoints(true);

        private static void OnFluidsDeletedDispatchedHandler(object sender, ObjectDeletedDispatchedEventArgs e) => ((FluidLinkSeabedImpl)e.TargetObject).UncacheFluids(true);

        private static void OnCompletionModelDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => ((FluidLinkSeabedImpl)e.TargetObject).UncacheCompletions(true);

        private static void OnCompletionTestPointObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => ((FluidLinkSeabedImpl)e.TargetObject).UncacheCompletionTestPoints(true);

        private void OnTestDataDeleted(object deletedObject, EventArgs e) => UncacheCompletionTestPoints(true);

        // The other relations (FluidLinkSeabedImpl.PropertiesAndDispatch.cs) and a linked object (FluidLinkSeabedImpl.DeleteAndFluidCollections.cs)
        // do not say which of the link's caches they touch; all of them are dropped.
        private void LinkedObjectDeleted(object deletedObject, EventArgs e) => UncacheAllRelations();

        private void OnRelationship2Deleted(object deletedObject, EventArgs e) => UncacheAllRelations();

        private void OnRelationship3Deleted(object deletedObject, EventArgs e) => UncacheAllRelations();

        private void OnRelationship4Deleted(object deletedObject, EventArgs e) => UncacheAllRelations();

        private void OnRelationship5Deleted(object deletedObject, EventArgs e) => UncacheAllRelations();

        private void OnRelationship6Deleted(object deletedObject, EventArgs e) => UncacheAllRelations();

        private void OnRelationship7Deleted(object deletedObject, EventArgs e) => UncacheAllRelations();

        // The custom property state is not cached by the link, so there is nothing to drop.
        private void CustomPropertyLFStateException(bool deleted)
        {
        }

        private void UncacheAllRelations()
        {
            UncacheBlackOilFluid(true);
            UncacheCompositionalFluid(true);
            UncacheMFLFluid(true);
            UncacheCompletion(true);
            UncacheCompletionConingPoints(true);
            UncacheFluids(true);
            UncacheGravelPack(true);
            UncacheCompletions(true);
            UncacheCompletionTestPoints(true);
        }
    }
}
