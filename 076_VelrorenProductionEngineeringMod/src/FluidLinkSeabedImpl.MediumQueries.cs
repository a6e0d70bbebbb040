namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    ///  Implmenentation of FluidLinkSeabed Domain Class
    /// </summary>
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFluidLink>
    {
        private static ISelectQuery GetConsumesUtilityMediumQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((g13ivym2pniqlku6mt_ != null) && (model == q3cuxo9s)))
            {
                return g13ivym2pniqlku6mt_;
            }
            IEntityDefinition entity = model.GetEntity(("ConsumesUtilityMedium" + ("+All" + "+Replacements")));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("ContentPackages"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("ContentPackageDependencies"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("ParentUuid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("GeziMasterUuid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedAuthor"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("Version"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            g13ivym2pniqlku6mt_ = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuDescription"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "0", 0)),
                null);

            q3cuxo9s = model;

            return g13ivym2pniqlku6mt_;
        }

        private static ISelectQuery GetCoolTypeModelQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((ms1641y8g5qbvxro1si != null) && (model == q3cuxo9s)))
            {
                return ms1641y8g5qbvxro1si;
            }
            IEntityDefinition entity = model.GetEntity(("CoolType" + "Model"));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            ms1641y8g5qbvxro1si = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            q3cuxo9s = model;

            return ms1641y8g5qbvxro1si;
        }

        private static ISelectQuery GetEquipmentReadsMediumQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((iphdjqm5f0sm9htwcyb != null) && (model == q3cuxo9s)))
            {
                return iphdjqm5f0sm9htwcyb;
            }
            IEntityDefinition entity = model.GetEntity(("EquipmentReads" + "Medium"));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            iphdjqm5f0sm9htwcyb = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            q3cuxo9s = model;

            return iphdjqm5f0sm9htwcyb;
        }

        private static ISelectQuery GetProcessMediumDataMediumQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((qs154n5uj7al7vmxi4c != null) && (model == q3cuxo9s)))
            {
                return qs154n5uj7al7vmxi4c;
            }
            IEntityDefinition entity = model.GetEntity(("ProcessMedium" + "DataMedium"));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            qs154n5uj7al7vmxi4c = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            q3cuxo9s = model;

            return qs154n5uj7al7vmxi4c;
        }

        private static ISelectQuery GetPropulsionMethodLibraryQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((uafvre4e5o1w18wfhzl != null) && (model == q3cuxo9s)))
            {
                return uafvre4e5o1w18wfhzl;
            }
            IEntityDefinition entity = model.GetEntity(("FileReferencePropulsionMethodLibrary" + ("Data" + "Medium")));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            uafvre4e5o1w18wfhzl = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            q3cuxo9s = model;

            return uafvre4e5o1w18wfhzl;
        }

        private static ISelectQuery GetSandPluggedPropertiesQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((oy1kp7o3kmzzg5p5tw5 != null) && (model == q3cuxo9s)))
            {
                return oy1kp7o3kmzzg5p5tw5;
            }
            IEntityDefinition entity = model.GetEntity(("SandPlugged" + "Properties"));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            oy1kp7o3kmzzg5p5tw5 = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            q3cuxo9s = model;

            return oy1kp7o3kmzzg5p5tw5;
        }
    }
}
