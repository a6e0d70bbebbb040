/*
 * Creates a new version of a fluid link in another data source and refreshes the link's cached
 * child collections. MakeNewVersion asks the facade accessor for this link to create a fresh link
 * in the destination and converts that facade back to its implementation. Only when this link
 * already has a root part does it create a root part on the copy and copy a fixed list of
 * properties onto it. The four Update...Cache methods each pass one cache field, the incoming
 * collection and a matching deletion handler to UpdateCollectionCache.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Collections.Immutable;
using System.Reactive.Linq;
using System.Reactive;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///Defines the links between equipments. It represents a connection between 2 equipments. Links model the essential characteristics of the interaction between 2 equipments. FluidLinks (Connections / PipeLinks) are targeted for studies that includes two or more equipments. They enable the user to model various flow control and handling devices that are inserted between field components eg- valves, checkvalves, chokes, ESPs, flowlines, wellbores, hydrocarbon constraints (e.g. flash, JT, erosion etc.),   pipeline profiles and players.
    ///</summary>
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink
    {
        #region "Copy testing/coning/equipment data to another library"
        /// <summary>
        /// Returns the new link's implementation. If this link has no root part, the copy is
        /// returned without any root part set up here.
        /// </summary>
        public override Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, Infrastructure.Data.INuDataSource destinationDataSource)
        {
            FluidLinkSeabedImpl result = null;
            // The link is created through the accessor resolved from this instance, targets
            // destinationDataSource, and gets an empty argument array.
            var newlyCreatedEquipment = ((FluidLinkAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            // The direct cast throws InvalidCastException if the created implementation is not a
            // FluidLinkSeabedImpl.
            result = (FluidLinkSeabedImpl)Accessor.Host.Admin.ToImpl<IImplFluidLink>(newlyCreatedEquipment);
            // The root part is looked up with DoNotCreate, so a link without one yields null here
            // and the whole copy block is skipped instead of a root part being created on the
            // source.
            if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
            {
                // set root part
                var fieldEquipmentOutputImplRoot = result.GetRootPart(EntityCreateOption.Create);
                // The copy's Name comes from versionInfo rather than from the source, so the
                // caller names the new version. Every other property set below is read from the
                // source root part.
                fieldEquipmentOutputImplRoot.Set(PropertyName.Name, versionInfo);
                // Each Get looks up the source root part again with DoNotCreate. Inside this block
                // that lookup already returned non-null at the check above.
                fieldEquipmentOutputImplRoot.Set(PropertyName.TagName, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.TagName));
                fieldEquipmentOutputImplRoot.Set(PropertyName.DesCap, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.DesCap));
                fieldEquipmentOutputImplRoot.Set(PropertyName.Description, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.Description));
                fieldEquipmentOutputImplRoot.Set(PropertyName.IsDeferment, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.IsDeferment));
                fieldEquipmentOutputImplRoot.Set(PropertyName.PhysicalTag, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.PhysicalTag));
                fieldEquipmentOutputImplRoot.Set(PropertyName.Purpose, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.Purpose));
                fieldEquipmentOutputImplRoot.Set(PropertyName.EquipmentModelKeys, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.EquipmentModelKeys));
                fieldEquipmentOutputImplRoot.Set(PropertyName.AccessibleSnapshot, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.AccessibleSnapshot));
                fieldEquipmentOutputImplRoot.Set(PropertyName.IntegratedSnapshot, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.IntegratedSnapshot));
                fieldEquipmentOutputImplRoot.Set(PropertyName.CdrSnapshot, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.CdrSnapshot));
                fieldEquipmentOutputImplRoot.Set(PropertyName.Attachments, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.Attachments));
                fieldEquipmentOutputImplRoot.Set(PropertyName.StudyModelMapCopies, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.StudyModelMapCopies));
                fieldEquipmentOutputImplRoot.Set(PropertyName.ElementKeys, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.ElementKeys));
                // Only the properties listed in this block reach the new version. A root-part
                // property added elsewhere stays at its default on the copy unless a matching Set
                // line is added here.
                fieldEquipmentOutputImplRoot.Set(PropertyName.DeltaPPOverride, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.DeltaPPOverride));
                fieldEquipmentOutputImplRoot.Set(PropertyName.QliftTH, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.QliftTH));
                fieldEquipmentOutputImplRoot.Set(PropertyName.QliftAL, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.QliftAL));
                fieldEquipmentOutputImplRoot.Set(PropertyName.QlogTH, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.QlogTH));
                fieldEquipmentOutputImplRoot.Set(PropertyName.QlogAL, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.QlogAL));
                fieldEquipmentOutputImplRoot.Set(PropertyName.Interactions, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.Interactions));
                fieldEquipmentOutputImplRoot.Set(PropertyName.WctTH, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.WctTH));
                fieldEquipmentOutputImplRoot.Set(PropertyName.WctAL, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.WctAL));
                fieldEquipmentOutputImplRoot.Set(PropertyName.PbTH, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.PbTH));
                fieldEquipmentOutputImplRoot.Set(PropertyName.PbAL, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.PbAL));
                // Comments is the last property copied. Get and Set pass each value straight
                // across with no conversion or null check, so a null on the source is written to
                // the copy as null.
                fieldEquipmentOutputImplRoot.Set(PropertyName.Comments, GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyName.Comments));
            }
            // result is never null at this point, because the cast above either succeeds or
            // throws.
            return result;

        }

        /// <summary>
        /// Refreshes coningPointsCache from the given coning points.
        /// OnConingPointsDeletedDispatchedHandler is passed along so UpdateCollectionCache can
        /// react to deletions of cached items.
        /// </summary>
        public virtual void UpdateConingDataCache(IEnumerable<IImplCompletionConingPoint> collection)
        {
            UpdateCollectionCache(coningPointsCache, collection, OnConingPointsDeletedDispatchedHandler);
        }

        public virtual void UpdateFluidsCache(IEnumerable<IImplFluid> collection)
        {
            // The fluids cache is paired with its own deletion handler, the same way as the other
            // caches.
            UpdateCollectionCache(fluidsCache, collection, OnFluidsDeletedDispatchedHandler);
        }

        public virtual void UpdateInflowModelsCache(IEnumerable<IImplCompletionModel> collection)
        {
            // The inflow models collection is stored in completionModelsCache, and
            // OnCompletionModelDeleted is its deletion handler.
            UpdateCollectionCache(completionModelsCache, collection, OnCompletionModelDeleted);
        }

        public virtual void UpdateTestDataCache(IEnumerable<IImplCompletionTestPoint> collection)
        {
            // Completion test points go to completionTestPointsCache with
            // OnCompletionTestPointObjectDeleted. Each of the four methods is virtual, so a
            // subclass can replace how one cache is refreshed without touching the others.
            UpdateCollectionCache(completionTestPointsCache, collection, OnCompletionTestPointObjectDeleted);
        }
        #endregion
    }
}
