/*
 * Wraps one stored fluid-component-fraction record, exposing its stored numbers (active flag,
 * specified and tuned fraction) and two links, one to a fluid component and one to a compositional
 * fluid. Each link is kept as an integer column holding the target's root-part "NuleusPK" and is
 * resolved lazily through a cached select query into a CacheReference. Setting a link rewrites the
 * column, clears the cache and tells the old and new targets to refresh their back-collections.
 * Delete notifications from a linked object clear that link's cache so the next read reloads it.
 * Cloning and versioning copy the stored columns and re-point the two links according to
 * per-property cloning rules.
 */
#pragma warning disable

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class FluidComponentFractionSeabedImpl:ModelItemSeabedImpl
        ,IImplFluidComponentFraction
    {
        /// <summary>
        /// Built once by QuerySelectByComponentLinkId and reused while the model passed in is the
        /// same reference as cachedModel.
        /// </summary>
        private static ISelectQuery selectByComponentLinkIdQuery;
        /// <summary>
        /// Model reference the cached queries were last built against; written by both query
        /// builders.
        /// </summary>
        private static IModel cachedModel;
        /// <summary>
        /// Lazily built attribute-to-property map shared by every instance of this class.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttrPropNames;
        private static ISelectQuery selectByFluidCompositionLinkIdQuery;
        /// <summary>
        /// Only exactly 1 maps to true, so 2 or -1 give false; IsActive instead treats any nonzero
        /// value as true.
        /// </summary>
        public static bool ConvertToBoolean(Int32 originalValue)
        {
            if (originalValue == 1)
                return true;
            return false;
        }
        public static Int32 ConvertToInt32(bool originalValue)
        {
            if (originalValue)
                return 1;
            return 0;
        }
        #region private impl variables
        /// <summary>
        /// Holds the resolved component; empty until first read or after an uncache, when Get runs
        /// LoadComponent.
        /// </summary>
        private CacheReference<IImplFluidComponent> componentReference = new CacheReference<IImplFluidComponent>();
        #endregion
        #region private impl variables
        private CacheReference<IImplCompositionalFluid> fluidReference = new CacheReference<IImplCompositionalFluid>();
        #endregion
        internal FluidComponentFractionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
        {}
        internal FluidComponentFractionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {}
        [Cached]
        public IImplFluidComponent Component
        {
            get
            {
                // LoadComponent runs only when the reference holds nothing, so repeated reads do
                // not re-query.
                return componentReference.Get((Func<IImplFluidComponent>)(() => LoadComponent()));
            }
            set
            {
                // A non-null value equal to the current one is a no-op; null always goes through,
                // so clearing an already empty link still rewrites the column and sends the
                // notifications.
                if (value != null && Component == value)
                    return;
                // Read before uncaching so the previous component can still be notified after the
                // link changes.
                IImplFluidComponent oldVal = Component;
                // Hooks the new target's delete notification, which reaches
                // OnComponentObjectDeleted for this fraction.
                SubscribeToObjectDeleted(value,this,OnComponentObjectDeleted);
                componentReference.Uncache();
                // The column gets the target's root-part key only when the target is non-null,
                // IsGood and already has a root part; for example a component whose root part has
                // NuleusPK 42 stores 42, otherwise null is stored.
                if(value != null && value.IsGood && ((FluidComponentSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    PutColumn(GetRootPart(EntityCreateOption.CreateOnDemand), "ComponentDataObjectRootPartNuId", ((FluidComponentSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("NuleusPK"));
                else
                    PutColumn(GetRootPart(EntityCreateOption.CreateOnDemand), "ComponentDataObjectRootPartNuId", null);
                // Both the old and the new component drop their used-by cache and raise
                // "ActiveFractions", and this happens only after the column has been rewritten.
                if((FluidComponentSeabedImpl)oldVal != null)
                {
                    ((FluidComponentSeabedImpl)oldVal).UncacheUsedBy(false);
                    ((FluidComponentSeabedImpl)oldVal).RaiseCollectionChanged("ActiveFractions");
                }
                if((FluidComponentSeabedImpl)value != null)
                {
                    ((FluidComponentSeabedImpl)value).UncacheUsedBy(false);
                    ((FluidComponentSeabedImpl)value).RaiseCollectionChanged("ActiveFractions");
                }
                // Stores the new value directly so the next read does not go back to the query.
                componentReference.Update(value);
            }
        }
        [Cached]
        public IImplCompositionalFluid Fluid
        {
            get
            {
                return fluidReference.Get((Func<IImplCompositionalFluid>)(() => LoadFluid()));
            }
            set
            {
                // Same rule as Component: only a repeated non-null value returns early.
                if (value != null && value == this.Fluid)
                    return;
                IImplCompositionalFluid oldVal = this.Fluid;
                SubscribeToObjectDeleted(value,this,OnFluidObjectDeleted);
                fluidReference.Uncache();
                // Stores the fluid's root-part NuleusPK, or null when the fluid is null, not
                // IsGood or has no root part yet.
                if(value != null && value.IsGood && ((CompositionalFluidSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    PutColumn(GetRootPart(EntityCreateOption.CreateOnDemand), "FluidCompositionDataObjectRootPartNuId", ((CompositionalFluidSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("NuleusPK"));
                else
                    PutColumn(GetRootPart(EntityCreateOption.CreateOnDemand), "FluidCompositionDataObjectRootPartNuId", null);
                // The old and new fluids rebuild their component-fraction caches and raise
                // "FluidComponentFractions", so both sides of the move see the change.
                if((CompositionalFluidSeabedImpl)oldVal != null)
                {
                    ((CompositionalFluidSeabedImpl)oldVal).UpdateComponentFractionsCache(false);
                    ((CompositionalFluidSeabedImpl)oldVal).RaiseCollectionChanged("FluidComponentFractions");
                }
                if((CompositionalFluidSeabedImpl)value != null)
                {
                    ((CompositionalFluidSeabedImpl)value).UpdateComponentFractionsCache(false);
                    ((CompositionalFluidSeabedImpl)value).RaiseCollectionChanged("FluidComponentFractions");
                }
                // Puts the assigned fluid in the cache so later reads skip LoadFluid.
                fluidReference.Update(value);
            }
        }
        public override Type InterfaceType { get { return typeof(IImplFluidComponentFraction); } }
        public bool IsActive
        {
            get 
            {
                // Reads without creating a root part; the column is stored as an integer.
                Int32 tempVal = this.GetInt(GetRootPart(EntityCreateOption.DoNotCreate),"Active");
                bool retVal = (false);
                // Any nonzero value reads as true, e.g. a stored 2 gives true.
                if(tempVal != 0)
                    retVal = (true);
                return retVal;
            }
            set 
            {
                // Writes only 1 or 0, creating the root part on demand.
                Int32 tempVal = (0);
                if(value)
                    tempVal = (1);
                this.PutInt(GetRootPart(EntityCreateOption.CreateOnDemand),"Active", tempVal );
            }
        }
        public override IDataModelType RootModelType { get { return new StringDataModelType("FluidComponentFraction"); } }
        [UnitMeasurement("Dimensionless")]
        public double SpecifiedFraction
        {
            // Reading never creates the root part, while the setter below creates it when needed.
            get { return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate),"SpecifiedValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand),"SpecifiedValue",value); }
        }
        [UnitMeasurement("Dimensionless")]
        public double TunedFraction
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate),"TunedValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.CreateOnDemand),"TunedValue",value); }
        }
        /// <summary>
        /// Being static, the handler finds the fraction through args.TargetObject instead of a
        /// captured instance, then forwards the deleted object as the sender.
        /// </summary>
        private static void OnComponentObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        { ((FluidComponentFractionSeabedImpl)args.TargetObject).OnComponentPartDeleted(args.DeletedObject, null); }

        private static void OnFluidObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        { ((FluidComponentFractionSeabedImpl)args.TargetObject).OnFluidPartDeleted(args.DeletedObject, null); }

        /// <summary>
        /// The accessor's PerformOnImplRemoving can veto first; base checks run only when it
        /// agrees.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objCorrCollector)
        {
            if (!((FluidComponentFractionSeabedImplAccessor)GetImplAccessor<IImplFluidComponentFraction>(DataSource)).PerformOnImplRemoving(this))
                return false;
            return base.CanDelete(objCorrCollector);
        }
        /// <summary>
        /// Only clears the cache when the sender's state carries the Deleted flag; other
        /// notifications are ignored, and the next Component read reloads from the stored column.
        /// </summary>
        private void OnComponentPartDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx) sender;
            if((part.State & ObjectState.Deleted) == ObjectState.Deleted)
            {
                UncacheComponent(true);
            }
        }
        /// <summary>
        /// Collects dependent objects in a fresh collection during CanDelete and passes the same
        /// collection to base.Delete; nothing is removed when CanDelete fails.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objCorrCollector = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(objCorrCollector))
                return false;
            return base.Delete(objCorrCollector);
        }
        /// <summary>
        /// Defers to the object-level Equals, so interface equality matches whatever the base type
        /// defines.
        /// </summary>
        bool System.IEquatable<IImplFluidComponentFraction>.Equals(IImplFluidComponentFraction other)
        {
            return this.Equals((object)other);
        }

        public static bool ConvertToBooleanInternal(int originalValue)
        {
            var originalValueType = typeof(Int32);
            if (originalValue.GetType() == typeof(Int32))
                return System.Convert.ToBoolean(originalValue);
            return ConvertToBoolean(originalValue);
        }

        public static int ConvertToInt32Internal(bool originalValue)
        {
            var originalValueType = typeof(bool);
            if (originalValue.GetType() == typeof(bool))
                return System.Convert.ToInt32(originalValue);
            return ConvertToInt32(originalValue);
        }
        #region OnUncache,DeleteInternal and private members
        /// <summary>
        /// Empties the cache so the next Component read runs LoadComponent against the stored
        /// column.
        /// </summary>
        internal void UncacheComponent(bool isDeleted)
        {
            componentReference.Uncache();
        }
        /// <summary>
        /// Same as OnComponentPartDeleted, but clears the fluid cache.
        /// </summary>
        private void OnFluidPartDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx) sender;
            if((part.State & ObjectState.Deleted) == ObjectState.Deleted)
            {
                UncacheFluid(true);
            }
        }
        /// <summary>
        /// Returns null when there is no root part or the link column holds DBNull; otherwise
        /// queries by the stored integer key.
        /// </summary>
        private IImplFluidComponent LoadComponent()
        {
            IImplFluidComponent retVal = null;
            object colvalue = DBNull.Value;
            var partContainer = GetRootPart(EntityCreateOption.DoNotCreate);
            if(partContainer != null)
            {
                colvalue = partContainer.Get( "ComponentDataObjectRootPartNuId");
            }
            if (colvalue != DBNull.Value)
            {
                ISelectQuery partQuery = null;
                partQuery = QuerySelectByComponentLinkId(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if(retVal == null)
                {
                    // The stored column value becomes an INTEGER operand for the query's single
                    // parameter, which is compared with NuleusPK.
                    retVal = QueryEntity<IImplFluidComponent>((ISimpleTableReference)partQuery.TableReference,partQuery,StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(colvalue, QueryDataTypes.INTEGER,"FluidComponentFractionSeabedLink")));
                }
            }
            // The found component's delete notification is hooked so a later removal clears this
            // cache.
            SubscribeToObjectDeleted(retVal, this, OnComponentObjectDeleted);
            return retVal;
        }
        /// <summary>
        /// Same lookup as LoadComponent, but reads the "FluidCompositionDataObjectRootPartNuId"
        /// column and uses the fluid-composition query.
        /// </summary>
        private IImplCompositionalFluid LoadFluid()
        {
            IImplCompositionalFluid retVal = null;
            object colvalue = DBNull.Value;
            var partContainer = GetRootPart(EntityCreateOption.DoNotCreate);
            if(partContainer != null)
            {
                colvalue = partContainer.Get( "FluidCompositionDataObjectRootPartNuId");
            }
            if (colvalue != DBNull.Value)
            {
                ISelectQuery partQuery = null;
                partQuery = QuerySelectByFluidCompositionLinkId(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if(retVal == null)
                {
                    retVal = QueryEntity<IImplCompositionalFluid>((ISimpleTableReference)partQuery.TableReference,partQuery,StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(colvalue, QueryDataTypes.INTEGER,"FluidComponentFractionSeabedLink")));
                }
            }
            // Hooks the loaded fluid's delete notification so its removal empties fluidReference.
            SubscribeToObjectDeleted(retVal, this, OnFluidObjectDeleted);
            return retVal;
        }
        #endregion OnUncache,DeleteInternal and private members
        #region PartToAttributePropertyPairsMap
        /// <summary>
        /// Maps stored attribute names to property names for the single part keyed by string.Empty,
        /// e.g. "NuleusGUID" to "NuGUID" and the two link columns to "Fluid" and "Component".
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built on the first call and then returned unchanged to every instance.
            if (partToAttrPropNames == null)
            {
                partToAttrPropNames = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Capacity 10 matches the ten entries added below.
                Dictionary<string, IList<string>> attrPropName = new Dictionary<string, IList<string>>(10);
                    attrPropName.Add("SpecifiedValue", new [] { "SpecifiedValue" });
                    attrPropName.Add("TunedValue", new [] { "TunedValue" });
                    attrPropName.Add("Active", new [] { "Active" });
                    attrPropName.Add("NuleusPK", new [] { "NuleusPK" });
                    attrPropName.Add("DataSetInfo", new [] { "DataSetInfo" });
                    attrPropName.Add("NuleusGUID", new [] { "NuGUID" });
                    attrPropName.Add("ParametricChangeLogInfo", new [] { "ChangeLogInfo" });
                    attrPropName.Add("UnitBasePreference", new [] { "UnitPreferenceProfile" });
                    attrPropName.Add("FluidCompositionDataObjectRootPartNuId", new [] { "Fluid" });
                    attrPropName.Add("ComponentDataObjectRootPartNuId", new [] { "Component" });
                partToAttrPropNames.Add(string.Empty, attrPropName);
            }

            return partToAttrPropNames;
        }
        #endregion

        #region Generated query construction methods
        /// <summary>
        /// Returns the cached query unless it is missing or the model differs by reference from
        /// cachedModel, in which case it is rebuilt and cachedModel updated.
        /// </summary>
        private static ISelectQuery QuerySelectByComponentLinkId(IModel model, IStructuredQueryFactory sqf)
            {
            if (selectByComponentLinkIdQuery != null && model == cachedModel)
                {
                return selectByComponentLinkIdQuery;
                }
            var entityByComponentLinkId = model.GetEntity("Model_FluidComponentFractionSeabedLink");
            var tablereferenceByComponentLinkId = sqf.CreateSimpleTableReference(entityByComponentLinkId, "Model_FluidComponentFractionSeabedLink_Query");
            // The projection pairs the selected link attribute with NuleusPK from the same table
            // reference.
            var attributeExpressionByComponentLinkId = sqf.CreateAttributeExpression(false, false, sqf.CreateAttributeOperand(entityByComponentLinkId.GetAttribute("FluidComponentLinkFluidCompositionDataObjectRootPart"), tablereferenceByComponentLinkId), sqf.CreateAttributeOperand(entityByComponentLinkId.GetAttribute("NuleusPK"), tablereferenceByComponentLinkId));
            // Filters on NuleusPK EQUAL_TO parameter 0 of type INTEGER, with no ordering;
            // LoadComponent supplies the key as that parameter's value.
            selectByComponentLinkIdQuery = sqf.CreateSelectQuery(attributeExpressionByComponentLinkId, tablereferenceByComponentLinkId, sqf.CreateBinaryPredicate(sqf.CreateAttributeOperand(entityByComponentLinkId.GetAttribute("NuleusPK"), tablereferenceByComponentLinkId), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, sqf.CreateParameterOperand(0, QueryDataTypes.INTEGER,"FluidComponentFractionSeabedLink", 0)),(IOrderSpecification[])null);
            cachedModel = model;
            return selectByComponentLinkIdQuery;
            }

        /// <summary>
        /// Same caching rule as QuerySelectByComponentLinkId, stored in its own field but checked
        /// against the shared cachedModel.
        /// </summary>
        private static ISelectQuery QuerySelectByFluidCompositionLinkId(IModel model, IStructuredQueryFactory sqf)
            {
            if (selectByFluidCompositionLinkIdQuery != null && model == cachedModel)
                {
                return selectByFluidCompositionLinkIdQuery;
                }
            var entityByFluidCompositionLinkId = model.GetEntity("Model_FluidComponentFractionSeabedLink");
            var tablereferenceByFluidCompositionLinkId = sqf.CreateSimpleTableReference(entityByFluidCompositionLinkId, "Model_FluidComponentFractionSeabedLink_Query");
            // Projects the link's component, fraction, active-info, composition and pointer
            // attributes plus NuleusGUID, DataSetId and NuleusPK.
            var attributeExpressionByFluidCompositionLinkId = sqf.CreateAttributeExpression(false, false, sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("FluidComponentLinkComponentDataObjectRootPart"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("FluidComponentLinkSpecifiedComponentFractionDataObjectRootPart"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("FluidComponentLinkTunedComponentFractionDataObjectRootPart"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("FluidComponentLinkActiveInfo"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("FluidComponentLinkFluidCompositionDataObjectRootPart"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("FluidComponentLinkActualComponentPointer"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("FluidComponentLinkActualFluidCompositionPointer"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("NuleusGUID"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("DataSetId"), tablereferenceByFluidCompositionLinkId), sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("NuleusPK"), tablereferenceByFluidCompositionLinkId));
            // Uses the same NuleusPK equality filter on integer parameter 0 as the component
            // query.
            selectByFluidCompositionLinkIdQuery = sqf.CreateSelectQuery(attributeExpressionByFluidCompositionLinkId, tablereferenceByFluidCompositionLinkId, sqf.CreateBinaryPredicate(sqf.CreateAttributeOperand(entityByFluidCompositionLinkId.GetAttribute("NuleusPK"), tablereferenceByFluidCompositionLinkId), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, sqf.CreateParameterOperand(0, QueryDataTypes.INTEGER,"FluidComponentFractionSeabedLink", 0)),(IOrderSpecification[])null);
            cachedModel = model;
            return selectByFluidCompositionLinkIdQuery;
            }

        #endregion
        /// <summary>
        /// Always false: no named part of this object can be set by name.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }
        /// <summary>
        /// The base uncache runs first, then both link caches are emptied so each link reloads on
        /// its next read.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheFluid(false);
            UncacheComponent(false);
        }
        /// <summary>
        /// Empties the cache so the next Fluid read goes back through LoadFluid.
        /// </summary>
        internal void UncacheFluid(bool isDeleted)
        {
            fluidReference.Uncache();
        }

        #region Clone
        /// <summary>
        /// Applies the cloning rule for each non-null link to the target version: CloneObject
        /// assigns the visitor's clone at once, CloneObjectAfter defers assignment to the visitor's
        /// Resolve callback, IgnoreObject clears the link, and any other rule leaves the target's
        /// link unchanged.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource)
        {
            FluidComponentFractionSeabedImpl implVersionFluidComponentFraction = (FluidComponentFractionSeabedImpl)implVersion;
            // A null target returns null; a non-null target of another type makes the cast above
            // throw.
            if (implVersionFluidComponentFraction == null)
                return null;
            ChasingTechnique cloningRule;
            if (Fluid != null)
            {
                // The rule is asked of the target version, not of this object.
                cloningRule = implVersion.GetCloningRule("Fluid", cloningContext);
                if (cloningRule == ChasingTechnique.CloneObject)
                {
                    CompositionalFluidSeabedImpl implCompositionalFluid = (CompositionalFluidSeabedImpl)this.Fluid;
                    implVersionFluidComponentFraction.Fluid = (IImplCompositionalFluid)visitor.Execute(implCompositionalFluid, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.CloneObjectAfter)
                {
                    CompositionalFluidSeabedImpl implCompositionalFluid = (CompositionalFluidSeabedImpl)this.Fluid;
                    // The callback runs once the visitor has resolved the fluid and only then sets
                    // the target's Fluid.
                    visitor.Resolve(implCompositionalFluid, destinationDataSource, (IVersionableImpl obj) => { implVersionFluidComponentFraction.Fluid = (CompositionalFluidSeabedImpl)obj; });
                }
                if (cloningRule == ChasingTechnique.IgnoreObject)
                {
                    implVersionFluidComponentFraction.Fluid = null;
                }
            }
            // Links are handled one after the other, so the Fluid assignment and its notifications
            // happen before the Component rule is read.
            if (Component != null)
            {
                // Asks the target version for the cloning rule under the property name
                // "Component".
                cloningRule = implVersion.GetCloningRule("Component", cloningContext);
                if (cloningRule == ChasingTechnique.CloneObject)
                {
                    FluidComponentSeabedImpl implFluidComponent = (FluidComponentSeabedImpl)this.Component;
                    implVersionFluidComponentFraction.Component = (IImplFluidComponent)visitor.Execute(implFluidComponent, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.CloneObjectAfter)
                {
                    FluidComponentSeabedImpl implFluidComponent = (FluidComponentSeabedImpl)this.Component;
                    // Deferred like the fluid case, so the target's Component stays as it is until
                    // Resolve calls back.
                    visitor.Resolve(implFluidComponent, destinationDataSource, (IVersionableImpl obj) => { implVersionFluidComponentFraction.Component = (FluidComponentSeabedImpl)obj; });
                }
                if (cloningRule == ChasingTechnique.IgnoreObject)
                {
                    implVersionFluidComponentFraction.Component = null;
                }
            }
            return implVersionFluidComponentFraction;
        }
        #endregion
        #region MakeVersion
        /// <summary>
        /// Creates a fresh fraction in the destination through the facade accessor with no initial
        /// values, then copies this object's stored columns into it.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            {
                FluidComponentFractionSeabedImpl implVersionFluidComponentFraction = null;
                IDomainObject newVer = ((FluidComponentFractionAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new Object[] { }, true);
                implVersionFluidComponentFraction = (FluidComponentFractionSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplFluidComponentFraction>(newVer);
                #region Root part
                {
                    // Without a root part on the source, the new version is returned with no
                    // columns copied.
                    if (base.GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    {
                        IDictionaryObjectEx newParts = implVersionFluidComponentFraction.GetRootPart(EntityCreateOption.CreateOnDemand);
                        // VersionInfo comes from the caller; the remaining values are copied from
                        // the source root part.
                        newParts.Set("VersionInfo", versionInfo);
                        newParts.Set("Active", base.GetRootPart(EntityCreateOption.DoNotCreate).Get("Active"));
                        newParts.Set("SpecifiedValue", base.GetRootPart(EntityCreateOption.DoNotCreate).Get("SpecifiedValue"));
                        newParts.Set("TunedValue", base.GetRootPart(EntityCreateOption.DoNotCreate).Get("TunedValue"));
                        newParts.Set("ParametricChangeLogInfo", base.GetRootPart(EntityCreateOption.DoNotCreate).Get("ParametricChangeLogInfo"));
                        newParts.Set("UnitBasePreference", base.GetRootPart(EntityCreateOption.DoNotCreate).Get("UnitBasePreference"));
                        newParts.Set("NuleusGUID", base.GetRootPart(EntityCreateOption.DoNotCreate).Get("NuleusGUID"));
                        newParts.Set("DataSetInfo", base.GetRootPart(EntityCreateOption.DoNotCreate).Get("DataSetInfo"));
                        // NuleusPK and the two link columns are not among the copied values, so
                        // the new version keeps its own key and no links from this step.
                        newParts.Set("DataSetId", base.GetRootPart(EntityCreateOption.DoNotCreate).Get("DataSetId"));
                    }
                }
                #endregion
                return implVersionFluidComponentFraction;
            }
        }
        #endregion
    }
}
