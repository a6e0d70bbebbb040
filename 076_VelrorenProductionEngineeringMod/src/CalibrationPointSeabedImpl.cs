/*
 * Represents a calibration point whose pressure, temperature and value are kept in a root
 * dictionary part, and whose link to a calibration collection is stored as a COLLECTION_ID column.
 * The Collection property resolves that ID on demand into a cached reference filled by
 * QueryCollection, which runs a static select query built once per meta model. Setting Collection
 * writes the new ID, clears the cached point lists of both the old and the new collection and
 * raises their change events. Versioning takes two calls: MakeNewVersion copies the scalar columns
 * into a fresh instance, then ExecuteOnDomainObjectFields relinks the collection by the cloning
 * rule. Deletion subscriptions clear the cached reference when the linked collection is deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Diagnostics.CodeAnalysis;
// ReSharper disable UnusedMember.Global

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Seabed implementation of IImplCalibrationPoint; every value access goes through the root
    /// part obtained from GetRootPart.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CalibrationPointSeabedImpl : ModelItemSeabedImpl, IImplCalibrationPoint
    {
        /// <summary>
        /// Meta model that the cached GetCalibrationPointByReference query was built for, shared by
        /// all instances and compared by reference before the query is reused.
        /// </summary>
        private static IModel GetMetaModel;

        /// <summary>   Cache for attribute names by entity part name. </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> recoverableAttributeNames;

        /// <summary>   Query for SelectByReference. </summary>
        private static ISelectQuery GetCalibrationPointByReference;

        /// <summary>
        /// Wraps an existing root part, passing it unchanged to the base class.
        /// </summary>
        internal CalibrationPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds the instance from initValuePairs, which are handed unchanged to the base class.
        /// </summary>
        internal CalibrationPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>   Updates this instance to a new version. </summary>
        /// <param name="visitor">                Updates the object. </param>
        /// <param name="versionInfo">            Information describing the version. </param>
        /// <param name="destinationDataSource">  The destination datasource. </param>
        /// <returns>   A new version of this instance. </returns>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            CalibrationPointSeabedImpl newVersion = null;
            // The new object is created through the facade accessor in the destination data source
            // with no initial values.
            IDomainObject newVersionEx = ((CalibrationPointAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            // The cast throws InvalidCastException if the accessor yields an impl of another type.
            newVersion = (CalibrationPointSeabedImpl)Accessor.Host.Admin.ToImpl<IImplCalibrationPoint>(newVersionEx);

            // When this instance has no root part, the new version is returned without one and
            // nothing is copied.
            if (GetRootPart(EntityCreateOption.ReadExisting) != null)
            {
                // ForceCreate is needed because the new version has no root part yet.
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.ForceCreate);

                newRootPart.Set(DatabaseCommon.PropertyNames.VERSION_INFO, versionInfo);
                // Columns are copied one by one; ID and GUID are not among them, so the new
                // version keeps its own identity.
                newRootPart.Set(Properties.PropertyNames.Pressure, GetRootPart(EntityCreateOption.ReadExisting).Get(Properties.PropertyNames.Pressure));
                newRootPart.Set(Properties.PropertyNames.Temperature, GetRootPart(EntityCreateOption.ReadExisting).Get(Properties.PropertyNames.Temperature));
                newRootPart.Set(Properties.PropertyNames.Value, GetRootPart(EntityCreateOption.ReadExisting).Get(Properties.PropertyNames.Value));
                newRootPart.Set(DatabaseCommon.PropertyNames.MEASUREMENT, GetRootPart(EntityCreateOption.ReadExisting).Get(DatabaseCommon.PropertyNames.MEASUREMENT));
                newRootPart.Set(Properties.PropertyNames.PressureGauge, GetRootPart(EntityCreateOption.ReadExisting).Get(Properties.PropertyNames.PressureGauge));
                newRootPart.Set(DatabaseCommon.PropertyNames.SYSTEM_MODIFIER, GetRootPart(EntityCreateOption.ReadExisting).Get(DatabaseCommon.PropertyNames.SYSTEM_MODIFIER));
                newRootPart.Set(Properties.PropertyNames.Comment, GetRootPart(EntityCreateOption.ReadExisting).Get(Properties.PropertyNames.Comment));
                // The raw collection ID is copied here; ExecuteOnDomainObjectFields may overwrite
                // it afterwards through the Collection setter.
                newRootPart.Set(Properties.PropertyNames.COLLECTION_ID, GetRootPart(EntityCreateOption.ReadExisting).Get(Properties.PropertyNames.COLLECTION_ID));
            }

            return newVersion;
        }

        /// <summary>   Copies the relationship fields of this instance onto the given version. </summary>
        /// <param name="visitor">      The visitor that creates or resolves related objects. </param>
        /// <param name="implVersion">  Version of the impl. </param>
        /// <param name="cloningContext">   Context for the cloning. </param>
        /// <param name="destinationDataSource">  The destination datasource. </param>
        /// <returns>   An object that can be cast to IVersionableImpl. </returns>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A null implVersion casts to null and returns null below; an impl of another type
            // throws InvalidCastException.
            CalibrationPointSeabedImpl implVersionCalibrationPoint = (CalibrationPointSeabedImpl)implVersion;
            if (implVersionCalibrationPoint == null)
            {
                return null;
            }

            // When this point resolves no collection, the switch is skipped and the version keeps
            // the COLLECTION_ID that MakeNewVersion copied.
            if (Collection != null)
            {
                // The rule comes from the target version's GetCloningRule, asked for the
                // Collection relationship with the caller's cloning context.
                ChasingTechnique chasingWay = implVersion.GetCloningRule.Invoke(Parties.Relationships.Collection, cloningContext);
                switch (chasingWay)
                {
                    // The visitor returns the destination version of the collection at once;
                    // assigning it through the setter rewrites COLLECTION_ID and notifies both
                    // collections.
                    case ChasingTechnique.Specified:
                        CalibrationCollectionSeabedImpl version = (CalibrationCollectionSeabedImpl)Collection;
                        implVersionCalibrationPoint.Collection =
                            (IImplCalibrationCollection)visitor.Execute(version, destinationDataSource);
                        break;
                    case ChasingTechnique.ResolvePart:
                        CalibrationCollectionSeabedImpl nwEntity = (CalibrationCollectionSeabedImpl)Collection;
                        // Relinking is deferred: the visitor calls this action once the resolved
                        // collection exists, and the closure captures the target version.
                        Action<IVersionableImpl> relinkAction = (obj) =>
                            {
                                implVersionCalibrationPoint.Collection = (CalibrationCollectionSeabedImpl)obj;
                            };
                        visitor.Resolve(nwEntity, destinationDataSource, relinkAction);
                        break;
                    // The setter writes a null COLLECTION_ID and notifies the old collection; any
                    // other rule value leaves the link unchanged.
                    case ChasingTechnique.Blank:
                        implVersionCalibrationPoint.Collection = null;
                        break;
                }
            }

            return implVersionCalibrationPoint;
        }

        #region Declarations

        /// <summary>
        /// Cached link to the owning collection, filled by QueryCollection on demand and cleared by
        /// Uncache.
        /// </summary>
        private readonly CacheReference<IImplCalibrationCollection> _Collection = new CacheReference<IImplCalibrationCollection>();

        [UnitMeasurement("Pressure")]
        public double Pressure
        {
            // Reads use ReadExisting so that reading never creates a root part.
            get => GetDouble(GetRootPart(EntityCreateOption.ReadExisting), StandardDomain.Properties.PropertyNames.Pressure);
            // Writes use ForceCreate so that the first write creates the root part.
            set => PutDouble(GetRootPart(EntityCreateOption.ForceCreate), StandardDomain.Properties.PropertyNames.Pressure, value);
        }

        /// <summary>
        /// A new type is built on each call from the runtime type name, so a subclass reports its
        /// own name.
        /// </summary>
        public override IDataModelType RootModelType => new StringDataModelType(GetType().Name);

        [UnitMeasurement("Temperature")]
        public double Temperature
        {
            get => GetDouble(GetRootPart(EntityCreateOption.ReadExisting), StandardDomain.Properties.PropertyNames.Temperature);
            set => PutDouble(GetRootPart(EntityCreateOption.ForceCreate), StandardDomain.Properties.PropertyNames.Temperature, value);
        }

        public double Value
        {
            get => GetDouble(GetRootPart(EntityCreateOption.ReadExisting), StandardDomain.Properties.PropertyNames.Value);
            set => PutDouble(GetRootPart(EntityCreateOption.ForceCreate), StandardDomain.Properties.PropertyNames.Value, value);
        }

        public override Type InterfaceType => typeof(IImplCalibrationPoint);

        #endregion

        [CachedAttribute()]
        public IImplCalibrationCollection Collection
        {
            get
            {
                // QueryCollection is passed as the loader that fills the reference.
                return _Collection.Get(QueryCollection);
            }
            set
            {
                // Null always passes, so clearing runs even when the link is already empty; a
                // non-null value is applied only when it is a different reference from the current
                // collection.
                if (value == null || value != Collection)
                {
                    // The old collection is read before the cache is cleared so that it can be
                    // notified after the change; this read may itself run QueryCollection.
                    IImplCalibrationCollection oldCollection = Collection;

                    // Subscribing lets deletion of the new collection clear this point's cached
                    // reference through ThisEntity_BeforeCollectionObjectDeleted.
                    SubscribeToObjectDeleted(value, this, ThisEntity_BeforeCollectionObjectDeleted);

                    _Collection.Uncache();
                    // The ID is written only for a collection that is good and has a stored root
                    // part; otherwise a null ID is written, so the column then reads as unlinked.
                    if (value != null && value.IsGood && ((CalibrationCollectionSeabedImpl)value).GetRootPart(EntityCreateOption.ReadExisting) != null)
                    {
                        PutColumn(GetRootPart(EntityCreateOption.ForceCreate), StandardDomain.Properties.PropertyNames.COLLECTION_ID, ((CalibrationCollectionSeabedImpl)value).GetRootPart(EntityCreateOption.ReadExisting).GetInt(StandardDomain.Properties.PropertyNames.ID));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.ForceCreate), StandardDomain.Properties.PropertyNames.COLLECTION_ID, null);
                    }

                    // Clearing the cached point lists and raising the back-reference change on
                    // both collections makes each one re-read its CalibrationPoints.
                    if (oldCollection != null)
                    {
                        ((CalibrationCollectionSeabedImpl)oldCollection).UncachePoints(false);
                        ((CalibrationCollectionSeabedImpl)oldCollection).RaiseCollectionChanged(Parties.Relationships.CalibrationPoints_BackRef);
                    }

                    if (value != null)
                    {
                        ((CalibrationCollectionSeabedImpl)value).UncachePoints(false);
                        ((CalibrationCollectionSeabedImpl)value).RaiseCollectionChanged(Parties.Relationships.CalibrationPoints_BackRef);
                    }

                    // The cache holds the assigned value even when a null ID was written above, so
                    // the next get returns it without a query.
                    _Collection.Update(value);
                }
            }
        }

        /// <summary>
        /// The static handler casts TargetObject to this type and passes the deleted object on as
        /// the sender.
        /// </summary>
        private static void ThisEntity_BeforeCollectionObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((CalibrationPointSeabedImpl)e.TargetObject).ItemPartInvalidated_Collection(e.DeletedObject, null);
        }

        private void ItemPartInvalidated_Collection(object sender, EventArgs e)
        {
            IDictionaryObjectEx o = (IDictionaryObjectEx)sender;
            // The cache is cleared only when the Deleted flag is set; a sender that is not
            // IDictionaryObjectEx throws InvalidCastException.
            if ((o.State & ObjectState.Deleted) == ObjectState.Deleted)
                this.Collection_Uncache(true);
        }

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> iterated)
        {
            // The accessor's XOnImplRemoving can veto the delete before the base checks run.
            if (!((CalibrationPointSeabedImplAccessor)GetImplAccessor<IImplCalibrationPoint>(DataSource)).XOnImplRemoving(this))
                return false;

            return base.CanDelete(iterated);
        }

        internal override bool Delete()
        {
            // A new collection for iterated objects is shared by CanDelete and base.Delete.
            DomainObjectCollection<AbstractDOGObject> iterated = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(iterated))
            {
                return false;
            }

            return base.Delete(iterated);
        }


        bool IEquatable<IImplCalibrationPoint>.Equals(IImplCalibrationPoint other)
        {
            // Equality through the interface defers to the object overload of Equals.
            return this.Equals((object)other);
        }

        #region Query by associations

        #region Query associated with the given objects

        /// <summary>
        /// Loads the linked collection by reading COLLECTION_ID from the root part and selecting
        /// the collection whose ID matches.
        /// </summary>
        private IImplCalibrationCollection QueryCollection()
        {
            IImplCalibrationCollection result = null;

            // DBNull stands for no link; a missing root part is treated the same way, so the
            // result stays null.
            object fromKey = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.ReadExisting);
            if (rootPart != null)
            {
                fromKey = rootPart.Get(StandardDomain.Properties.PropertyNames.COLLECTION_ID);
            }

            // The comparison is by reference against the DBNull.Value singleton.
            if (fromKey != DBNull.Value)
            {
                ISelectQuery query = null;
                // The shared static query is reused, or rebuilt if the meta model changed.
                query = GetCollectionByReference(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                if (result == null)
                {
                    // The stored key is bound as an integer value operand for the ID parameter of
                    // the query.
                    result = QueryEntity<IImplCalibrationCollection>((ISimpleTableReference)query.TableReference, query,
                                                                     StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(fromKey, QueryDataTypes.INTEGER, StandardDomain.Properties.PropertyNames.ID)));
                }
            }

            // Subscribing to the loaded collection makes its deletion clear this cache.
            SubscribeToObjectDeleted(result, this, ThisEntity_BeforeCollectionObjectDeleted);
            return result;
        }


        #endregion
        #endregion

        /// <summary>
        /// Built once and shared by all instances: a single entry keyed by string.Empty maps each
        /// of nine attribute names to a one-element list.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (recoverableAttributeNames == null)
            {
                recoverableAttributeNames = new Dictionary<string, IDictionary<string, IList<string>>>();

                // The capacity of 9 matches the nine Add calls below.
                var attributeNamesByPartName = new Dictionary<string, IList<string>>(9);

                attributeNamesByPartName.Add(Properties.PropertyNames.Value, new[] { Properties.PropertyNames.Value });
                attributeNamesByPartName.Add(Properties.PropertyNames.Pressure, new[] { Properties.PropertyNames.Pressure });
                attributeNamesByPartName.Add(Properties.PropertyNames.Temperature, new[] { Properties.PropertyNames.Temperature });
                attributeNamesByPartName.Add(DatabaseCommon.PropertyNames.ID, new[] { DatabaseCommon.PropertyNames.ID });
                attributeNamesByPartName.Add(Properties.PropertyNames.PressureGauge, new[] { Properties.PropertyNames.PressureGauge });
                attributeNamesByPartName.Add(DatabaseCommon.PropertyNames.GUID, new[] { DatabaseCommon.PropertyNames.GUID });
                attributeNamesByPartName.Add(DatabaseCommon.PropertyNames.MEASUREMENT, new[] { DatabaseCommon.PropertyNames.MEASUREMENT });
                attributeNamesByPartName.Add(DatabaseCommon.PropertyNames.SYSTEM_MODIFIER, new[] { DatabaseCommon.PropertyNames.SYSTEM_MODIFIER });
                // COLLECTION_ID maps to the Collection relationship name rather than to itself.
                attributeNamesByPartName.Add(Properties.PropertyNames.COLLECTION_ID, new[] { Parties.Relationships.Collection });

                recoverableAttributeNames.Add(string.Empty, attributeNamesByPartName);
            }

            return recoverableAttributeNames;
        }

        protected override void OnUncache()
        {
            base.OnUncache();

            // Uncaching also drops the cached collection reference, so the next Collection get
            // queries again.
            this.Collection_Uncache(false);
        }

        #region Query definitions

        // Query for SelectByReference
        private static ISelectQuery GetCollectionByReference(IModel metaModel, IStructuredQueryFactory qf)
        {
            // Optimization as property values don't change after loaded in cache and we are dealing with a shared data source
            if (GetCalibrationPointByReference != null && metaModel == GetMetaModel) return GetCalibrationPointByReference;

            // The query reads the CalibrationCollection entity, aliased by the CalibrationPoints
            // relationship name.
            IEntityDefinition entityDefinition = metaModel.GetEntity(CalibrationCollection.EntityTypeName);
            ISimpleTableReference table_CalibrationPoint = qf.CreateSimpleTableReference(entityDefinition, StandardDomain.Parties.Relationships.CalibrationPoints);

            IAttributeExpression attributeExpression = qf.CreateAttributeExpression(false, false,
                qf.CreateAttributeOperand(entityDefinition.GetAttribute(StandardDomain.Properties.PropertyNames.ID), table_CalibrationPoint));

            // Selects the ID attribute where ID equals integer parameter 0, the operand that
            // QueryCollection supplies.
            GetCalibrationPointByReference = qf.CreateSelectQuery(attributeExpression, table_CalibrationPoint,
                qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entityDefinition.GetAttribute(StandardDomain.Properties.PropertyNames.ID), table_CalibrationPoint),
                PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, StandardDomain.Properties.PropertyNames.ID, 0))
                );

            // The meta model is recorded after building; a call with another meta model rebuilds
            // and replaces the shared query.
            GetMetaModel = metaModel;

            return GetCalibrationPointByReference;
        }

        #endregion

        #region Unsubscribe events

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every part name, so no named part is accepted.
            return false;
        }
        #endregion

        internal void Collection_Uncache(bool cascadeUncache)
        {
            // Only the cached reference is cleared; the stored COLLECTION_ID stays, so the next
            // get runs the query again.
            _Collection.Uncache();
        }
    }
}
