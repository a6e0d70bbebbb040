/*
 * Backs a completion-model domain object with a lazily loaded reference to its parent fluid link,
 * and takes part in deletion, cloning and versioning. The FluidLink getter fills fluidLinkCache
 * through LoadFluidLink, which reads the half-association parent from the dirty root part and
 * subscribes to that link's deletion. The setter writes values taken from the link into this
 * object's root part, clears the completion caches on both the old and new link, and then stores
 * the new value. A deletion of the linked object reaches OnFluidLinkDeleted through a static
 * dispatch handler, and the cached reference is dropped only when the deleted part's state carries
 * the deleted flag. ExecuteOnDomainObjectFields and MakeNewVersion carry the link and the
 * root-part values into another version of the object.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    
    /// <summary>
    /// Abstract base for concrete completion-model implementations. Most behaviour comes from
    /// ModelItemSeabedImpl, and this class adds the fluid-link association on top.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract class CompletionModelSeabedImpl : ModelItemSeabedImpl, IImplCompletionModel
    {

        /// <summary>
        /// Builds the object from initial value pairs, which are passed to the base unchanged.
        /// </summary>
        internal CompletionModelSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) : 
            base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Wraps an existing root dictionary part instead of creating values from pairs.
        /// </summary>
        internal CompletionModelSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) : 
            base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        [CachedAttribute()]
        public IImplFluidLink FluidLink
        {
            get
            {
                // Reads go through fluidLinkCache, with LoadFluidLink supplied as the loader for
                // the value.
                return this.fluidLinkCache.Get(new System.Func<IImplFluidLink>(this.LoadFluidLink));
            }
            set
            {
                // A null value always passes this test. A non-null value that is already the
                // current link skips the whole block, so reassigning the same link writes nothing
                // and raises no events. For example, setting link B while link A is current runs
                // every step, but setting A again does nothing.
                if (((value == null) 
                    || (object.ReferenceEquals(value, this.FluidLink) == false)))
                {
                    // The old link is captured before the cache is cleared, so its completion
                    // caches can still be refreshed further down.
                    IImplFluidLink oldFluidLink = this.FluidLink;
                    // Subscribes this object to the deletion of the new link, so
                    // OnFluidLinkDeleted runs if that link is later deleted.
                    base.SubscribeToObjectDeleted(((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)(value)), this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(OnFluidLinkDeletedDispatched));
                    this.fluidLinkCache.Uncache();
                    // Root-part values are written only for a non-null link that reports IsGood.
                    // The link must also be a FluidLinkSeabedImpl, because it is cast to that type
                    // on the next lines.
                    if (((value != null) 
                                && ((value as Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl).IsGood == true)))
                    {
                        // Stores the type of the link's versionable root part, as a string, in
                        // this object's versionable root part.
                        this.PutString(base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.kvdVersionable), "", ((value as FluidLinkSeabedImpl).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.kvdVersionable).Type).ToString(), false, 0);
                        // Copies an integer value from the link's root part into this object's
                        // root part.
                        this.PutInt(base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.kvdVersionable), "", this.GetInt(((value as FluidLinkSeabedImpl).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.kvdVersionable) as Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject), ""), false);
                    }
                    // The old link drops its cached completion and raises a collection change, so
                    // listeners see this object leave it.
                    if ((oldFluidLink != null))
                    {
                        (oldFluidLink as FluidLinkSeabedImpl).UncacheCompletion(false);
                        (oldFluidLink as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject).RaiseCollectionChanged("");
                    }
                    // The new link gets the same treatment, so its next read of its completion
                    // reflects this assignment.
                    if ((value != null))
                    {
                        (value as FluidLinkSeabedImpl).UncacheCompletion(false);
                        (value as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject).RaiseCollectionChanged("");
                    }
                    // Repeats the refresh for the old link's cached completion collection, which
                    // is separate from the single-completion cache.
                    if ((oldFluidLink != null))
                    {
                        (oldFluidLink as FluidLinkSeabedImpl).UncacheCompletions(false);
                        (oldFluidLink as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject).RaiseCollectionChanged("");
                    }
                    if ((value != null))
                    {
                        (value as FluidLinkSeabedImpl).UncacheCompletions(false);
                        (value as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject).RaiseCollectionChanged("");
                    }
                    // The new value is stored only after all notifications have run, so the next
                    // get returns it without reloading.
                    this.fluidLinkCache.Update(value);
                }
            }
        }
        
        public override System.Type InterfaceType
        {
            get
            {
                // The facade interface this implementation stands behind.
                return typeof(IImplCompletionModel);
            }
        }
        
        public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
        {
            get
            {
                // The model type is built from the type name carried in DurableId, and a new
                // instance is created on each read.
                return new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(Velroren.Production.Engineering.Model.Infrastructure.Hosting.ObjectId.TypeNameOf(this.DurableId));
            }
        }
        
        /// <summary>
        /// Holds the resolved parent link. It is emptied by the setter, by UncacheFluidLink and by
        /// OnUncache.
        /// </summary>
        private CacheReference<IImplFluidLink> fluidLinkCache = new CacheReference<IImplFluidLink>();
        
        /// <summary>
        /// A static handler keeps the subscription free of a delegate bound to an instance. The
        /// target instance is recovered from the event arguments, and it must be a
        /// CompletionModelSeabedImpl.
        /// </summary>
        private static void OnFluidLinkDeletedDispatched(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e)
        {
            (e.TargetObject as CompletionModelSeabedImpl).OnFluidLinkDeleted(e.DeletedObject, null);
        }
        
        internal override bool CanDelete(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> deletionSet)
        {
            // The accessor gets the first say. If it refuses the removal, the base checks are
            // never run.
            if ((base.GetImplAccessor<IImplCompletionModel>(this.DataSource) as CompletionModelSeabedImplAccessor).OnImplRemovingInternal(this) == false)
            {
                return false;
            }
            return base.CanDelete(deletionSet);
        }
        
        internal override bool Delete()
        {
            // A fresh deletion set is built for each call, and the same set is used for both the
            // check and the delete.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> deletionSet = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
            if (this.CanDelete(deletionSet) == false)
            {
                return false;
            }
            return base.Delete(deletionSet);
        }
        
        bool System.IEquatable<IImplCompletionModel>.Equals(IImplCompletionModel other)
        {
            // Typed equality is routed to the object Equals override, so both forms give the same
            // answer.
            return this.Equals((object)other);
        }
        
        private void OnFluidLinkDeleted(object sender, System.EventArgs e)
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedPart = (sender as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx);
            // Bitmask test: the cached link is dropped only when the deleted flag is set. Other
            // state changes on the part leave the cache in place.
            if (((deletedPart.State & Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityState.kvdDeleted) 
                        == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityState.kvdDeleted))
            {
                this.UncacheFluidLink(true);
            }
        }
        
        /// <summary>
        /// Returns null when there is no dirty root part. The deletion subscription is still
        /// attempted with that null value.
        /// </summary>
        private IImplFluidLink LoadFluidLink()
        {
            IImplFluidLink fluidLink = null;
            if ((this.GetRootPart(EntityCreateOption.kvdDirty) != null))
            {
                fluidLink = base.GetHalfAssocParent<IImplFluidLink>(this.GetRootPart(EntityCreateOption.kvdDirty), "");
            }
            base.SubscribeToObjectDeleted(fluidLink, this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(OnFluidLinkDeletedDispatched));
            return fluidLink;
        }
        
        protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if ((CompletionModelSeabedImpl.partToAttributePropertyPairsMap == null))
            {
                // The map is static, so it is built once on first use and then shared by every
                // instance.
                CompletionModelSeabedImpl.partToAttributePropertyPairsMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>>();
                // The initial capacity matches the seven attribute entries added below.
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> attributeMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(7);
                attributeMap.Add("", new string[] {
                                ""});
                attributeMap.Add("", new string[] {
                                "ϣτϙϏϘϞϿϙϏϘ"});
                attributeMap.Add("", new string[] {
                                ""});
                attributeMap.Add("", new string[] {
                                ""});
                attributeMap.Add("", new string[] {
                                ""});
                attributeMap.Add("", new string[] {
                                ""});
                attributeMap.Add("", new string[] {
                                ""});
                // All attribute entries are filed under a single part key, string.Empty.
                CompletionModelSeabedImpl.partToAttributePropertyPairsMap.Add(string.Empty, attributeMap);
            }
            return CompletionModelSeabedImpl.partToAttributePropertyPairsMap;
        }
        
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        
        /// <summary>
        /// The base uncaches first, then the link reference is dropped, so the next FluidLink read
        /// reloads it from the dictionary.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.UncacheFluidLink(false);
        }
        
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Refuses every part name, so no part can be replaced by name through this class.
            return false;
        }
        
        internal void UncacheFluidLink(bool deleted)
        {
            // Only the cached reference is cleared. The deletion subscription made by
            // LoadFluidLink or the setter is left as is.
            this.fluidLinkCache.Uncache();
        }
        
        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            // Returns null when the target is not a CompletionModelSeabedImpl. When this object
            // has no link, the target's link is left untouched.
            CompletionModelSeabedImpl implVersionCompletionModel = (implVersion as CompletionModelSeabedImpl);
            if ((implVersionCompletionModel == null))
            {
                return null;
            }
            if ((this.FluidLink != null))
            {
                // The cloning rule is asked of the target version, with the given cloning context.
                ChasingTechnique technique = implVersion.GetCloningRule("", cloningContext);
                if ((technique == ChasingTechnique.DeepCopy))
                {
                    FluidLinkSeabedImpl sourceVersion0 = (this.FluidLink as FluidLinkSeabedImpl);
                    // DeepCopy: the visitor produces a copy of the link in the destination data
                    // source. It is assigned through the setter, so the caches and notifications
                    // run on the target.
                    implVersionCompletionModel.FluidLink = (visitor.Execute(sourceVersion0, destinationDataSource) as IImplFluidLink);
                }
                if ((technique == ChasingTechnique.KeepOriginalReference))
                {
                    FluidLinkSeabedImpl sourceVersion1 = (this.FluidLink as FluidLinkSeabedImpl);
                    // KeepOriginalReference: the assignment is deferred to a callback that runs
                    // when the visitor resolves the original link in the destination.
                    visitor.Resolve(sourceVersion1, destinationDataSource, delegate (IVersionableImpl obj)
                    {
                        implVersionCompletionModel.FluidLink = (obj as FluidLinkSeabedImpl);
                    });
                }
                if ((technique == ChasingTechnique.Dereference))
                {
                    // Dereference clears the target's link. Any other technique leaves the
                    // target's link as it was.
                    implVersionCompletionModel.FluidLink = null;
                }
            }
            return implVersionCompletionModel;
        }
        
        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            CompletionModelSeabedImpl newVersion = null;
            // The new object is created in the destination data source with no initial values,
            // then converted to its implementation type.
            Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject newDomainObject = (this.Accessor.Host.Admin.GetFacadeAccessor(this) as CompletionModelAccessor).Create(destinationDataSource, new object[0], true);
            newVersion = (this.Accessor.Host.Admin.ToImpl<IImplCompletionModel>(newDomainObject) as CompletionModelSeabedImpl);
            // Without a dirty root part in the source, the new version keeps its defaults, and
            // versionInfo is not written either.
            if ((this.GetRootPart(EntityCreateOption.kvdDirty) != null))
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.kvdVersionable);
                // versionInfo is written first, then five values are copied one by one from the
                // source's dirty root part into the new versionable root part.
                newRootPart.Set("", versionInfo);
                newRootPart.Set("", this.GetRootPart(EntityCreateOption.kvdDirty).Get(""));
                newRootPart.Set("", this.GetRootPart(EntityCreateOption.kvdDirty).Get(""));
                newRootPart.Set("", this.GetRootPart(EntityCreateOption.kvdDirty).Get(""));
                newRootPart.Set("", this.GetRootPart(EntityCreateOption.kvdDirty).Get(""));
                newRootPart.Set("", this.GetRootPart(EntityCreateOption.kvdDirty).Get(""));
            }
            return newVersion;
        }
    }
}
