/*
 * Gathers the operations tied to this seabed model's production system into one collection. It
 * runs nineteen separate operation queries and joins their results in order. Each block reads
 * COL_PRODSYSID from the root part again. When that value is present, the block builds its query
 * with the matching CreateOperationQueryN helper, runs it through QueryEntities and marks the
 * result Cached. Queries 0 through 16 take the id as their only operand, while 17 and 18 take a
 * string literal ahead of it. The merged collection is marked Cached and passed to
 * SubscribeToObjectDeleted with DispatchOperationDeleted before it is returned.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
    {
        /// <summary>
        /// Get the operations owned by this seabed model
        /// </summary>
        private DomainObjectCollection<IImplOperation> Seabeds()
        {
            // The result starts empty from the factory and grows only through the AddRange calls
            // below. Its order is therefore backing collection 0 first through backing collection
            // 18 last, and within each block the order is whatever QueryEntities produced.
            DomainObjectCollection<IImplOperation> returnCollection = DomainObjectCollectionFactory<IImplOperation>.NewCollection();

            // Each backingCollection is declared without an initializer because both branches of
            // the DBNull test assign it. The compiler needs it definitely assigned before the
            // AddRange that ends the block.
            DomainObjectCollection<IImplOperation> backingCollection0;
            // Passing DoNotCreate keeps this read from asking for a root part to be made. A null
            // result is handled by leaving the id as DBNull, so a model without a root part runs
            // no queries.
            IDictionaryObjectEx rootPart0 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            // DBNull.Value stands for no production system id. It remains in place when the root
            // part is null, and the comparison below also catches a DBNull returned by GetInt, so
            // both cases share one check.
            object prodSystemId0 = DBNull.Value;
            // GetInt is reached only with a non-null root part. Its result is held as object so
            // that either a boxed integer or DBNull.Value fits in prodSystemId0.
            if (rootPart0 != null)
                prodSystemId0 = rootPart0.GetInt(GeneratedCode.COL_PRODSYSID);
            // DBNull.Value is a single shared instance, so comparing the two object references is
            // enough to detect it. On a match no query runs and backingCollection0 is left null.
            if (DBNull.Value == prodSystemId0)
                backingCollection0 = null;
            else
            {
                // The query is built from the data source's StarfishMetaModel and the shared
                // StarfishQueryFactory. Each block calls its own numbered helper, so block numbers
                // and CreateOperationQueryN numbers must stay paired when blocks are added or
                // moved.
                ISelectQuery query0 = CreateOperationQuery0(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // rootPart0 is non-null in this branch, because a null root part leaves the id as
                // DBNull. The table reference comes from the query itself, and the cast to
                // ISimpleTableReference throws InvalidCastException if that reference is not one.
                // The third argument is true only when the root part is not new. The (int) cast
                // unboxes the id, so GetInt must have returned a boxed int. For an id of 42, the
                // single operand carries 42 as an INTEGER named ProdSystemId.
                backingCollection0 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query0).TableReference, query0, !rootPart0.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId0, QueryDataTypes.INTEGER, "ProdSystemId")) });
                // Each backing collection is marked Cached right after its query returns and
                // before its contents are added to the combined result.
                backingCollection0.CacheState = CollectionCacheState.Cached;
            }
            // AddRange runs on both paths, so with a DBNull id it is handed a null
            // backingCollection0 rather than being skipped.
            returnCollection.AddRange(backingCollection0);

            // Blocks 1 through 16 repeat block 0 step for step and differ only in the
            // CreateOperationQueryN helper they call. Each block fetches the root part and the id
            // again instead of reusing those read by earlier blocks.
            DomainObjectCollection<IImplOperation> backingCollection1;
            IDictionaryObjectEx rootPart1 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId1 = DBNull.Value;
            if (rootPart1 != null)
                prodSystemId1 = rootPart1.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId1)
                backingCollection1 = null;
            else
            {
                // CreateOperationQuery1 supplies this block's query. The operand list is still the
                // single ProdSystemId integer taken from rootPart1.
                ISelectQuery query1 = CreateOperationQuery1(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection1 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query1).TableReference, query1, !rootPart1.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId1, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection1.CacheState = CollectionCacheState.Cached;
            }
            // Query 1's results are appended after query 0's, so position in returnCollection
            // follows block order and not any property of the operations.
            returnCollection.AddRange(backingCollection1);

            DomainObjectCollection<IImplOperation> backingCollection2;
            IDictionaryObjectEx rootPart2 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId2 = DBNull.Value;
            if (rootPart2 != null)
                prodSystemId2 = rootPart2.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId2)
                backingCollection2 = null;
            else
            {
                ISelectQuery query2 = CreateOperationQuery2(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection2 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query2).TableReference, query2, !rootPart2.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId2, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection2.CacheState = CollectionCacheState.Cached;
            }
            // After this AddRange the combined collection holds the results of queries 0, 1 and 2
            // in that order. Later blocks only append to it and never reorder or remove entries.
            returnCollection.AddRange(backingCollection2);

            DomainObjectCollection<IImplOperation> backingCollection3;
            IDictionaryObjectEx rootPart3 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId3 = DBNull.Value;
            if (rootPart3 != null)
                prodSystemId3 = rootPart3.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId3)
                backingCollection3 = null;
            else
            {
                ISelectQuery query3 = CreateOperationQuery3(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection3 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query3).TableReference, query3, !rootPart3.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId3, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection3.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection3);

            DomainObjectCollection<IImplOperation> backingCollection4;
            IDictionaryObjectEx rootPart4 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId4 = DBNull.Value;
            if (rootPart4 != null)
                prodSystemId4 = rootPart4.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId4)
                backingCollection4 = null;
            else
            {
                // From here through block 16 the pattern holds unchanged: one helper, one query,
                // one INTEGER operand named ProdSystemId and no literal operands.
                ISelectQuery query4 = CreateOperationQuery4(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection4 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query4).TableReference, query4, !rootPart4.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId4, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection4.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection4);

            DomainObjectCollection<IImplOperation> backingCollection5;
            IDictionaryObjectEx rootPart5 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId5 = DBNull.Value;
            if (rootPart5 != null)
                prodSystemId5 = rootPart5.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId5)
                backingCollection5 = null;
            else
            {
                ISelectQuery query5 = CreateOperationQuery5(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection5 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query5).TableReference, query5, !rootPart5.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId5, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection5.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection5);

            DomainObjectCollection<IImplOperation> backingCollection6;
            IDictionaryObjectEx rootPart6 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId6 = DBNull.Value;
            if (rootPart6 != null)
                prodSystemId6 = rootPart6.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId6)
                backingCollection6 = null;
            else
            {
                ISelectQuery query6 = CreateOperationQuery6(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // As in every block up to 16, the id operand is the only value in the array handed
                // to QueryEntities with the query from CreateOperationQuery6.
                backingCollection6 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query6).TableReference, query6, !rootPart6.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId6, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection6.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection6);

            DomainObjectCollection<IImplOperation> backingCollection7;
            IDictionaryObjectEx rootPart7 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId7 = DBNull.Value;
            if (rootPart7 != null)
                prodSystemId7 = rootPart7.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId7)
                backingCollection7 = null;
            else
            {
                ISelectQuery query7 = CreateOperationQuery7(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection7 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query7).TableReference, query7, !rootPart7.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId7, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection7.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection7);

            DomainObjectCollection<IImplOperation> backingCollection8;
            IDictionaryObjectEx rootPart8 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId8 = DBNull.Value;
            if (rootPart8 != null)
                prodSystemId8 = rootPart8.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId8)
                backingCollection8 = null;
            else
            {
                ISelectQuery query8 = CreateOperationQuery8(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection8 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query8).TableReference, query8, !rootPart8.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId8, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection8.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection8);

            DomainObjectCollection<IImplOperation> backingCollection9;
            IDictionaryObjectEx rootPart9 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId9 = DBNull.Value;
            if (rootPart9 != null)
                prodSystemId9 = rootPart9.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId9)
                backingCollection9 = null;
            else
            {
                ISelectQuery query9 = CreateOperationQuery9(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection9 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query9).TableReference, query9, !rootPart9.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId9, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection9.CacheState = CollectionCacheState.Cached;
            }
            // With an id of 7, for example, queries 0 through 9 have each run with the operand
            // value 7 by this point. Their results sit in returnCollection in block order.
            returnCollection.AddRange(backingCollection9);

            DomainObjectCollection<IImplOperation> backingCollection10;
            IDictionaryObjectEx rootPart10 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId10 = DBNull.Value;
            if (rootPart10 != null)
                prodSystemId10 = rootPart10.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId10)
                backingCollection10 = null;
            else
            {
                ISelectQuery query10 = CreateOperationQuery10(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection10 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query10).TableReference, query10, !rootPart10.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId10, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection10.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection10);

            DomainObjectCollection<IImplOperation> backingCollection11;
            IDictionaryObjectEx rootPart11 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId11 = DBNull.Value;
            if (rootPart11 != null)
                prodSystemId11 = rootPart11.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId11)
                backingCollection11 = null;
            else
            {
                ISelectQuery query11 = CreateOperationQuery11(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection11 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query11).TableReference, query11, !rootPart11.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId11, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection11.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection11);

            DomainObjectCollection<IImplOperation> backingCollection12;
            IDictionaryObjectEx rootPart12 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId12 = DBNull.Value;
            if (rootPart12 != null)
                prodSystemId12 = rootPart12.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId12)
                backingCollection12 = null;
            else
            {
                ISelectQuery query12 = CreateOperationQuery12(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection12 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query12).TableReference, query12, !rootPart12.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId12, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection12.CacheState = CollectionCacheState.Cached;
            }
            // Query 12's results follow query 11's. A DBNull id would have skipped this query just
            // as it skipped all the earlier ones, because every block tests its own freshly read
            // id the same way.
            returnCollection.AddRange(backingCollection12);

            DomainObjectCollection<IImplOperation> backingCollection13;
            IDictionaryObjectEx rootPart13 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId13 = DBNull.Value;
            if (rootPart13 != null)
                prodSystemId13 = rootPart13.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId13)
                backingCollection13 = null;
            else
            {
                ISelectQuery query13 = CreateOperationQuery13(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection13 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query13).TableReference, query13, !rootPart13.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId13, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection13.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection13);

            DomainObjectCollection<IImplOperation> backingCollection14;
            IDictionaryObjectEx rootPart14 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId14 = DBNull.Value;
            if (rootPart14 != null)
                prodSystemId14 = rootPart14.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId14)
                backingCollection14 = null;
            else
            {
                ISelectQuery query14 = CreateOperationQuery14(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection14 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query14).TableReference, query14, !rootPart14.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId14, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection14.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection14);

            DomainObjectCollection<IImplOperation> backingCollection15;
            IDictionaryObjectEx rootPart15 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId15 = DBNull.Value;
            if (rootPart15 != null)
                prodSystemId15 = rootPart15.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId15)
                backingCollection15 = null;
            else
            {
                ISelectQuery query15 = CreateOperationQuery15(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection15 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query15).TableReference, query15, !rootPart15.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId15, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection15.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection15);

            DomainObjectCollection<IImplOperation> backingCollection16;
            IDictionaryObjectEx rootPart16 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId16 = DBNull.Value;
            if (rootPart16 != null)
                prodSystemId16 = rootPart16.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId16)
                backingCollection16 = null;
            else
            {
                ISelectQuery query16 = CreateOperationQuery16(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                backingCollection16 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query16).TableReference, query16, !rootPart16.IsNew,
                    new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId16, QueryDataTypes.INTEGER, "ProdSystemId")) });
                backingCollection16.CacheState = CollectionCacheState.Cached;
            }
            // This ends the run of single-operand blocks. The two blocks that follow differ from
            // the earlier ones only in their operand arrays.
            returnCollection.AddRange(backingCollection16);

            DomainObjectCollection<IImplOperation> backingCollection17;
            IDictionaryObjectEx rootPart17 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId17 = DBNull.Value;
            if (rootPart17 != null)
                prodSystemId17 = rootPart17.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId17)
                backingCollection17 = null;
            else
            {
                ISelectQuery query17 = CreateOperationQuery17(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // Query 17 receives two operands. The first is a string literal built with the
                // one-argument CreateDataValue overload, and the second is the integer id, built
                // as in the earlier blocks. Keep this order in step with how the query from
                // CreateOperationQuery17 consumes its operands. With id 7, the array holds the
                // literal first, then 7 as an INTEGER named ProdSystemId.
                backingCollection17 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query17).TableReference, query17, !rootPart17.IsNew,
                    new IValueOperand[]
                    {
                        AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue("OperationTypeA")),
                        AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId17, QueryDataTypes.INTEGER, "ProdSystemId"))
                    });
                // The Cached mark is applied here just as in the single-operand blocks, so the
                // extra literal operand does not change how the result is treated.
                backingCollection17.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection17);

            DomainObjectCollection<IImplOperation> backingCollection18;
            IDictionaryObjectEx rootPart18 = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object prodSystemId18 = DBNull.Value;
            if (rootPart18 != null)
                prodSystemId18 = rootPart18.GetInt(GeneratedCode.COL_PRODSYSID);
            if (DBNull.Value == prodSystemId18)
                backingCollection18 = null;
            else
            {
                ISelectQuery query18 = CreateOperationQuery18(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // Query 18 mirrors query 17, with its own string literal in the first slot and the
                // id in the second. Its results are appended last.
                backingCollection18 = QueryEntities<IImplOperation>((ISimpleTableReference)((IQuery)query18).TableReference, query18, !rootPart18.IsNew,
                    new IValueOperand[]
                    {
                        AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue("OperationTypeB")),
                        AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)prodSystemId18, QueryDataTypes.INTEGER, "ProdSystemId"))
                    });
                backingCollection18.CacheState = CollectionCacheState.Cached;
            }
            returnCollection.AddRange(backingCollection18);

            // Once every block has appended, the merged collection is marked Cached as a whole,
            // separately from the marks already set on each backing collection.
            if (returnCollection != null)
                returnCollection.CacheState = CollectionCacheState.Cached;

            // Subscribing happens only after the collection is complete and passes this object
            // with DispatchOperationDeleted as the handler. The subscription therefore concerns
            // the merged collection, not any single backing collection.
            SubscribeToObjectDeleted(returnCollection, this, DispatchOperationDeleted);

            // Every call builds a new collection and repeats all nineteen root part reads and,
            // when the id is present, all nineteen queries. Nothing in this method stores the
            // result, so callers that want to reuse it must keep their own reference.
            return returnCollection;
        }
    }
}
