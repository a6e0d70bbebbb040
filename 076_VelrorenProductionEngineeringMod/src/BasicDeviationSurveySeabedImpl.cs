/*
 * Models a basic deviation survey whose root record holds a reference to a flowline through its
 * Flowline_oid column, and exposes that reference as a lazily loaded, cached Flowline property.
 * Reading the property runs a shared, parameterised select query keyed on the stored oid and
 * subscribes to the result's deletion. A deletion notification or an uncache clears the cached
 * flowline so that the next read queries again. Writing the property updates the column and
 * refreshes the surveys cached by both the old and the new flowline. Deletion, cloning and
 * versioning follow the base domain-object protocol and carry over the flowline link and the root
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public partial class BasicDeviationSurveySeabedImpl : DeviationSurveySeabedImpl, IImplBasicDeviationSurvey, IImplDeviationSurvey, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplDeviationSurvey>, IEquatable<IImplBasicDeviationSurvey>
    {
        #region Private members

        /// <summary>
        /// The model the static flowlineQuery was built for; the query is rebuilt when a different
        /// model instance is passed in.
        /// </summary>
        private static IModel appliedModel;
        /// <summary>
        /// Lazily built map, shared by all instances, that links root columns to property names; it
        /// is filled once, on first request.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> attributePropertyPairs;
        /// <summary>
        /// Flowline select query shared by all instances and reused while the model reference stays
        /// the same.
        /// </summary>
        private static ISelectQuery flowlineQuery;
        /// <summary>
        /// Per-instance cache of the resolved flowline, filled by getFlowline and cleared by
        /// invalidateQueryProperties or the setter.
        /// </summary>
        private CacheReference<IImplFlowline> _FlowlineCache = new CacheReference<IImplFlowline>();
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the survey from initial values; all the work is done by the base constructor.
        /// </summary>
        internal BasicDeviationSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Wraps an existing root record; all the work is done by the base constructor.
        /// </summary>
        internal BasicDeviationSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        #endregion

        #region Public Properties

        [Cached]
        public IImplFlowline Flowline
        {
            // The first read after an uncache calls getFlowline, which queries by the stored oid;
            // later reads return the cached instance.
            get { return _FlowlineCache.Get(getFlowline); }

            set
            {
                // Assigning null always runs the update, even when the survey already has no
                // flowline; assigning the instance already linked does nothing.
                if ((value == null) || (!ReferenceEquals(value, Flowline)))
                {
                    // The old flowline is read before the cache is cleared and the column is
                    // rewritten, because after those steps the getter would return the new one.
                    IImplFlowline oldFlowline = Flowline;

                    SubscribeToObjectDeleted(value, this, onObjectDeletedDispatched);
                    _FlowlineCache.Uncache();

                    // The column receives the new flowline's root oid only if that flowline is
                    // good and has a root record; otherwise the column is cleared. A bad flowline
                    // therefore leaves the link empty in storage.
                    if ((value != null) && (value.IsGood) && (((FlowlineSeabedImpl)value).GetRootPart(EntityCreateOption.RaiseError) != null))
                        PutColumn(GetRootPart(EntityCreateOption.None), @"Flowline_oid", ((FlowlineSeabedImpl)value).GetRootPart(EntityCreateOption.RaiseError).GetInt(@"oid"));
                    else
                        PutColumn(GetRootPart(EntityCreateOption.None), @"Flowline_oid", null);
                    // Both the old and the new flowline drop their cached survey lists and raise
                    // InverseDependentObjects, so that each one's reverse view reflects the move.
                    // For example, when A is replaced by B, both A and B refresh.
                    if (oldFlowline != null)
                    {
                        ((FlowlineSeabedImpl)oldFlowline).UncacheBasicDeviationSurveys(false);
                        ((FlowlineSeabedImpl)oldFlowline).RaiseCollectionChanged(@"InverseDependentObjects");
                    }
                    if (value != null)
                    {
                        ((FlowlineSeabedImpl)value).UncacheBasicDeviationSurveys(false);
                        ((FlowlineSeabedImpl)value).RaiseCollectionChanged(@"InverseDependentObjects");
                    }
                    // The cache is refilled directly with the assigned value, so the next read
                    // does not need a query.
                    _FlowlineCache.Update(value);
                }
            }
        }

        public override Type InterfaceType
        {
            get { return typeof(IImplBasicDeviationSurvey); }
        }

        /// <summary>
        /// A new descriptor object is built on each access.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get { return new StringDataModelType(@"BasicDeviationSurveySeabed"); }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The accessor's removing hook is consulted first; if it refuses, the base checks are
        /// skipped and deletion is blocked.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> visitedObjects)
        {
            // Call generated changeability checker
            if (!((BasicDeviationSurveySeabedImplAccessor)GetImplAccessor<IImplBasicDeviationSurvey>(DataSource)).OnBasicDeviationSurveyRemoving(this))
                return false;

            return base.CanDelete(visitedObjects);
        }

        internal override bool Delete()
        {
            // A fresh visited-object collection is started for each top-level delete, and
            // CanDelete and the base delete share it so that each object in the graph is visited
            // once.
            DomainObjectCollection<AbstractDOGObject> visitedObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            if (!CanDelete(visitedObjects))
                return false;

            return base.Delete(visitedObjects);
        }

        /// <summary>
        /// Typed equality delegates to the object overload, so all the IEquatable forms agree.
        /// </summary>
        bool IEquatable<IImplBasicDeviationSurvey>.Equals(IImplBasicDeviationSurvey other) { return Equals((object)other); }
        #endregion // Internal Methods


        #region Private Methods

        /// <summary>
        /// A static handler that finds the owning survey through TargetObject and forwards the
        /// deleted object as the sender.
        /// </summary>
        private static void onObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((BasicDeviationSurveySeabedImpl)args.TargetObject).onReferencedObjectDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Returns null when there is no root record or the oid column is DBNull. Otherwise it runs
        /// the shared query with the oid bound to parameter TempValue000.
        /// </summary>
        private IImplFlowline getFlowline()
        {
            IImplFlowline result = null;
            object keyValue = DBNull.Value;

            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.RaiseError);

            if (rootPart != null)
                keyValue = rootPart.Get(@"Flowline_oid");

            if (keyValue != DBNull.Value)
            {
                ISelectQuery query = null;
                query = createFlowlineQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null)
                    result = QueryEntity<IImplFlowline>((ISimpleTableReference)query.TableReference, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyValue, QueryDataTypes.INTEGER, @"TempValue000")) });
            }

            // The deletion subscription is renewed on each load, so a later deletion of the loaded
            // flowline clears this cache.
            SubscribeToObjectDeleted(result, this, onObjectDeletedDispatched);

            return result;
        }

        /// <summary>
        /// The map has one entry, whose key is string.Empty, holding ten root column pairs.
        /// Flowline_oid is the only column whose property name differs from its own: it maps to
        /// Flowline.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (attributePropertyPairs == null)
            {
                attributePropertyPairs = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> rootPairs = new Dictionary<string, IList<string>>(10);
                rootPairs.Add(@"cDirection", new string[] {@"cDirection"});
                rootPairs.Add(@"CreatedBy", new string[]{@"CreatedBy"});
                rootPairs.Add(@"createdDate", new string[]{@"createdDate"});
                rootPairs.Add(@"Flowline_oid", new string[]{@"Flowline"});
                rootPairs.Add(@"iRefMD", new string[]{@"iRefMD"});
                rootPairs.Add(@"isDeleted", new string[]{@"isDeleted"});
                rootPairs.Add(@"isLocalDefault", new string[]{@"isLocalDefault"});
                rootPairs.Add(@"lastUpdatedBy", new string[]{@"lastUpdatedBy"});
                rootPairs.Add(@"lastUpdatedDate", new string[]{@"lastUpdatedDate"});
                rootPairs.Add(@"oid", new string[]{@"oid"});
                attributePropertyPairs.Add(string.Empty, rootPairs);
            }

            return attributePropertyPairs;
        }

        /// <summary>
        /// Besides the base uncache, the cached flowline is cleared so that it is reloaded from the
        /// current column value.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            invalidateQueryProperties(false);
        }

        private static ISelectQuery createFlowlineQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Reuses the cached query only when both the query exists and the same model object
            // was used to build it.
            if (flowlineQuery != null && ReferenceEquals(model, appliedModel))
                return flowlineQuery;

            IEntityDefinition entity = model.GetEntity(@"");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"");
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@""), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(@"oid"), tableReference)
            });
            // The select filters on oid equal to integer parameter 0, named TempValue000, which
            // getFlowline fills with the stored key.
            flowlineQuery = queryFactory.CreateSelectQuery(attributes, tableReference,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"oid"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"TempValue000", 0)),
                null);
            // The model is recorded after the query is built, so the reference check on the next
            // call can match.
            appliedModel = model;
            return flowlineQuery;
        }

        private void onReferencedObjectDeleted(object sender, EventArgs args)
        {
            var part = (IDictionaryObjectEx)sender;
            // The cache is cleared only when the sender's state includes the Deleted flag. Other
            // notifications leave it as it is, and a sender that is not an IDictionaryObjectEx
            // fails the cast.
            if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                invalidateQueryProperties(true);
            }
        }

        /// <summary>
        /// Returns false for any part name, so no named part can be attached through this method.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// The pendingDelete argument does not change the outcome: the flowline cache is cleared in
        /// every case.
        /// </summary>
        internal void invalidateQueryProperties(bool pendingDelete)
        {
            _FlowlineCache.Uncache();
        }

        #endregion

        #region ExecuteOnDomainObjectFields
        /// <inheritdoc/>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A null target returns null. A non-null target of another type fails the cast
            // instead.
            var implVersionBasicDeviationSurvey = (BasicDeviationSurveySeabedImpl)implVersion;
            if (implVersionBasicDeviationSurvey == null)
                return null;
            if (Flowline != null)
            {
                // The cloning rule for Flowline picks the action. Copy assigns a cloned flowline,
                // Resolve assigns whatever the visitor later resolves, and SetNull clears the
                // link. Any other rule leaves the target's flowline unchanged.
                ChasingTechnique chasingTechniqueFlowline = implVersion.GetCloningRule(@"Flowline", cloningContext);
                if (chasingTechniqueFlowline == ChasingTechnique.CopyImmediately) // copy
                {
                    FlowlineSeabedImpl cloneFlowline = (FlowlineSeabedImpl)Flowline;
                    implVersionBasicDeviationSurvey.Flowline = (IImplFlowline)visitor.Execute(cloneFlowline, destinationDataSource);
                }
                if (chasingTechniqueFlowline == ChasingTechnique.Resolve) // resolve
                {
                    FlowlineSeabedImpl resolveCloneFlowline = (FlowlineSeabedImpl)Flowline;
                    // The assignment runs inside the callback, so the target gets its flowline
                    // only when the visitor completes the resolve.
                    visitor.Resolve(resolveCloneFlowline, destinationDataSource, obj => { implVersionBasicDeviationSurvey.Flowline = (FlowlineSeabedImpl) obj; });
                }
                if (chasingTechniqueFlowline == ChasingTechnique.SetNull) // set to null
                {
                    implVersionBasicDeviationSurvey.Flowline = null;
                }
            }

            return implVersionBasicDeviationSurvey;
        }
        #endregion

        #region MakeNewVersion
        /// <inheritdoc/>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            BasicDeviationSurveySeabedImpl instVersionBasicDeviationSurvey = null;

            // Creates a new survey in the destination data source through the facade accessor,
            // with no initial values, then converts it to this implementation type.
            IDomainObject instDomainBasicDeviationSurvey = ((BasicDeviationSurveyAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] {}, true);
            instVersionBasicDeviationSurvey = (BasicDeviationSurveySeabedImpl)Accessor.Host.Admin.ToImpl<IImplBasicDeviationSurvey>(instDomainBasicDeviationSurvey);

            // Root columns are copied only if the source has a root record. With RaiseError, a
            // missing record may raise instead.
            if (GetRootPart(EntityCreateOption.RaiseError) != null)
            {
                IDictionaryObjectEx instVersionRootPart = instVersionBasicDeviationSurvey.GetRootPart(EntityCreateOption.None); 
                // The version text goes into the description column. Columns such as oid,
                // isDeleted and Flowline_oid are not copied, so the new version starts unlinked.
                instVersionRootPart.Set(@"description", versionInfo);
                instVersionRootPart.Set(@"cDirection", GetRootPart(EntityCreateOption.RaiseError).Get(@"cDirection"));
                instVersionRootPart.Set(@"createdDate", GetRootPart(EntityCreateOption.RaiseError).Get(@"createdDate"));
                instVersionRootPart.Set(@"CreatedBy", GetRootPart(EntityCreateOption.RaiseError).Get(@"CreatedBy"));
                instVersionRootPart.Set(@"isLocalDefault", GetRootPart(EntityCreateOption.RaiseError).Get(@"isLocalDefault"));
                instVersionRootPart.Set(@"lastUpdatedDate", GetRootPart(EntityCreateOption.RaiseError).Get(@"lastUpdatedDate"));
                instVersionRootPart.Set(@"lastUpdatedBy", GetRootPart(EntityCreateOption.RaiseError).Get(@"lastUpdatedBy"));
                instVersionRootPart.Set(@"iRefMD", GetRootPart(EntityCreateOption.RaiseError).Get(@"iRefMD"));
            }

            return instVersionBasicDeviationSurvey;
        }
        #endregion
    }
}
