/*
 * Wraps an implementation object as a domain facade holding the optimizer limits for one boundary
 * node (a WellHead, Flowline or Sink) of a WellOptimizerOperation. Static tables decide which
 * limit properties apply. ConstraintPropertyNames picks a generator by the node's exact runtime
 * type, and for wells that generator joins property sets according to the well's lift flags.
 * SetConstraintType derives ConstraintType from the node, the Is* properties check it against the
 * node, and GetTypeFromConstraint maps a property name back to a type. Every property reads and
 * writes through the implementation, and the attribute dictionaries expose the same properties by
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [Serializable]
  [ExcludeFromCodeCoverage]

  [Description("")]
  public partial class LocalConstraintItem : NamedItem, ILocalConstraintItem
  {
    #region Static
    /// <summary>
    /// Public label text for dual string wells; nothing in this class reads it, and SiblingWellId
    /// holds the Id of the paired well.
    /// </summary>
    public const string DualStringLabel = "Dual string";
    /// <summary>
    /// Lookup keyed by exact Type, so only nodes whose runtime type is exactly WellHead, Flowline
    /// or Sink find an entry; an instance of a subclass of one of these finds none and
    /// ConstraintPropertyNames returns an empty sequence for it.
    /// </summary>
    private static Dictionary<Type, Func<LocalConstraintItem, IEnumerable<string>>> boundaryNodeSpecificProperties = new Dictionary<Type, Func<LocalConstraintItem, IEnumerable<string>>>()
      {
        {typeof(WellHead),WellHeadSpecifiProperties },
        {typeof(Flowline),FlowlineSpecificProperties },
        {typeof(Sink),SinkSpecificProperties }
      };

    /// <summary>
    /// Maps the properties that belong to one lift method to the constraint type that owns them.
    /// Shared limits such as MaxLiquidRate are left out so that GetTypeFromConstraint falls back to
    /// the item's current type for them. MinPower and MaxPower map to Pcp, although espProperties
    /// also lists them.
    /// </summary>
    private static Dictionary<string, OptimizerConstraintTypes> constraintTypeToProperties = new Dictionary<string, OptimizerConstraintTypes>()
      {
        {"MinGasliftRate", OptimizerConstraintTypes.Gaslift },
        {"MaxGasliftRate", OptimizerConstraintTypes.Gaslift },
        {"AlhanatiCheck", OptimizerConstraintTypes.Gaslift },
        {"MinFrequency", OptimizerConstraintTypes.Esp },
        {"MaxFrequency", OptimizerConstraintTypes.Esp },
        {"MinPower", OptimizerConstraintTypes.Pcp },
        {"MaxPower", OptimizerConstraintTypes.Pcp },
        {"MinBeanSize", OptimizerConstraintTypes.Choke },
        {"MaxBeanSize", OptimizerConstraintTypes.Choke },
      };

    /// <summary>
    /// Names offered for gas lift wells: the lift-rate pair plus the ten shared rate, temperature,
    /// pressure, EVR and velocity limits. WellHeadSpecifiProperties adds MaxChpForGasInjection on
    /// top of these when the well uses a gas lift valve.
    /// </summary>
    private static readonly HashSet<string> gaslitProperties = new HashSet<string>()
    {
      "MinGasliftRate","MaxGasliftRate",
      "MinLiquidRate","MaxLiquidRate",
      "MinTotalGasRate","MaxTotalGasRate",
      "MaxWaterRate",
      "MaxWellheadTemperature",
      "MaxDrawdownPressure",
      "MinBubblePointPressure",
      "MaxEvr",
      "MaxVelocity"
    };
    /// <summary>
    /// Names offered for ESP wells: the frequency and power pairs plus the same ten shared limits
    /// found in the gas lift set.
    /// </summary>
    private static readonly HashSet<string> espProperties = new HashSet<string>()
    {
      "MinFrequency","MaxFrequency",
      "MinPower", "MaxPower","MinLiquidRate", "MaxLiquidRate",
      "MinTotalGasRate", "MaxTotalGasRate", "MaxWaterRate", "MaxWellheadTemperature",
      "MaxDrawdownPressure", "MinBubblePointPressure","MaxEvr", "MaxVelocity"
    };
    /// <summary>
    /// Names offered for PCP wells (see WellHeadSpecifiProperties): the same as the ESP set, except
    /// that MinSpeed and MaxSpeed take the place of the frequency pair.
    /// </summary>
    private static readonly HashSet<string> espScsProperties = new HashSet<string>()
    {
      "MinSpeed","MaxSpeed",
      "MinPower", "MaxPower",
      "MinLiquidRate", "MaxLiquidRate",
      "MinTotalGasRate", "MaxTotalGasRate",
      "MaxWaterRate", "MaxWellheadTemperature",
      "MaxDrawdownPressure", "MinBubblePointPressure",
      "MaxEvr", "MaxVelocity"
    };
    /// <summary>
    /// Names offered for choke wells: the bean-size pair plus the ten shared limits.
    /// </summary>
    private static readonly HashSet<string> chokeProperties = new HashSet<string>()
    {
      "MinBeanSize", "MaxBeanSize", "MinLiquidRate", "MaxLiquidRate",
      "MinTotalGasRate", "MaxTotalGasRate",
      "MaxWaterRate", "MaxWellheadTemperature",
      "MaxDrawdownPressure", "MinBubblePointPressure",
      "MaxEvr", "MaxVelocity"
    };

    /// <summary>
    /// Names offered for flowlines. These are rate, EVR, velocity and composition limits only, with
    /// no well-only limits such as drawdown or wellhead temperature.
    /// </summary>
    private static readonly HashSet<string> flowlineProperties = new HashSet<string>()
    {
      "MaxLiquidRate","MaxWaterRate","MaxOilRate",
      "MinTotalGasRate","MaxTotalGasRate",
      "MaxEvr","MaxVelocity",
      "MaxGor","MaxH2s","MaxCo2"
    };
    /// <summary>
    /// Names offered for sinks: the flowline set without MaxEvr and MaxVelocity.
    /// </summary>
    private static readonly HashSet<string> sinkProperties = new HashSet<string>()
    {
      "MaxLiquidRate","MaxWaterRate","MaxOilRate",
      "MinTotalGasRate","MaxTotalGasRate",
      "MaxGor","MaxH2s","MaxCo2"
    };

    /// <summary>
    /// Returns the set of property names that apply to this constraint's boundary node. The lookup
    /// uses bn.GetType(), so BoundaryNode must be set for it to work. Wrapping the generator output
    /// in a HashSet removes the names that lift sets share. Example: a gas lift well with a valve
    /// that is also an ESP well yields 12 gas lift names, 1 valve name and 14 ESP names, but 10 of
    /// the ESP names repeat, so the set holds 17.
    /// </summary>
    public static IEnumerable<string> ConstraintPropertyNames(LocalConstraintItem constraint)
    {

      var bn = constraint.BoundaryNode as NamedItem;
      if (!boundaryNodeSpecificProperties.ContainsKey(bn.GetType()))
      {
        return Enumerable.Empty<string>();
      }

      return new HashSet<string>(boundaryNodeSpecificProperties[bn.GetType()](constraint));

    }


    /// <summary>
    /// Yields nothing unless the node is a WellHead and IsControlledWell is true. After that each
    /// lift flag adds its own set independently, so a well with several flags yields the sets one
    /// after another, repeats included; ConstraintPropertyNames removes the repeats.
    /// </summary>
    private static IEnumerable<string> WellHeadSpecifiProperties(LocalConstraintItem constraint)
    {
      var well = constraint.BoundaryNode as WellHead;
      if (well == null)
      {
        yield break;
      }
      if (!constraint.IsControlledWell)
      {
        yield break;
      }
      if (well.IsGasliftWell)
      {
        foreach (var p in gaslitProperties)
        {
          yield return p;
        }
        // MaxChpForGasInjection is only checked inside the gas lift branch, so a well that has
        // UseGasliftValve but is not a gas lift well never offers it.
        if (well.UseGasliftValve)
        {
          yield return "MaxChpForGasInjection";
        }
      }

      if (well.IsEspWell)
      {
        foreach (var p in espProperties)
        {
          yield return p;
        }
      }

      // PCP wells get the speed-based set, not a set of their own named after PCP.
      if (well.IsPcpWell)
      {
        foreach (var p in espScsProperties)
        {
          yield return p;
        }
      }

      if (well.IsChokeWell)
      {
        foreach (var p in chokeProperties)
        {
          yield return p;
        }
      }

    }

    /// <summary>
    /// Flowlines offer their fixed set whatever the constraint's state; the parameter is not read.
    /// </summary>
    private static IEnumerable<string> FlowlineSpecificProperties(LocalConstraintItem fl)
    {
      foreach (var p in flowlineProperties)
      {
        yield return p;
      }
    }

    /// <summary>
    /// Sinks likewise offer their fixed set, with no check of IsControlledWell or any other flag.
    /// </summary>
    private static IEnumerable<string> SinkSpecificProperties(LocalConstraintItem n)
    {
      foreach (var p in sinkProperties)
      {
        yield return p;
      }
    }

    /// <summary>
    /// Creation arguments that carry only a name.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LocalConstraintItemCreateArgs : ICreateArgs
    {
      public string name { get; set; }
    }
    #endregion Static

    #region Public

    /// <summary>
    /// False for any node that is not a WellHead. For a well, the answer comes from the well
    /// itself, given this constraint and its Operation.
    /// </summary>
    public bool IsWellTurnedOffForOptimizer
    {
      get
      {
        var well = BoundaryNode as WellHead;
        if (well == null)
        {
          return false;
        }

        return well.IsTurnedOffForOptimizer(Operation, this);
      }
    }

    /// <summary>
    /// The Is* properties need both halves to agree: the stored ConstraintType and the node's
    /// current flags. A constraint stored as Gaslift reports false here once its well's gas lift
    /// flag is cleared, until SetConstraintType is run again.
    /// </summary>
    public bool IsGaslift
    {
      get
      {
        var well = BoundaryNode as WellHead;
        if (well == null)
        {
          return false;
        }

        return ConstraintType == OptimizerConstraintTypes.Gaslift && well.IsGasliftWell;
      }
    }
    public bool IsEsp
    {
      get
      {
        var well = BoundaryNode as WellHead;
        if (well == null)
        {
          return false;
        }

        return ConstraintType == OptimizerConstraintTypes.Esp && well.IsEspWell;
      }
    }
    public bool IsPcp
    {
      get
      {
        var well = BoundaryNode as WellHead;
        if (well == null)
        {
          return false;
        }

        return ConstraintType == OptimizerConstraintTypes.Pcp && well.IsPcpWell;
      }
    }
    public bool IsChoke
    {
      get
      {
        var well = BoundaryNode as WellHead;
        if (well == null)
        {
          return false;
        }

        return ConstraintType == OptimizerConstraintTypes.Choke && well.IsChokeWell;
      }
    }
    /// <summary>
    /// True only when the type is NoControl and the well has none of the four lift flags. This
    /// mirrors the final else branch of SetConstraintType.
    /// </summary>
    public bool IsNoControl
    {
      get
      {
        var well = BoundaryNode as WellHead;
        if (well == null)
        {
          return false;
        }

        return ConstraintType == OptimizerConstraintTypes.NoControl && !well.IsChokeWell && !well.IsEspWell && !well.IsPcpWell && !well.IsGasliftWell;
      }
    }
    /// <summary>
    /// The local is named well but is a Flowline cast; non-flowline nodes give false.
    /// </summary>
    public bool IsFlowline
    {
      get
      {
        var well = BoundaryNode as Flowline;
        if (well == null)
        {
          return false;
        }

        return ConstraintType == OptimizerConstraintTypes.Flowline;
      }
    }
    public bool IsSink
    {
      get
      {
        var well = BoundaryNode as Sink;
        if (well == null)
        {
          return false;
        }

        return ConstraintType == OptimizerConstraintTypes.Sink;
      }
    }

    /// <summary>
    /// Defaults are applied only to brand-new items: IsControlledWell and ForceStableFlow are set
    /// true and WellMayShutIn false. Clones and reloaded items skip them. The Changing handler is
    /// attached on every Initialize call, created or not, so change tracking works for loaded items
    /// as well.
    /// </summary>
    public override void Initialize(bool isCreate, bool isClone)
    {
      base.Initialize(isCreate, isClone);

      if (isCreate && !isClone)
      {
        IsControlledWell = true;
        WellMayShutIn = false;
        ForceStableFlow = true;
      }

      Changing += new EventHandler<DomainObjectChangeEventArgs>(LocalConstraintItem_Changing);
    }

    /// <summary>
    /// When ConstraintType changes on a well constraint, this stamps the UTC time on the
    /// operation's boundary condition for the same well, so other code can see that the well's
    /// setup changed. It returns early, changing nothing, if the item is not good, it has no
    /// operation or model, the model disables well change tracking, or no matching boundary
    /// condition exists.
    /// </summary>
    void LocalConstraintItem_Changing(object sender, DomainObjectChangeEventArgs e)
    {
      if (!this.IsGood)
      {
        return;
      }

      if (this.Operation == null || this.Operation.Model == null)
      {
        return;
      }

      if (this.Operation.Model.DisableWellChangeTracking)
      {
        return;
      }

      if (e.PropertyNames.Any(x => x == "ConstraintType"))
      {
        var well = this.BoundaryNode as WellHead;
        if (well == null)
        {
          return;
        }
        // Matches on node Id instead of object identity and takes the first match.
        var bc = this.Operation.BoundaryConditions.FirstOrDefault(b => b.BoundaryNode.Id == well.Id);
        if (bc == null)
        {
          return;
        }

        // The write to LastChanged goes through TransactionHelper.InsideTransaction on the
        // boundary condition, because domain writes here go through Util.WriteAccess and
        // transactions.
        TransactionHelper.InsideTransaction(bc, (INuTransaction t) =>
        {
          bc.LastChanged = DateTime.UtcNow;
        });
      }


    }

    /// <summary>
    /// Example: "MinFrequency" returns Esp and "AlhanatiCheck" returns Gaslift, while a shared name
    /// such as "MaxLiquidRate" is not in the table and returns this item's current ConstraintType.
    /// The lookup is case-sensitive.
    /// </summary>
    public OptimizerConstraintTypes GetTypeFromConstraint(string propName)
    {
      if (constraintTypeToProperties.ContainsKey(propName))
      {
        return constraintTypeToProperties[propName];
      }
      return ConstraintType;
    }

    /// <summary>
    /// Derives ConstraintType from the node. For wells the flags are tested in a fixed order (gas
    /// lift, ESP, PCP, choke), so a well that is both gas lift and ESP becomes Gaslift; a well with
    /// no flag becomes NoControl. A node that is neither a well, a flowline nor a sink leaves
    /// ConstraintType unchanged.
    /// </summary>
    public void SetConstraintType()
    {
      var well = BoundaryNode as WellHead;
      var flowline = BoundaryNode as Flowline;
      var sink = BoundaryNode as Sink;

      if (well != null)
      {
        if (well.IsGasliftWell)
        {
          ConstraintType = OptimizerConstraintTypes.Gaslift;
        }
        else if (well.IsEspWell)
        {
          ConstraintType = OptimizerConstraintTypes.Esp;
        }
        else if (well.IsPcpWell)
        {
          ConstraintType = OptimizerConstraintTypes.Pcp;
        }
        else if (well.IsChokeWell)
        {
          ConstraintType = OptimizerConstraintTypes.Choke;
        }
        else
        {
          ConstraintType = OptimizerConstraintTypes.NoControl;
        }
        // This check runs after the type is chosen and whatever that type is: any well that uses a
        // gas lift valve has AlhanatiCheck cleared, even if it ends up as an ESP or NoControl
        // type.
        if (well.UseGasliftValve)
        {
          AlhanatiCheck = false;
        }
      }
      // The flowline and sink checks are separate ifs run after the well branch, so if a node
      // matched more than one cast, the last assignment would win.
      if (flowline != null)
      {
        ConstraintType = OptimizerConstraintTypes.Flowline;
      }
      if (sink != null)
      {
        ConstraintType = OptimizerConstraintTypes.Sink;
      }
    }
    #endregion Public

    /// <summary>
    /// Used when a facade accessor is available; the facade's getters and setters reach
    /// FacadeAccessor.Host.Admin through it.
    /// </summary>
    internal LocalConstraintItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

    /// <summary>
    /// Passes a null accessor. Members that go through FacadeAccessor (BoundaryNode, Operation,
    /// NullObject) depend on the base class supplying one some other way.
    /// </summary>
    internal LocalConstraintItem(IDomainObjectImpl domainObjectImpl)
      : base(null, domainObjectImpl)
    {
    }

    #region private props

    /// <summary>
    /// Typed view of the base Implementation. The cast fails if the implementation does not
    /// implement IImplLocalConstraintItem.
    /// </summary>
    private IImplLocalConstraintItem m_Implementation { get { return (IImplLocalConstraintItem)Implementation; } }
    #endregion Private props

    #region public Props

    /// <summary>
    /// Exposes the implementation interface type to code that works with facade classes by type.
    /// </summary>
    public static Type InterfaceType
    {
      get
      {
        return typeof(IImplLocalConstraintItem);
      }
    }

    /// <summary>
    /// Every setter below calls Util.WriteAccess(this) before it writes the implementation, so a
    /// write is checked first and never reaches the implementation if that call throws. Getters
    /// read the implementation directly, with no check.
    /// </summary>
    [Description("")]

    public bool AlhanatiCheck
    {
      get
      {
        return m_Implementation.AlhanatiCheck;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.AlhanatiCheck = value;
      }
    }
    /// <summary>
    /// The getter converts the stored implementation node into its NamedItem facade. The setter
    /// converts the facade back and casts it to IImplNamedItem, so the value must map to a
    /// named-item implementation.
    /// </summary>
    [Description("")]

    public NamedItem BoundaryNode
    {
      get
      {
        return (FacadeAccessor.Host.Admin.ToFacade<NamedItem>(m_Implementation.BoundaryNode));
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.BoundaryNode = (IImplNamedItem)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
    /// <summary>
    /// Stored type of constraint. It is not kept in step with BoundaryNode automatically;
    /// SetConstraintType recomputes it, and changing it fires the Changing handler.
    /// </summary>
    [Description("")]

    public OptimizerConstraintTypes ConstraintType
    {
      get
      {
        return m_Implementation.ConstraintType;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.ConstraintType = value;
      }
    }
    [Description("")]

    public bool ForceStableFlow
    {
      get
      {
        return m_Implementation.ForceStableFlow;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.ForceStableFlow = value;
      }
    }
    /// <summary>
    /// Only when this is true does ConstraintPropertyNames offer any property names for a well;
    /// flowlines and sinks ignore it.
    /// </summary>
    [Description("")]

    public bool IsControlledWell
    {
      get
      {
        return m_Implementation.IsControlledWell;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.IsControlledWell = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Choke_Size")]
    public double MaxBeanSize
    {
      get
      {
        return m_Implementation.MaxBeanSize;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxBeanSize = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Pressure")]
    public double MaxChpForGasInjection
    {
      get
      {
        return m_Implementation.MaxChpForGasInjection;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxChpForGasInjection = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Percent")]
    public double MaxCo2
    {
      get
      {
        return m_Implementation.MaxCo2;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxCo2 = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Differential_Pressure")]
    public double MaxDrawdownPressure
    {
      get
      {
        return m_Implementation.MaxDrawdownPressure;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxDrawdownPressure = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Dimensionless")]
    public double MaxEvr
    {
      get
      {
        return m_Implementation.MaxEvr;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxEvr = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Frequency")]
    public double MaxFrequency
    {
      get
      {
        return m_Implementation.MaxFrequency;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxFrequency = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Gas_Flowrate")]
    public double MaxGasliftRate
    {
      get
      {
        return m_Implementation.MaxGasliftRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxGasliftRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Gas_To_Liquid_Ratio")]
    public double MaxGor
    {
      get
      {
        return m_Implementation.MaxGor;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxGor = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Percent")]
    public double MaxH2s
    {
      get
      {
        return m_Implementation.MaxH2s;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxH2s = value;
      }
    }
    /// <summary>
    /// MaxInjectionGasRate and MaxProducedGasRate are stored and exposed by name, but no
    /// property-name set in this class lists them.
    /// </summary>
    [Description("")]
    [UnitMeasurement("Gas_Flowrate")]
    public double MaxInjectionGasRate
    {
      get
      {
        return m_Implementation.MaxInjectionGasRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxInjectionGasRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Liquid_Flowrate")]
    public double MaxLiquidRate
    {
      get
      {
        return m_Implementation.MaxLiquidRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxLiquidRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Liquid_Flowrate")]
    public double MaxOilRate
    {
      get
      {
        return m_Implementation.MaxOilRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxOilRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Power")]
    public double MaxPower
    {
      get
      {
        return m_Implementation.MaxPower;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxPower = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Gas_Flowrate")]
    public double MaxProducedGasRate
    {
      get
      {
        return m_Implementation.MaxProducedGasRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxProducedGasRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Motor_Speed")]
    public double MaxSpeed
    {
      get
      {
        return m_Implementation.MaxSpeed;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxSpeed = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Gas_Flowrate")]
    public double MaxTotalGasRate
    {
      get
      {
        return m_Implementation.MaxTotalGasRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxTotalGasRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Velocity")]
    public double MaxVelocity
    {
      get
      {
        return m_Implementation.MaxVelocity;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxVelocity = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Liquid_Flowrate")]
    public double MaxWaterRate
    {
      get
      {
        return m_Implementation.MaxWaterRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxWaterRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Temperature")]
    public double MaxWellheadTemperature
    {
      get
      {
        return m_Implementation.MaxWellheadTemperature;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MaxWellheadTemperature = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Choke_Size")]
    public double MinBeanSize
    {
      get
      {
        return m_Implementation.MinBeanSize;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MinBeanSize = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Differential_Pressure")]
    public double MinBubblePointPressure
    {
      get
      {
        return m_Implementation.MinBubblePointPressure;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MinBubblePointPressure = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Frequency")]
    public double MinFrequency
    {
      get
      {
        return m_Implementation.MinFrequency;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MinFrequency = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Gas_Flowrate")]
    public double MinGasliftRate
    {
      get
      {
        return m_Implementation.MinGasliftRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MinGasliftRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Liquid_Flowrate")]
    public double MinLiquidRate
    {
      get
      {
        return m_Implementation.MinLiquidRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MinLiquidRate = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Power")]
    public double MinPower
    {
      get
      {
        return m_Implementation.MinPower;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MinPower = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Motor_Speed")]
    public double MinSpeed
    {
      get
      {
        return m_Implementation.MinSpeed;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MinSpeed = value;
      }
    }
    [Description("")]
    [UnitMeasurement("Gas_Flowrate")]
    public double MinTotalGasRate
    {
      get
      {
        return m_Implementation.MinTotalGasRate;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.MinTotalGasRate = value;
      }
    }

    /// <summary>
    /// Gives the facade that the admin returns for a null implementation, so callers get that
    /// object from ToFacade in place of a plain C# null.
    /// </summary>
    public virtual LocalConstraintItem NullObject
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<LocalConstraintItem>(null);
      }
    }


    /// <summary>
    /// Same pattern as BoundaryNode: implementation and facade are converted through the host admin
    /// in both directions.
    /// </summary>
    [Description("")]



    public WellOptimizerOperation Operation
    {
      get
      {
        return (FacadeAccessor.Host.Admin.ToFacade<WellOptimizerOperation>(m_Implementation.Operation));
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.Operation = (IImplWellOptimizerOperation)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
    [Description("Regenerate Curves")]
    public bool RegenerateCurves
    {
      get
      {
        return m_Implementation.RegenerateCurves;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.RegenerateCurves = value;
      }
    }
    /// <summary>
    /// Id of the paired well in a dual string. The value is stored as it is given, with no check
    /// against existing wells.
    /// </summary>
    [Description("The unique Id of the dual string well")]
    public int SiblingWellId
    {
      get
      {
        return m_Implementation.SiblingWellId;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.SiblingWellId = value;
      }
    }
    [Description("")]
    public bool WellMayShutIn
    {
      get
      {
        return m_Implementation.WellMayShutIn;
      }
      set
      {
        Util.WriteAccess(this);
        m_Implementation.WellMayShutIn = value;
      }
    }

    #endregion



    #region operators

    /// <summary>
    /// Defined through ==, so the two operators always give opposite results.
    /// </summary>
    public static bool operator !=(LocalConstraintItem localConstraintItem1, LocalConstraintItem localConstraintItem2)
    {
      return (!(localConstraintItem1 == localConstraintItem2));
    }

    /// <summary>
    /// Equality is handed to OdtDomainObjectBase.OperatorEqualEqualHelper. Equals and != both rely
    /// on it.
    /// </summary>
    public static bool operator ==(LocalConstraintItem localConstraintItem1, LocalConstraintItem localConstraintItem2)
    {
      return (OdtDomainObjectBase.OperatorEqualEqualHelper(localConstraintItem1, localConstraintItem2));
    }

    #endregion

    #region methods

    /// <summary>
    /// Registers a getter for each persisted property by name. Dictionary.Add throws if a key is
    /// already present, so every key listed here must be new. DurableId is guarded because the
    /// dictionary may already hold it. The base class adds its own entries last.
    /// </summary>
    protected override void GetAttributeValue(IDictionary<string, Getter> dict)
    {
      dict.Add("SiblingWellId", delegate(object me) { return ((LocalConstraintItem)me).SiblingWellId; });
      dict.Add("IsControlledWell", delegate(object me) { return ((LocalConstraintItem)me).IsControlledWell; });
      dict.Add("AlhanatiCheck", delegate(object me) { return ((LocalConstraintItem)me).AlhanatiCheck; });
      dict.Add("ForceStableFlow", delegate(object me) { return ((LocalConstraintItem)me).ForceStableFlow; });
      dict.Add("WellMayShutIn", delegate(object me) { return ((LocalConstraintItem)me).WellMayShutIn; });
      dict.Add("MinGasliftRate", delegate(object me) { return ((LocalConstraintItem)me).MinGasliftRate; });
      dict.Add("MaxGasliftRate", delegate(object me) { return ((LocalConstraintItem)me).MaxGasliftRate; });
      dict.Add("MaxChpForGasInjection", delegate(object me) { return ((LocalConstraintItem)me).MaxChpForGasInjection; });
      dict.Add("MinLiquidRate", delegate(object me) { return ((LocalConstraintItem)me).MinLiquidRate; });
      dict.Add("MaxLiquidRate", delegate(object me) { return ((LocalConstraintItem)me).MaxLiquidRate; });
      dict.Add("MinTotalGasRate", delegate(object me) { return ((LocalConstraintItem)me).MinTotalGasRate; });
      dict.Add("MaxTotalGasRate", delegate(object me) { return ((LocalConstraintItem)me).MaxTotalGasRate; });
      dict.Add("MaxWaterRate", delegate(object me) { return ((LocalConstraintItem)me).MaxWaterRate; });
      dict.Add("MaxWellheadTemperature", delegate(object me) { return ((LocalConstraintItem)me).MaxWellheadTemperature; });
      dict.Add("MaxDrawdownPressure", delegate(object me) { return ((LocalConstraintItem)me).MaxDrawdownPressure; });
      dict.Add("MinBubblePointPressure", delegate(object me) { return ((LocalConstraintItem)me).MinBubblePointPressure; });
      dict.Add("MaxEvr", delegate(object me) { return ((LocalConstraintItem)me).MaxEvr; });
      dict.Add("MaxVelocity", delegate(object me) { return ((LocalConstraintItem)me).MaxVelocity; });
      dict.Add("MinPower", delegate(object me) { return ((LocalConstraintItem)me).MinPower; });
      dict.Add("MaxPower", delegate(object me) { return ((LocalConstraintItem)me).MaxPower; });
      dict.Add("MinFrequency", delegate(object me) { return ((LocalConstraintItem)me).MinFrequency; });
      dict.Add("MaxFrequency", delegate(object me) { return ((LocalConstraintItem)me).MaxFrequency; });
      dict.Add("MinSpeed", delegate(object me) { return ((LocalConstraintItem)me).MinSpeed; });
      dict.Add("MaxSpeed", delegate(object me) { return ((LocalConstraintItem)me).MaxSpeed; });
      dict.Add("MinBeanSize", delegate(object me) { return ((LocalConstraintItem)me).MinBeanSize; });
      dict.Add("MaxBeanSize", delegate(object me) { return ((LocalConstraintItem)me).MaxBeanSize; });
      dict.Add("MaxProducedGasRate", delegate(object me) { return ((LocalConstraintItem)me).MaxProducedGasRate; });
      dict.Add("MaxInjectionGasRate", delegate(object me) { return ((LocalConstraintItem)me).MaxInjectionGasRate; });
      dict.Add("MaxGor", delegate(object me) { return ((LocalConstraintItem)me).MaxGor; });
      dict.Add("MaxCo2", delegate(object me) { return ((LocalConstraintItem)me).MaxCo2; });
      dict.Add("MaxH2s", delegate(object me) { return ((LocalConstraintItem)me).MaxH2s; });
      dict.Add("MaxOilRate", delegate(object me) { return ((LocalConstraintItem)me).MaxOilRate; });
      // ConstraintType and the other value-type getters return boxed values, so callers have to
      // unbox them to the exact type.
      dict.Add("ConstraintType", delegate(object me) { return ((LocalConstraintItem)me).ConstraintType; });
      dict.Add("RegenerateCurves", delegate(object me) { return ((LocalConstraintItem)me).RegenerateCurves; });
      dict.Add("Operation", delegate(object me) { return ((LocalConstraintItem)me).Operation; });
      dict.Add("BoundaryNode", delegate(object me) { return ((LocalConstraintItem)me).BoundaryNode; });

      if (!dict.ContainsKey("DurableId"))
      {
        dict.Add("DurableId", delegate(object me) { return ((LocalConstraintItem)me).DurableId; });
      }

      base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
      base.OnUncache();
    }

    /// <summary>
    /// Registers setters by name. The indexer is used, so these entries replace any already present
    /// without throwing. Each cast is an unboxing, so the value must be boxed as exactly that type:
    /// a boxed int passed for a double property such as MaxPower throws InvalidCastException. Every
    /// setter goes through the public property, so it includes the WriteAccess check.
    /// </summary>
    protected override void SetAttributeValue(IDictionary<string, Setter> dict)
    {
      dict["SiblingWellId"] = delegate(object me, object value) { ((LocalConstraintItem)me).SiblingWellId = (int)value; };
      dict["IsControlledWell"] = delegate(object me, object value) { ((LocalConstraintItem)me).IsControlledWell = (bool)value; };
      dict["AlhanatiCheck"] = delegate(object me, object value) { ((LocalConstraintItem)me).AlhanatiCheck = (bool)value; };
      dict["ForceStableFlow"] = delegate(object me, object value) { ((LocalConstraintItem)me).ForceStableFlow = (bool)value; };
      dict["WellMayShutIn"] = delegate(object me, object value) { ((LocalConstraintItem)me).WellMayShutIn = (bool)value; };
      dict["MinGasliftRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MinGasliftRate = (double)value; };
      dict["MaxGasliftRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxGasliftRate = (double)value; };
      dict["MaxChpForGasInjection"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxChpForGasInjection = (double)value; };
      dict["MinLiquidRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MinLiquidRate = (double)value; };
      dict["MaxLiquidRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxLiquidRate = (double)value; };
      dict["MinTotalGasRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MinTotalGasRate = (double)value; };
      dict["MaxTotalGasRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxTotalGasRate = (double)value; };
      dict["MaxWaterRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxWaterRate = (double)value; };
      dict["MaxWellheadTemperature"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxWellheadTemperature = (double)value; };
      dict["MaxDrawdownPressure"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxDrawdownPressure = (double)value; };
      dict["MinBubblePointPressure"] = delegate(object me, object value) { ((LocalConstraintItem)me).MinBubblePointPressure = (double)value; };
      dict["MaxEvr"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxEvr = (double)value; };
      dict["MaxVelocity"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxVelocity = (double)value; };
      dict["MinPower"] = delegate(object me, object value) { ((LocalConstraintItem)me).MinPower = (double)value; };
      dict["MaxPower"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxPower = (double)value; };
      dict["MinFrequency"] = delegate(object me, object value) { ((LocalConstraintItem)me).MinFrequency = (double)value; };
      dict["MaxFrequency"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxFrequency = (double)value; };
      dict["MinSpeed"] = delegate(object me, object value) { ((LocalConstraintItem)me).MinSpeed = (double)value; };
      dict["MaxSpeed"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxSpeed = (double)value; };
      dict["MinBeanSize"] = delegate(object me, object value) { ((LocalConstraintItem)me).MinBeanSize = (double)value; };
      dict["MaxBeanSize"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxBeanSize = (double)value; };
      dict["MaxProducedGasRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxProducedGasRate = (double)value; };
      dict["MaxInjectionGasRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxInjectionGasRate = (double)value; };
      dict["MaxGor"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxGor = (double)value; };
      dict["MaxCo2"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxCo2 = (double)value; };
      dict["MaxH2s"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxH2s = (double)value; };
      dict["MaxOilRate"] = delegate(object me, object value) { ((LocalConstraintItem)me).MaxOilRate = (double)value; };
      dict["ConstraintType"] = delegate(object me, object value) { ((LocalConstraintItem)me).ConstraintType = (OptimizerConstraintTypes)value; };
      dict["RegenerateCurves"] = delegate(object me, object value) { ((LocalConstraintItem)me).RegenerateCurves = (bool)value; };
      // The reference casts in this and the next line accept null; passing null reaches the
      // property setter, which converts it through ToImpl.
      dict["Operation"] = delegate(object me, object value) { ((LocalConstraintItem)me).Operation = (WellOptimizerOperation)value; };
      dict["BoundaryNode"] = delegate(object me, object value) { ((LocalConstraintItem)me).BoundaryNode = (NamedItem)value; };
      base.SetAttributeValue(dict);
    }

    /// <summary>
    /// A non-null object of another type is never equal. Otherwise the == helper decides, so
    /// Equals(null) asks whether this item equals a null item.
    /// </summary>
    public override bool Equals(object o)
    {
      LocalConstraintItem localConstraintItemNoteLineItem = o as LocalConstraintItem;
      if (o != null && localConstraintItemNoteLineItem == null)
      {
        return false;
      }
      return this == localConstraintItemNoteLineItem;
    }

    /// <summary>
    /// The hash comes only from DurableId, so an item placed in a hashed collection must keep the
    /// same DurableId while it is there.
    /// </summary>
    public override int GetHashCode()
    {
      return this.DurableId.GetHashCode();
    }

    #endregion
  }
}
