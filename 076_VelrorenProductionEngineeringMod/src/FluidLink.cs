/*
 * Models the inflow point where a well completion meets the reservoir, and keeps all persisted
 * values on an implementation object reached through `prev`, converting between facade and
 * implementation types via FacadeAccessor.Host.Admin. It owns a set of completion (inflow) models,
 * of which CompModel is the active one. CreateCompletionModel and GetOrCreateCompletionModel
 * create, link and activate these models inside their own transactions. For a Perforation,
 * GetZoneLink matches the downhole depth against the borehole's zone links, and the fluid,
 * pressure and temperature queries use the single matching zone's values before falling back to
 * the link's own. Initialize attaches HandleChangingEvent, which locks inflow models, creates
 * inflow boundary conditions or renames boundary pairs when certain properties change. Name-keyed
 * getter and setter maps expose the properties generically.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
///<summary>Associates the abstract connection between elements of a well with the actual location of flow through the completion. In many cases, this corresponds to flow between a Borehole and a Reservoir. Because different wells may have very different completion configurations, a collection of associatable CompletionModels make this possible.</summary>
[Serializable]
[ExcludeFromCodeCoverage]
[Description("")]
public abstract partial class FluidLink : Equipment, IOverrideFluidSource, IFluidRatios, IFluidSource, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, IFluidLink
{

/// <summary>
/// Raised while a token from SuspendCalculation is alive and lowered when that token is disposed.
/// </summary>
public bool Recalculating
{
  get;
  set;
}

/// <summary>
/// Sets Recalculating and returns a token that clears it on dispose, so it belongs in a using
/// block. Suspensions are not counted: with two nested tokens, disposing the inner one clears the
/// flag while the outer is still open.
/// </summary>
public IDisposable SuspendCalculation()
{
  Recalculating = true;
  return new Velroren.Production.Engineering.Model.Infrastructure.DisposableToken( () =>
  {
  Recalculating = false;
  } );
}

/// <summary>
/// Lists the skin components that apply to each point completion type. The static constructor fills
/// it once, and only the five completion types added there have an entry.
/// </summary>
internal static Dictionary<PointCompletionType, IEnumerable<SkinComponentType>> SkinComponentsForCompletionType { get; private set; }

/// <summary>
/// Runs once before the type is first used. For example, Perforated gets four components, and
/// FracPack is the only entry without DamagedZone.
/// </summary>
static FluidLink() {
SkinComponentsForCompletionType = new Dictionary<PointCompletionType, IEnumerable<SkinComponentType>>();
SkinComponentsForCompletionType.Add(PointCompletionType.OpenHole, new[] {SkinComponentType.DamagedZone, SkinComponentType.PartialPenetration});
SkinComponentsForCompletionType.Add(PointCompletionType.OpenHoleGravelPack, new[] {SkinComponentType.DamagedZone, SkinComponentType.PartialPenetration, SkinComponentType.GravelPack});
SkinComponentsForCompletionType.Add(PointCompletionType.Perforated, new [] {SkinComponentType.DamagedZone, SkinComponentType.PartialPenetration, SkinComponentType.Perforation, SkinComponentType.CompactedZone});
SkinComponentsForCompletionType.Add(PointCompletionType.GravelPackedAndPerforated, new [] {SkinComponentType.DamagedZone, SkinComponentType.PartialPenetration, SkinComponentType.GravelPack, SkinComponentType.Perforation, SkinComponentType.CompactedZone});
SkinComponentsForCompletionType.Add(PointCompletionType.FracPack, new [] {SkinComponentType.PartialPenetration, SkinComponentType.GravelPack, SkinComponentType.Perforation, SkinComponentType.FracPack});
}

/// <summary>
/// Names of properties whose change makes HandleChangingEvent lock the InflowModels collection in
/// the current transaction.
/// </summary>
private static readonly HashSet<string> sm_PropertyNamesToReviseInflowModels = new HashSet<string>()
{
@"CompletionTestType", @"TestData", @"UseTestData"
};

/// <summary>
/// Cached collection wrappers. OnUncache resets all four to null.
/// </summary>
private IDomainObjectCollection<CompletionConingPoint> m_ConingData;
private IDomainObjectCollection<Fluid> m_Fluids;
private IDomainObjectCollection<CompletionModel> m_InflowModels;
private IDomainObjectCollection<CompletionTestPoint> m_TestData;

/// <summary>
/// Only a genuine create, not a clone, gets the defaults: an active PIModel, a ConedGasSG of 0.65
/// to match its DefaultValue attribute, and a new GravelPack. Clones and loads keep their existing
/// state.
/// </summary>
public override void Initialize(bool isCreate, bool isClone)
{
  if (!isClone)
  {
  if (isCreate)
  {
  // Passing isDefault true makes the new PI model CompModel, so a freshly created link always
  // starts with an active completion model.
  this.CreateCompletionModel<PIModel>(true);
  ConedGasSG = 0.65;
  Gravel = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<GravelPack>(DataSource);
  }
  }
  // The Changing handler is attached on every path, including clone and load, before base
  // initialization runs.
  Changing += HandleChangingEvent;
  base.Initialize(isCreate, isClone);
}

/// <summary>
/// Delegates to the well head reached through WellString and Borehole.
/// </summary>
public bool CanHandleHorizontalWellLength()
{
  return WellString.Borehole.WellHead.CanHandleHorizontalWellLength();
}

/// <summary>
/// Checks three cases in priority order. A change to any name in
/// sm_PropertyNamesToReviseInflowModels only locks InflowModels and returns, even if WellString or
/// Name changed in the same event. A WellString change creates inflow boundary conditions when the
/// well head sits in a network but has no model of its own. A Name change renames the boundary
/// pairs. Because of the else-if, an event carrying both WellString and Name runs only the
/// WellString branch.
/// </summary>
private void HandleChangingEvent(object sender, DomainObjectChangeEventArgs e)
{
if (e.PropertyNames.Any(x => sm_PropertyNamesToReviseInflowModels.Contains(x)))
{
// CheckTransaction supplies the ambient transaction, so the lock joins the edit that raised the
// event.
INuTransaction transaction = HostingUtil.CheckTransaction();
transaction.LockCollection(InflowModels);
return;
}
if (e.PropertyNames.Any(x => x == @"WellString"))
{
  if (WellString.Borehole.WellHead.Network != null && WellString.Borehole.WellHead.Model == null)
  {
  CheckTransactionAndCreateInflowBoundaryCondition();
  }
}
else if (e.PropertyNames.Any(x => x == @"Name"))
{
UpdateBoundaryConditionName();
}

}

/// <summary>
/// Queries every operation of the network's model and asks each one that has a boundary node to
/// create an inflow boundary condition for this link at the well head. If the network has no model,
/// nothing happens.
/// </summary>
private void CheckTransactionAndCreateInflowBoundaryCondition()
{
// The return value is discarded; the call is made only for its check that a transaction is in
// progress.
HostingUtil.CheckTransaction();
if (WellString.Borehole.WellHead.Network.Model != null)
{
var operations = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<Operation>(DataSource, new OperationAccessor.QueryCriteria()
{
Model = WellString.Borehole.WellHead.Network.Model
});
foreach (var operation in operations.Where(o=>!o.NoBoundaryNode))
{
operation.CreateInflowBoundaryCondition(WellString.Borehole.WellHead, this, new DoNothingBoundaryPairs());
};
}
}

public DistributedCompletionModel CreateDistributedCompletionModel(bool isDefault)
{
return CreateCompletionModel<DistributedCompletionModel>(isDefault);
}

/// <summary>
/// Runs in its own transaction. It creates the model and points it at this link. When isDefault is
/// true, it also locks this link, makes the model CompModel, initializes it and then runs
/// initAction. When isDefault is false, initAction is ignored and the model is returned inactive.
/// If any step throws, the using block disposes the transaction without committing it.
/// </summary>
public T CreateCompletionModel<T>(bool isDefault, Action<T> initAction = null) where T : CompletionModel
{
using(var transaction = NuDataManager.NewTransaction())
  {
    T compModel = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<T>(DataSource);
    // The new model is locked before its FluidLink is assigned, so the assignment happens under
    // write access.
    transaction.Lock(compModel);
    compModel.FluidLink = this;
    if (isDefault)
    {
      transaction.Lock(this);
      CompModel = compModel;
      // Passing false for both flags skips the create-only and clone-only paths of the model's own
      // Initialize.
      CompModel.Initialize(false,false);
      initAction?.Invoke(compModel);
    }
    transaction.Commit();
    return compModel;
  }
}

///<summary>Creates a new TestPoint owned by this FluidLink, with default values</summary>
public CompletionTestPoint CreateTestPoint()
{
// NaN marks every measurement as not yet entered.
return CreateTestPoint(double.NaN, double.NaN, double.NaN, double.NaN);
}

///<summary>Creates a new TestPoint owned by this FluidLink</summary>
public CompletionTestPoint CreateTestPoint(double bottomHoleFlowingPressure, double gasRate, double liquidRate, double staticReservoirPressure)
{
// Checks write access on this link before creating a child that refers to it.
HostingUtil.WriteAccess((IDomainObject)this, false);
CompletionTestPoint completionTestPoint = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<CompletionTestPoint>(DataSource);
completionTestPoint.FluidLink = this;
completionTestPoint.BottomHoleFlowingPressure = bottomHoleFlowingPressure;
completionTestPoint.GasFlowRate = gasRate;
completionTestPoint.LiquidFlowRate = liquidRate;
completionTestPoint.StaticReservoirPressure = staticReservoirPressure;
return completionTestPoint;
}

/// <summary>
/// Reuses the first distributed model whose CompletionModelType equals type. If none exists, it
/// creates one and sets its type. Either way the result becomes the active CompModel.
/// </summary>
public DistributedCompletionModel GetOrCreateDistributedCompletion(DistributedCompletionType type)
{
var completionModel = GetOrCreateCompletionModel<DistributedCompletionModel>((DistributedCompletionModel item) => item.CompletionModelType == type, (DistributedCompletionModel model) => model.CompletionModelType = type);

return completionModel;
}

public TCompletion GetOrCreateCompletionModel<TCompletion>(Func<TCompletion, bool> condition = null, Action<TCompletion> initAction = null) where TCompletion : CompletionModel
{
return GetOrCreateCompletionModel(out var notUsed, condition, initAction);
}

/// <summary>
/// Returns null for a null-object link. Otherwise it first repoints an active CompModel that is
/// missing from InflowModels back at this link, then searches for a matching model, creates one if
/// the search fails, and finally makes the result active. Example: InflowModels holds a PIModel
/// (active) and a VerticalPI distributed model; asking for VerticalPI finds the second one, leaves
/// isNewCompModel false, swaps CompModel, re-initializes it and reapplies initAction.
/// </summary>
public TCompletion GetOrCreateCompletionModel<TCompletion>(out bool isNewCompModel, Func<TCompletion, bool> condition = null, Action<TCompletion> initAction = null) where TCompletion : CompletionModel
{
  isNewCompModel = false;
  if (this.IsNullObject())
  {
    return null;
  }

  // The active model is repointed under locks on this link, InflowModels and CompModel before the
  // search, so the search sees a consistent set.
  if (!CompModel.IsNullObject() && !InflowModels.Contains(CompModel))
  {
    using (var transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
      {
        transaction.Lock(this, InflowModels,CompModel);
        CompModel.FluidLink = this;
        transaction.Commit();
      }
  }

  TCompletion completion = null;
  // ToList takes a snapshot, so creating a model later in this method does not affect the list
  // being searched.
  var existingCompModels = InflowModels.OfType<TCompletion>().ToList();
  if (existingCompModels.Any())
  {
    // With a condition and no match, FirstOrDefault yields null, which falls through to creating a
    // new model.
    completion = condition != null? existingCompModels.FirstOrDefault(condition): existingCompModels.First();
  }
  if (completion.IsNullObject())
  {
    // CreateCompletionModel with isDefault true already makes the new model CompModel, so the
    // check below returns early and the model is not initialized twice.
    completion = initAction != null ? CreateCompletionModel(true, initAction): CreateCompletionModel<TCompletion>(true);
    isNewCompModel = true;
  }
  
  // A model that is already active is returned without re-initializing it or rerunning initAction.
  if (CompModel == completion || completion == null)
  {
    return completion;
  }
  using (var transaction = NuDataManager.NewTransaction())
  {
    transaction.Lock(this, completion, CompModel);
    CompModel = completion;
    completion.Initialize(false, false);
    initAction?.Invoke(completion);
    transaction.Commit();
  }
  return completion;
}

/// <summary>
/// A single matching zone's fluid takes precedence. Without a zone, the link's own association is
/// used, and PVT mode yields null because no PVT fluid is passed.
/// </summary>
public Fluid GetActiveFluid(FluidMode fluidMode)
{
Zone zone = GetAssociatedZone();
if (zone != null)
{
return zone.GetAssociatedFluid(fluidMode, null);
}
return GetAssociatedFluid(fluidMode, null);
}

///<summary>Returns the Zone associated with this object through its zonelink (or null)</summary>
public Zone GetAssociatedZone()
{
  ZoneLink zoneLink = GetZoneLink();
  if (zoneLink != null)
  {
    return zoneLink.AssociatedZone;
  }
  return null;
}

/// <summary>
/// Works only for a Perforation with a borehole whose ShowZones is true; every other case returns
/// null. A SinglePoint entry matches a zone when its top depth lies inside the zone, bounds
/// included. A Distributed entry matches only when its whole top-to-bottom interval fits inside the
/// zone. Example: a perforation from 2000 to 2050, with zones spanning 1900–2100 and 2040–2300,
/// matches only the first zone in both modes.
/// </summary>
public ZoneLink GetZoneLink()
{
Borehole borehole = WellString.Borehole;
if (!borehole.IsNullObject() && this is Perforation)
{
Perforation perforation = (Perforation)this;
if (borehole.ShowZones)
{
IEnumerable<ZoneLink> zoneLinks = null;
switch (perforation.FluidEntryType)
{
case FluidEntryType.SinglePoint:
// A Location that is not a DownholeLocation matches no zone, so the result is null.
zoneLinks = borehole.ZoneLinks.Where(ctpl => !ctpl.IsNullObject() && !ctpl.AssociatedZone.IsNullObject() && Location is DownholeLocation && ((DownholeLocation)Location).TopMeasuredDepth >= ctpl.ZoneTopMeasuredDepth && ((DownholeLocation)Location).TopMeasuredDepth <= ctpl.ZoneBottomMeasuredDepth);
break;
case FluidEntryType.Distributed:
zoneLinks = borehole.ZoneLinks.Where(cslr => !cslr.IsNullObject() && !cslr.AssociatedZone.IsNullObject() && Location is DownholeLocation && ((DownholeLocation)Location).TopMeasuredDepth >= cslr.ZoneTopMeasuredDepth && ((DownholeLocation)Location).BottomMeasuredDepth <= cslr.ZoneBottomMeasuredDepth);
break;
}
// Exactly one match is required. No match, or overlapping zones that give two matches, both return
// null.
if (zoneLinks != null && zoneLinks.Count() == 1)
{
return zoneLinks.First();
}
}
}
return null;
}

///<summary>Tests to determine if this FluidLink represents a point open to the borehole (openhole or gravel pack open hole)</summary>
public bool IsOpenHole()
{
// The test looks at the innermost non-tubing section at the perforation, which is the one
// GetAssociatedCasing picks.
TubingSection casing = GetAssociatedCasing();
return casing != null && casing.SectionType == SectionType.OpenHole;
}

///<summary>Returns the associated casing, if applicable, if this flowing object is a perforation.</summary>
public TubingSection GetAssociatedCasing()
{
  // A non-perforation, or a perforation without a downhole location, yields null. A SinglePoint
  // entry looks up sections at its top depth, and any other entry type looks up sections across
  // its depth interval.
  var perforation = this as Perforation;
  if (perforation != null)
  {
    var location = perforation.Location as DownholeLocation;
    if (!location.IsNullObject())
    {
      var publicCombiTubings = perforation.FluidEntryType==FluidEntryType.SinglePoint?
        perforation.WellString.GetNonTubingSectionsAtDepth(location.TopMeasuredDepth):
        perforation.WellString.GetNonTubingSectionsBetweenDepths(location.TopMeasuredDepth, location.BottomMeasuredDepth);
      // An empty result returns null. Otherwise the section with the smallest outer diameter, the
      // innermost, is chosen.
      if (publicCombiTubings.Length != 0)
      {
        return publicCombiTubings.OrderBy(x => x.GetOuterDiameter()).FirstOrDefault();
      }
    }
  }
  return null;
}

///<summary>Returns the associated casing diameter, if applicable, if this flowing object is a perforation.</summary>
public double GetAssociatedCasingID()
{
  // NaN, not zero, signals that no casing applies, so callers should test for it with
  // double.IsNaN.
  TubingSection casing = GetAssociatedCasing();
  if (casing == null)
  {
    return double.NaN;
  }
  return casing.InnerDiameter;
}

///<summary>Gets the IPRModelType, useful for figuring out how to do a static inflow simulation (without solving a model equation) or determine if the model is suited to a bottom drill-in simulation.</summary>
public IPRModelType GetIPRModelType()
{
// Maps the active model's runtime type to an IPR model type. Because `is` also matches subclasses,
// the order of these checks decides the result for any model type derived from another listed
// type.
var ftc = CompModel;
  if (!ftc.IsNullObject())
  {
    if (ftc is PIModel)
    {
      return IPRModelType.WellPI;
    }
    else if (ftc is VogelModel)
    {
      return IPRModelType.VogelEquation;
    }
    else if (ftc is FetkovitchEquationModel)
    {
      return IPRModelType.FetkovitchEquation;
    }
    else if (ftc is JonesCompletionModel)
    {
      return IPRModelType.JonesEquation;
    }
    else if (ftc is BackPressureCompletionModel)
    {
      return IPRModelType.BackPressureEquation;
    }
    else if (ftc is DarcyCompletionModel)
    {
      return IPRModelType.DarcyEquation;
    }
    else if (ftc is ForchheimerCompletionModel)
    {
      return IPRModelType.ForchheimerEquation;
    }
    else if (ftc is HydraulicFractureCompletionModel)
    {
      return IPRModelType.HydraulicFracture;
    }
    else if (ftc is MultiPointIPRModel)
    {
      return IPRModelType.MultiPoint;
    }
    else if (ftc is TrilinearTransientModel)
    {
      return IPRModelType.TrilinearTransientIPR;
    }
    else if (ftc is DistributedCompletionModel)
    {
      // Distributed models are mapped further by CompletionModelType. An unlisted value throws
      // ArgumentException rather than falling back to a default.
      DistributedCompletionModel nd = (DistributedCompletionModel)ftc;
      switch (nd.CompletionModelType)
      {
        case DistributedCompletionType.HorizontalPI:
          return IPRModelType.DistributedPIHorizontal;
        case DistributedCompletionType.PSSBabuOdeh:
          return IPRModelType.BabuOdehPSS;
        case DistributedCompletionType.SSJoshi:
          return IPRModelType.JoshiSS;
        case DistributedCompletionType.VerticalPI:
          return IPRModelType.DistributedPIVertical;
        default:
          throw new ArgumentException(string.Format(@"Distributed completion type {0} is not recognized by the modeling code", nd.CompletionModelType));
      }
    }
  }

  // A null-object CompModel, or a model type not listed above, falls back to WellPI.
  return IPRModelType.WellPI; //General default
}

protected override bool IsBoundary
{
get
{
  // Every fluid link is treated as a boundary.
  return true;
}
}

/// <summary>
/// Needs an ambient transaction. Each associated boundary pair is locked before its CompletionName
/// is overwritten with this link's Name.
/// </summary>
protected override void UpdateBoundaryConditionName()
{
var transaction = HostingUtil.CheckTransaction();
foreach (BoundaryPair link in GetAssociatedBoundaryConditions())
{
transaction.Lock(link);
link.CompletionName = Name;
}
}

///<summary>Given the model, returns the associated Fluid (or null if not defined, or if the Model is not defined)</summary>
public Fluid GetAssociatedFluid(Model model)
{
  // A null model or one that is not IsGood yields null rather than a fallback fluid.
  if (model != null && model.IsGood)
  {
    return GetAssociatedFluid(model.FluidType, model.CurrentPVTFluid);
  }
  return null;
}

///<summary>Given a FluidMode and (optionally) a PVTFluid, returns the associated Fluid.</summary>
public Fluid GetAssociatedFluid(FluidMode fluidMode, PVTFluid pvtFluid)
{
// A zone, when present, supplies the fluid. pvtFluid is used only in fluidPVT mode, and any other
// mode returns null.
Zone zone = GetAssociatedZone();
if (zone != null)
{
return zone.GetAssociatedFluid(fluidMode, pvtFluid);
}
switch(fluidMode)
{
case FluidMode.fluidBlackOil:
{
return AssociatedBlackOilFluid;
}
case FluidMode.fluidCompositional:
{
return AssociatedCompositionalFluid;
}
case FluidMode.fluidPVT:
{
return pvtFluid;
}
case FluidMode.fluidMFL:
{
return AssociatedMFLFluid;
} 
default:
{ 
return null;
}
}
}

///<summary>Given a Model and a Fluid, associates the fluid to the appropriate property. Template fluids are rejected. If the model is null, or if there is an associated zone, does nothing.</summary>
public void SetAssociatedFluid(Model model, Fluid fluid)
{
  // The template check runs before the null-model check, so a template fluid throws even when
  // model is null.
  if (fluid != null)
  {
    if (fluid.IsBuiltinTemplate || fluid.IsTemplate)
    {
      throw new NotSupportedException("Can not use built-in template directly, use CreateBuiltinTemplateClone() API");
    }
  }

  if (model == null)
  {
    return;
  }
  // When a zone is associated nothing is stored, because GetAssociatedFluid reads from the zone in
  // that case.
  if (GetAssociatedZone() == null)
  {
    using (var transaction = NuDataManager.NewTransaction())
    {
      transaction.Lock(this);
      if (model.FluidType == FluidMode.fluidBlackOil)
      {
        // The `as` casts store null when the fluid does not match the model's type. For example,
        // passing a CompositionalFluid under a black-oil model clears AssociatedBlackOilFluid. In
        // PVT mode nothing is assigned, but the transaction still commits.
        AssociatedBlackOilFluid = fluid as BlackOilFluid;
      }
      else if (model.FluidType == FluidMode.fluidCompositional)
      {
        AssociatedCompositionalFluid = fluid as CompositionalFluid;
      }
      else if (model.FluidType == FluidMode.fluidMFL)
      {
        AssociatedMFLFluid = fluid as MFLFluid;
      }
      transaction.Commit();
    }
  }
}

/// <summary>
/// Clears OverridesInitialized so that TrySetOverridePhaseRatios copies the given ratios again, and
/// turns UseFluidOverrides on.
/// </summary>
public void SetOverridePhaseRatios(IFluidRatios ratios)
{
DataHelper.LockForWrite(this);

OverridesInitialized = false;
TrySetOverridePhaseRatios(true, () => ratios);
}


///<summary>A convenience method that takes ratios and sets the override values, unless the overrides were already initialized</summary>
public bool TrySetOverridePhaseRatios(bool useFluidOverrides, Func<IFluidRatios> getFluidRatios)
{
DataHelper.LockForWrite(this);
var flag=false;
if(useFluidOverrides && !OverridesInitialized)
{
if (getFluidRatios != null)
{
var ratios = getFluidRatios();
GLR = ratios.GLR;
GOR = ratios.GOR;
LGR = ratios.LGR;
OGR = ratios.OGR;
WaterCut = ratios.WaterCut;
WGR = ratios.WGR;
GWR = ratios.GWR;
UseGasRatio = ratios.UseGasRatio;
UseWaterRatio = ratios.UseWaterRatio;
flag=true;
}
OverridesInitialized = true;
}
UseFluidOverrides = useFluidOverrides;
return flag;
}

///<summary>Returns the Zone Pressure, or if not available, Link Pressure</summary>
public double Pressure
{
// The zone's pressure wins when exactly one zone link matches, and ReservoirPressure is used
// otherwise.
get
{
Zone zone = GetAssociatedZone();
if (zone != null)
{
return zone.Pressure;
}
return ReservoirPressure;
}
}

///<summary>Returns the Zone Temperature, or if not available, Link Temperature</summary>
public double Temperature
{
// The same zone-first rule as Pressure, falling back to ReservoirTemperature.
get
{
Zone zone = GetAssociatedZone();
if (zone != null)
{
return zone.Temperature;
}
return ReservoirTemperature;
}
}

internal FluidLink(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
: base(accessor, domainObjectImpl)
{
}

/// <summary>
/// Builds the facade with a null accessor.
/// </summary>
internal FluidLink(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
: base(null, domainObjectImpl)
{
}

/// <summary>
/// Casts Implementation on every access. All property storage below goes through this cast.
/// </summary>
private IImplFluidLink prev { get { return (IImplFluidLink)Implementation; } }
private FluidLink facade { get { return FacadeAccessor.Host.Admin.ToFacade<FluidLink>(null); } }

/// <summary>
/// Exposes the implementation interface type that `prev` casts to.
/// </summary>
public static Type InterfaceType { get { return typeof(IImplFluidLink); } }

///<summary>(Property) Gets or sets the associated BlackOilFluid</summary>
[Description("")]
public BlackOilFluid AssociatedBlackOilFluid
{
  get
  {
    // Converts the stored implementation reference back to its facade type on every read.
    return FacadeAccessor.Host.Admin.ToFacade<BlackOilFluid>(prev.AssociatedBlackOilFluid);
  }

  set
  {
    // Each setter checks write access first and then stores the implementation object behind the
    // facade. The same pattern repeats for every persisted property below.
    Util.WriteAccess(this);
    prev.AssociatedBlackOilFluid = (IImplBlackOilFluid)FacadeAccessor.Host.Admin.ToImpl(value);
  }
}

///<summary>(Property) Gets or sets the associated CompositionalFluid</summary>
[Description("")]
public CompositionalFluid AssociatedCompositionalFluid
{
  get
  {
    return FacadeAccessor.Host.Admin.ToFacade<CompositionalFluid>(prev.AssociatedCompositionalFluid);
  }

  set
  {
    Util.WriteAccess(this);
    prev.AssociatedCompositionalFluid = (IImplCompositionalFluid)FacadeAccessor.Host.Admin.ToImpl(value);
  }
}

///<summary>(Property) Gets or sets the associated MFLFluid</summary>
[Description("")]
public MFLFluid AssociatedMFLFluid
{
  get
  {
    return FacadeAccessor.Host.Admin.ToFacade<MFLFluid>(prev.AssociatedMFLFluid);
  }

  set
  {
    Util.WriteAccess(this);
    prev.AssociatedMFLFluid = (IImplMFLFluid)FacadeAccessor.Host.Admin.ToImpl(value);
  }
}

///<summary>(Property) Completion test type</summary>
[Description(@"Completion test type")]
public CompletionTestType CompletionTestType
{
  get
  {
    return prev.CompletionTestType;
  }

  set
  {
    Util.WriteAccess(this);
    prev.CompletionTestType = value;
  }
}

///<summary>(Property) Gets or sets the active CompletionModel</summary>
[Description("")]
public CompletionModel CompModel
{
  get
  {
    return FacadeAccessor.Host.Admin.ToFacade<CompletionModel>(prev.CompModel);
  }

  set
  {
    Util.WriteAccess(this);
    // Changes only the active reference. Linking the model to this link, initializing it and
    // running initAction happen in CreateCompletionModel or GetOrCreateCompletionModel instead.
    prev.CompModel = (IImplCompletionModel)FacadeAccessor.Host.Admin.ToImpl(value);
  }
}

///<summary>(Property) Use completion coning data</summary>
[Description(@"Use completion coning data")]
[DefaultValue(0.65)]
public double ConedGasSG
{
  get
  {
    // Defaults to 0.65 on create; Initialize assigns that value.
    return prev.ConedGasSG;
  }

  set
  {
    Util.WriteAccess(this);
    prev.ConedGasSG = value;
  }
}

///<summary>(Property) Gas-Liquid Ratio (GLR)</summary>
[UnitMeasurement("Gas_To_Liquid_Ratio")]
[Description(@"Gas-Liquid Ratio (GLR)")]
[Validator(GreaterThanOrEqualTo = 0.0)]
[Sensitivity("glr", "REPLACE")]
[SensitivityResourceKey("SV_Gas-Liquid_Ratio_GLR")]
public double GLR
{
  get
  {
    return prev.GLR;
  }

  set
  {
    Util.WriteAccess(this);
    prev.GLR = value;
  }
}

///<summary>(Property) Gas-Oil Ratio (GOR)</summary>
[UnitMeasurement("Gas_To_Liquid_Ratio")]
[Description(@"Gas-Oil Ratio (GOR)")]
[Validator(GreaterThanOrEqualTo = 0.0)]
[Sensitivity("gor", "REPLACE")]
[SensitivityResourceKey("SV_Gas-Oil_Ratio_GOR")]
public double GOR
{
  get
  {
    return prev.GOR;
  }

  set
  {
    Util.WriteAccess(this);
    prev.GOR = value;
  }
}

///<summary>(Property) Gets or sets the associated GravelPack</summary>
[Description("")]
public GravelPack Gravel
{
  get
  {
    return FacadeAccessor.Host.Admin.ToFacade<GravelPack>(prev.Gravel);
  }

  set
  {
    Util.WriteAccess(this);
    prev.Gravel = (IImplGravelPack)FacadeAccessor.Host.Admin.ToImpl(value);
  }
}

///<summary>(Property) Gas Water Ratio (GWR)</summary>
[UnitMeasurement("Gas_To_Liquid_Ratio")]
[Description(@"Gas Water Ratio (GWR)")]
[Validator(GreaterThanOrEqualTo = 0.0)]
[Sensitivity("gwr", "REPLACE")]
[SensitivityResourceKey("SV_Gas_Water_Ratio_GWR")]
public double GWR
{
  get
  {
    return prev.GWR;
  }

  set
  {
    Util.WriteAccess(this);
    prev.GWR = value;
  }
}

///<summary>(Property) Liquid-Gas Ratio (LGR)</summary>
[UnitMeasurement("Liquid_To_Gas_Ratio")]
[Description(@"Liquid-Gas Ratio (LGR)")]
[Validator(GreaterThanOrEqualTo = 0.0)]
[Sensitivity("lgr", "REPLACE")]
[SensitivityResourceKey("SV_Liquid-Gas_Ratio_LGR")]
public double LGR
{
  get
  {
    return prev.LGR;
  }

  set
  {
    Util.WriteAccess(this);
    prev.LGR = value;
  }
}

///<summary>(Property) Oil-Gas Ratio (OGR)</summary>
[UnitMeasurement("Liquid_To_Gas_Ratio")]
[Description(@"Oil-Gas Ratio (OGR)")]
[Validator(GreaterThanOrEqualTo = 0.0)]
[Sensitivity("ogr", "REPLACE")]
[SensitivityResourceKey("SV_Oil-Gas_Ratio_OGR")]
public double OGR
{
  get
  {
    return prev.OGR;
  }

  set
  {
    Util.WriteAccess(this);
    prev.OGR = value;
  }
}

///<summary>(Property) Overrides have been previously set by user action</summary>
[Description(@"Overrides have been previously set by user action")]
public bool OverridesInitialized
{
  get
  {
    return prev.OverridesInitialized;
  }

  set
  {
    Util.WriteAccess(this);
    // TrySetOverridePhaseRatios reads this flag to decide whether to copy ratios, and
    // SetOverridePhaseRatios clears it.
    prev.OverridesInitialized = value;
  }
}

///<summary>(Property) Reservoir Pressure</summary>
[UnitMeasurement("Pressure")]
[Description(@"Reservoir Pressure")]
[Sensitivity("pwstatic", "REPLACE")]
[SensitivityResourceKey("SV_Reservoir_Pressure")]
[Validator(Required = true, GreaterThanOrEqualTo = 6894.75729, LessThanOrEqualTo = 344737864.0)]
public double ReservoirPressure
{
  get
  {
    return prev.ReservoirPressure;
  }

  set
  {
    Util.WriteAccess(this);
    // The Validator attribute declares bounds, but the setter itself stores any value it is given.
    prev.ReservoirPressure = value;
  }
}

///<summary>(Property) Reservoir Temperature</summary>
[UnitMeasurement("Temperature")]
[Description(@"Reservoir Temperature")]
[Sensitivity("temp", "REPLACE")]
[SensitivityResourceKey("SV_Reservoir_Temperature")]
[Validator(Required = true, GreaterThan = 255.37223)]
public double ReservoirTemperature
{
  get
  {
    return prev.ReservoirTemperature;
  }

  set
  {
    Util.WriteAccess(this);
    prev.ReservoirTemperature = value;
  }
}

///<summary>(Property) Use completion coning data</summary>
[Description(@"Use completion coning data")]
public bool UseConingData
{
  get
  {
    return prev.UseConingData;
  }

  set
  {
    Util.WriteAccess(this);
    prev.UseConingData = value;
  }
}

///<summary>(Property) Override Fluid Ratios</summary>
[Description(@"Override Fluid Ratios")]
public bool UseFluidOverrides
{
  get
  {
    return prev.UseFluidOverrides;
  }

  set
  {
    Util.WriteAccess(this);
    // TrySetOverridePhaseRatios sets this on every call, whether or not ratios were copied.
    prev.UseFluidOverrides = value;
  }
}

///<summary>(Property) Gas oil ratio type</summary>
[Description(@"")]
public GasOilRatioType UseGasRatio
{
  get
  {
    return prev.UseGasRatio;
  }

  set
  {
    Util.WriteAccess(this);
    prev.UseGasRatio = value;
  }
}

///<summary>(Property) Use completion test data</summary>
[Description(@"Use completion test data")]
public bool UseTestData
{
  get
  {
    return prev.UseTestData;
  }

  set
  {
    Util.WriteAccess(this);
    prev.UseTestData = value;
  }
}

///<summary>(Property) Gas water ratio type</summary>
[Description(@"")]
public GasWaterRatioType UseWaterRatio
{
  get
  {
    return prev.UseWaterRatio;
  }

  set
  {
    Util.WriteAccess(this);
    prev.UseWaterRatio = value;
  }
}

///<summary>(Property) Water Cut</summary>
[UnitMeasurement("Water_Cut")]
[Description(@"Water Cut")]
[Validator(Required = true, GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 1.0)]
[Sensitivity("wcut", "REPLACE")]
[SensitivityResourceKey("SV_Water_Cut")]
[DefaultValue(0)]
public double WaterCut
{
  get
  {
    // A fraction: the Validator attribute declares a range from 0 to 1.
    return prev.WaterCut;
  }

  set
  {
    Util.WriteAccess(this);
    prev.WaterCut = value;
  }
}

///<summary>(Property) Water-Gas Ratio (WGR)</summary>
[UnitMeasurement("Liquid_To_Gas_Ratio")]
[Description(@"Water-Gas Ratio (WGR)")]
[Validator(GreaterThanOrEqualTo = 0.0)]
[Sensitivity("wgr", "REPLACE")]
[SensitivityResourceKey("SV_Water-Gas_Ratio_WGR")]
public double WGR
{
  get
  {
    return prev.WGR;
  }

  set
  {
    Util.WriteAccess(this);
    prev.WGR = value;
  }
}

public static bool operator !=(FluidLink fluidLink1, FluidLink fluidLink2)
{
// Defined through ==, so both operators stay consistent with each other.
return !(fluidLink1 == fluidLink2);
}
public static bool operator ==(FluidLink fluidLink1, FluidLink fluidLink2)
{
  // Delegates to OperatorEqualEqualHelper; Equals routes through this operator as well.
  return OperatorEqualEqualHelper(fluidLink1, fluidLink2);
}

/// <summary>
/// Maps property names to getters before base adds its own. TestData, ConingData and Fluids are
/// readable here but have no setters in SetAttributeValue.
/// </summary>
protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
{
  dict.Add(@"ReservoirPressure", me => (me as FluidLink).ReservoirPressure);
  dict.Add(@"ReservoirTemperature", me => (me as FluidLink).ReservoirTemperature);
  dict.Add(@"CompletionTestType", me => (me as FluidLink).CompletionTestType);
  dict.Add(@"UseTestData", me => (me as FluidLink).UseTestData);
  dict.Add(@"UseConingData", me => (me as FluidLink).UseConingData);
  dict.Add(@"ConedGasSG", me => (me as FluidLink).ConedGasSG);
  dict.Add(@"UseGasRatio", me => (me as FluidLink).UseGasRatio);
  dict.Add(@"UseWaterRatio", me => (me as FluidLink).UseWaterRatio);
  dict.Add(@"GOR", me => (me as FluidLink).GOR);
  dict.Add(@"OGR", me => (me as FluidLink).OGR);
  dict.Add(@"GLR", me => (me as FluidLink).GLR);
  dict.Add(@"LGR", me => (me as FluidLink).LGR);
  dict.Add(@"GWR", me => (me as FluidLink).GWR);
  dict.Add(@"WGR", me => (me as FluidLink).WGR);
  dict.Add(@"WaterCut", me => (me as FluidLink).WaterCut);
  dict.Add(@"UseFluidOverrides", me => (me as FluidLink).UseFluidOverrides);
  dict.Add(@"OverridesInitialized", me => (me as FluidLink).OverridesInitialized);
  dict.Add(@"CompModel", me => (me as FluidLink).CompModel);
  dict.Add(@"Gravel", me => (me as FluidLink).Gravel);
  dict.Add(@"AssociatedBlackOilFluid", me => (me as FluidLink).AssociatedBlackOilFluid);
  dict.Add(@"AssociatedCompositionalFluid", me => (me as FluidLink).AssociatedCompositionalFluid);
  dict.Add(@"AssociatedMFLFluid", me => (me as FluidLink).AssociatedMFLFluid);
  dict.Add(@"TestData", me => (me as FluidLink).TestData);
  dict.Add(@"ConingData", me => (me as FluidLink).ConingData);
  dict.Add(@"Fluids", me => (me as FluidLink).Fluids);
  base.GetAttributeValue(dict);
}

protected override void OnUncache()
{
  base.OnUncache();
  // Dropping the cached wrappers after the base uncache makes later access build them again.
  m_InflowModels = null;
  m_TestData = null;
  m_ConingData = null;
  m_Fluids = null;
}

protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
{
  // Uses the indexer, so a key set again replaces the earlier entry, and base runs afterwards. The
  // casts unbox the value, so a value of the wrong type throws InvalidCastException.
  dict[@"ReservoirPressure"] = (me,value) => (me as FluidLink).ReservoirPressure = (double)value;
  dict[@"ReservoirTemperature"] = (me,value) => (me as FluidLink).ReservoirTemperature = (double)value;
  dict[@"CompletionTestType"] = (me,value) => (me as FluidLink).CompletionTestType = (CompletionTestType)value;
  dict[@"UseTestData"] = (me,value) => (me as FluidLink).UseTestData = (bool)value;
  dict[@"UseConingData"] = (me,value) => (me as FluidLink).UseConingData = (bool)value;
  dict[@"ConedGasSG"] = (me,value) => (me as FluidLink).ConedGasSG = (double)value;
  dict[@"UseGasRatio"] = (me,value) => (me as FluidLink).UseGasRatio = (GasOilRatioType)value;
  dict[@"UseWaterRatio"] = (me,value) => (me as FluidLink).UseWaterRatio = (GasWaterRatioType)value;
  dict[@"GOR"] = (me,value) => (me as FluidLink).GOR = (double)value;
  dict[@"OGR"] = (me,value) => (me as FluidLink).OGR = (double)value;
  dict[@"GLR"] = (me,value) => (me as FluidLink).GLR = (double)value;
  dict[@"LGR"] = (me,value) => (me as FluidLink).LGR = (double)value;
  dict[@"GWR"] = (me,value) => (me as FluidLink).GWR = (double)value;
  dict[@"WGR"] = (me,value) => (me as FluidLink).WGR = (double)value;
  dict[@"WaterCut"] = (me,value) => (me as FluidLink).WaterCut = (double)value;
  dict[@"UseFluidOverrides"] = (me,value) => (me as FluidLink).UseFluidOverrides = (bool)value;
  dict[@"OverridesInitialized"] = (me,value) => (me as FluidLink).OverridesInitialized = (bool)value;
  dict[@"CompModel"] = (me,value) => (me as FluidLink).CompModel = (CompletionModel)value;
  dict[@"Gravel"] = (me,value) => (me as FluidLink).Gravel = (GravelPack)value;
  dict[@"AssociatedBlackOilFluid"] = (me,value) => (me as FluidLink).AssociatedBlackOilFluid = (BlackOilFluid)value;
  dict[@"AssociatedCompositionalFluid"] = (me,value) => (me as FluidLink).AssociatedCompositionalFluid = (CompositionalFluid)value;
  dict[@"AssociatedMFLFluid"] = (me,value) => (me as FluidLink).AssociatedMFLFluid = (MFLFluid)value;
  base.SetAttributeValue(dict);
}

public override bool Equals(object o)
{
  // A non-null object of another type is unequal. Null or a FluidLink goes through operator ==.
  FluidLink p = o as FluidLink;
  if ((o != null) && ((object)p == null))
  {
    return false;
  }
  else
  {
  return this == p;
  }
}

public override int GetHashCode()
{
  // The hash comes from DurableId rather than from any property values.
  return DurableId.GetHashCode();
}

/// <summary>
/// Return the raw implementation collections, without conversion to facade types.
/// </summary>
private IDomainObjectCollection<IImplCompletionConingPoint> GetImplConingData() { return prev.ConingData; }

private IDomainObjectCollection<IImplFluid> GetImplFluids() { return prev.Fluids; }

private IDomainObjectCollection<IImplCompletionModel> GetImplInflowModels() { return prev.InflowModels; }

private IDomainObjectCollection<IImplCompletionTestPoint> GetImplTestData() { return prev.TestData; }

} // End of class FluidLink

} // End of namespace
