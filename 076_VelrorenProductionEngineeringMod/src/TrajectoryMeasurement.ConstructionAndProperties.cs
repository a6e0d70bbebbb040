using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Math = System.Math;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// Defines a TrajectoryMeasurement.
  /// </summary>
  public partial class TrajectoryMeasurement : ITrajectoryMeasurement
  {
    #region Nested Classes

    /// <summary>
    ///   Defines the class used to create TrajectoryMeasurement instances.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public new class TrajectoryMeasurementCreateArgs : ICreateArgs
    {
      #region Public Properties
      /// <summary>
      ///   Gets or sets the unique name used to reference the story.
      /// </summary>
      public string name { get; set; }
      #endregion Public Properties
    }

    #endregion Nested Classes

    private IImplTrajectoryMeasurement TypedImplementation{get {return (IImplTrajectoryMeasurement)Implementation;}}

    /// <summary>
    ///   Gets the type of the model (data-layer) object associated with this facade type.
    /// </summary>
    public static Type InterfaceType
    {
      get { return typeof (IImplTrajectoryMeasurement); }
    }

    /// <summary>
    /// Gets or sets The property is specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    #region Property azimuth: double

    /// <summary>
    /// Gets or sets The property is specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    [UnitMeasurement("Azimuth")]
    [Description("Azimuth")]
    [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = Math.PI*2.0)]

    public double Azimuth
    {
      get 
      {
        return TypedImplementation.Azimuth;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        TypedImplementation.Azimuth = (value);
      }
    }

    #endregion Property azimuth: double

    /// <summary>
    /// Gets or sets The inclination to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    #region Property inclination: double

    /// <summary>
    /// Gets or sets The inclination to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    [UnitMeasurement("Inclination")]
    [Description("Inclination")]
    [Validator(GreaterThanOrEqualTo = -Math.PI, LessThanOrEqualTo = Math.PI)]

    public double Inclination
    {
      get 
      {
        return TypedImplementation.Inclination;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        TypedImplementation.Inclination = (value);
      }
    }

    #endregion Property inclination: double

    /// <summary>
    /// Gets or sets The maximum dog leg sevrity to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    #region Property maxDogLegSeverity: double

    /// <summary>
    /// Gets or sets The maximum dog leg sevrity to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    [UnitMeasurement("Dog_Leg_Severity")]
    [Description("Max Dog Leg Severity")]
    [Validator(GreaterThanOrEqualTo = 0)]

    public double MaxDogLegSeverity
    {
      get 
      {
        return TypedImplementation.MaxDogLegSeverity;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        TypedImplementation.MaxDogLegSeverity = (value);
      }
    }

    #endregion Property maxDogLegSeverity: double

    /// <summary>
    /// Gets or sets The measured depth to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    #region Property measuredDepth: double

    /// <summary>
    /// Gets or sets The measured depth to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    [UnitMeasurement("Measured_Depth")]
    [Description("Measured Depth")]
    [Validator(GreaterThanOrEqualTo = 0)]

    public double MeasuredDepth
    {
      get 
      {
        return TypedImplementation.MeasuredDepth;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        TypedImplementation.MeasuredDepth = (value);
      }
    }

    #endregion Property measuredDepth: double

    /// <summary>
    ///   Gets a null TrajectoryMeasurement object.
    /// </summary>
    public virtual TrajectoryMeasurement NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<TrajectoryMeasurement>(null); } }

    /// <summary>
    /// Gets or sets The true vertical depth to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    #region Property trueVerticalDepth: double

    /// <summary>
    /// Gets or sets The true vertical depth to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    [UnitMeasurement("True_Vertical_Depth")]
    [Description("True Vertical Depth")]
    [Validator(GreaterThanOrEqualTo = 0)]

    public double TrueVerticalDepth
    {
      get 
      {
        return TypedImplementation.TrueVerticalDepth;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        TypedImplementation.TrueVerticalDepth = (value);
      }
    }

    #endregion Property trueVerticalDepth: double

    /// <summary>
    /// Gets or sets The WellTrajectory to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    #region Property wellTrajectory: WellTrajectory
    
    /// <summary>
    /// Gets or sets The WellTrajectory to be specified when the create method is called to create a new TrajectoryMeasurement class instance.
    /// </summary>
    [Description("")]

    public WellTrajectory WellTrajectory
    {
      get 
      {
        return FacadeAccessor.Host.Admin.ToFacade<WellTrajectory>(TypedImplementation.WellTrajectory);
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        TypedImplementation.WellTrajectory = (IImplWellTrajectory)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }

    #endregion Property wellTrajectory: WellTrajectory

    #region Operators
    /// <summary>
    /// Inequality operator using native equals so that all nullibility is preserved.
    /// </summary>
    /// <param name="trajectoryMeasurement1">The Left-side operand</param>
    /// <param name="trajectoryMeasurement2">The Right-side operand</param>
    /// <returns>True if not equal, False if equal.</returns>
    public static bool operator != (TrajectoryMeasurement trajectoryMeasurement1, TrajectoryMeasurement trajectoryMeasurement2)
    {
      return !(trajectoryMeasurement1 == trajectoryMeasurement2);
    }

    /// <summary>
    /// Equality operator using nullibilty and value equality checks on DurableId.
    /// </summary>
    /// <param name="trajectoryMeasurement1">The Left-side operand</param>
    /// <param name="trajectoryMeasurement2">The Right-side operand</param>
    /// <returns>True if equal, False if not.</returns>
    public static bool operator == (TrajectoryMeasurement trajectoryMeasurement1, TrajectoryMeasurement trajectoryMeasurement2)
    {
      return OdtDomainObjectBase.OperatorEqualEqualHelper(trajectoryMeasurement1, trajectoryMeasurement2);
    }
    #endregion Operators

    #region Public Methods
    internal TrajectoryMeasurement(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
    {
    }

    internal TrajectoryMeasurement(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
    {
    }

    /// <summary>
    /// Used for getting and setting properties
    /// </summary>
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      dict.Add("Azimuth", me => (me as TrajectoryMeasurement).Azimuth);
      dict.Add("Inclination", me => (me as TrajectoryMeasurement).Inclination);
      dict.Add("MeasuredDepth", me => (me as TrajectoryMeasurement).MeasuredDepth);
      dict.Add("TrueVerticalDepth", me => (me as TrajectoryMeasurement).TrueVerticalDepth);
      dict.Add("MaxDogLegSeverity", me => (me as TrajectoryMeasurement).MaxDogLegSeverity);
      dict.Add("WellTrajectory", me => (me as TrajectoryMeasurement).WellTrajectory);
      if (!dict.ContainsKey("DurableId"))
      {
        dict.Add("DurableId", me => (me as TrajectoryMeasurement).DurableId);
      }
      base.GetAttributeValue(dict);
    }

    /// <summary>
    /// This method is called when the object is uncached.
    /// </summary>
    protected override void OnUncache()
    {
      base.OnUncache();
    }

    /// <summary>
    /// Used for getting and setting properties
    /// </summary>
    /// <param name="dict"></param>
    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      dict["Azimuth"] = (me, value) => (me as TrajectoryMeasurement).Azimuth = (double)value;
      dict["Inclination"] = (me, value) => (me as TrajectoryMeasurement).Inclination = (double)value;
      dict["MeasuredDepth"] = (me, value) => (me as TrajectoryMeasurement).MeasuredDepth = (double)value;
      dict["TrueVerticalDepth"] = (me, value) => (me as TrajectoryMeasurement).TrueVerticalDepth = (double)value;
      dict["MaxDogLegSeverity"] = (me, value) => (me as TrajectoryMeasurement).MaxDogLegSeverity = (double)value;
      dict["WellTrajectory"] = (me, value) => (me as TrajectoryMeasurement).WellTrajectory = (WellTrajectory)value;
      base.SetAttributeValue(dict);
    }

    /// <summary>
    ///   Indicates whether this instance is equal to another object.
    /// </summary>
    /// <param name="o">The Right Side Operand</param>
    /// <returns>True if equal.  false if not</returns>
    public override bool Equals(object o)
    {
      var trajectoryMeasurement = o as TrajectoryMeasurement;

      if (o != null && ((object)trajectoryMeasurement == null))
      {
        return false;
      }

      return this == trajectoryMeasurement;
    }

    /// <summary>
    ///   Returns the hashcode for this object.
    /// </summary>
    /// <returns>The hash code of the durable identifier.</returns>
    public override int GetHashCode()
    {
      return DurableId.GetHashCode();
    }
    #endregion Public Methods
  }
}
