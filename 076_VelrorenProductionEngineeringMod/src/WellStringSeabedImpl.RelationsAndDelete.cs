namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Immutable;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


    public partial class WellStringSeabedImpl :
        NamedItemSeabedImpl,
        IImplWellString
    {
        private static ISelectQuery SelectWellStringsForBorehole(IModel starfishModel, IStructuredQueryFactory queryFactory)
        {
            if (rf8ss3h2oyxc_ml2y24 != null && starfishModel == dh4sp856)
            {
                return rf8ss3h2oyxc_ml2y24;
            }
            IEntityDefinition entity = starfishModel.GetEntity("WELLSTRING_BOREHOLE");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "WELLSTRING_BOREHOLEWELLSTRINGS");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("WELLSTRING_ID"), table),
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("NAME"), table),
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("PART_ID"), table),
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("RELATIONSHIP"), table)});
            rf8ss3h2oyxc_ml2y24 =
                queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(
                        queryFactory.CreateBinaryPredicate(
                            queryFactory.CreateAttributeOperand(
                                entity.GetAttribute("PART_ID"),
                                table),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(
                                1,
                                QueryDataTypes.INTEGER,
                                "integerValue",
                                0)),
                        LogicalOperator.AND,
                        queryFactory.CreateBinaryPredicate(
                            queryFactory.CreateAttributeOperand(
                                entity.GetAttribute("RELATIONSHIP"),
                                table),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(
                                0,
                                QueryDataTypes.VARCHAR,
                                "stringValue",
                                0))), null);
            dh4sp856 = starfishModel;

            return rf8ss3h2oyxc_ml2y24;
        }

        private static ISelectQuery SelectWellStringPartsByRelationship(IModel starfishModel, IStructuredQueryFactory queryFactory)
        {
            if (twpover7veoe35yts7d != null && starfishModel == dh4sp856)
            {
                return twpover7veoe35yts7d;
            }
            IEntityDefinition entity = starfishModel.GetEntity("UNREADABLE_ENTITY_NAME");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "UNREADABLE_TABLE_NAME");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("WELLSTRING_ID"), table),
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("NAME"), table),
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("PART_ID"), table),
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("RELATIONSHIP"), table)});
            twpover7veoe35yts7d =
                queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(
                        queryFactory.CreateBinaryPredicate(
                            queryFactory.CreateAttributeOperand(
                                entity.GetAttribute("PART_ID"),
                                table),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(
                                1,
                                QueryDataTypes.INTEGER,
                                "integerValue",
                                0)),
                        LogicalOperator.AND,
                        queryFactory.CreateBinaryPredicate(
                            queryFactory.CreateAttributeOperand(
                                entity.GetAttribute("RELATIONSHIP"),
                                table),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(
                                0,
                                QueryDataTypes.VARCHAR,
                                "stringValue",
                                0))), null);
            dh4sp856 = starfishModel;

            return twpover7veoe35yts7d;
        }

        #region [WELL_PART_connections]
        private static ISelectQuery SelectWellStringStreamOutlet(IModel starfishModel, IStructuredQueryFactory queryFactory)
        {
            if (wugvu7qhtuj4b1a7js4 != null && starfishModel == dh4sp856)
            {
                return wugvu7qhtuj4b1a7js4;
            }
            IEntityDefinition entity = starfishModel.GetEntity("WELLSTRING_SOURCES");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "WELLSTRINGSOURCES");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("WELLSTRING_ID"), table),
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("PART_ID"), table),
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("RELATIONSHIP"), table)});
            wugvu7qhtuj4b1a7js4 =
                queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(
                        queryFactory.CreateBinaryPredicate(
                            queryFactory.CreateAttributeOperand(
                                entity.GetAttribute("PART_ID"),
                                table),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(
                                2,
                                QueryDataTypes.INTEGER,
                                "integerValue",
                                0)),
                        LogicalOperator.AND,
                        queryFactory.CreateBinaryConditional(
                            queryFactory.CreateBinaryPredicate(
                                queryFactory.CreateAttributeOperand(
                                    entity.GetAttribute("RELATIONSHIP"),
                                    table),
                                PredicateOperator.EQUAL_TO,
                                queryFactory.CreateParameterOperand(
                                    0,
                                    QueryDataTypes.VARCHAR,
                                    "stringValue",
                                    0)),
                                    LogicalOperator.AND,
                                    queryFactory.CreateBinaryPredicate(
                                        queryFactory.CreateAttributeOperand(
                                            entity.GetAttribute("RELATIONSHIP"),
                                            table),
                                        PredicateOperator.EQUAL_TO,
                                        queryFactory.CreateParameterOperand(
                                            1,
                                            QueryDataTypes.VARCHAR,
                                            "stringValue",
                                            0)))), null);
            dh4sp856 = starfishModel;

            return wugvu7qhtuj4b1a7js4;
        }
        #endregion

        #region [COLLECTION_connections]
        private static void OnRelatedObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellStringSeabedImpl)e.TargetObject).OnUncache();
        }
        #endregion

        #region [COLLECTION_connections]
        private void OnMeasuringEventsOwnerCreated(object sender, EventArgs e)
        {
            IDictionaryObjectEx notifier = (IDictionaryObjectEx)sender;
            if ((notifier.State & DataObjectStates.Created) == DataObjectStates.Created)
            {
                 UncacheMeasurements(true);
            }
        }
        #endregion

        #region [COLLECTION_connections]
        private void OnTubingSectionsOwnerCreated(object sender, EventArgs e)
        {
            IDictionaryObjectEx notifier = (IDictionaryObjectEx)sender;
            if ((notifier.State & DataObjectStates.Created) == DataObjectStates.Created)
            {
                 UncacheSections(true);
            }
        }
        #endregion

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            Boolean result = false;

            if (!((WellStringSeabedImplAccessor)GetImplAccessor<IImplWellString>(DataSource)).OnImplRemovingExplicit(this))
            {
                return false;
            }

            INuTransaction t = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            if (StreamOutlet != null)
            {
                if (((SourceSeabedImpl)StreamOutlet).CanDelete(objectsToDelete))
                {
                    t.Lock(base.Accessor.Host.Admin.ToFacade(StreamOutlet));
                    objectsToDelete.Add((AbstractDOGObject)StreamOutlet);
                }
                else
                {
                    return false;
                }
            }

            result = _DownholeEquipment_cache.TrueForAll(CreateDownholeEquipmentCollection, impl => (impl as EquipmentSeabedImpl).CanDelete(objectsToDelete));

            if (result)
            {
                _DownholeEquipment_cache.ForEach(CreateDownholeEquipmentCollection, (obj) =>
                {
                    t.Lock(Accessor.Host.Admin.ToFacade(obj));
                    objectsToDelete.Add((AbstractDOGObject)obj);
                });
            }
            else
            {
                return false;
            }

            result = _Measurements_cache.TrueForAll(QueryMeasurements, impl => (impl as MeasurementPointSeabedImpl).CanDelete(objectsToDelete));

            if (result)
            {
                _Measurements_cache.ForEach(QueryMeasurements, (obj) =>
                {
                    t.Lock(Accessor.Host.Admin.ToFacade(obj));
                    objectsToDelete.Add((AbstractDOGObject)obj);
                });
            }
            else
            {
                return false;
            }

            result = _Sections_cache.TrueForAll(QuerySections, impl => (impl as TubingSectionSeabedImpl).CanDelete(objectsToDelete));

            if (result)
            {
                _Sections_cache.ForEach(QuerySections, (obj) =>
                {
                    t.Lock(Accessor.Host.Admin.ToFacade(obj));
                    objectsToDelete.Add((AbstractDOGObject)obj);
                });
            }
            else
            {
                return false;
            }

            return base.CanDelete(objectsToDelete);
        }

        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete= DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            if (CanDelete(objectsToDelete) == false)
            {
                return false;
            }
            return base.Delete(objectsToDelete);
        }

        bool IEquatable<IImplWellString>.Equals(IImplWellString other)
        {
            return Equals((object)other);
        }

        private IImplBorehole GetBorehole()
        {
            IImplBorehole value = null;

            Object binaryValue = DBNull.Value;
            IDictionaryObjectEx owner = GetRootPart(EntityCreateOption.MustExist);
            if (owner!=null)
            {
                binaryValue = owner.Get("PART_ID");
            }
            if (binaryValue != DBNull.Value)
            {
                ISelectQuery query = null;
                query = GetQueryGetBHID(this.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
                if (value == null)
                {
                    value = QueryEntity<IImplBorehole>(query.TableReference as ISimpleTableReference, query, new IValueOperand[] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(binaryValue, QueryDataTypes.INTEGER, "integerValue"))});
                }
            }
            SubscribeToObjectDeleted(value, this, _Borehole_ObjectDeletedHandler);

            return value;
        }
    }
}
