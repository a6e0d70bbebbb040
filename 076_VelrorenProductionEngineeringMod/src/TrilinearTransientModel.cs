/*
 * Wraps a trilinear transient completion model in a facade whose public properties read from, and
 * write to, an implementation object obtained by casting the base Implementation. Every setter
 * calls Util.WriteAccess with this model before it assigns the value. The sensitivity sub-codes on
 * the properties' attributes are mapped back to property names by GetPropertyName.
 * GetAttributeValue and SetAttributeValue register getter and setter delegates keyed by property
 * name, so other code can read and write these values by string. Initialize sets a default only on
 * fresh creation, and equality and hashing rest on the base helper and on DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The outer class declares no fields of its own. All model state is held by the implementation
    /// object reached through base.Implementation, and this class only forwards to it.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class TrilinearTransientModel : CompletionModel, ITrilinearTransientModel
    {
        /// <summary>
        /// Base initialization runs first, so the Vogel default below is written over whatever
        /// state the base has set up. Only a genuine create (isCreate true, isClone false) gets the
        /// default. A clone keeps the value copied from its source, and loading an existing object
        /// (isCreate false) leaves the stored value untouched.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
           base.Initialize(isCreate, isClone);
            if(isCreate && !isClone)
            {
                // This goes through the public setter, so it triggers Util.WriteAccess just as a
                // user edit would.
                this.UseVogelBelowBubblePoint = true;
            }
       }
    /// <summary>
    /// Chooses a view name from CalculationType. Only FORECAST yields "ForecastView", and every
    /// other enum value falls through to "PropertyView". For example, any non-forecast calculation
    /// type returns "PropertyView".
    /// </summary>
    public string Forecasting()
            {
                if (CalculationType == IprCalculationType.FORECAST)
                {
                    return "ForecastView";
                }
                else
                {
                    return "PropertyView";
                }
            }
     /// <summary>
     /// This gives no separate gas flag for the completion. It reports the stored IsGasModel value,
     /// so toggling IsGasModel changes IsGasCompletion at once.
     /// </summary>
     public override bool IsGasCompletion => IsGasModel;
     /// <summary>
     /// Recognises exactly five sub-codes, and each returns a property key paired with false.
     /// Matching is case-sensitive. Any other code falls to default and gets (string.Empty, false),
     /// and so does a null code, because a C# string switch sends null to default. Callers must
     /// test for the empty key, not for null.
     /// </summary>
     public override (string, bool) GetPropertyKeyFromSubCode(string subCode)
     {
        switch (subCode)
        {
            case "thickness":
                return ("OuterResPerm", false);
            case "KI":
                return ("InnerResPerm", false);
            case "KO":
                return ("OuterResPorosity", false);
            case "XF":
                return ("InnerResPorosity", false);
            case "WF":
                return ("OuterResCompressibility", false);
            default:
                return (string.Empty, false);
        }
     }
    
       /// <summary>
       /// Translates a sensitivity sub-code into the name of the property tagged with that code by
       /// its SensitivityAttribute. For example, "KF" returns "HydraulicFracPerm", which carries
       /// SensitivityAttribute("KF", "TRILINEAR"). Matching is case-sensitive, so "kf" returns
       /// null. Unknown codes return null, not the string.Empty that GetPropertyKeyFromSubCode
       /// uses, so callers of the two methods must check differently.
       /// </summary>
       public override string GetPropertyName(string subCode)
        {
            switch (subCode)
            {
                case "XE":
                    return "DistanceToBoundary";
                case "KO":
                    return "OuterResPerm";
                case "KI":
                    return "InnerResPerm";
                case "PORO":
                    return "OuterResPorosity";
                case "PORI":
                    return "InnerResPorosity";
                case "CTO":
                    return "OuterResCompressibility";
                case "CTI":
                    return "InnerResCompressibility";
                case "TIME":
                    return "Time";
                case "NF":
                    return "NumHydraulicFrac";
                case "XF":
                    return "HydraulicFracHalf";
                case "WF":
                    return "HydraulicFracWidth";
                case "KF":
                    return "HydraulicFracPerm";
                case "PORF":
                    return "HydraulicFracPorosity";
                case "CTF":
                    return "HydraulicFracCompressibility";
                // This is the only lower-case code, and it must be passed exactly as "thickness"
                // to match.
                case "thickness":
                    return "ReservoirThickness";
                default:
                    return null;
            }
        }
        /// <summary>
        /// This constructor is used when a facade accessor is available, and both arguments are
        /// forwarded unchanged to the base.
        /// </summary>
        internal TrilinearTransientModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }
        
        /// <summary>
        /// Passes a null accessor to the base. Anything that later relies on FacadeAccessor, such
        /// as NullObject, depends on how the base handles that null.
        /// </summary>
        internal TrilinearTransientModel(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }
        
        /// <summary>
        /// An explicit cast of the base implementation. If the base holds an object of some other
        /// type, any property access throws InvalidCastException. If it holds null, this returns
        /// null and the property access that follows throws NullReferenceException.
        /// </summary>
        private IImplTrilinearTransientModel Implementation
        {
            get
            {
                return (IImplTrilinearTransientModel)base.Implementation;
            }
        }
        
        /// <summary>
        /// Reports the implementation interface type, not the public ITrilinearTransientModel. Code
        /// that pairs facades with implementations by type needs this exact type.
        /// </summary>
        public static System.Type InterfaceType
        {
            get
            {
                return typeof(IImplTrilinearTransientModel);
            }
        }
        
        /// <summary>
        /// A plain pass-through flag. As with every setter in this class, writes call
        /// Util.WriteAccess before the value is stored, and reads don't call it.
        /// </summary>
        [Description("Calculate skin")]
        public bool CalcSkin
        {
            get
            {
                return this.Implementation.CalcSkin;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.CalcSkin = value;
            }
        }
        
        /// <summary>
        /// The value read here drives Forecasting, so changing it switches the view name between
        /// "ForecastView" and "PropertyView".
        /// </summary>
        [Description("IPR calculation type")]
        public IprCalculationType CalculationType
        {
            get
            {
                return this.Implementation.CalculationType;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.CalculationType = value;
            }
        }
        
        /// <summary>
        /// The SensitivityAttribute code "XE" is the key that GetPropertyName maps back to this
        /// property's name. The unit category comes from UnitMeasurement, and the setter does no
        /// conversion.
        /// </summary>
        [UnitMeasurement("Length")]
        [Description("Distance to outer boundary")]
        [SensitivityAttribute("XE", "TRILINEAR")]
        [SensitivityResourceKey("SV_Distance_to_boundary")]
        public double DistanceToBoundary
        {
            get
            {
                return this.Implementation.DistanceToBoundary;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.DistanceToBoundary = value;
            }
        }
        
        [UnitMeasurement("Compressibility")]
        [Description("Hydraulic fracture compressibility")]
        [SensitivityAttribute("CTF", "TRILINEAR")]
        [SensitivityResourceKey("SV_Hydraulic_fracture_compressibility")]
        public double HydraulicFracCompressibility
        {
            get
            {
                return this.Implementation.HydraulicFracCompressibility;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.HydraulicFracCompressibility = value;
            }
        }
        
        [UnitMeasurement("Length")]
        [Description("Hydraulic fracture half length")]
        [SensitivityAttribute("XF", "TRILINEAR")]
        [SensitivityResourceKey("SV_Hydraulic_fracture_half_length")]
        public double HydraulicFracHalf
        {
            get
            {
                return this.Implementation.HydraulicFracHalf;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.HydraulicFracHalf = value;
            }
        }
        
        [UnitMeasurement("Permeability")]
        [Description("Hydraulic fracture permeability")]
        [SensitivityAttribute("KF", "TRILINEAR")]
        [SensitivityResourceKey("SV_Hydraulic_fracture_permeability")]
        public double HydraulicFracPerm
        {
            get
            {
                return this.Implementation.HydraulicFracPerm;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.HydraulicFracPerm = value;
            }
        }
        
        [UnitMeasurement("Porosity")]
        [Description("Hydraulic fracture porosity")]
        [SensitivityAttribute("PORF", "TRILINEAR")]
        [SensitivityResourceKey("SV_Hydraulic_fracture_porosity")]
        public double HydraulicFracPorosity
        {
            get
            {
                return this.Implementation.HydraulicFracPorosity;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.HydraulicFracPorosity = value;
            }
        }
        
        /// <summary>
        /// The UnitMeasurement category declared here differs from the "Length" used by the other
        /// lengths, and the stored value is whatever the caller passes.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        [Description("Hydraulic fracture width")]
        [SensitivityAttribute("WF", "TRILINEAR")]
        [SensitivityResourceKey("SV_Hydraulic_fracture_width")]
        public double HydraulicFracWidth
        {
            get
            {
                return this.Implementation.HydraulicFracWidth;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.HydraulicFracWidth = value;
            }
        }
        
        [UnitMeasurement("Compressibility")]
        [Description("Inner reservoir compressibility")]
        [SensitivityAttribute("CTI", "TRILINEAR")]
        [SensitivityResourceKey("SV_Inner_reservoir_compressibility")]
        public double InnerResCompressibility
        {
            get
            {
                return this.Implementation.InnerResCompressibility;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.InnerResCompressibility = value;
            }
        }
        
        [UnitMeasurement("Permeability")]
        [Description("Inner reservoir permeability")]
        [SensitivityAttribute("KI", "TRILINEAR")]
        [SensitivityResourceKey("SV_Inner_reservoir_permeability")]
        public double InnerResPerm
        {
            get
            {
                return this.Implementation.InnerResPerm;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.InnerResPerm = value;
            }
        }
        
        [UnitMeasurement("Porosity")]
        [Description("Inner reservoir porosity")]
        [SensitivityAttribute("PORI", "TRILINEAR")]
        [SensitivityResourceKey("SV_Inner_reservoir_porosity")]
        public double InnerResPorosity
        {
            get
            {
                return this.Implementation.InnerResPorosity;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.InnerResPorosity = value;
            }
        }
        
        [Description("Is Gas Model")]
        public bool IsGasModel
        {
            get
            {
                return this.Implementation.IsGasModel;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.IsGasModel = value;
            }
        }
        
        /// <summary>
        /// Asks the host admin to build a facade of this type for a null implementation. It does
        /// not return null, so callers should compare with this object rather than with null. It is
        /// virtual so derived types can supply their own.
        /// </summary>
        public virtual TrilinearTransientModel NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<TrilinearTransientModel>(null);
            }
        }
        
        /// <summary>
        /// This is the only integer model property. The matching setter delegate unboxes with
        /// (int), so the boxed value it receives must be an int: a boxed long or double throws
        /// InvalidCastException.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        [Description("Number of hydraulic fractures")]
        [SensitivityAttribute("NF", "TRILINEAR")]
        [SensitivityResourceKey("SV_Number_of_fractures")]
        public int NumHydraulicFrac
        {
            get
            {
                return this.Implementation.NumHydraulicFrac;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.NumHydraulicFrac = value;
            }
        }
        
        [UnitMeasurement("Compressibility")]
        [Description("Outer reservoir compressibility")]
        [SensitivityAttribute("CTO", "TRILINEAR")]
        [SensitivityResourceKey("SV_Outer_reservoir_compressibility")]
        public double OuterResCompressibility
        {
            get
            {
                return this.Implementation.OuterResCompressibility;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.OuterResCompressibility = value;
            }
        }
        
        [UnitMeasurement("Permeability")]
        [Description("Outer reservoir permeability")]
        [SensitivityAttribute("KO", "TRILINEAR")]
        [SensitivityResourceKey("SV_Outer_reservoir_permeability")]
        public double OuterResPerm
        {
            get
            {
                return this.Implementation.OuterResPerm;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.OuterResPerm = value;
            }
        }
        
        [UnitMeasurement("Porosity")]
        [Description("Outer reservoir porosity")]
        [SensitivityAttribute("PORO", "TRILINEAR")]
        [SensitivityResourceKey("SV_Outer_reservoir_porosity")]
        public double OuterResPorosity
        {
            get
            {
                return this.Implementation.OuterResPorosity;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.OuterResPorosity = value;
            }
        }
        
        /// <summary>
        /// The Validator attribute declares the value required and bounded from 0.03 to 3000
        /// inclusive, so 0.02 or 3000.5 fall outside. The setter itself performs no range check and
        /// stores any double.
        /// </summary>
        [UnitMeasurement("Reservoir_Distance")]
        [Description("Reservoir thickness")]
        [Validator(Required=true, GreaterThanOrEqualTo = 0.03, LessThanOrEqualTo = 3000)]
        [SensitivityAttribute("thickness", "TRILINEAR")]
        [SensitivityResourceKey("SV_Reservoir_thickness")]
        public double ReservoirThickness
        {
            get
            {
                return this.Implementation.ReservoirThickness;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.ReservoirThickness = value;
            }
        }
        
        [UnitMeasurement("Time")]
        [Description("Time")]
        [SensitivityAttribute("TIME", "TRILINEAR")]
        [SensitivityResourceKey("SV_Time")]
        public double Time
        {
            get
            {
                return this.Implementation.Time;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.Time = value;
            }
        }
        
        /// <summary>
        /// This is the flag Initialize sets to true on fresh creation. Otherwise it is read and
        /// written like the other pass-through flags.
        /// </summary>
        [Description("Use Vogel Below Bubble Point")]
        public bool UseVogelBelowBubblePoint
        {
            get
            {
                return this.Implementation.UseVogelBelowBubblePoint;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.UseVogelBelowBubblePoint = value;
            }
        }
        
        [Description("Use Vogel Water Cut Correction")]
        public bool UseVogelWaterCutCorrection
        {
            get
            {
                return this.Implementation.UseVogelWaterCutCorrection;
            }
            set
            {
                Util.WriteAccess(this);
                this.Implementation.UseVogelWaterCutCorrection = value;
            }
        }
        
        /// <summary>
        /// Defined purely as the negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator != (TrilinearTransientModel trilinearTransientModel1, TrilinearTransientModel trilinearTransientModel2)
        {
            return !(trilinearTransientModel1 == trilinearTransientModel2);
        }
        
        /// <summary>
        /// All comparison logic lives in the base OperatorEqualEqualHelper. Code in this class that
        /// must test for null without entering the helper casts to object first, as Equals does.
        /// </summary>
        public static bool operator == (TrilinearTransientModel trilinearTransientModel1, TrilinearTransientModel trilinearTransientModel2)
        {
            return OperatorEqualEqualHelper(trilinearTransientModel1, trilinearTransientModel2);
        }
        
        /// <summary>
        /// Creation arguments carry only a name, with the lower-case property name as given. No
        /// model properties are set through them, and the default-name field stays null until
        /// assigned.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class TrilinearTransientModelCreateArgs : ICreateArgs
        {
            private string m_Name;
            
            public TrilinearTransientModelCreateArgs()
            {
            }
            
            public string name
            {
                get
                {
                    return this.m_Name;
                }
                set
                {
                    this.m_Name = value;
                }
            }
        }
        
        /// <summary>
        /// Registers one getter per model property, keyed by the same names that GetPropertyName
        /// returns, plus CalculationType, CalcSkin, IsGasModel and the two Vogel flags. Each lambda
        /// casts with "as", so if it is called with an object of another type, the cast yields null
        /// and the property access throws NullReferenceException. Enum, int and bool values come
        /// back boxed.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // IDictionary.Add throws ArgumentException when the key already exists. These names
            // must therefore be absent from the dictionary passed in, unlike DurableId, which is
            // guarded below.
            dict.Add("DistanceToBoundary", new Getter(me => (me as TrilinearTransientModel).DistanceToBoundary));
            dict.Add("OuterResPerm", new Getter(me => (me as TrilinearTransientModel).OuterResPerm));
            dict.Add("InnerResPerm", new Getter(me => (me as TrilinearTransientModel).InnerResPerm));
            dict.Add("OuterResPorosity", new Getter(me => (me as TrilinearTransientModel).OuterResPorosity));
            dict.Add("InnerResPorosity", new Getter(me => (me as TrilinearTransientModel).InnerResPorosity));
            dict.Add("OuterResCompressibility", new Getter(me => (me as TrilinearTransientModel).OuterResCompressibility));
            dict.Add("InnerResCompressibility", new Getter(me => (me as TrilinearTransientModel).InnerResCompressibility));
            dict.Add("Time", new Getter(me => (me as TrilinearTransientModel).Time));
            dict.Add("CalculationType", new Getter(me => (me as TrilinearTransientModel).CalculationType));
            dict.Add("NumHydraulicFrac", new Getter(me => (me as TrilinearTransientModel).NumHydraulicFrac));
            dict.Add("HydraulicFracHalf", new Getter(me => (me as TrilinearTransientModel).HydraulicFracHalf));
            dict.Add("HydraulicFracWidth", new Getter(me => (me as TrilinearTransientModel).HydraulicFracWidth));
            dict.Add("HydraulicFracPerm", new Getter(me => (me as TrilinearTransientModel).HydraulicFracPerm));
            dict.Add("HydraulicFracPorosity", new Getter(me => (me as TrilinearTransientModel).HydraulicFracPorosity));
            dict.Add("HydraulicFracCompressibility", new Getter(me => (me as TrilinearTransientModel).HydraulicFracCompressibility));
            dict.Add("CalcSkin", new Getter(me => (me as TrilinearTransientModel).CalcSkin));
            dict.Add("ReservoirThickness", new Getter(me => (me as TrilinearTransientModel).ReservoirThickness));
            dict.Add("IsGasModel", new Getter(me => (me as TrilinearTransientModel).IsGasModel));
            dict.Add("UseVogelBelowBubblePoint", new Getter(me => (me as TrilinearTransientModel).UseVogelBelowBubblePoint));
            dict.Add("UseVogelWaterCutCorrection", new Getter(me => (me as TrilinearTransientModel).UseVogelWaterCutCorrection));
            // DurableId is added only if absent, so a getter registered earlier for it is kept. It
            // has no matching entry in SetAttributeValue, which makes it read-only through these
            // delegates.
            if (!dict.ContainsKey("DurableId")){dict.Add("DurableId", new Getter(me => (me as TrilinearTransientModel).DurableId));}
            // The base is called after this class's entries are in place, so the base's own
            // registrations are added to the same dictionary afterwards.
            base.GetAttributeValue(dict);
        }
        
        /// <summary>
        /// Adds no behaviour beyond the base.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        
        /// <summary>
        /// Uses indexer assignment instead of Add, so each entry replaces any setter already stored
        /// under that key instead of throwing. Each lambda unboxes with the exact property type.
        /// For example, passing a boxed int 5 to "DistanceToBoundary" throws InvalidCastException,
        /// because (double) cannot unbox an int. Assignments go through the public setters, so each
        /// one calls Util.WriteAccess.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            dict["DistanceToBoundary"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).DistanceToBoundary = (double)value;
            });
            dict["OuterResPerm"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).OuterResPerm = (double)value;
            });
            dict["InnerResPerm"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).InnerResPerm = (double)value;
            });
            dict["OuterResPorosity"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).OuterResPorosity = (double)value;
            });
            dict["InnerResPorosity"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).InnerResPorosity = (double)value;
            });
            dict["OuterResCompressibility"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).OuterResCompressibility = (double)value;
            });
            dict["InnerResCompressibility"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).InnerResCompressibility = (double)value;
            });
            dict["Time"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).Time = (double)value;
            });
            // The value must be a boxed IprCalculationType, or a boxed value of the enum's
            // underlying type, for the unboxing cast to succeed.
            dict["CalculationType"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).CalculationType = (IprCalculationType)value;
            });
            dict["NumHydraulicFrac"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).NumHydraulicFrac = (int)value;
            });
            dict["HydraulicFracHalf"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).HydraulicFracHalf = (double)value;
            });
            dict["HydraulicFracWidth"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).HydraulicFracWidth = (double)value;
            });
            dict["HydraulicFracPerm"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).HydraulicFracPerm = (double)value;
            });
            dict["HydraulicFracPorosity"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).HydraulicFracPorosity = (double)value;
            });
            dict["HydraulicFracCompressibility"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).HydraulicFracCompressibility = (double)value;
            });
            dict["CalcSkin"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).CalcSkin = (bool)value;
            });
            dict["ReservoirThickness"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).ReservoirThickness = (double)value;
            });
            dict["IsGasModel"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).IsGasModel = (bool)value;
            });
            dict["UseVogelBelowBubblePoint"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).UseVogelBelowBubblePoint = (bool)value;
            });
            dict["UseVogelWaterCutCorrection"] = new Setter((me,value) => 
            {
                (me as TrilinearTransientModel).UseVogelWaterCutCorrection = (bool)value;
            });
            // The base runs last and receives the dictionary with this class's setters already
            // present.
            base.SetAttributeValue(dict);
        }
        
        /// <summary>
        /// Three cases: a non-null object of another type returns false straight away. A null
        /// argument leaves obj null, so the overloaded == compares this with null through the
        /// helper. A matching type goes to the helper as well. The (object) cast makes the null
        /// test a reference check rather than a recursive call to the overloaded operator.
        /// </summary>
        public override bool Equals(object o)
        {
            var obj = o as TrilinearTransientModel;
            if ((object)obj == null && o != null) return false;
            return (this == obj);
        }
        
        /// <summary>
        /// The hash comes only from DurableId, so it stays stable while DurableId does, and two
        /// models with the same DurableId always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
    }
}
