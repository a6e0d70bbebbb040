/*
 * Defines a network simulation operation that rebuilds its boundary conditions from the attached
 * model and keeps the surface options in step with it. When the Model property changes, a handler
 * reloads the boundary conditions and copies two default option values from the model's options.
 * The reload bulk-primes the network, wells and zones, then, in one transaction, deletes the
 * existing pairs and recreates one set each for unmodelled wellheads, sources, sinks, injectors
 * and zones. Constraint checks then look up pairs by node name, keeping only those whose surface
 * flag matches UseSurfaceBoundaryConditions.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using System;
  using System.Collections.Generic;
        using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using Velroren.Production.Engineering.Model.Infrastructure;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using System.Collections.Immutable;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
  
  
                
                [Serializable]
  [ExcludeFromCodeCoverage]
    [Description("")]
  public class NetworkSimOperation : Operation, INetworkOperation, INetworkSimOperation
  {
  
    /// <summary>
    /// Runs the base initialization first, then subscribes to Changing so later Model assignments
    /// trigger a reload.
    /// </summary>
    public override void Initialize(bool isCreate, bool isClone)
    {
      base.Initialize(isCreate, isClone);
      this.Changing += (sender, o) =>
        {
          // Reacts only when "Model" is among the changed property names and the new Model is
          // non-null, so clearing the model leaves the current boundary conditions in place.
          if (o.PropertyNames.Any(x => x == "Model") && Model != null)
{
            //refresh the dynamic boundrayconditions based on the model (e.g. zones after loading .feh)
            LoadBoundaryConditionsFromModel();

            //default surface option ilt tolerance loaded from the model
            SetDoubleOption(Constants.DefaultIltToleranceOptionName, (int)GetDefaultOptionValue(Constants.DefaultIltToleranceOptionName));

            //default surface option branch gas fraction
            SetDoubleOption(Constants.DefaultBranchGasFractionIOptionName, GetDefaultOptionValue(Constants.DefaultBranchGasFractionIOptionName));
          }
        };
    }
    
    public void LoadBoundaryConditionsFromModel()
    {
      // Uses a fresh data-manager transaction and a DoNothingBoundaryPairs collection as the pair
      // sink for the full reload.
      LoadBoundaryConditionsFromModel(()=> NuDataManager.NewTransaction(), new DoNothingBoundaryPairs());
    }

    public override string VpcWarningPropertyName
    {
      get { return CoreStrings.UseVPCForGasLift; }
    }

    /// <summary>
    /// Reloads every boundary condition from Model: primes related data in bulk, then deletes and
    /// recreates the pairs inside the transaction from transFactory.
    /// </summary>
    public override void LoadBoundaryConditionsFromModel(Func<INuTransaction> transFactory, [NamedParameter]ICollection<BoundaryPair> boundaryPairs)
    {
      // The token is given one action that allocates an empty FluidFlashResultsMap and one that
      // resets it to null, so the map is scoped to this reload.
      using (new DisposableToken(() => FluidFlashResultsMap = new Dictionary<IFlashFluid, Operation.FluidFlashResults>(), () => FluidFlashResultsMap = null, true))
      {
        using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
        {
          // Priming follows the ownership chain: wellheads, then their boreholes, then their well
          // strings, then the downhole equipment and its locations and inflow models. The loops
          // below can then read these objects without fetching each one separately.
          var networks = Model.Networks;
          var wellheads = NetworkAccessor.PrimeEquipment(networks).OfType<WellHead>().ToList();
          WellHeadAccessor.PrimeWellStreamOutlets(wellheads, null);
          var boreholes = WellHeadAccessor.PrimeBoreholes(wellheads, null).ToList();
          var wellStrings = BoreholeAccessor.PrimeWellStrings(boreholes).ToList();
          var equipments = WellStringAccessor.PrimeDownholeEquipment(wellStrings).ToList();
          EquipmentAccessor.PrimeLocation(equipments);
          FluidLinkAccessor.PrimeInflowModels(equipments.OfType<FluidLink>());
          WellStringAccessor.PrimeSections(wellStrings);
          NetworkAccessor.PrimeZones(networks);
          ModelAccessor.PrimeFluids(new[] { Model });
          // The delete and all recreations share one transaction; an exception before Commit
          // leaves the using block without committing.
          using (INuTransaction transaction = transFactory())
          {
            DeleteExistingBoundaryConditions();
            // Only wellheads whose own Model is null get a well boundary condition here.
            foreach (var well in Model.Networks.SelectMany(x => x.Equipment).OfType<WellHead>().Where(w => w.Model == null))
            {
              CreateWellBoundaryCondition(well, boundaryPairs);
            }
            foreach (var source in Model.Networks.SelectMany(x => x.Equipment).OfType<Source>())
            {
              CreateSourceBoundaryCondition(source, boundaryPairs);
            }
            foreach (var sink in Model.Networks.SelectMany(x => x.Equipment).OfType<Sink>())
            {
              CreateSinkBoundaryCondition(sink, boundaryPairs);
            }
            foreach (var injector in Model.Networks.SelectMany(x => x.Equipment).OfType<Injector>())
            {
              CreateInjectorBoundaryCondition(injector, boundaryPairs);
            }
            foreach (var zone in Model.Networks.SelectMany(x => x.Zones))
            {
              CreateZoneBoundaryCondition(zone, boundaryPairs);
            }
            transaction.Commit();
  }
}
}
}

    /// <inheritdoc />
    protected override BoundaryPair CreateSourceBoundaryCondition(Source source, Equipment equip, [NamedParameter]ICollection<BoundaryPair> boundaryPairs)
    {
      base.CreateSourceBoundaryCondition(source, equip, boundaryPairs);
      var boundaryPair = base.CreateSourceBoundaryCondition(source, equip, boundaryPairs);
      // Flags the pair as a surface condition, so GetSurfaceBoundaryConditionOfNode matches it
      // while UseSurfaceBoundaryConditions is true.
      boundaryPair.IsSurfaceCondition = true;
      return null;
    }

    /// <inheritdoc />
    public override BoundaryPair CreateSinkBoundaryCondition(Sink sink, [NamedParameter]ICollection<BoundaryPair> boundaryPairs)
    {
      base.CreateSinkBoundaryCondition(sink, boundaryPairs);
      var boundaryPair = base.CreateSinkBoundaryCondition(sink, boundaryPairs);
      boundaryPair.IsSurfaceCondition = true;
      return null;
    }

    /// <inheritdoc />
    public override BoundaryPair CreateInjectorBoundaryCondition(Injector injector, [NamedParameter]ICollection<BoundaryPair> boundaryPairs)
    {
      base.CreateInjectorBoundaryCondition(injector, boundaryPairs);
      var boundaryPair = base.CreateInjectorBoundaryCondition(injector, boundaryPairs);
      boundaryPair.IsSurfaceCondition = true;
      return null;
    }

    /// <inheritdoc />
    public override BoundaryPair CreateZoneBoundaryCondition(Zone zone, [NamedParameter]ICollection<BoundaryPair> boundaryPairs)
    {
      base.CreateZoneBoundaryCondition(zone, boundaryPairs);
      var boundaryPair = base.CreateZoneBoundaryCondition(zone, boundaryPairs);
      boundaryPair.IsSurfaceCondition = true;
      return null;
    }

    /// <inheritdoc />
    public override void CreateWellStreamOutletBoundaryCondition(WellHead well, [NamedParameter]ICollection<BoundaryPair> boundaryPairs)
    {
      // A wellhead without a well stream outlet gets no outlet pair. Otherwise the outlet is
      // treated as a source attached to the wellhead and flagged as surface.
      if (well.WellStreamOutlet != null)
      {
        var boundaryPair = base.CreateSourceBoundaryCondition(well.WellStreamOutlet, well, boundaryPairs);
        boundaryPair.IsSurfaceCondition = true;
      }
    }

    /// <summary>
    /// Gets a surface option value based on option name.
    /// </summary>
    /// <param name="defaultValueName">The name of the default vlaue option.</param>
    /// <returns>Value of the default option</returns>
    private double GetDefaultOptionValue(string defaultValueName)
    {
      // Returns NaN when Model.Options is not an IEnumerable<Option>, or when the first option
      // with that name is missing or is not a DefaultOption.
      double value = double.NaN;
      var options = Model.Options as IEnumerable<Option>;
      DefaultOption defaultOption = null;

      if (options != null)
      {
        defaultOption = options.FirstOrDefault(option => option.Name == defaultValueName) as DefaultOption;
      }

      if (defaultOption != null)
      {
        value = defaultOption.Value;
      }

      return value;
    }

    /// <summary>
    /// Determines whether [boundary has defined flowrate by rate type] [the specified boundary pair].
    /// </summary>
    /// <param name="boundaryPair">The boundary pair.</param>
    private static bool HasDefinedFlowRateByRateType(IBoundaryPair boundaryPair)
    {
      // Checks only the rate that matches FlowRateType; a pair whose type is LiquidFlowRate but
      // which holds only a gas rate counts as undefined. Any other enum value throws.
      switch (boundaryPair.FlowRateType)
      {
        case FlowRateType.LiquidFlowRate:
          return boundaryPair.LiquidFlowRate.IsNotNaN();
        case FlowRateType.GasFlowRate:
          return boundaryPair.GasFlowRate.IsNotNaN();
        case FlowRateType.MassFlowRate:
          return boundaryPair.MassFlowRate.IsNotNaN();
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Gets the node boundary conditions.
    /// </summary>
    /// <param name="node">The node.</param>
    private List<BoundaryPair> GetSurfaceBoundaryConditionOfNode(NamedItem node)
    {
      // Matches pairs by node name and keeps only those whose surface flag equals the current
      // UseSurfaceBoundaryConditions setting, so switching that flag changes which set constraints
      // are checked against.
      return BoundaryConditions.Where(b => b.Name == node.Name && b.IsSurfaceCondition == UseSurfaceBoundaryConditions).ToList();
    }

    /// <inheritdoc />
    public string IsConstraintValidOnCondition(RateConstraintItem constraint)
    {
      // An empty string means valid. A null constraint, or one with no constraints, always passes.
      if (constraint == null || !constraint.HasConstraints)
      {
        return string.Empty;
      }

      using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
      {
        // A constraint is rejected when any matching pair already fixes its flow rate, because the
        // node would then have both a defined rate and a rate constraint.
        var boundaryPairs = GetSurfaceBoundaryConditionOfNode(constraint.BoundaryNode);
        if (boundaryPairs.Any(HasDefinedFlowRateByRateType))
        {
          return CoreResourceStrings.Validation_ConstraintWellBoundaryFlowRate;
        }
      }

      return string.Empty;
    }

    /// <inheritdoc />
    public bool CanPublishBoundaryActiveStatus
    {
      get
      {
        return true;
      }
    }
    
    /// <inheritdoc />
    public bool CanPublishInitialConditions
    {
      get { return false; }
    }
  
  #region Casting constructors
    /// <summary>
    /// Wraps an existing implementation object; the accessor may be null, as in the single-argument
    /// overload below.
    /// </summary>
    internal NetworkSimOperation(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
     {
     }

    internal NetworkSimOperation(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
    {
    }
#endregion Casting constructors
  
    /// <summary>
    /// Casts the shared Implementation to this type's interface; an implementation of another type
    /// throws InvalidCastException.
    /// </summary>
    private IImplNetworkSimOperation GetImpl
    {
       get { return (IImplNetworkSimOperation)this.Implementation; }
    }

    /// <summary>
    /// Exposes the implementation interface type so callers can map this facade to its
    /// implementation without an instance.
    /// </summary>
    public static Type InterfaceType
    { 
      get { return typeof(IImplNetworkSimOperation); }
    }
    
     /// <summary>
     /// Builds a fresh facade for a null implementation through the host's admin on each access.
     /// </summary>
     public virtual NetworkSimOperation NullObject  
     { 
             get { return this.FacadeAccessor.Host.Admin.ToFacade<NetworkSimOperation>(null); }
     }



    #region Properties

          [Description("Use Surface Boundary Conditions")]
    public bool UseSurfaceBoundaryConditions
      {
        get { return GetImpl.UseSurfaceBoundaryConditions; }
        // Util.WriteAccess runs before the value is written through to the implementation.
        set { Util.WriteAccess(this); GetImpl.UseSurfaceBoundaryConditions = value; }
      }
    #endregion

    /// <summary>
    /// Registers a getter for this class's own attribute and adds DurableId only when no getter is
    /// already present, because Add would throw on a duplicate key. The base class then adds its
    /// own attributes.
    /// </summary>
    protected override  void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
       dict.Add("UseSurfaceBoundaryConditions", (me) => (me as NetworkSimOperation).UseSurfaceBoundaryConditions);
       if (!dict.ContainsKey("DurableId"))
       {
         dict.Add("DurableId", (me) => (me as NetworkSimOperation).DurableId);
       }

       base.GetAttributeValue(dict);
    }
    protected override void OnUncache()
    {
      base.OnUncache();
    }

    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      // Uses the indexer, so this setter replaces any existing entry under the same key; the value
      // must be a boxed bool.
      dict["UseSurfaceBoundaryConditions"] = (me, value) => (me as NetworkSimOperation).UseSurfaceBoundaryConditions = (Boolean)value;
      base.SetAttributeValue(dict);
    }
    
    #region EQUALITY OPERATORS

    ///<inheritdoc />
      public override bool Equals(object o)
      {
        var to = o as NetworkSimOperation;
        // A non-null object of another type is never equal. Otherwise the result comes from the ==
        // operator, including the null case.
        if (o != null && to == null)
        {
          return false;
        }
        return this == to;
      }
      ///<inheritdoc />
      public override int GetHashCode()
      {
        // The hash comes from DurableId, so objects that are equal should share the same
        // DurableId.
        return DurableId.GetHashCode();
      }
     
      ///<inheritdoc />
      public static bool operator !=(NetworkSimOperation networkSimOperation1, NetworkSimOperation networkSimOperation2)
      { 
        return !(networkSimOperation1 == networkSimOperation2); 
      }

      ///<inheritdoc />
      public static bool operator ==(NetworkSimOperation networkSimOperation1, NetworkSimOperation networkSimOperation2)
      { 
        // Both == and != go through OperatorEqualEqualHelper, so all equality checks for this type
        // agree.
        return OperatorEqualEqualHelper<NetworkSimOperation>(networkSimOperation1, networkSimOperation2); 
      }
    
    #endregion
  
    #region Create Arguments
    /// <summary>
    /// Carries the name to use when a new instance of this operation is created.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class NetworkSimOperationCreateArgs : ICreateArgs
    {
            public string Name { get; set; }
 }

    #endregion 
  }
}
