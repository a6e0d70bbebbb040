/*
 * Keeps a completion test point's flow rates and pressures as named fields on a root dictionary
 * part. Reads fetch that part with NoneReducing and writes with CreateNew. The fluid link is
 * stored as two fields, its class name and its k1 value, and is resolved lazily into a cache that
 * is cleared when the linked object is deleted. Changing the link makes both the old and the new
 * fluid link refresh their completion test point collections. Versioning copies scalar fields into
 * a freshly created instance, cloning applies the fluid link's cloning rule, and deletion asks the
 * accessor before the base class.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using JetBrains.Annotations;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Common.ActiveServices;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using AbstractImplAccessor = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor;

    
    ///<summary>
    /// Seabed part of the "CompletionTestPointImpl" class.
    ///</summary>
    [ExcludeFromCodeCoverage]
    public class CompletionTestPointSeabedImpl : ModelItemSeabedImpl, IImplCompletionTestPoint
    {
        /// <summary>
        /// Shared by all instances and built on first request by
        /// GetPartToAttributePropertyPairsMap; each stored field name maps to the property names it
        /// feeds.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        /// <summary>
        /// Holds the resolved fluid link between reads; the FluidLink setter, OnUncache and
        /// UncacheReferences all clear it so the next read reloads it.
        /// </summary>
        private CacheReference<IImplFluidLink> fluidLinkCache = new CacheReference<IImplFluidLink>();

        internal CompletionTestPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance,accessor,dataSource,rootPart)
        {
        }
        internal CompletionTestPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, params object[] initValuePairs) : base(cacheApiInstance,accessor,dataSource,initValuePairs)
        {
        }

        [UnitMeasurement("Pressure")]
        public double BottomHoleFlowingPressure { get {
                // Reading asks for the root part with NoneReducing, while the setter asks with
                // CreateNew.
                return GetDouble(GetRootPart(EntityCreateOption.NoneReducing), "bottomHoleFlowingPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.CreateNew), "bottomHoleFlowingPressure", value); } }
        [Cached]
        public IImplFluidLink FluidLink { get {
                // On a cache miss LoadFluidLink rebuilds the link from the stored fluidLink
                // fields.
                return fluidLinkCache.Get(LoadFluidLink); }
            // Work is skipped only when a non-null value is the same reference as the current
            // link; assigning null always runs the full path, even if no link was set. The old
            // link is captured before the cache is cleared, so both it and the new link can be
            // told to refresh their CompletionTestPoint collections afterwards.
            set { if (value == null || ! ReferenceEquals(value, FluidLink)) { var previousValue = FluidLink;
                    SubscribeToObjectDeleted(value, this,OnFluidLinkDeletedDispatched);
                    // Only a non-null link whose IsGood is true is written; any other value clears
                    // both reference fields.
                    fluidLinkCache.Uncache(); if(value != null && value.IsGood) {
                        // The reference is kept as a pair: the linked part's type name and its k1
                        // value, which LoadFluidLink later resolves through the "fluidLink"
                        // association.
                        PutString(GetRootPart(EntityCreateOption.CreateNew), "fluidLink.className", ((FluidLinkSeabedImpl)value).GetRootPart(EntityCreateOption.CreateNew).Type.ToString());
                        PutInt(GetRootPart(EntityCreateOption.CreateNew), "fluidLink.k1", GetInt(((FluidLinkSeabedImpl)value).GetRootPart(EntityCreateOption.CreateNew), "k1"));
                    } else {
                        PutString(GetRootPart(EntityCreateOption.CreateNew), "fluidLink.className", null);
                        PutInt(GetRootPart(EntityCreateOption.CreateNew), "fluidLink.k1", null, false);
                    }if(previousValue != null) {((FluidLinkSeabedImpl)previousValue).UncacheCompletionTestPoints(false); ((FluidLinkSeabedImpl)previousValue).RaiseCollectionChanged("CompletionTestPoint"); }if(value != null) {((FluidLinkSeabedImpl)value).UncacheCompletionTestPoints(false); ((FluidLinkSeabedImpl)value).RaiseCollectionChanged("CompletionTestPoint"); }fluidLinkCache.Update(value); } }
        }
        [UnitMeasurement("Gas_Flowrate")]
        public double GasFlowRate { get {
                return GetDouble(GetRootPart(EntityCreateOption.NoneReducing), "gasFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.CreateNew), "gasFlowRate", value); } }
        public override Type InterfaceType => typeof (IImplCompletionTestPoint);
        [UnitMeasurement("Liquid_Flowrate")]
        public double LiquidFlowRate { get {
                return GetDouble(GetRootPart(EntityCreateOption.NoneReducing), "liquidFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.CreateNew), "liquidFlowRate", value); } }
        public override IDataModelType RootModelType => new StringDataModelType("completionTestPoint");
        [UnitMeasurement("Pressure")]
        public double StaticReservoirPressure { get {
                return GetDouble(GetRootPart(EntityCreateOption.NoneReducing), "staticReservoirPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.CreateNew), "staticReservoirPressure", value); } }


        /// <summary>
        /// Static so it can be passed as a subscription callback; it finds the owning instance
        /// through TargetObject and passes the deleted object on as the sender.
        /// </summary>
        static void OnFluidLinkDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            (((CompletionTestPointSeabedImpl)e.TargetObject)).OnLinkedObjectDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// The accessor's own check can veto deletion before the base rules are consulted.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> collection)
        {
            if (!((CompletionTestPointSeabedImplAccessor)GetImplAccessor<IImplCompletionTestPoint>(DataSource)).CanDelete(this)) return false;
            return base.CanDelete(collection);
        }
        internal override bool Delete()
        {
            // A fresh collection is shared by the check and the delete, and nothing is deleted
            // when the check fails.
            DomainObjectCollection<AbstractDOGObject> collection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(collection)) return false;
            return base.Delete(collection);
        }

        bool IEquatable<IImplCompletionTestPoint>.Equals(IImplCompletionTestPoint other)
        {
            // Typed equality defers to the object overload, so both comparisons give the same
            // answer.
            return Equals((object)other);
        }

        private void OnLinkedObjectDeleted(object sender, EventArgs e)
        {
            // The sender must be an IDictionaryObjectEx; cached references are dropped only when
            // its state includes the Delete flag, tested as a bit mask.
            var deletedPart = (IDictionaryObjectEx)sender;if ((deletedPart.State & DictionaryObjectState.Delete) == DictionaryObjectState.Delete) UncacheReferences(true);
        }

        private IImplFluidLink LoadFluidLink()
        {
            // With no root part the result is null. The deletion subscription is made for whatever
            // was found, null included.
            IImplFluidLink par = null;if(GetRootPart(EntityCreateOption.NoneReducing) != null) par = GetHalfAssocParent<IImplFluidLink>(GetRootPart(EntityCreateOption.NoneReducing), "fluidLink");SubscribeToObjectDeleted(par, this,OnFluidLinkDeletedDispatched);
            return par;
        }
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {if (partToAttributePropertyPairsMap != null) return partToAttributePropertyPairsMap;
            var result = new Dictionary<string,IDictionary<string,IList<string>>>();
            // The capacity matches the eleven entries added below.
            var parts = new Dictionary<string,IList<string>>(11);
            parts.Add("liquidFlowRate", new string[]{"liquidFlowRate"});
            parts.Add("gasFlowRate", new string[]{"gasFlowRate"});
            parts.Add("staticReservoirPressure", new string[]{"staticReservoirPressure"});
            parts.Add("bottomHoleFlowingPressure", new string[]{"bottomHoleFlowingPressure"});
            parts.Add("k1", new string[]{"k1"});
            parts.Add("wellTestId", new string[]{"wellTestId"});
            parts.Add("tag", new string[]{"tag"});
            parts.Add("memo", new string[]{"memo"});
            parts.Add("name", new string[]{"name"});
            parts.Add("fluidLink.k1", new string[]{"fluidLink"});
            parts.Add("fluidLink.className", new string[]{"fluidLink"});
            // All fields are registered in one part entry, keyed by String.Empty.
            result.Add(String.Empty, parts);
            return partToAttributePropertyPairsMap = result;
        }

        protected override void OnUncache()
        {
            base.OnUncache();
                // After the base uncaches its data, the fluid link cache is cleared too, so a
                // stale link is not served.
                UncacheReferences(false);
        }
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every part name, so no part is accepted by name here.
            return false;
        }

        internal void UncacheReferences(bool isDeleted)
        {
            // The next FluidLink read goes through LoadFluidLink again.
            fluidLinkCache.Uncache();
        }

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A null implVersion gives null and returns early; an instance of another type makes
            // the cast throw.
            var implVersionCompletionTestPoint = (CompletionTestPointSeabedImpl)implVersion;
            if (implVersionCompletionTestPoint == null)
                return null;
            // Acts only when a link exists. Clone stores the visitor's copy, Resolve assigns the
            // link later through the callback, and Empty clears it. Any other rule leaves the
            // target's link as it was.
            if (FluidLink != null) {
                ChasingTechnique cloningRuleFluidLink = implVersion.GetCloningRule("fluidLink", cloningContext);
                if (cloningRuleFluidLink == ChasingTechnique.Clone) {FluidLinkSeabedImpl fluidLink = (FluidLinkSeabedImpl)FluidLink; implVersionCompletionTestPoint.FluidLink = ((IImplFluidLink)visitor.Execute(fluidLink, destinationDataSource));} if(cloningRuleFluidLink == ChasingTechnique.Resolve) {FluidLinkSeabedImpl par = (FluidLinkSeabedImpl)FluidLink; visitor.Resolve(par, destinationDataSource, newObject => implVersionCompletionTestPoint.FluidLink = ((FluidLinkSeabedImpl)newObject));} if (cloningRuleFluidLink == ChasingTechnique.Empty) implVersionCompletionTestPoint.FluidLink = null;
            }        
            return implVersionCompletionTestPoint;
        }
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            CompletionTestPointSeabedImpl implVersionCompletionTestPoint = null;
            // A blank instance is created in the destination data source with no initial values,
            // then unwrapped to this implementation type.
            var newInstance = ((CompletionTestPointAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[]{}, true);
            IImplCompletionTestPoint ret = (CompletionTestPointSeabedImpl)Accessor.Host.Admin.ToImpl<IImplCompletionTestPoint>(newInstance);
            implVersionCompletionTestPoint = (CompletionTestPointSeabedImpl)ret;
            // If this object has no root part, the new instance comes back without versionInfo or
            // copied values.
            if (GetRootPart(EntityCreateOption.NoneReducing) != null) {
                IDictionaryObjectEx currentPart = implVersionCompletionTestPoint.GetRootPart(EntityCreateOption.CreateNew);
                // Only versionInfo and eight scalar fields are set. The k1 and fluidLink fields
                // are not copied, so this step gives the new version no fluid link.
                currentPart.Set("versionInfo", versionInfo);
                currentPart.Set("bottomHoleFlowingPressure", GetRootPart(EntityCreateOption.NoneReducing).Get("bottomHoleFlowingPressure"));
                currentPart.Set("gasFlowRate", GetRootPart(EntityCreateOption.NoneReducing).Get("gasFlowRate"));
                currentPart.Set("liquidFlowRate", GetRootPart(EntityCreateOption.NoneReducing).Get("liquidFlowRate"));
                currentPart.Set("staticReservoirPressure", GetRootPart(EntityCreateOption.NoneReducing).Get("staticReservoirPressure"));
                currentPart.Set("memo", GetRootPart(EntityCreateOption.NoneReducing).Get("memo"));
                currentPart.Set("name", GetRootPart(EntityCreateOption.NoneReducing).Get("name"));
                currentPart.Set("tag", GetRootPart(EntityCreateOption.NoneReducing).Get("tag"));
                currentPart.Set("wellTestId", GetRootPart(EntityCreateOption.NoneReducing).Get("wellTestId"));
            }
            return implVersionCompletionTestPoint;
        }
    }
}
