/*
 * Exposes an ESP design operation as a facade whose attributes all read from and write to a typed
 * implementation object, and every setter calls WriteAccess before it changes anything. Name-keyed
 * getter and setter delegate maps give generic code access to the same attributes, and those
 * delegates go through the public properties. AssignContext accepts a context only if it passes
 * validation. For a producing wellhead it then fills in a default pump depth from the tubing and
 * syncs boundary conditions, creating one for each inflow that lacks one and deleting those that
 * match no inflow. A private flash helper turns fluid flash results into a gas/liquid ratio and a
 * water cut in SI units, using NaN when a value is unavailable.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{

using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using System.Linq;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.PVTServicesWrapper;
using Velroren.Production.PVTToolboxWrapper;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;


#pragma warning disable 660,661
/// <summary>
/// Domain Object Type : ESP Design Operation
/// </summary>
[Serializable]
[Description("")]
[ExcludeFromCodeCoverage]
public class ESPDesignOperation : SingleBranchOperation, IOperationOutletPressure, IESPDesignOperation
{
    /// <summary>
    /// Per-instance object handed out through LockRoot so that callers can synchronize on one
    /// shared object; no member of this class locks on it itself.
    /// </summary>
    private readonly object lockRoot = new object();

    /// <summary>
    /// Both the facade accessor and the implementation go to the base, which later supplies
    /// Implementation and FacadeAccessor to the members below.
    /// </summary>
    internal ESPDesignOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
    {
    }

    /// <summary>
    /// Overload for when no facade accessor is at hand; null is passed to the base in its place.
    /// </summary>
    internal ESPDesignOperation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
    {
    }


    /// <summary>
    /// Typed view of Implementation that every attribute property goes through. The explicit cast
    /// throws InvalidCastException if the implementation is some other type, and a null
    /// implementation makes every attribute access throw NullReferenceException.
    /// </summary>
    private IImplESPDesignOperation desf
    {
        get
        {
            return (IImplESPDesignOperation)Implementation;
        }
    }

    /// <summary>
    /// Interface implementation Type
    /// </summary>
    public static System.Type InterfaceType
    {
        get
        {
            // Same interface type that desf casts Implementation to, so generic code can check an
            // implementation against it before building this facade.
            return typeof(IImplESPDesignOperation);
        }
    }
    #region Attributes

    /// <summary>
    /// Attribute : Design frequency 
    /// </summary>
	[UnitMeasurement(@"Frequency")]
    [Description("Design frequency ")]
	[Validator(GreaterThan=0.0)]
	[DefaultValue(60)]
	public double DesignFrequency 
	{
	    get 
		{
    		// Reads straight from the implementation, with no caching in the facade, so a change
    		// made through another facade on the same implementation shows up at once.
    		return desf.DesignFrequency;
		}
		set
		{
		    // WriteAccess runs before the value reaches the implementation, so a write it refuses
		    // never changes state; every setter in this class keeps this order. The setter does
		    // not itself check the GreaterThan=0.0 rule in the Validator attribute, so 0 is passed
		    // on unchanged.
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.DesignFrequency = value;
		}
	}
    /// <summary>
    /// Attribute : Target production rate
    /// </summary>
	[UnitMeasurement(@"Liquid_Flowrate")]
    [Description("Target production rate")]
	[Validator(GreaterThanOrEqualTo=0.0)]
	public double DesignProductionRate 
	{
	    get 
		{
    		return desf.DesignProductionRate;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.DesignProductionRate = value;
		}
	}
    /// <summary>
    /// Attribute : Gas separator efficiency
    /// </summary>
	[UnitMeasurement(@"Percent")]
    [Description("Gas separator efficiency")]
	[Validator(GreaterThanOrEqualTo=0.0)]
	public double GasSeparatorEfficiency 
	{
	    get 
		{
    		return desf.GasSeparatorEfficiency;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.GasSeparatorEfficiency = value;
		}
	}
    /// <summary>
    /// Attribute : Gas separator present
    /// </summary>
    [Description("Gas separator present")]
	public bool HasGasSeparator 
	{
	    get 
		{
    		return desf.HasGasSeparator;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.HasGasSeparator = value;
		}
	}
    /// <summary>
    /// Null Object
    /// </summary>
    public virtual ESPDesignOperation NullObject
	{
       get
       {
           // Hands null to the host's ToFacade, so the result is whatever facade the host builds
           // for a missing implementation; it is not this instance.
           return FacadeAccessor.Host.Admin.ToFacade<ESPDesignOperation>(null);
       }
    }
    /// <summary>
    /// Attribute : Flowrate Factor
    /// </summary>
    [Description("Flowrate Factor")]
	[DefaultValue(1)]
	public double FlowrateFactor 
	{
	    get 
		{
    		return desf.FlowrateFactor;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.FlowrateFactor = value;
		}
	}
    /// <summary>
    /// Attribute : Head Factor
    /// </summary>
    [Description("Head Factor")]
	[DefaultValue(1)]
	public double HeadFactor 
	{
	    get 
		{
    		return desf.HeadFactor;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.HeadFactor = value;
		}
	}
    /// <summary>
    /// Attribute : Outlet pressure
    /// </summary>
	[UnitMeasurement(@"Pressure")]
    [Description("Outlet pressure")]
	[Validator(GreaterThanOrEqualTo=0.0)]
	public double OutletPressure 
	{
	    get 
		{
    		return desf.OutletPressure;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.OutletPressure = value;
		}
	}
    /// <summary>
    /// Attribute : Power Factor
    /// </summary>
    [Description("Power Factor")]
	[DefaultValue(1)]
	public double PowerFactor 
	{
	    get 
		{
    		return desf.PowerFactor;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PowerFactor = value;
		}
	}
    /// <summary>
    /// Attribute : Base Speed
    /// </summary>
	[UnitMeasurement(@"Frequency")]
    [Description("Base Speed")]
	[DefaultValue(60)]
	public double PumpBaseFrequency 
	{
	    get 
		{
    		return desf.PumpBaseFrequency;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpBaseFrequency = value;
		}
	}
    /// <summary>
    /// Attribute : 
    /// </summary>
    [Description("")]
	public ESPCatalogData PumpCatalogData 
	{
	    get 
		{
    		// Wraps the stored implementation in a facade on each read, so repeated reads may not
    		// return the same object reference.
    		return FacadeAccessor.Host.Admin.ToFacade<ESPCatalogData>(desf.PumpCatalogData);
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    // Unwraps the facade to its implementation before storing it. The cast throws
		    // InvalidCastException if the unwrapped object is not an IImplESPCatalogData.
		    desf.PumpCatalogData = (IImplESPCatalogData)FacadeAccessor.Host.Admin.ToImpl(value);
		}
	}
    /// <summary>
    /// Attribute : Pump intake depth
    /// </summary>
	[UnitMeasurement(@"Measured_Depth")]
    [Description("Pump intake depth")]
	[Validator(GreaterThanOrEqualTo=0.0)]
	public double PumpDepth 
	{
	    get 
		{
    		return desf.PumpDepth;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpDepth = value;
		}
	}
    /// <summary>
    /// Attribute : Diameter
    /// </summary>
	[UnitMeasurement(@"Inside_Diameter")]
    [Description("Diameter")]
	public double PumpDiameter 
	{
	    get 
		{
    		return desf.PumpDiameter;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpDiameter = value;
		}
	}
    /// <summary>
    /// Attribute : Manufacturer
    /// </summary>
    [Description("Manufacturer")]
	public string PumpManufacturer 
	{
	    get 
		{
    		return desf.PumpManufacturer;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpManufacturer = value;
		}
	}
    /// <summary>
    /// Attribute : Maximum Flowrate
    /// </summary>
	[UnitMeasurement(@"Liquid_Flowrate")]
    [Description("Maximum Flowrate")]
	public double PumpMaxFlowRate 
	{
	    get 
		{
    		return desf.PumpMaxFlowRate;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpMaxFlowRate = value;
		}
	}
    /// <summary>
    /// Attribute : Minimum Flowrate
    /// </summary>
	[UnitMeasurement(@"Liquid_Flowrate")]
    [Description("Minimum Flowrate")]
	public double PumpMinFlowRate 
	{
	    get 
		{
    		return desf.PumpMinFlowRate;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpMinFlowRate = value;
		}
	}
    /// <summary>
    /// Attribute : Model
    /// </summary>
    [Description("Model")]
	public string PumpModel 
	{
	    get 
		{
    		return desf.PumpModel;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpModel = value;
		}
	}
    /// <summary>
    /// Attribute : Number of Pump Stages
    /// </summary>
	[UnitMeasurement(@"Dimensionless")]
    [Description("Number of Pump Stages")]
	public int PumpNumberStages 
	{
	    get 
		{
    		return desf.PumpNumberStages;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    // Stored as an int, unlike the other numeric attributes, which matters for the
		    // unboxing cast in SetAttributeValue.
		    desf.PumpNumberStages = value;
		}
	}
    /// <summary>
    /// Attribute : Operating Speed
    /// </summary>
	[UnitMeasurement(@"Frequency")]
    [Description("Operating Speed")]
	[Validator(Required=true,GreaterThan=0.0)]
	[DefaultValue(60)]
	public double PumpOperatingFrequency 
	{
	    get 
		{
    		return desf.PumpOperatingFrequency;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    // Marked Required with GreaterThan=0.0, but as with the other attributes those rules
		    // are not checked here; the value is stored as given.
		    desf.PumpOperatingFrequency = value;
		}
	}
    /// <summary>
    /// Attribute : 
    /// </summary>
    [Description("")]
	public string PumpReference 
	{
	    get 
		{
    		return desf.PumpReference;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpReference = value;
		}
	}
    /// <summary>
    /// Attribute : Pump Series
    /// </summary>
    [Description("Pump Series")]
	public string PumpSeries 
	{
	    get 
		{
    		return desf.PumpSeries;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.PumpSeries = value;
		}
	}
    /// <summary>
    /// Attribute : User intention to replace all the existing pumps with the designed ESP
    /// </summary>
    [Description("User intention to replace all the existing pumps with the designed ESP")]
	public bool ReplacePumps 
	{
	    get 
		{
    		return desf.ReplacePumps;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.ReplacePumps = value;
		}
	}
    /// <summary>
    /// Attribute : Use stage by stage calculation
    /// </summary>
    [Description("Use stage by stage calculation")]
	public bool UseStageByStageCalc 
	{
	    get 
		{
    		return desf.UseStageByStageCalc;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.UseStageByStageCalc = value;
		}
	}
    /// <summary>
    /// Attribute : 
    /// </summary>
    [Description("")]
	public bool UseViscosityCorrection 
	{
	    get 
		{
    		return desf.UseViscosityCorrection;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.UseViscosityCorrection = value;
		}
	}
    /// <summary>
    /// Attribute : Viscosity Correction Type
    /// </summary>
    [Description("Viscosity Correction Type")]
	public ViscosityCorrectionFactors ViscosityCorrectionType 
	{
	    get 
		{
    		return desf.ViscosityCorrectionType;
		}
		set
		{
		    DataObjectManagement.Util.WriteAccess(this);
		    desf.ViscosityCorrectionType = value;
		}
	}
	#endregion

	/// <summary>
    /// Opeartor !=
    /// </summary>
    public static bool operator !=(ESPDesignOperation eSPDesignOperation1, ESPDesignOperation eSPDesignOperation2)
    {
        // Defined as the negation of ==, so the two operators cannot disagree.
        return !(eSPDesignOperation1 == eSPDesignOperation2);
    }

    /// <summary>
    /// Operator ==
    /// </summary>
    public static bool operator ==(ESPDesignOperation eSPDesignOperation1, ESPDesignOperation eSPDesignOperation2)
    {
        // Both operators and Equals end up in the base helper, so all equality for this type
        // follows a single rule.
        return OperatorEqualEqualHelper<ESPDesignOperation>(eSPDesignOperation1, eSPDesignOperation2);
    }


    /// <summary>
    /// Fills a map from attribute name to getter delegate. Each delegate casts its argument with
    /// 'as', so calling one with an object of another type gives null and then a
    /// NullReferenceException. Add throws ArgumentException on a duplicate key, so the map must not
    /// already hold any of these names.
    /// </summary>
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
        dict.Add("OutletPressure", delegate(object me)
        {
            // Reads through the public property, so the value comes from the implementation and
            // value types are boxed as object.
            return (object)(me as ESPDesignOperation).OutletPressure;
        });

        dict.Add("DesignProductionRate", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).DesignProductionRate;
        });

        dict.Add("PumpDepth", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpDepth;
        });

        dict.Add("DesignFrequency", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).DesignFrequency;
        });

        dict.Add("HasGasSeparator", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).HasGasSeparator;
        });

        dict.Add("GasSeparatorEfficiency", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).GasSeparatorEfficiency;
        });

        dict.Add("UseStageByStageCalc", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).UseStageByStageCalc;
        });

        dict.Add("HeadFactor", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).HeadFactor;
        });

        dict.Add("FlowrateFactor", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).FlowrateFactor;
        });

        dict.Add("PowerFactor", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PowerFactor;
        });

        dict.Add("UseViscosityCorrection", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).UseViscosityCorrection;
        });

        dict.Add("PumpReference", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpReference;
        });

        dict.Add("PumpManufacturer", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpManufacturer;
        });

        dict.Add("PumpModel", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpModel;
        });

        dict.Add("PumpDiameter", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpDiameter;
        });

        dict.Add("PumpMaxFlowRate", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpMaxFlowRate;
        });

        dict.Add("PumpMinFlowRate", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpMinFlowRate;
        });

        dict.Add("PumpBaseFrequency", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpBaseFrequency;
        });

        dict.Add("PumpOperatingFrequency", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpOperatingFrequency;
        });

        dict.Add("PumpSeries", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpSeries;
        });

        dict.Add("PumpNumberStages", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).PumpNumberStages;
        });

        dict.Add("ReplacePumps", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).ReplacePumps;
        });

        dict.Add("ViscosityCorrectionType", delegate(object me)
        {
            return (object)(me as ESPDesignOperation).ViscosityCorrectionType;
        });

        dict.Add("PumpCatalogData", delegate(object me)
        {
            // Returns the facade, not the raw implementation, the same as the property getter.
            return (object)(me as ESPDesignOperation).PumpCatalogData;
        });

        // DurableId is the only key checked before adding, because it may already be in the map,
        // and a second Add would throw.
        if (!dict.ContainsKey("DurableId"))
        {
            dict.Add("DurableId", delegate(object me)
            {
                return (object)(me as ESPDesignOperation).DurableId;
            });
        }

        // The base adds its own attributes after this class's entries.
        base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
        // Does nothing beyond the base; it is kept as an override point.
        base.OnUncache();
    }


    /// <summary>
    /// Fills a map from attribute name to setter delegate. The indexer replaces any existing entry
    /// instead of throwing. Each delegate unboxes with an exact cast, so a boxed int 60 given for
    /// DesignFrequency throws InvalidCastException, and a null value throws for every non-string
    /// attribute.
    /// </summary>
    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
        // Goes through the public setter, so WriteAccess applies to map-driven writes as well.
        dict["OutletPressure"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).OutletPressure = (double)value;
        };
        dict["DesignProductionRate"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).DesignProductionRate = (double)value;
        };
        dict["PumpDepth"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpDepth = (double)value;
        };
        dict["DesignFrequency"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).DesignFrequency = (double)value;
        };
        dict["HasGasSeparator"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).HasGasSeparator = (bool)value;
        };
        dict["GasSeparatorEfficiency"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).GasSeparatorEfficiency = (double)value;
        };
        dict["UseStageByStageCalc"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).UseStageByStageCalc = (bool)value;
        };
        dict["HeadFactor"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).HeadFactor = (double)value;
        };
        dict["FlowrateFactor"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).FlowrateFactor = (double)value;
        };
        dict["PowerFactor"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PowerFactor = (double)value;
        };
        dict["UseViscosityCorrection"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).UseViscosityCorrection = (bool)value;
        };
        // A string cast accepts null, so string attributes can be cleared through the map; any
        // other runtime type throws.
        dict["PumpReference"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpReference = (string)value;
        };
        dict["PumpManufacturer"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpManufacturer = (string)value;
        };
        dict["PumpModel"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpModel = (string)value;
        };
        dict["PumpDiameter"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpDiameter = (double)value;
        };
        dict["PumpMaxFlowRate"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpMaxFlowRate = (double)value;
        };
        dict["PumpMinFlowRate"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpMinFlowRate = (double)value;
        };
        dict["PumpBaseFrequency"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpBaseFrequency = (double)value;
        };
        dict["PumpOperatingFrequency"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpOperatingFrequency = (double)value;
        };
        dict["PumpSeries"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpSeries = (string)value;
        };
        // Needs a boxed int exactly; a boxed long or double, e.g. 12.0, throws
        // InvalidCastException.
        dict["PumpNumberStages"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpNumberStages = (int)value;
        };
        dict["ReplacePumps"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).ReplacePumps = (bool)value;
        };
        // Unboxing to an enum accepts only a boxed value of that enum or of its underlying integer
        // type.
        dict["ViscosityCorrectionType"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).ViscosityCorrectionType = (ViscosityCorrectionFactors)value;
        };
        // Casts to the facade type, and the property setter then unwraps it to the implementation.
        dict["PumpCatalogData"] = delegate(object me, object value)
        {
            (me as ESPDesignOperation).PumpCatalogData = (ESPCatalogData)value;
        };
        // The base assigns its own setters after these.
        base.SetAttributeValue(dict);
    }


    /// <summary>
    /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
    /// </summary>
    /// <param name="o">The object to compare this instance to.</param>
    /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c></returns>
    public override bool Equals(object o)
    {
        // 'as' yields null both for a null argument and for an argument of another type, so the
        // next check tells these apart.
        ESPDesignOperation other = o as ESPDesignOperation;
        if ((o != null) && (other == null))
        {
            // A non-null object of another type is never equal.
            return false;
        }
        // Reached when o is null or of this type. A null o is compared through the operator, so
        // the base helper decides whether this equals null.
        return (this == other);
    }

    public override int GetHashCode()
    {
        // Instances with the same DurableId hash alike, which fits the equality rule only if the
        // helper compares them by DurableId.
        return DurableId.GetHashCode();
    }


    #region Initialize

    /// <summary>
    /// Arguments for Creation of ESP Design Operation
    /// </summary>
	[ExcludeFromCodeCoverage]
    public class ESPDesignOperationCreateArgs : ICreateArgs
    {
		/// <summary>
		/// Backing field for name; it starts as null.
		/// </summary>
		private string m_Name;
        public string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
    #endregion

    #region (Not) Generated Operations

    /// <summary>
    /// Constant text kept as it stands; nothing in this class reads it.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1065")]
    public const string PumpPerformanceResult = "_PumpPerformance";


    /// <summary>
    /// Part of the label of extra results for ESP
    /// </summary>
    public static string PlaceholderESPName => Localization.PseudoTrans.ESP;

    /// <summary>
    /// Built by appending the localized gas-separator text to the ESP placeholder name, with no
    /// separator added between them.
    /// </summary>
    public static string PlaceholderESPGasSeparatorName => PlaceholderESPName + Localization.PseudoTrans.GAS_SEPARATOR;

    /// <summary>
    /// Replaces each space in the localized name with an underscore, so a name "X Y" gives the
    /// label "X_Y".
    /// </summary>
    public static string AdditionalResultEquipmentLabel => PlaceholderESPName.Replace(' ', '_');

    /// <summary>
    /// Additional result for equipment that can be a possible flowing bubble point pressure regarding the emergence of free gas inside an ESP components
    /// </summary>
    public static string ESPFlowingBubblePointPressure => string.Format(Localization.PseudoTrans.ADDITIONAL_RESULT_ESP_FLOWING_BUBBLE_POINT_PRESSURE, AdditionalResultEquipmentLabel);

    /// <summary>
    /// Additional result for pump suction pressure
    /// </summary>
    public static string PumpSuctionPressure => string.Format(Localization.PseudoTrans.ADDITIONAL_RESULT_PUMP_SUCTION_PRESSURE, PlaceholderESPName);

    /// <summary>
    /// Additional result for pump suction volume fraction gas
    /// </summary>
    public static string PumpSuctionVolumeFractionGas => string.Format(Localization.PseudoTrans.ADDITIONAL_RESULT_PUMP_SUCTION_VOLUME_FRACTION_GAS, PlaceholderESPName);

    /// <summary>
    /// Returns the same private object on every call, so all callers lock on one monitor per
    /// instance.
    /// </summary>
    public object LockRoot => lockRoot;

    public string SelectedPump
    {
        get
        {
            // Empty whenever PumpReference is null, empty or whitespace, whatever the manufacturer
            // is. Otherwise manufacturer "M" and reference "R1" give "M" + separator + "R1", and a
            // null manufacturer adds nothing because string concatenation treats null as empty.
            return string.IsNullOrWhiteSpace(PumpReference)
                ? string.Empty
                : PumpManufacturer + Localization.PseudoTrans.SEPARATOR + PumpReference;
        }
    }

    /// <summary>
    /// Flow rate boundary condition (for instance: outlet) of the topology
    /// </summary>
    private double preNodalFlowRateM3PerSec;

    /// <summary>
    /// Stored and returned as given, with no unit conversion or validation.
    /// </summary>
    public double PreNodalOperatingFlowRate { get => preNodalFlowRateM3PerSec; set => preNodalFlowRateM3PerSec = value; }

    /// <summary>
    /// Absolute open flow potential
    /// </summary>
    private double aofpM3PerSec;
    /// <summary>
    /// A plain stored value like PreNodalOperatingFlowRate; nothing in this class computes it.
    /// </summary>
    public double AOFP { get => aofpM3PerSec; set => aofpM3PerSec = value; }

    public bool AssignContext(ModelItem proposedContext)
    {
        // If validation rejects the context, the method returns before changing Context, Producer
        // or any boundary conditions.
        var isValid = IsValidContextForBranchOperations(proposedContext);
        if (!isValid)
        {
            return false;
        }

        // Context is assigned first because the steps below and the boundary-condition methods
        // compare against it.
        Context = proposedContext;
        Equipment thisContext = proposedContext as Equipment;
        if (thisContext != null)
        {
            // ToList forces the path search to run now, once, on the network that holds the
            // context.
            List<NamedItem> paths = thisContext.Network.FindPathsConnectingNodes(thisContext, BranchTerminator, false).ToList();
            NamedItem lastItem = paths.LastOrDefault();
            WellHead wellHead = thisContext as WellHead;
            if (wellHead != null)
            {
                // Injection wellheads get no branch-end setup and no default depth; only producing
                // wells reach this block.
                if (!wellHead.IsInjection)
                {
                    // Sets up the branch end and outlet pressure before the depth default is
                    // applied.
                    InitializeTaskBranchEndAndOutletPressure(true);
                    // Set default depth
                    foreach (var borehole in wellHead.Boreholes)
                    {
                        foreach (WellString wellString in borehole.WellStrings)
                        {
                            if (wellString.IsValidTubing)
                            {
                                foreach (var section in wellString.GetSections())
                                {
                                    // Only a NaN depth is replaced, so a depth set earlier is
                                    // kept. Once set, it is no longer NaN, so the first section of
                                    // the first valid tubing wins: bottom depths 1500 then 2300
                                    // give a PumpDepth of 1500.
                                    if (double.IsNaN(this.PumpDepth))
                                    {
                                        this.PumpDepth = section.BottomMeasuredDepth;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (this.Context != null)
        {
            // Producer becomes null when the context is not Equipment, but boundary conditions are
            // still reloaded.
            this.Producer = this.Context as Equipment;
            LoadBoundaryConditionsFromModel();
        }

        // Always true at this point, because invalid contexts returned earlier.
        return isValid;
    }

    /// <summary>
    /// Reload ESP PipeSim boundary nodes from the model
    /// </summary>
    public void ReLoadBoundaryConditionsFromModel()
    {
        // Removes every current condition before loading, so the reload starts from the model and
        // not from stale conditions.
        DeleteExistingBoundaryConditions();
        LoadBoundaryConditionsFromModel();
        // The branch end and outlet pressure are reset after loading, so they match the rebuilt
        // conditions.
        InitializeTaskBranchEndAndOutletPressure(true);
    }

    public void LoadBoundaryConditionsFromModel()
    {
        // Empty conditions are removed first so they do not count as matches in the inflow check.
        DeleteEmptyBoundaryConditions();
        // If the context is not a WellHead, the cast gives null and CreateWellBoundaryCondition
        // does nothing.
        CreateWellBoundaryCondition(Context as WellHead, new DoNothingBoundaryPairs());
    }

    public override void CreateWellBoundaryCondition(WellHead well, [NamedParameter]ICollection<BoundaryPair> boundaryPairs)
    {
        // Acts only for the wellhead that is this operation's context; any other well is ignored.
        if (well != null && well == Context)
        {
            foreach (var inflow in well.Inflows)
            {
                // Conditions are matched to inflows by DurableId, so an inflow that already has a
                // condition does not get a second one.
                var wellboundCondition = BoundaryConditions.Any(bc => bc.BoundaryNode.DurableId == inflow.DurableId);
                if (!wellboundCondition)
                {
                    CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
                }
            }

            foreach (var bc in BoundaryConditions)
            {
                // Finds conditions whose boundary node is no longer among the well's inflows.
                var inflowMachedWellBoundaryCondition = well.Inflows.Any(inflow => bc.BoundaryNode.DurableId == inflow.DurableId);
                if (!inflowMachedWellBoundaryCondition)
                {
                    var transaction = HostingUtil.CheckTransaction();
                    // The condition is locked in the current transaction before it is deleted, so
                    // the delete takes part in that transaction.
                    transaction.Lock(bc);
                    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(bc);
                }
            }
        }
    }

    public override BoundaryPair CreateInflowBoundaryCondition(WellHead well, FluidLink inflow, [NamedParameter]ICollection<BoundaryPair> boundaryPairs)
    {
        // Returns null for any well that is not the context, so callers must handle a null result.
        if ((ModelItem)well != Context)
        {
            return null;
        }
        var bc = base.CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
        // The base creates the condition, and it is then set up with this operation's flow
        // settings for that well and inflow.
        InitializeFlowBoundaryCondition(this, well, inflow, bc);
        return bc;
    }

    #endregion
    #region Flash method
    /// <summary>
    /// Get result from a flash evaluation of a FlashFluid object.
    /// </summary>
    /// <param name="flashFluid">Evaluated fluid</param>
    /// <param name="pressureSI">Pressure in SI (Pa)</param>
    /// <param name="temperatureSI">Temperature in SI (K)</param>
    /// <param name="gorSI">Gas/Oil ratio in SI (m^3 / m^3); NaN if undefined; +Infinity if dead oil</param>
    /// <param name="waterCutSI">Water cut in SI (m^3/m^3); NaN if undefined</param>
    private void FlashEvaluation(IFlashFluid flashFluid, double pressureSI, double temperatureSI, out double gorSI, out double waterCutSI)
    {
        // Both outputs start as NaN, so every early return and every missing flash value reports
        // "undefined".
        gorSI = double.NaN;
        waterCutSI = double.NaN;

        // A null flashFluid casts to null and returns early; a non-null one that is not an
        // IDomainObject throws InvalidCastException.
        var domainObject = (IDomainObject)flashFluid;
        if (domainObject == null || !domainObject.IsGood || domainObject.Implementation == null)
        {
            return;
        }

        // Flash takes temperature first and pressure second, the reverse of this method's
        // parameter order.
        var flashResults = flashFluid.Flash(temperatureSI, pressureSI);

        // Gas/Liquid ratio
        var volumeRatio = flashResults.VolumeRatio(pvtEnumPhase.PHASE_GAS, pvtEnumPhase.PHASE_LIQUID);
        // The gas-to-liquid volume ratio is used as the gas/oil ratio and passed through the
        // threshold mapping.
        if (volumeRatio.HasValue)
        {
            gorSI = CastGasOilRatioWithSpecialThreshold(volumeRatio.Value);
        }

        // Watercut
        var watercut = flashResults.Watercut();
        if (watercut.HasValue)
        {
            // The raw water cut goes through the model's unit converter to give the SI value.
            waterCutSI = global::Velroren.Production.Engineering.Model.Infrastructure.ModelUnitConverterFactory.UnitConverter.WaterCutToSI(watercut.Value);
        }
    }
    #endregion
    #region Privates
    /// <summary>
    /// Maps extreme ratios to special values: a value of -1e31 or below gives NaN, 1e15 or above
    /// gives +Infinity, and anything between is returned unchanged. For example, -2e31 gives NaN,
    /// 150 gives 150, and 3e15 gives +Infinity.
    /// </summary>
    private static double CastGasOilRatioWithSpecialThreshold(double gor)
    {
        if (gor <= -1e31)
        {
            return double.NaN;
        }
        else if (gor >= 1e15)
        {
            return double.PositiveInfinity;
        }
        else
        {
            return gor;
        }
    }
    #endregion
}

#pragma warning restore  660,661
}
