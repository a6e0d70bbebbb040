/*
 * Handles deletion of a fluid link and finding the fluids it refers to. Delete starts an empty
 * collection and CanDelete fills it: after the accessor's veto it walks the gravel pack,
 * completion models, completion test points, coning points and fluids, passing the same collection
 * to each child's CanDelete, locking each accepted child in the current transaction and adding it,
 * and then runs the base check. The Get...Internal methods read a fluid id from the root part,
 * query the matching fluid and subscribe to its deletion. Static dispatchers route those deletions
 * back to instance handlers, which drop cached data once the sender is flagged DeleteOnCommit. Two
 * query builders cache their query in static fields, both keyed by one shared model field.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink
    {

        #region Methods

        /// <summary>
        /// Builds a select of nine attributes from the custom-property entity under table alias
        /// T34, filtered by cdietext equal to VARCHAR parameter 0 and ATO equal to INTEGER
        /// parameter 1, so callers bind both parameters in that order. The query is kept in a
        /// static field and reused. cachedQueryModel is shared with CustomPropertyLFState, so the
        /// model check compares against whichever of the two methods stored a model last.
        /// </summary>
        private static ISelectQuery CustomProperty(IModel model, IStructuredQueryFactory factory)
        {
            // Reuse happens only when a query exists and the model passed is the model object last
            // stored.
            if (customPropertyQuery != null && model == cachedQueryModel)
                return customPropertyQuery;

            IEntityDefinition entity = model.GetEntity(NuEntityTypes_Constants.PMLDectEntityType_StarfishCustomEntityNames);
            // The select list and both predicates below all refer to the entity through this one
            // table reference.
            ISimpleTableReference tableReference = factory.CreateSimpleTableReference(entity, "T34");

            /* Operands */
            IAttributeExpression question =
                factory.CreateAttributeExpression(false, false,
                                                  factory.CreateAttributeOperand(entity.GetAttribute("ATO"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cdietext"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cidx"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cinttext"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cpropalias"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("creftext"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("csecondname"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("ctext"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cunitref"),
                                                                                 tableReference));

            /* Conditionals */
            ISelectQuery query = factory.CreateSelectQuery(question, tableReference,
                                                           factory.CreateBinaryConditional(
                                                               factory.CreateBinaryPredicate(
                                                                   factory.CreateAttributeOperand(
                                                                       entity.GetAttribute("cdietext"), tableReference),
                                                                   PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "", 0)),
                                                               LogicalOperator.AND,
                                                               factory.CreateBinaryPredicate(
                                                                   factory.CreateAttributeOperand(
                                                                       entity.GetAttribute("ATO"), tableReference),
                                                                   PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(1, QueryDataTypes.INTEGER, TypeHelper.IntegerAverage, 0))),
                                                           null);

            // Both fields are static, so every instance shares this cached query until a different
            // model is passed.
            customPropertyQuery = query;
            cachedQueryModel = model;
            return customPropertyQuery;
        }

        /// <summary>
        /// Builds the same nine-column select and the same two-parameter filter as CustomProperty,
        /// but for the entity and alias given here. It caches the result in
        /// customPropertyLFStateQuery and also writes the cachedQueryModel field that
        /// CustomProperty reads.
        /// </summary>
        private static ISelectQuery CustomPropertyLFState(IModel model, IStructuredQueryFactory factory)
        {
            if (customPropertyLFStateQuery != null && model == cachedQueryModel)
                return customPropertyLFStateQuery;

            IEntityDefinition entity = model.GetEntity("");
            ISimpleTableReference tableReference = factory.CreateSimpleTableReference(entity, "");

            /* Operands */
            IAttributeExpression question =
                factory.CreateAttributeExpression(false, false,
                                                  factory.CreateAttributeOperand(entity.GetAttribute("ATO"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cdietext"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cidx"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cinttext"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cpropalias"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("creftext"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("csecondname"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("ctext"),
                                                                                 tableReference),
                                                  factory.CreateAttributeOperand(entity.GetAttribute("cunitref"),
                                                                                 tableReference));

            /* Conditionals */
            ISelectQuery query = factory.CreateSelectQuery(question, tableReference,
                                                           factory.CreateBinaryConditional(
                                                               factory.CreateBinaryPredicate(
                                                                   factory.CreateAttributeOperand(
                                                                       entity.GetAttribute("cdietext"), tableReference),
                                                                   PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "", 0)),
                                                               LogicalOperator.AND,
                                                               factory.CreateBinaryPredicate(
                                                                   factory.CreateAttributeOperand(
                                                                       entity.GetAttribute("ATO"), tableReference),
                                                                   PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(1, QueryDataTypes.INTEGER, TypeHelper.IntegerAverage, 0))),
                                                           null);

            customPropertyLFStateQuery = query;
            cachedQueryModel = model;
            return customPropertyLFStateQuery;
        }

        /// <summary>
        /// Static, so one handler can serve every link: it sends the deletion to the instance
        /// carried in e.TargetObject, passing the deleted object as sender and no event args.
        /// TargetObject must be a FluidLinkSeabedImpl or the cast throws.
        /// </summary>
        private static void LinkedObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((FluidLinkSeabedImpl)e.TargetObject).LinkedObjectDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Routes a deleted compositional fluid to CompositionalCollectionChanged on the target
        /// link. That handler casts the sender, so the deleted object must be an
        /// IDictionaryObjectEx, and it does not use the null event args.
        /// </summary>
        private static void CompositionalDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((FluidLinkSeabedImpl)e.TargetObject).CompositionalCollectionChanged(e.DeletedObject, null);
        }

        /// <summary>
        /// Drops the cached coning points only when the sender is marked DeleteOnCommit. Other
        /// state changes leave the cache alone. The sender must be an IDictionaryObjectEx or the
        /// cast throws.
        /// </summary>
        private void CompletionConingPointCollectionChanged(object sender, EventArgs e)
        {
            IDictionaryObjectEx target = (IDictionaryObjectEx)sender;
            // A bitwise test, so the flag is found even when other state bits are set as well.
            if ((target.State & OdtObjectState.DeleteOnCommit) == OdtObjectState.DeleteOnCommit)
            {
                UncacheCompletionConingPoints(true);
            }
        }

        /// <summary>
        /// Same pattern for completion models: the cache is dropped only once the sender is marked
        /// DeleteOnCommit.
        /// </summary>
        private void CompletionModelCollectionChanged(object sender, EventArgs e)
        {
            IDictionaryObjectEx target = (IDictionaryObjectEx)sender;
            if ((target.State & OdtObjectState.DeleteOnCommit) == OdtObjectState.DeleteOnCommit)
            {
                UncacheCompletions(true);
            }
        }

        /// <summary>
        /// Gathers every child that must be deleted with this link into objectsToDelete, locking
        /// each one in the current transaction as it is added. It returns false at the first veto.
        /// Each child gets the same collection, so a child's own CanDelete adds its dependents
        /// before the child itself is added here. When a later group refuses, this method does not
        /// undo the additions and locks made for earlier groups.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            FluidLinkSeabedImplAccessor accessor = (FluidLinkSeabedImplAccessor)GetImplAccessor<IImplFluidLink>(DataSource);
            // The accessor can refuse the removal before any child is checked or locked.
            if (!accessor.OnImplRemoving(this))
            {
                return false;
            }

            // The locks taken below belong to the transaction that is current in the default
            // context.
            Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction txn =
                Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(
                    OdtTransactionManager.DefaultCurrentContext);

            #region gravel
            if (Gravel != null)
            {
                // The gravel pack checks its own dependents before it is locked and added. If it
                // refuses, the whole deletion stops.
                if (((GravelPackSeabedImpl)Gravel).CanDelete(objectsToDelete))
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(Gravel));
                    objectsToDelete.Add((AbstractDOGObject)Gravel);
                }
                else
                {
                    return false;
                }
            }
            #endregion

            #region completionModel
            // Every completion model must agree before any of them is locked or added. A single
            // refusal leaves the whole group out and ends the check with false.
            if (completionModelsCache.TrueForAll(CreateCompletionModelCollection,
                                            impl => ((CompletionModelSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                completionModelsCache.ForEach(CreateCompletionModelCollection, obj =>
                                                   {
                                                       txn.Lock(Accessor.Host.Admin.ToFacade(obj));
                                                       objectsToDelete.Add((AbstractDOGObject)obj);
                                                   });
            }
            else
            {
                return false;
            }
            #endregion

            #region completionTestPoint
            // The completion test points follow the same all-or-nothing step: all are asked first,
            // and then each is locked and added.
            if (completionTestPointsCache.TrueForAll(AquireCompletionTestPoints,
                                                impl => ((CompletionTestPointSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                completionTestPointsCache.ForEach(AquireCompletionTestPoints, obj =>
                                                              {
                                                                  txn.Lock(Accessor.Host.Admin.ToFacade(obj));
                                                                  objectsToDelete.Add((AbstractDOGObject)obj);
                                                              });
            }
            else
            {
                return false;
            }
            #endregion

            #region completionConingPoint
            // Coning points are asked as a group in the same way, and each is locked and added
            // only if none refuses.
            if (coningPointsCache.TrueForAll(LoadConingPoints,
                                                  impl => ((CompletionConingPointSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                coningPointsCache.ForEach(LoadConingPoints, obj =>
                                                                  {
                                                                      txn.Lock(Accessor.Host.Admin.ToFacade(obj));
                                                                      objectsToDelete.Add((AbstractDOGObject)obj);
                                                                  });
            }
            else
            {
                return false;
            }
            #endregion

            #region fluid
            // Fluids are the last child group. Each must agree before any is locked and added.
            if (fluidsCache.TrueForAll(LoadFluids,
                                  impl => ((FluidSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                fluidsCache.ForEach(LoadFluids, obj =>
                                      {
                                          txn.Lock(Accessor.Host.Admin.ToFacade(obj));
                                          objectsToDelete.Add((AbstractDOGObject)obj);
                                      });
            }
            else
            {
                return false;
            }
            #endregion

            // The base rules run last, after every child group has been collected, and their
            // answer becomes the result.
            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Drops the cached gravel pack only when the sender is marked DeleteOnCommit.
        /// </summary>
        private void GravelPackUploadedEventHandler(object sender, EventArgs e)
        {
            IDictionaryObjectEx target = (IDictionaryObjectEx)sender;
            if ((target.State & OdtObjectState.DeleteOnCommit) == OdtObjectState.DeleteOnCommit)
            {
                UncacheGravelPack(true);
            }
        }

        /// <summary>
        /// Calls CustomPropertyLFStateException with true only when the sender is marked
        /// DeleteOnCommit.
        /// </summary>
        private void CustomPropertyLFStateUploadedEventHandler(object sender, EventArgs e)
        {
            IDictionaryObjectEx target = (IDictionaryObjectEx)sender;
            if ((target.State & OdtObjectState.DeleteOnCommit) == OdtObjectState.DeleteOnCommit)
            {
                CustomPropertyLFStateException(true);
            }
        }

        /// <summary>
        /// Collects the full set of objects to remove in a fresh collection and passes it to the
        /// base Delete only if CanDelete succeeds. A false from either step is returned as it is.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete =
                DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            if (!CanDelete(objectsToDelete))
            {
                return false;
            }

            return base.Delete(objectsToDelete);
        }

        /// <summary>
        /// Determines if the supplied object is equal (or a generated base class of an equal object) to this domain object interface. 
        /// </summary>
        bool IEquatable<IImplFluidLink>.Equals(IImplFluidLink valueToCompare)
        {
            // The cast selects the Equals(object) overload, so comparing through this interface
            // follows the same rule as comparing as objects.
            return Equals((object)valueToCompare);
        }

        /// <summary>
        /// Drops the cached black-oil fluid only when the sender is marked DeleteOnCommit.
        /// </summary>
        private void BlackOilCollectionChanged(object sender, EventArgs e)
        {
            IDictionaryObjectEx target = (IDictionaryObjectEx)sender;
            if ((target.State & OdtObjectState.DeleteOnCommit) == OdtObjectState.DeleteOnCommit)
            {
                UncacheBlackOilFluid(true);
            }
        }

        /// <summary>
        /// Finds the black-oil fluid from the id stored on the root part and returns null when
        /// there is no root or the id is DBNull. Otherwise the id is bound as an INTEGER value into
        /// BlackOilQuery and the entity found is returned. BlackOilDeletedDispatched is registered
        /// so that a deletion of that fluid reaches this link.
        /// </summary>
        private IImplBlackOilFluid GetBlackOilInternal()
        {
            IImplBlackOilFluid impl = null;
            object blackOilFluidId = DBNull.Value;

            // DoNotCreate means a read never creates a root part that does not exist yet.
            IDictionaryObjectEx fluidLinkRoot = GetRootPart(EntityCreateOption.DoNotCreate);
            if (fluidLinkRoot != null)
            {
                blackOilFluidId = fluidLinkRoot.Get(NuAttrDefn_Constants.OML_BLACK_OIL_FLUID_ID);
            }

            // ReferenceEquals is enough here because DBNull.Value is a single shared instance.
            if (!ReferenceEquals(blackOilFluidId, DBNull.Value))
            {
                ISelectQuery query = null;
                // BlackOilQuery is built against the Starfish meta model and query factory, and
                // the id is bound below as its only value operand.
                query = BlackOilQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);

                impl = impl ?? QueryEntity<IImplBlackOilFluid>((ISimpleTableReference)query.TableReference, query,
                                                               AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                                                                   AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
                                                                       blackOilFluidId, QueryDataTypes.INTEGER,
                                                                       TypeHelper.IntegerAverage)));
            }

            // The subscription call runs on every lookup, including when no fluid was found.
            SubscribeToObjectDeleted(impl, this, BlackOilDeletedDispatched);

            return impl;
        }

        /// <summary>
        /// Drops the cached compositional fluid when the sender is marked DeleteOnCommit. The
        /// sender is the deleted fluid, passed on by CompositionalDeletedDispatched.
        /// </summary>
        private void CompositionalCollectionChanged(object sender, EventArgs e)
        {
            IDictionaryObjectEx target = (IDictionaryObjectEx)sender;
            if ((target.State & OdtObjectState.DeleteOnCommit) == OdtObjectState.DeleteOnCommit)
            {
                UncacheCompositionalFluid(true);
            }
        }

        /// <summary>
        /// Same lookup as GetBlackOilInternal but for the compositional fluid id and
        /// CompositionalQuery. The returned fluid is wired so that its deletion goes through
        /// CompositionalDeletedDispatched to CompositionalCollectionChanged, which clears the
        /// cached compositional fluid.
        /// </summary>
        private IImplCompositionalFluid GetCompositionalInternal()
        {
            IImplCompositionalFluid impl = null;
            object compositionalFluidId = DBNull.Value;

            IDictionaryObjectEx fluidLinkRoot = GetRootPart(EntityCreateOption.DoNotCreate);
            if (fluidLinkRoot != null)
            {
                // Left as DBNull.Value when the root part is missing, so the query below is
                // skipped and null is returned.
                compositionalFluidId = fluidLinkRoot.Get(NuAttrDefn_Constants.OML_COMPOSITIONAL_FLUID_ID);
            }

            if (!ReferenceEquals(compositionalFluidId, DBNull.Value))
            {
                ISelectQuery query = null;
                query = CompositionalQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);

                impl = impl ?? QueryEntity<IImplCompositionalFluid>((ISimpleTableReference)query.TableReference, query,
                                                                    AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                                                                        AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
                                                                            compositionalFluidId, QueryDataTypes.INTEGER,
                                                                            TypeHelper.IntegerAverage)));
            }

            // The subscription call runs on every lookup, including when no compositional fluid
            // was found.
            SubscribeToObjectDeleted(impl, this, CompositionalDeletedDispatched);

            return impl;
        }

        /// <summary>
        /// Same lookup for the MFL fluid id, with MFLQuery and the MFLDeletedDispatched handler.
        /// Returns null when there is no root part or the id is DBNull.
        /// </summary>
        private IImplMFLFluid GetMFLInternal()
        {
            IImplMFLFluid impl = null;
            object mflFluidId = DBNull.Value;

            IDictionaryObjectEx fluidLinkRoot = GetRootPart(EntityCreateOption.DoNotCreate);
            if (fluidLinkRoot != null)
            {
                // Left as DBNull.Value when the root part is missing, so the query below is
                // skipped and null is returned.
                mflFluidId = fluidLinkRoot.Get(NuAttrDefn_Constants.OML_MFL_FLUID_ID);
            }

            if (!ReferenceEquals(mflFluidId, DBNull.Value))
            {
                ISelectQuery query = null;
                query = MFLQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);

                impl = impl ?? QueryEntity<IImplMFLFluid>((ISimpleTableReference)query.TableReference, query,
                                                          AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                                                              AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
                                                                  mflFluidId, QueryDataTypes.INTEGER,
                                                                  TypeHelper.IntegerAverage)));
            }

            // The subscription call runs on every lookup, including when no MFL fluid was found.
            SubscribeToObjectDeleted(impl, this, MFLDeletedDispatched);

            return impl;
        }

        #endregion

    }
}
