namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// Contains a fluid link.
    /// </summary>
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFluidLink>
    {
        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimBoundarySelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimBoundary(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (c9khar3wh17yaucsc0x != null && ReferenceEquals(model, q3cuxo9s))
            {
                return c9khar3wh17yaucsc0x;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("502b0d74-6815-42fc-be62-3b094bb62eef");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "b_zloguafxmq52k190");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            c9khar3wh17yaucsc0x = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            q3cuxo9s = model;
            return c9khar3wh17yaucsc0x;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimBulkaccessAllSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimBulkaccessAll(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (xtmfqti3_gcrww1814d != null && ReferenceEquals(model, q3cuxo9s))
            {
                return xtmfqti3_gcrww1814d;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("70ebb49a-b48e-4bd6-ac07-11b0fa5950d2");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ygwfww_rse");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            xtmfqti3_gcrww1814d = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            q3cuxo9s = model;
            return xtmfqti3_gcrww1814d;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimMssAllSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimMssAll(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (z2ifp3aupogbwamvpvq != null && ReferenceEquals(model, q3cuxo9s))
            {
                return z2ifp3aupogbwamvpvq;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("0f2b419c-1e5e-4bc5-81dd-7bb42bbfec5a");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "m2qgblw4q");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            z2ifp3aupogbwamvpvq = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            q3cuxo9s = model;
            return z2ifp3aupogbwamvpvq;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimMbafSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimMbaf(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (d8cimfv82wd42ijdxga != null && ReferenceEquals(model, q3cuxo9s))
            {
                return d8cimfv82wd42ijdxga;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("72335436-8f53-45af-821c-880d0f62bd76");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "da_wgfw");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            d8cimfv82wd42ijdxga = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            q3cuxo9s = model;
            return d8cimfv82wd42ijdxga;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimMssSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimMss(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (zuubmv1u5dxz6dj01tu != null && ReferenceEquals(model, q3cuxo9s))
            {
                return zuubmv1u5dxz6dj01tu;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("b1b9c3c4-35da-44a6-96df-b2ba280e364b");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ng9pmyzzz4n8");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            zuubmv1u5dxz6dj01tu = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            q3cuxo9s = model;
            return zuubmv1u5dxz6dj01tu;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimMfmSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimMfm(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (k8ti9rdeqnu9i0b_qk8 != null && ReferenceEquals(model, q3cuxo9s))
            {
                return k8ti9rdeqnu9i0b_qk8;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("eb6dd7b8-332f-4c03-ab05-60a2a9600cdc");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ucrasupyozb6n");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            k8ti9rdeqnu9i0b_qk8 = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            q3cuxo9s = model;
            return k8ti9rdeqnu9i0b_qk8;
        }
    }
}
