/*
 * Partial class of the seabed-backed well optimizer operation: settings stored as columns of its
 * root record, two child collections (group entities and local constraint items) and cascading
 * deletion. Each property reads through GetRootPart(ReadOnly) and writes through
 * GetRootPart(NewEntity). The child collections come from cached select queries keyed on the
 * root's NU_ID, and deletion handlers clear the matching cache when a child is removed. Delete
 * builds an empty collection, and CanDelete fills it with every child that agrees to deletion,
 * locking each in the current transaction, before the base class deletes the lot.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellOptimizerOperationSeabedImpl : OperationSeabedImpl, IImplWellOptimizerOperation
    {
        #region Properties
        /// <summary>
        /// Double settings follow one pattern: the attribute tags the unit for the host, and the
        /// value lives in the named column of the root record.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Power")]
        public double SearchMinPower
        {
            // ReadOnly is passed so that reading a setting does not ask for a new root part to be
            // created.
            get { return this.GetDouble(GetRootPart(EntityCreateOption.ReadOnly), @"SEARCH_MIN_POWER"); }
            set { 
                // NewEntity lets the first write create the root part if it does not exist yet;
                // the trailing false is passed unchanged by every setter here.
                this.PutDouble(GetRootPart(EntityCreateOption.NewEntity), @"SEARCH_MIN_POWER", value, false); }
        }

        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Power")]
        public double SearchPowerMarginGradient
        {
            get { return this.GetDouble(GetRootPart(EntityCreateOption.ReadOnly), @"SEARCH_POWER_MARGIN_GRADIENT"); }
            set { 
                this.PutDouble(GetRootPart(EntityCreateOption.NewEntity), @"SEARCH_POWER_MARGIN_GRADIENT", value, false); }
        }

        /// <summary>
        /// This and the three properties below are tagged as percentages, so callers give them in
        /// the unit the host maps to "Percent".
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Percent")]
        public double SolverTolerance
        {
            get { return this.GetDouble(GetRootPart(EntityCreateOption.ReadOnly), @"SOLVER_TOLERANCE"); }
            set { 
                this.PutDouble(GetRootPart(EntityCreateOption.NewEntity), @"SOLVER_TOLERANCE", value, false); }
        }

        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Percent")]
        public double StableFlowMargin
        {
            get { return this.GetDouble(GetRootPart(EntityCreateOption.ReadOnly), @"STABLE_FLOW_MARGIN"); }
            set { 
                this.PutDouble(GetRootPart(EntityCreateOption.NewEntity), @"STABLE_FLOW_MARGIN", value, false); }
        }

        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Percent")]
        public double ToleranceConstraint
        {
            get { return this.GetDouble(GetRootPart(EntityCreateOption.ReadOnly), @"TOLERANCE_CONSTRAINT"); }
            set { 
                this.PutDouble(GetRootPart(EntityCreateOption.NewEntity), @"TOLERANCE_CONSTRAINT", value, false); }
        }

        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Percent")]
        public double TolerancePressure
        {
            get { return this.GetDouble(GetRootPart(EntityCreateOption.ReadOnly), @"TOLERANCE_PRESSURE"); }
            set { 
                this.PutDouble(GetRootPart(EntityCreateOption.NewEntity), @"TOLERANCE_PRESSURE", value, false); }
        }

        /// <summary>
        /// Flags are stored as integers: the setter writes 1 or 0, and the getter treats any
        /// nonzero value as true, so a stored 2 also reads back as true.
        /// </summary>
        public bool UseCurrentControlParameters
        {
            get { return GetInt(GetRootPart(EntityCreateOption.ReadOnly), @"USE_CURRENT_CONTROL_PARAMETERS") != 0 ? true : false; }
            set { PutInt(GetRootPart(EntityCreateOption.NewEntity), @"USE_CURRENT_CONTROL_PARAMETERS", value ? 1 : 0, false); }
        }

        public bool UseLastKnownWellheadPressures
        {
            get { return GetInt(GetRootPart(EntityCreateOption.ReadOnly), @"USE_LAST_KNOWN_WELLHEAD_PRESSURES") != 0 ? true : false; }
            set { PutInt(GetRootPart(EntityCreateOption.NewEntity), @"USE_LAST_KNOWN_WELLHEAD_PRESSURES", value ? 1 : 0, false); }
        }

        public bool UseRestartFiles
        {
            get { return GetInt(GetRootPart(EntityCreateOption.ReadOnly), @"USE_RESTART_FILES") != 0 ? true : false; }
            set { PutInt(GetRootPart(EntityCreateOption.NewEntity), @"USE_RESTART_FILES", value ? 1 : 0, false); }
        }

        public bool VerboseMessages
        {
            get { return GetInt(GetRootPart(EntityCreateOption.ReadOnly), @"VERBOSE_MESSAGES") != 0 ? true : false; }
            set { PutInt(GetRootPart(EntityCreateOption.NewEntity), @"VERBOSE_MESSAGES", value ? 1 : 0, false); }
        }
        #endregion

        #region Events handler

        /// <summary>
        /// Static so it can be registered once per collection; the owning operation comes from
        /// e.TargetObject, and passing true to GroupEntitiesUncached drops the cached group list so
        /// the next access queries again.
        /// </summary>
        private static void DispatchGroupDeleted(
            object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellOptimizerOperationSeabedImpl)e.TargetObject).GroupEntitiesUncached(true);
        }

        /// <summary>
        /// Same scheme as DispatchGroupDeleted, for the local constraint cache.
        /// </summary>
        private static void DispatchLocalConstraintDeleted(
            object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellOptimizerOperationSeabedImpl)e.TargetObject).LocalConstraintsUncached(true);
        }

        #endregion

        #region Query-complied Code

        /// <summary>
        /// Builds, or returns from cache, a select of OPERATION_ID and NU_ID from GroupEntity where
        /// OPERATION_ID equals integer parameter 0. For example, with that parameter set to 42 it
        /// yields the groups whose OPERATION_ID is 42.
        /// </summary>
        private static ISelectQuery getQueryForCollectionGroup(IModel model, IStructuredQueryFactory StarfishQueryFactory)
        {
            // The cached query in i26rwbd_5dux4zz4q34 is reused only while the model is the same
            // object as x54lwcmi; any other model rebuilds it.
            if (i26rwbd_5dux4zz4q34 != null && object.ReferenceEquals(model, x54lwcmi))
                return i26rwbd_5dux4zz4q34;
            
            IEntityDefinition entity = model.GetEntity("GroupEntity");
            ISimpleTableReference table = StarfishQueryFactory.CreateSimpleTableReference(entity, "t");
            IAttributeExpression targetExpression = StarfishQueryFactory.CreateAttributeExpression(false, false, new IOperand[]{
                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OPERATION_ID"), table), 
                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("NU_ID"), table)});
            // The parameter name and index 0 must match the value operand built in
            // GetContainedObjectsForGroup, which fills the placeholder with this operation's
            // NU_ID.
            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OPERATION_ID"), table),
                PredicateOperator.EQUAL_TO,
                StarfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "@BILATERAL_RELATIONSHIP_ID"));
            i26rwbd_5dux4zz4q34 = StarfishQueryFactory.CreateSelectQuery(
                targetExpression,
                table,
                predicate);

            // x54lwcmi is also written by getQueryForCollectionLocalConstraint, so it holds
            // whichever model the most recent of the two builds used.
            x54lwcmi = model;
            return i26rwbd_5dux4zz4q34;
        }

        /// <summary>
        /// Same caching and filter as getQueryForCollectionGroup, over LocalConstraintItem, also
        /// selecting PROCESS_EQUIPMENT_ID and APPLICATION_RANK; the result is kept in
        /// pr4417of4thovg8eiz9.
        /// </summary>
        private static ISelectQuery getQueryForCollectionLocalConstraint(IModel model, IStructuredQueryFactory StarfishQueryFactory)
        {
            if (pr4417of4thovg8eiz9 != null && object.ReferenceEquals(model, x54lwcmi))
                return pr4417of4thovg8eiz9;
            
            IEntityDefinition entity = model.GetEntity("LocalConstraintItem");
            ISimpleTableReference table = StarfishQueryFactory.CreateSimpleTableReference(entity, "t");
            IAttributeExpression targetExpression = StarfishQueryFactory.CreateAttributeExpression(false, false, new IOperand[]{
                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("PROCESS_EQUIPMENT_ID"), table), 
                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("APPLICATION_RANK"), table), 
                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OPERATION_ID"), table), 
                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("NU_ID"), table)});
            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OPERATION_ID"), table),
                PredicateOperator.EQUAL_TO,
                StarfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "@BILATERAL_RELATIONSHIP_ID"));
            pr4417of4thovg8eiz9 = StarfishQueryFactory.CreateSelectQuery(
                targetExpression,
                table,
                predicate);

            x54lwcmi = model;
            return pr4417of4thovg8eiz9;
        }
        #endregion

        /// <summary>
        /// Gathers everything to be deleted into the caller's collection and returns false as soon
        /// as any party objects. Order: the removing event, then each group, then each local
        /// constraint, and last the base class check. Each child's CanDelete gets the same
        /// collection, so it can add its own dependents.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> p_m3hi10vx6w8v1)
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = p_m3hi10vx6w8v1;
            WellOptimizerOperationSeabedImplAccessor accessor = (WellOptimizerOperationSeabedImplAccessor)GetImplAccessor<IImplWellOptimizerOperation>(DataSource);
            
            // A handler of the removing event can veto deletion; in that case nothing is locked or
            // added.
            if (!accessor.RaiseImplRemoving(this)) 
                return false;
            // Children that pass are locked in this transaction so they cannot change before the
            // delete runs.
            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // All groups must agree before any of them is locked or added; one refusal returns
            // false.
            if (groupEntitiesCache.TrueForAll(GetContainedObjectsForGroup, delegate(IImplGroupEntity impl)
                {
                    return ((GroupEntitySeabedImpl)impl).CanDelete(objectsToDelete);
                }))
            {
                { groupEntitiesCache.ForEach(GetContainedObjectsForGroup, obj => { 
                    txn.Lock(this.Accessor.Host.Admin.ToFacade(obj)); objectsToDelete.Add((AbstractDOGObject)obj); }); }
            }
            else
                return false;
            // Runs only after the groups were locked and added, so a refusal here returns false
            // with those group locks already taken.
            if (localConstraintsCache.TrueForAll(GetContainedObjectsForLocalConstraint, delegate(IImplLocalConstraintItem impl)
                {
                    return ((LocalConstraintItemSeabedImpl)impl).CanDelete(objectsToDelete);
                }))
            {
                { localConstraintsCache.ForEach(GetContainedObjectsForLocalConstraint, obj => { 
                    txn.Lock(this.Accessor.Host.Admin.ToFacade(obj)); objectsToDelete.Add((AbstractDOGObject)obj); }); }
            }
            else
                return false;
            // The base check sees the collection with all children already added.
            return base.CanDelete(objectsToDelete);
        }
        
        /// <summary>
        /// Entry point for deletion: CanDelete must fill the fresh collection before base.Delete
        /// removes its contents, and on refusal nothing is deleted.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete)) return false;
            return base.Delete(objectsToDelete);
        }

        #region Collection Retrieval Functions
        /// <summary>
        /// Loads the groups whose OPERATION_ID equals this operation's NU_ID. The result is null
        /// when there is no root part or its NU_ID reads as DBNull.
        /// </summary>
        DomainObjectCollection<IImplGroupEntity> GetContainedObjectsForGroup()
        {
            DomainObjectCollection<IImplGroupEntity> entities;
            IDictionaryObjectEx root = GetRootPart(EntityCreateOption.ReadOnly);
            // Defaults to DBNull so that a missing root part takes the null-result branch.
            object bilateralRelationshipId = DBNull.Value;
            if (root != null)
                bilateralRelationshipId = root.GetInt("NU_ID");
            if (bilateralRelationshipId == DBNull.Value)
                entities = null;
            else
            {
                ISelectQuery starQuery = getQueryForCollectionGroup(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // A root part that has not been saved yet is queried with forReading false.
                bool forReading = !root.IsNew;
                entities = QueryEntities<IImplGroupEntity>((ISimpleTableReference)starQuery.TableReference, starQuery, forReading,
                    new IValueOperand[]{
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        (int)bilateralRelationshipId, QueryDataTypes.INTEGER, "@BILATERAL_RELATIONSHIP_ID"))});
                // Marks the collection as fully loaded from the query.
                entities.CacheState=CollectionCacheState.Complete;    
            }
            // Subscribes DispatchGroupDeleted so that deleting a loaded group clears the group
            // cache; this runs even when entities is null.
            SubscribeToObjectDeleted<IImplGroupEntity>(entities, this, DispatchGroupDeleted);
            return entities;
        }

        /// <summary>
        /// Same flow as GetContainedObjectsForGroup, for local constraint items, with
        /// DispatchLocalConstraintDeleted as the handler.
        /// </summary>
        DomainObjectCollection<IImplLocalConstraintItem> GetContainedObjectsForLocalConstraint()
        {
            DomainObjectCollection<IImplLocalConstraintItem> entities;
            IDictionaryObjectEx root = GetRootPart(EntityCreateOption.ReadOnly);
            object bilateralRelationshipId = DBNull.Value;
            if (root != null)
                bilateralRelationshipId = root.GetInt("NU_ID");
            if (bilateralRelationshipId == DBNull.Value)
                entities = null;
            else
            {
                ISelectQuery starQuery = getQueryForCollectionLocalConstraint(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool forReading = !root.IsNew;
                entities = QueryEntities<IImplLocalConstraintItem>((ISimpleTableReference)starQuery.TableReference, starQuery, forReading,
                    new IValueOperand[]{
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        (int)bilateralRelationshipId, QueryDataTypes.INTEGER, "@BILATERAL_RELATIONSHIP_ID"))});
                entities.CacheState=CollectionCacheState.Complete;    
            }
            SubscribeToObjectDeleted<IImplLocalConstraintItem>(entities, this, DispatchLocalConstraintDeleted);
            return entities;
        }
        #endregion

        #region Equatable
        
        /// <summary>
        /// Suppresses the StyleCop rule on the order of static and instance members for this
        /// member.
        /// </summary>
        [SuppressMessage(
            "Microsoft.StyleCop.CSharp.OrderingRules",
            "SA1204:StaticElementsMustAppearBeforeInstanceElements",
            Justification = "Reviewed.")]
        bool IEquatable<IImplWellOptimizerOperation>.Equals(IImplWellOptimizerOperation other)
        {
            // Equality through the interface uses Equals(object), so both paths give the same
            // answer.
            return this.Equals((object)other);
        }
        #endregion
    }
}
