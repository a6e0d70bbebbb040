/*
 * Keeps a completion coning point's data in a dictionary-backed root part. Three doubles are read
 * and written directly under fixed keys, and a link to a fluid link is loaded from that part when
 * first read and held in a cache reference. Setting the link writes two reference keys into the
 * root part, then makes both the old and the new fluid link drop their cached coning point
 * collections and raise a change notice. A deletion subscription clears the cached link when the
 * linked object reports a deleted state. MakeNewVersion copies a fixed set of root-part values
 * into a new object, and ExecuteOnDomainObjectFields applies a cloning rule to the link.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [ExcludeFromCodeCoverage]
  public class CompletionConingPointSeabedImpl : ModelItemSeabedImpl, IImplCompletionConingPoint, IEquatable<IImplCompletionConingPoint>
  {
    /// <summary>
    /// Built on the first call to GetPartToAttributePropertyPairsMap and then shared by every
    /// instance, because the field is static.
    /// </summary>
    private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
    /// <summary>
    /// Filled by LoadFluidLink through the FluidLink getter; the setter, OnUncache and the deletion
    /// handler all clear it so the next read reloads from the root part.
    /// </summary>
    private CacheReference<IImplFluidLink> fluidLinkCache = new CacheReference<IImplFluidLink>();
    /// <summary>
    /// Wraps an existing root part; all setup is left to the base class.
    /// </summary>
    internal CompletionConingPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
    : base(cacheApiInstance, accessor, dataSource, rootPart)
    {
    }

    /// <summary>
    /// Builds the object from an array of initial values handled by the base class.
    /// </summary>
    internal CompletionConingPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
    : base(cacheApiInstance, accessor, dataSource, initValuePairs)
    {
    }

    /// <summary>
    /// Get link to FluidLink entity
    /// </summary>
    [Cached]
    public IImplFluidLink FluidLink
    {
      get
      {
        // LoadFluidLink is passed to the cache as the loader, so the root part is only consulted
        // when the cache needs a value.
        return fluidLinkCache.Get(LoadFluidLink);
      }
      set
      {
        if (value == null || value != FluidLink)
        {
          // The previous link is captured before the cache is cleared, so it can still be notified
          // after the keys are rewritten; reading it may itself trigger a load.
          IImplFluidLink fluidLink = FluidLink;
          // Subscribing here means a later deletion of the new link reaches OnFluidLinkDeleted and
          // clears this cache.
          SubscribeToObjectDeleted(value, this, OnFluidLinkDeleted);
          fluidLinkCache.Uncache();
          // The reference keys are written only for a non-null link whose IsGood is true; any
          // other value clears both keys instead.
          if (value != null && value.IsGood)
          {
            // Stores the fluid link part's Type as text and, on the next line, copies an integer
            // from its part; in the attribute map both keys resolve to the same attribute that
            // LoadFluidLink reads.
            PutString((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfMissing), EncodedStrings.Decode("", 45923), ((object)((FluidLinkSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfMissing).Type).ToString());
            PutInt((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfMissing), EncodedStrings.Decode("", 23687), GetInt((IDictionaryObject)((FluidLinkSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfMissing), EncodedStrings.Decode("", 1541)));
          }
          else
          {
            PutString((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfMissing), EncodedStrings.Decode("", 45923), null);
            PutInt((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfMissing), EncodedStrings.Decode("", 23687), null, false);
          }

          // The old link is notified before the new one, and both get the same collection name, so
          // each rebuilds its list of coning points.
          if (fluidLink != null)
          {
            ((FluidLinkSeabedImpl)fluidLink).UncacheCompletionConingPoints(false);
            ((FluidLinkSeabedImpl)fluidLink).RaiseCollectionChanged(EncodedStrings.Decode("", 8776));
          }

          if (value != null)
          {
            ((FluidLinkSeabedImpl)value).UncacheCompletionConingPoints(false);
            ((FluidLinkSeabedImpl)value).RaiseCollectionChanged(EncodedStrings.Decode("", 8776));
          }

          // Storing the value directly means the next read returns it without reloading from the
          // root part.
          fluidLinkCache.Update(value);
        }
      }
    }

    /// <summary>
    /// GOR in Gas To Liquid Ratio unit.
    /// </summary>
    [UnitMeasurement("Gas_To_Liquid_Ratio")]
    public double GOR
    {
      get
      {
        // ReturnNullIfMissing keeps a read from creating the root part.
        return GetDouble((IDictionaryObject)GetRootPart(EntityCreateOption.ReturnNullIfMissing), EncodedStrings.Decode("", 62352));
      }
      set
      {
        // CreateIfMissing creates the root part on the first write if it does not exist yet.
        PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfMissing), EncodedStrings.Decode("", 62352), value);
      }
    }

    public override System.Type InterfaceType
    {
      get
      {
        return typeof(IImplCompletionConingPoint);
      }
    }

    /// <summary>
    /// LiquidFlowrate in Liquid Flowrate unit.
    /// </summary>
    [UnitMeasurement("Liquid_Flowrate")]
    public double LiquidFlowRate
    {
      get
      {
        return GetDouble((IDictionaryObject)GetRootPart(EntityCreateOption.ReturnNullIfMissing), EncodedStrings.Decode("", 7883));
      }
      set
      {
        PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfMissing), EncodedStrings.Decode("", 7883), value);
      }
    }

    public override IDataModelType RootModelType
    {
      get
      {
        // A new type object is built on every read.
        return new StringDataModelType(EncodedStrings.Decode("", 59571));
      }
    }

    /// <summary>
    /// WaterCut in Water Cut unit.
    /// </summary>
    [UnitMeasurement("Water_Cut")]
    public double WaterCut
    {
      get
      {
        return GetDouble((IDictionaryObject)GetRootPart(EntityCreateOption.ReturnNullIfMissing), EncodedStrings.Decode("", 24272));
      }
      set
      {
        PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfMissing), EncodedStrings.Decode("", 24272), value);
      }
    }

    /// <summary>
    /// Static so the subscription holds no instance; the target instance is recovered from the
    /// event arguments.
    /// </summary>
    private static void OnFluidLinkDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((CompletionConingPointSeabedImpl)e.TargetObject).HandleFluidLinkDeleted(e.DeletedObject, null);
    }

    /// <summary>
    /// The accessor's veto is checked first, so the base checks run only if the accessor allows
    /// deletion.
    /// </summary>
    internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> dependents)
    {
      if (!((CompletionConingPointSeabedImplAccessor)GetImplAccessor<IImplCompletionConingPoint>(DataSource)).CanDeleteItem(this))
      {
        return false;
      }

      return base.CanDelete(dependents);
    }

    internal override bool Delete()
    {
      // The same collection is filled by CanDelete and then handed to base.Delete, so the base
      // delete receives the dependents gathered during the check.
      DomainObjectCollection<AbstractDOGObject> domainObjectCollection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
      if (!CanDelete(domainObjectCollection))
      {
        return false;
      }

      return base.Delete(domainObjectCollection);
    }

    /// <summary>
    ///  Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    bool IEquatable<IImplCompletionConingPoint>.Equals(IImplCompletionConingPoint other)
    {
      // Forwards to the object Equals override so both equality paths give the same answer.
      return Equals((object)other);
    }

    private void HandleFluidLinkDeleted(object deletedObject, EventArgs args)
    {
      IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)deletedObject;
      // Only a deleted object whose State has the flag with value 8 set clears the cache; any
      // other state leaves the cached link in place.
      if (((int)dictionaryObjectEx.State & 8) == 8)
      {
        ResetCachedReferences(isDeleted: true);
      }
    }

    private IImplFluidLink LoadFluidLink()
    {
      IImplFluidLink implFluidLink = null;
      // Without a root part the link stays null and no part is created.
      if (GetRootPart(EntityCreateOption.ReturnNullIfMissing) != null)
      {
        implFluidLink = GetHalfAssocParent<IImplFluidLink>((IDictionaryObject)GetRootPart(EntityCreateOption.ReturnNullIfMissing), EncodedStrings.Decode("", 60588));
      }

      // Subscribes on every load with the loaded value, which may be null.
      SubscribeToObjectDeleted(implFluidLink, this, OnFluidLinkDeleted);
      return implFluidLink;
    }

    protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
    {
      // All ten entries are stored under the string.Empty part key, and each one maps an attribute
      // key to a one-element list.
      if (partToAttributePropertyPairsMap == null)
      {
        partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
        Dictionary<string, IList<string>> dictionary = new Dictionary<string, IList<string>>(10);
        dictionary.Add(EncodedStrings.Decode("", 7883), new string[1] { EncodedStrings.Decode("", 7883) });
        dictionary.Add(EncodedStrings.Decode("", 62352), new string[1] { EncodedStrings.Decode("", 62352) });
        dictionary.Add(EncodedStrings.Decode("", 24272), new string[1] { EncodedStrings.Decode("", 24272) });
        // The first four entries map a key to itself; the two keys written by the FluidLink setter
        // both map to the key LoadFluidLink reads.
        dictionary.Add(EncodedStrings.Decode("", 1541), new string[1] { EncodedStrings.Decode("", 1541) });
        dictionary.Add(EncodedStrings.Decode("", 50336), new string[1] { EncodedStrings.Decode("ϣτϙϏϘϞϿϙϏϘ", 938) });
        dictionary.Add(EncodedStrings.Decode("", 64642), new string[1] { EncodedStrings.Decode("", 25802) });
        dictionary.Add(EncodedStrings.Decode("", 47889), new string[1] { EncodedStrings.Decode("", 37841) });
        dictionary.Add(EncodedStrings.Decode("", 19869), new string[1] { EncodedStrings.Decode("", 62186) });
        dictionary.Add(EncodedStrings.Decode("", 23687), new string[1] { EncodedStrings.Decode("", 60588) });
        dictionary.Add(EncodedStrings.Decode("", 45923), new string[1] { EncodedStrings.Decode("", 60588) });
        partToAttributePropertyPairsMap.Add(string.Empty, dictionary);
      }

      return partToAttributePropertyPairsMap;
    }

    protected override void OnUncache()
    {
      // The base runs first, then the fluid link cache is dropped so the next read reloads.
      base.OnUncache();
      ResetCachedReferences(isDeleted: false);
    }

    protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
    {
      // No part name is accepted; false is returned for every call.
      return false;
    }

    internal void ResetCachedReferences(bool isDeleted)
    {
      // Only the fluid link cache is cleared, whatever value isDeleted has.
      fluidLinkCache.Uncache();
    }

    public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
    {
      CompletionConingPointSeabedImpl completionConingPointSeabedImpl = (CompletionConingPointSeabedImpl)implVersion;
      // A null target version yields null and nothing is visited.
      if (completionConingPointSeabedImpl == null)
      {
        return null;
      }

      if (FluidLink != null)
      {
        // The rule is looked up under the same key LoadFluidLink reads; a technique other than the
        // three handled below leaves the target's link unchanged.
        ChasingTechnique chasingTechnique = implVersion.GetCloningRule(EncodedStrings.Decode("", 60588), cloningContext);
        if (chasingTechnique == ChasingTechnique.Copy)
        {
          FluidLinkSeabedImpl fluidLinkSeabedImpl = (FluidLinkSeabedImpl)FluidLink;
          // Copy makes the visitor produce a counterpart in the destination data source and links
          // the target to it, which also notifies both fluid links through the setter.
          completionConingPointSeabedImpl.FluidLink = (IImplFluidLink)visitor.Execute(fluidLinkSeabedImpl, destinationDataSource);
        }

        if (chasingTechnique == ChasingTechnique.ReplaceWithLatest)
        {
          FluidLinkSeabedImpl fluidLinkSeabedImpl = (FluidLinkSeabedImpl)FluidLink;
          // The target is linked only when the visitor calls the callback with the resolved
          // object.
          visitor.Resolve(fluidLinkSeabedImpl, destinationDataSource, delegate(IVersionableImpl obj)
          {
            completionConingPointSeabedImpl.FluidLink = (FluidLinkSeabedImpl)obj;
          });
        }

        if (chasingTechnique == ChasingTechnique.ReplaceWithNull)
        {
          completionConingPointSeabedImpl.FluidLink = null;
        }
      }

      return completionConingPointSeabedImpl;
    }

    public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
    {
      CompletionConingPointSeabedImpl completionConingPointSeabedImpl = null;
      // A new object is created in the destination data source with no initial values and
      // converted to its implementation type.
      IDomainObject domainObject = ((CompletionConingPointAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
      completionConingPointSeabedImpl = (CompletionConingPointSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplCompletionConingPoint>(domainObject);
      // A source without a root part yields a new version with nothing copied.
      if (GetRootPart(EntityCreateOption.ReturnNullIfMissing) != null)
      {
        IDictionaryObjectEx rootPart = completionConingPointSeabedImpl.GetRootPart(EntityCreateOption.CreateIfMissing);
        // The version text goes in first, then eight raw values are copied with Get and Set,
        // bypassing the typed Put helpers.
        rootPart.Set(EncodedStrings.Decode("", 12496), versionInfo);
        // The first three copied keys are the ones behind GOR, LiquidFlowRate and WaterCut.
        rootPart.Set(EncodedStrings.Decode("", 62352), GetRootPart(EntityCreateOption.ReturnNullIfMissing).Get(EncodedStrings.Decode("", 62352)));
        rootPart.Set(EncodedStrings.Decode("", 7883), GetRootPart(EntityCreateOption.ReturnNullIfMissing).Get(EncodedStrings.Decode("", 7883)));
        rootPart.Set(EncodedStrings.Decode("", 24272), GetRootPart(EntityCreateOption.ReturnNullIfMissing).Get(EncodedStrings.Decode("", 24272)));
        // The link's reference keys are not in this list; in this class only
        // ExecuteOnDomainObjectFields sets a version's link.
        rootPart.Set(EncodedStrings.Decode("", 27119), GetRootPart(EntityCreateOption.ReturnNullIfMissing).Get(EncodedStrings.Decode("", 27119)));
        rootPart.Set(EncodedStrings.Decode("", 45048), GetRootPart(EntityCreateOption.ReturnNullIfMissing).Get(EncodedStrings.Decode("", 45048)));
        rootPart.Set(EncodedStrings.Decode("", 64642), GetRootPart(EntityCreateOption.ReturnNullIfMissing).Get(EncodedStrings.Decode("", 64642)));
        rootPart.Set(EncodedStrings.Decode("", 50336), GetRootPart(EntityCreateOption.ReturnNullIfMissing).Get(EncodedStrings.Decode("", 50336)));
        rootPart.Set(EncodedStrings.Decode("", 35631), GetRootPart(EntityCreateOption.ReturnNullIfMissing).Get(EncodedStrings.Decode("", 35631)));
      }

      return completionConingPointSeabedImpl;
    }
  }
}
