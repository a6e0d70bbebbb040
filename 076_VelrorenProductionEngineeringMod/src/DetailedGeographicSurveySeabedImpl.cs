/*
 * Represents a seabed detailed-survey record whose only link, to a flowline, is stored as a
 * FLOWLINE_ID column on the root part and read lazily through a cache reference. Reading Flowline
 * calls LoadFlowline, which runs a shared static select query with the stored id as its value.
 * Setting Flowline writes the column, refreshes the survey collections of the old and new
 * flowlines, and listens for the flowline's deletion so the cached link can be dropped. Deletion
 * is vetoable by the accessor, and versioning copies root-part values and applies cloning rules to
 * the flowline link.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class DetailedGeographicSurveySeabedImpl :
        GeographicSurveySeabedImpl,
        IImplDetailedGeographicSurvey
    {
        internal DetailedGeographicSurveySeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal DetailedGeographicSurveySeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        #region IImplDetailedGeographicSurvey Members

        /// <summary>
        /// Holds the loaded flowline until Uncache is called. Get invokes LoadFlowline only when
        /// nothing is cached.
        /// </summary>
        private CacheReference<IImplFlowline> flowlineReference = new CacheReference<IImplFlowline>();
        [Cached]
        public IImplFlowline Flowline
        {
            get => flowlineReference.Get(LoadFlowline);
            set
            {
                // Assigning null always runs the update, even when the link is already empty. A
                // non-null value runs it only when it differs from the current one, and reading
                // Flowline here may itself trigger a load.
                if (value == null || value != Flowline)
                {
                    // The old flowline is captured before the reference is uncached so its survey
                    // collection can still be refreshed below.
                    var oldFlowline = Flowline;
                    SubscribeToObjectDeleted(value, this, OnFlowlineDeleted);
                    flowlineReference.Uncache();
                    // The column takes the new flowline's own FLOWLINE_ID only when the value is
                    // non-null, IsGood, and has a root part. Otherwise it is written as null.
                    // MustCreate makes this object's root part exist before the write.
                    if (value != null && value.IsGood && (((FlowlineSeabedImpl)value).GetRootPart(EntityCreateOption.MayCreate) != null)) { this.PutColumn(GetRootPart(EntityCreateOption.MustCreate), @"FLOWLINE_ID", ((FlowlineSeabedImpl)value).GetRootPart(EntityCreateOption.MayCreate).GetInt(@"FLOWLINE_ID")); } else { this.PutColumn(GetRootPart(EntityCreateOption.MustCreate), @"FLOWLINE_ID", null); }
                    // Both flowlines are cast to FlowlineSeabedImpl, so another IImplFlowline
                    // implementation would throw InvalidCastException here. Their cached survey
                    // lists are dropped and a change is raised so that views of either side
                    // re-query.
                    if ((((FlowlineSeabedImpl)oldFlowline) != null))
                    {
                        ((FlowlineSeabedImpl)oldFlowline).UncacheDetailedGeographicSurveys(false);
                        ((FlowlineSeabedImpl)oldFlowline).RaiseCollectionChanged(@"DetailedGeographicSurveySeabed");
                    }
                    if ((((FlowlineSeabedImpl)value) != null))
                    {
                        ((FlowlineSeabedImpl)value).UncacheDetailedGeographicSurveys(false);
                        ((FlowlineSeabedImpl)value).RaiseCollectionChanged(@"DetailedGeographicSurveySeabed");
                    }
                    // The reference is updated last, after the column write, so the next Get
                    // returns the new value without reloading.
                    flowlineReference.Update(value);
                }
            }
        }
        /// <summary>
        /// The handler is static and recovers the instance from TargetObject. It forwards the
        /// deleted object as the sender, which HandleFlowlineDeleted casts to IDictionaryObjectEx.
        /// </summary>
        private static void OnFlowlineDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => ((DetailedGeographicSurveySeabedImpl)e.TargetObject).HandleFlowlineDeleted(e.DeletedObject, null);
        #endregion

        #region implementation for IDomainObjectImpl

        public override global::System.Type InterfaceType => typeof(IImplDetailedGeographicSurvey);
        /// <summary>
        /// A new StringDataModelType is built on every access.
        /// </summary>
        public override IDataModelType RootModelType => new StringDataModelType("DetailedGeographicSurveySeabed");

        /// <summary>
        /// The accessor's HandleImplRemoving check runs first and can veto the delete before the
        /// base dependency checks fill the dependents collection.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> dependents) { if (!((DetailedGeographicSurveySeabedImplAccessor)GetImplAccessor<IImplDetailedGeographicSurvey>(DataSource)).HandleImplRemoving(this)) { return false; } return base.CanDelete(dependents); }
        /// <summary>
        /// A fresh collection is created for each delete and passed through CanDelete, so the
        /// dependents it collects go to base.Delete.
        /// </summary>
        internal override bool Delete() { DomainObjectCollection<AbstractDOGObject> dependents = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection(); if (!CanDelete(dependents)) { return false; } return base.Delete(dependents); }

        #endregion

        #region IImplDetailedGeographicSurvey Members

        /// <summary>
        /// Typed equality defers to the object overload of Equals.
        /// </summary>
        bool IEquatable<IImplDetailedGeographicSurvey>.Equals(IImplDetailedGeographicSurvey other) => this.Equals((object)other);

        #endregion

        private IImplFlowline LoadFlowline() {
            IImplFlowline flowline = null;
            
            // DBNull.Value marks "no id". When the root part does not exist it stays DBNull and no
            // query is run, so the result is null.
            object flowlineId = DBNull.Value;
            var rootPart = GetRootPart(EntityCreateOption.MayCreate);
            if (rootPart != null) { flowlineId = rootPart.Get(@"FLOWLINE_ID"); }

            if (flowlineId != DBNull.Value)
            {
                ISelectQuery query = null;
                        // The query is built once per model and then reused, and the stored id is
                        // supplied as a value operand rather than through the query's parameter
                        // slot.
                        query = GetFlowlineQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (flowline == null) { flowline = QueryEntity<IImplFlowline>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(flowlineId, QueryDataTypes.INTEGER, @"DETAILED_GEOGRAPHIC_SURVEY_SEABED.FLOWLINE_ID"))); }
            }
            // The subscription is made even when no flowline was found, so the deletion handler is
            // always wired from the load path.
            SubscribeToObjectDeleted(flowline, this, OnFlowlineDeleted);
            return flowline;
        }
        /// <summary>
        /// The map is built once, then shared by every instance through the static field. Its only
        /// key is the empty string, which stands for the root part, and it maps each attribute name
        /// to its column name. For example, INT_UUID maps to INTERNAL_UUID, while most other names
        /// map to themselves.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity of 13 equals the number of entries added below.
                Dictionary<string, IList<string>> attributeMap = new Dictionary<string, IList<string>>(13);
                attributeMap.Add(@"SPEED", new string[] { @"SPEED" });
                attributeMap.Add(@"DEVIATION", new string[] { @"DEVIATION" });
                attributeMap.Add(@"UUID", new string[] { @"UUID" });
                attributeMap.Add(@"NAME", new string[] { @"NAME" });
                attributeMap.Add(@"DATE_CREATED", new string[] { @"DATE_CREATED" });
                attributeMap.Add(@"REVISION", new string[] { @"REVISION" });
                attributeMap.Add(@"VALIDATE", new string[] { @"VALIDATE" });
                attributeMap.Add(@"FLOWLINE_ID", new string[] { @"FLOWLINE_ID" });
                attributeMap.Add(@"INT_UUID", new string[] { @"INTERNAL_UUID" });
                attributeMap.Add(@"SURVEY_DATE", new string[] { @"SURVEY_DATE" });
                attributeMap.Add(@"ALLOW_DELETE", new string[] { @"ALLOW_DELETE" });
                attributeMap.Add(@"EDITED_FLAG", new string[] { @"EDITED_FLAG" });
                attributeMap.Add(@"DetailedGeographicSurveySeabed", new string[] { @"DETAILED_GEOGRAPHIC_SURVEY_SEABED" });
                partToAttributePropertyPairsMap.Add(string.Empty, attributeMap);
            }
            return partToAttributePropertyPairsMap;
        }

        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap = null;

        protected override void OnUncache()
        {
            base.OnUncache();
            // A general uncache also clears the cached flowline, so the next read of Flowline goes
            // back to the data source.
            UncacheReferences(false);
        }

        /// <summary>
        /// A single-slot cache shared by all instances. The query is valid only for the model
        /// instance stored beside it.
        /// </summary>
        private static ISelectQuery flowlineQuery = null;
        private static IModel flowlineQueryModel = null;

        private static ISelectQuery GetFlowlineQuery(
            IModel model,
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // Reuse requires the same model reference. Passing a different model rebuilds the
            // query and replaces both fields.
            if ((flowlineQuery != null) && (model == flowlineQueryModel)) { return flowlineQuery; }
            IEntityDefinition entity = model.GetEntity(@"DetailedGeographicSurveySeabed");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"DETAILED_GEOGRAPHIC_SURVEY_SEABED");
            // Selects ten attributes of the DetailedGeographicSurveySeabed entity, all bound to
            // the same table alias.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute(@"SPEED"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"DEVIATION"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"UUID"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"NAME"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"DATE_CREATED"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"REVISION"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"VALIDATE"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"INT_UUID"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"SURVEY_DATE"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"FLOWLINE_ID"), tableReference));
            // Filters on FLOWLINE_ID EQUAL_TO an integer parameter at index 0.
            flowlineQuery = queryFactory.CreateSelectQuery(attributes, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"FLOWLINE_ID"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"DETAILED_GEOGRAPHIC_SURVEY_SEABED.FLOWLINE_ID", 0)), null);
            flowlineQueryModel = model; return flowlineQuery;
        }

        /// <summary>
        /// Uncaching happens only when the Detached bit is set, tested with a mask. For example, a
        /// state holding Detached together with other flags still matches, while any state without
        /// that bit leaves the cached link in place.
        /// </summary>
        private void HandleFlowlineDeleted(object sender, global::System.EventArgs e) { var deletedObject = (IDictionaryObjectEx)sender; if ((((int)deletedObject.State & (int)SaveState.Detached) == (int)SaveState.Detached)) { UncacheReferences(true); } }
        /// <summary>
        /// No named parts are accepted, so this always reports false.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            bool result = false;
            return result;
        }


        #region override IVersionableImpl functions
        /// <summary>
        /// Only the flowline cache is cleared, whatever the argument.
        /// </summary>
        internal void UncacheReferences(bool deleted)
        {
            flowlineReference.Uncache();
        }
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor,
            IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            DetailedGeographicSurveySeabedImpl implVersionDetailedGeographicSurvey = (DetailedGeographicSurveySeabedImpl)implVersion;
            // Null is returned only when implVersion is null, because a non-null object of another
            // type would already have failed the cast.
            if (implVersionDetailedGeographicSurvey == null) return null;
            if ((Flowline != null))
            {
                // The rule is looked up on the target version under the FLOWLINE_ID key. When the
                // source has no flowline, the target's link is left untouched.
                ChasingTechnique technique = implVersion.GetCloningRule(@"FLOWLINE_ID", cloningContext);
                if ((technique == ChasingTechnique.alwaysChaseThroughCondition))
                {
                    var flowline = (FlowlineSeabedImpl)Flowline;
                    // Chasing runs the visitor on the flowline and links the target to whatever it
                    // produces in the destination data source.
                    implVersionDetailedGeographicSurvey.Flowline = (IImplFlowline)visitor.Execute(flowline, destinationDataSource);
                }
                if ((technique == ChasingTechnique.alwaysUseSameTarget))
                {
                    var flowline = (FlowlineSeabedImpl)Flowline;
                    // Resolve links the target through a callback, so the assignment happens
                    // whenever the visitor supplies the resolved object rather than necessarily
                    // before this method returns.
                    visitor.Resolve(flowline, destinationDataSource, new Action<IVersionableImpl>((obj) => { implVersionDetailedGeographicSurvey.Flowline = (FlowlineSeabedImpl)obj; }));
                }
                if ((technique == ChasingTechnique.alwaysClear))
                {
                    // Any technique other than these three leaves the target's Flowline as it was.
                    implVersionDetailedGeographicSurvey.Flowline = null;
                }
            }
            return implVersionDetailedGeographicSurvey;
        }
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            DetailedGeographicSurveySeabedImpl newVersion = null;
            // The new object is created through the facade accessor in the destination data source
            // and then converted back to its impl form.
            IDomainObject domainObject = ((DetailedGeographicSurveyAccessor)(Accessor.Host.Admin.GetFacadeAccessor(this))).Create(destinationDataSource,new object[]{},true);
            newVersion = (DetailedGeographicSurveySeabedImpl)(Accessor.Host.Admin.ToImpl<IImplDetailedGeographicSurvey>(domainObject));
            // When the source has no root part, the new version keeps the defaults it was created
            // with and gets no REVISION.
            if ((this.GetRootPart(EntityCreateOption.MayCreate) != null))
            {
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.MustCreate);
                // REVISION takes the supplied versionInfo, while every other key listed here is
                // copied as read from the source root part.
                newRootPart.Set(@"REVISION", versionInfo);
                newRootPart.Set(@"UUID", GetRootPart(EntityCreateOption.MayCreate).Get(@"UUID"));
                newRootPart.Set(@"NAME", GetRootPart(EntityCreateOption.MayCreate).Get(@"NAME"));
                newRootPart.Set(@"DATE_CREATED", GetRootPart(EntityCreateOption.MayCreate).Get(@"DATE_CREATED"));
                newRootPart.Set(@"VALIDATE", GetRootPart(EntityCreateOption.MayCreate).Get(@"VALIDATE"));
                newRootPart.Set(@"SPEED", GetRootPart(EntityCreateOption.MayCreate).Get(@"SPEED"));
                newRootPart.Set(@"DEVIATION", GetRootPart(EntityCreateOption.MayCreate).Get(@"DEVIATION"));
                newRootPart.Set(@"Flowline", GetRootPart(EntityCreateOption.MayCreate).Get(@"Flowline"));
                newRootPart.Set(@"_UUID", GetRootPart(EntityCreateOption.MayCreate).Get(@"_UUID"));
                newRootPart.Set(@"GeographicSurveyFileImported", GetRootPart(EntityCreateOption.MayCreate).Get(@"GeographicSurveyFileImported"));
                newRootPart.Set(@"SURVEY_DATE", GetRootPart(EntityCreateOption.MayCreate).Get(@"SURVEY_DATE"));
                newRootPart.Set(@"ALLOW_DELETE", GetRootPart(EntityCreateOption.MayCreate).Get(@"ALLOW_DELETE"));
                newRootPart.Set(@"EDITED_FLAG", GetRootPart(EntityCreateOption.MayCreate).Get(@"EDITED_FLAG"));
            }
            return newVersion;
        }
        #endregion
    }
}
