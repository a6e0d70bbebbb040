/*
 * Wraps a hydraulic-fracture completion model whose data lives in an implementation object: each
 * property getter reads from that object, reached by casting the inherited Implementation, and
 * each setter calls Util.WriteAccess(this) before writing the value through. Initialize gives a
 * newly created, non-cloned model a default for the Vogel-below-bubblepoint flag. Two lookup
 * methods turn short subcodes into a property key or a property name. GetAttributeValue and
 * SetAttributeValue fill name-keyed tables of getter and setter delegates and then let the base
 * class add its own. Equality goes through OperatorEqualEqualHelper, and hashing uses DurableId
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using IFacadeAccessor = Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region IHydraulicFractureCompletionModel

    /// <remarks>
    /// Facade class.
    /// It will delegates all member access to the corresponding Impl class.
    /// Please make no assumption on the existence of the corresponding Impl class on the client.
    /// </remarks>
    [Serializable]
    [ExcludeFromCodeCoverage]
    [Description("")]
    public partial class HydraulicFractureCompletionModel : CompletionModel, IHydraulicFractureCompletionModel
    {

        #region Minor methods

        /// <summary>
        /// from IDomainObject
        /// </summary>
        /// <remarks>
        /// If isClone is true, isCreate must be true --- See IDomainObject for more info
        /// </remarks>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Base initialization runs first, and the default below is written only after it has
            // returned.
            base.Initialize(isCreate, isClone);
            // Only a plain creation gets the default. A clone, which per the remark has both flags
            // true, skips it, and so does any call with isCreate false.
            if (isCreate && !isClone)
            {
                // The default is assigned through the public property, so the Util.WriteAccess
                // call in its setter runs here as well.
                UseVogelBelowBubblepoint = true;

            }
        }

        /// <summary>
        /// from ICompletionModel
        /// </summary>
        public override bool IsGasCompletion => IsGasModel;

        /// <summary>
        ///  from IDomainObject
        /// </summary>
        public override string GetMainCode()
        {
            // A fixed code string for this model type, returned the same for every instance.
            return "HFCM";
        }

        /// <summary>
        /// Returns a key and a flag, and the flag is false in every branch. Only four subcodes are
        /// mapped here. For example, "FRACTUREW" yields
        /// ("Completion.HydraulicFracture.FractureWidth", false), while "FRACTUREP" and
        /// "RESERVOIRR", which GetPropertyName does accept, fall through to the default.
        /// </summary>
        public override (string, bool) GetPropertyKeyFromSubCode(string subCode)
        {
            switch (subCode)
            {
                case "FRACTUREH":
                    return ("Completion.HydraulicFracture.FractureHalfLength", false);
                case "FRACTUREW":
                    return ("Completion.HydraulicFracture.FractureWidth", false);
                case "RESERVOIRP":
                    return ("Completion.HydraulicFracture.ReservoirPermeability", false);
                case "RESERVOIRT":
                    return ("Completion.HydraulicFracture.ReservoirThickness", false);
                default:
                    // An unknown subcode gives String.Empty as the key, not null, so callers
                    // should test for an empty string here but for null in GetPropertyName.
                    return (String.Empty, false);
            }
        }

        /// <summary>
        /// Maps six subcodes to the names of properties on this class, for example "RESERVOIRR" to
        /// "ReservoirRadius". Any other subcode, including null, returns null.
        /// </summary>
        public override string GetPropertyName(string subCode)
        {
            switch (subCode)
            {
                case "FRACTUREH":
                    return "FractureHalfLength";
                case "FRACTUREP":
                    return "FracturePermeability";
                case "FRACTUREW":
                    return "FractureWidth";
                case "RESERVOIRP":
                    return "ReservoirPermeability";
                case "RESERVOIRR":
                    return "ReservoirRadius";
                case "RESERVOIRT":
                    return "ReservoirThickness";
                default:
                    return null;
            }
        }

        #endregion

        #region Decorator host glue
        /// <summary>
        /// Passes the accessor and the implementation object straight to the base constructor.
        /// </summary>
        internal HydraulicFractureCompletionModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }
        /// <summary>
        /// Same as the constructor above, but passes null for the accessor. Members that go through
        /// FacadeAccessor, such as NullObject, rely on the base class having one.
        /// </summary>
        internal HydraulicFractureCompletionModel(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Every forwarding property goes through this cast. If Implementation is not an
        /// IImplHydraulicFractureCompletionModel, every property access throws
        /// InvalidCastException.
        /// </summary>
        private IImplHydraulicFractureCompletionModel HydraulicFractureImpl
        {
            get { return (IImplHydraulicFractureCompletionModel)this.Implementation; }
        }

        /// <summary>
        /// Static, so it can be read without an instance. It names the same interface that the cast
        /// in HydraulicFractureImpl expects.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplHydraulicFractureCompletionModel); }
        }

        #endregion

        #region Forwarding methods and properties
        /// <summary>
        /// Fracture half length
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [0, 3000].
        /// </remarks>
        [UnitMeasurement(@"Interval_Length")]
        [Description(@"Fracture half length")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 3000d)]
        [Sensitivity(@"len", @"fracture")]
        [SensitivityResourceKey(@"SV_Fracture_Half_Length")]
        public double FractureHalfLength
        {
            get
            {
                // Each getter returns the implementation's value with no access check; only the
                // setters call Util.WriteAccess.
                return HydraulicFractureImpl.FractureHalfLength;
            }
            // The setter does not test the Validator range of [0, 3000]. After Util.WriteAccess
            // returns, the value reaches the implementation unchanged.
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                HydraulicFractureImpl.FractureHalfLength = value;

            }
        }
        /// <summary>
        /// Fracture permeability
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [1e-15, 1e-08].
        /// </remarks>
        [UnitMeasurement(@"Permeability")]
        [Description(@"Fracture permeability")]
        [Validator(GreaterThanOrEqualTo = 1E-15, LessThanOrEqualTo = 1E-08)]
        [Sensitivity(@"perm", @"fracture")]
        [SensitivityResourceKey(@"SV_Fracture_Permeability")]
        public double FracturePermeability
        {
            get
            {
                return HydraulicFractureImpl.FracturePermeability;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                // The Validator bounds of 1e-15 and 1e-08 are not checked in this setter either;
                // the value is forwarded as given.
                HydraulicFractureImpl.FracturePermeability = value;

            }
        }
        /// <summary>
        /// Fracture width
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [0, 2.54].
        /// </remarks>
        [UnitMeasurement(@"Penetration_Depth")]
        [Description(@"Fracture width")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 2.54d)]
        [Sensitivity(@"width", @"fracture")]
        [SensitivityResourceKey(@"SV_Fracture_Width")]
        public double FractureWidth
        {
            get
            {
                return HydraulicFractureImpl.FractureWidth;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                HydraulicFractureImpl.FractureWidth = value;

            }
        }
        /// <summary>
        /// Is Gas Model
        /// </summary> 
        [Description(@"Is Gas Model")]
        public bool IsGasModel
        {
            get
            {
                // IsGasCompletion returns this value, so setting this flag also changes what
                // callers of the ICompletionModel member see.
                return HydraulicFractureImpl.IsGasModel;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                HydraulicFractureImpl.IsGasModel = value;

            }
        }
        public virtual HydraulicFractureCompletionModel NullObject
        {
            get
            {
                // Builds the null-object facade by passing null to the host's ToFacade conversion.
                // It needs FacadeAccessor, Host and Admin to be set, and it creates nothing on
                // this instance.
                return this.FacadeAccessor.Host.Admin.ToFacade<HydraulicFractureCompletionModel>(null);
            }
        }
        /// <summary>
        /// Porosity
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [0, 1].
        /// </remarks>
        [UnitMeasurement(@"Porosity")]
        [Description(@"Porosity")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 1d)]
        [Sensitivity(@"porosity", @"fracture")]
        [SensitivityResourceKey(@"SV_Porosity")]
        public double Porosity
        {
            get
            {
                return HydraulicFractureImpl.Porosity;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                HydraulicFractureImpl.Porosity = value;

            }
        }
        /// <summary>
        /// Reservoir permeability
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [9.8e-20, 1e-08].
        /// </remarks>
        [UnitMeasurement(@"Permeability")]
        [Description(@"Reservoir permeability")]
        [Validator(GreaterThanOrEqualTo = 9.8E-20, LessThanOrEqualTo = 1E-08)]
        [Sensitivity(@"perm", @"IFPPSSE")]
        [SensitivityResourceKey(@"SV_Reservoir_Permeability")]
        public double ReservoirPermeability
        {
            get
            {
                return HydraulicFractureImpl.ReservoirPermeability;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                // The lower bound of 9.8e-20 differs from the 1e-15 lower bound on
                // FracturePermeability, although both properties use the Permeability unit.
                HydraulicFractureImpl.ReservoirPermeability = value;

            }
        }
        /// <summary>
        /// Reservoir Radius
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [0, 3e+06].
        /// </remarks>
        [UnitMeasurement(@"Reservoir_Distance")]
        [Description(@"Reservoir Radius")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 3000000d)]
        [Sensitivity(@"rade", @"IFPPSSE")]
        [SensitivityResourceKey(@"SV_Reservoir_Radius")]
        public double ReservoirRadius
        {
            get
            {
                return HydraulicFractureImpl.ReservoirRadius;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                HydraulicFractureImpl.ReservoirRadius = value;

            }
        }
        /// <summary>
        /// Reservoir thickness
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [0, 3000].
        /// </remarks>
        [UnitMeasurement(@"Reservoir_Distance")]
        [Description(@"Reservoir thickness")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 3000d)]
        [Sensitivity(@"thickness", @"IFPPSSE")]
        [SensitivityResourceKey(@"SV_Reservoir_Thickness")]
        public double ReservoirThickness
        {
            get
            {
                return HydraulicFractureImpl.ReservoirThickness;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                HydraulicFractureImpl.ReservoirThickness = value;

            }
        }
        /// <summary>
        /// Time
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [0, 1e+09].
        /// </remarks>
        [UnitMeasurement(@"Time")]
        [Description(@"Time")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 1E+09)]
        [Sensitivity(@"time", @"fracture")]
        [SensitivityResourceKey(@"SV_Time")]
        public double Time
        {
            get
            {
                return HydraulicFractureImpl.Time;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                // Forwarded as given. The [0, 1e+09] range sits only in the Validator attribute.
                HydraulicFractureImpl.Time = value;

            }
        }
        /// <summary>
        /// Compressibility
        /// </summary> 
        /// <remarks>
        /// 
        /// Required interval: [1.4503774e-12, 1.4503774e-07].
        /// </remarks>
        [UnitMeasurement(@"Compressibility")]
        [Description(@"Compressibility")]
        [Validator(GreaterThanOrEqualTo = 1.4503774E-12, LessThanOrEqualTo = 1.4503774E-07)]
        [Sensitivity(@"comp", @"fracture")]
        [SensitivityResourceKey(@"SV_Compressibility")]
        public double TotalCompressibility
        {
            get
            {
                return HydraulicFractureImpl.TotalCompressibility;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                // The attribute table key for this property is "TOTALCOM", not the property name.
                HydraulicFractureImpl.TotalCompressibility = value;

            }
        }
        /// <summary>
        /// Use Transient Model
        /// </summary> 
        [Description(@"Use Transient Model")]
        public bool UseTransientModel
        {
            get
            {
                return HydraulicFractureImpl.UseTransientModel;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                HydraulicFractureImpl.UseTransientModel = value;

            }
        }
        /// <summary>
        /// Use Vogel Below Bubblepoint
        /// </summary> 
        [Description(@"Use Vogel Below Bubblepoint")]
        public bool UseVogelBelowBubblepoint
        {
            get
            {
                return HydraulicFractureImpl.UseVogelBelowBubblepoint;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                // Initialize writes this setter on creation, so Util.WriteAccess must accept
                // writes on an object that is still initializing.
                HydraulicFractureImpl.UseVogelBelowBubblepoint = value;

            }
        }
        /// <summary>
        /// Use Vogel Water Cut Correction
        /// </summary> 
        [Description(@"Use Vogel Water Cut Correction")]
        public bool UseVogelWaterCutCorrection
        {
            get
            {
                return HydraulicFractureImpl.UseVogelWaterCutCorrection;
            }
            set
            {
                // Pre-value processing
                // check access right (security and others)
                Util.WriteAccess(this);
                HydraulicFractureImpl.UseVogelWaterCutCorrection = value;

            }
        }
        #endregion

        #region EqualEqual operator
        public static bool operator ==(HydraulicFractureCompletionModel hydraulicFractureCompletionModel1, HydraulicFractureCompletionModel hydraulicFractureCompletionModel2)
        {
            // Both operators funnel through the inherited helper, and != is the exact negation of
            // ==, so the two always agree.
            return OperatorEqualEqualHelper(hydraulicFractureCompletionModel1, hydraulicFractureCompletionModel2);
        }
        public static bool operator !=(HydraulicFractureCompletionModel hydraulicFractureCompletionModel1, HydraulicFractureCompletionModel hydraulicFractureCompletionModel2)
        {
            return !(hydraulicFractureCompletionModel1 == hydraulicFractureCompletionModel2);
        }
        #endregion


        #region Creation code
        [ExcludeFromCodeCoverage]
        public class HydraulicFractureCompletionModelCreateArgs : ICreateArgs
        {
            public HydraulicFractureCompletionModelCreateArgs()
            {
            }
#pragma warning disable 0649
            /// <summary>
            /// Backing field for name. It stays null until the name setter is called.
            /// </summary>
            private string m_Name;
#pragma warning restore 0649
            public string name { get { return m_Name; } set { m_Name = value; } }
        }
        #endregion

        #region Dictionary pattern
        /// <summary>
        /// Registers read delegates under mixed key styles: short uppercase codes such as
        /// "TOTALCOM" and "USEVOGE", and plain property names such as "FractureWidth".
        /// IDictionary.Add throws ArgumentException on a key that already exists, so a table that
        /// already holds any of these keys makes this call throw.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // Each delegate casts with 'as', so an object of another type becomes null and reading
            // the property throws NullReferenceException. Values come back boxed, either as bool
            // or as double.
            dict.Add("ISGASMODEL", me => (me as HydraulicFractureCompletionModel).IsGasModel);
            dict.Add("POROSITY", me => (me as HydraulicFractureCompletionModel).Porosity);
            dict.Add("ReservoirPermeability", me => (me as HydraulicFractureCompletionModel).ReservoirPermeability);
            dict.Add("ReservoirRadius", me => (me as HydraulicFractureCompletionModel).ReservoirRadius);
            dict.Add("ReservoirThickness", me => (me as HydraulicFractureCompletionModel).ReservoirThickness);
            dict.Add("TIME", me => (me as HydraulicFractureCompletionModel).Time);
            dict.Add("TOTALCOM", me => (me as HydraulicFractureCompletionModel).TotalCompressibility);
            dict.Add("USETRANI", me => (me as HydraulicFractureCompletionModel).UseTransientModel);
            dict.Add("USEVOGELB", me => (me as HydraulicFractureCompletionModel).UseVogelBelowBubblepoint);
            dict.Add("USEVOGE", me => (me as HydraulicFractureCompletionModel).UseVogelWaterCutCorrection);
            dict.Add("FractureHalfLength", me => (me as HydraulicFractureCompletionModel).FractureHalfLength);
            dict.Add("FracturePermeability", me => (me as HydraulicFractureCompletionModel).FracturePermeability);
            dict.Add("FractureWidth", me => (me as HydraulicFractureCompletionModel).FractureWidth);
            // This is the only guarded entry, so a DURABLEID getter that is already registered is
            // kept and no duplicate-key exception is raised. There is no matching DURABLEID entry
            // in SetAttributeValue.
            if (!dict.ContainsKey(@"DURABLEID")) dict.Add(@"DURABLEID", me => (me as HydraulicFractureCompletionModel).DurableId);
            // Runs after this class's entries have been added to the table.
            base.GetAttributeValue(dict);

        }

        /// <summary>
        /// Adds nothing beyond the base behaviour.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();

        }


        /// <summary>
        /// Unlike GetAttributeValue, entries are assigned with the indexer, so an existing key is
        /// replaced silently instead of throwing.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // The casts unbox, so the value must be a boxed bool or a boxed double exactly. A
            // boxed int 5 passed for "POROSITY" throws InvalidCastException, while 5.0 works.
            dict["ISGASMODEL"] = (me, value) => (me as HydraulicFractureCompletionModel).IsGasModel = (bool)value;
            dict["POROSITY"] = (me, value) => (me as HydraulicFractureCompletionModel).Porosity = (double)value;
            dict["ReservoirPermeability"] = (me, value) => (me as HydraulicFractureCompletionModel).ReservoirPermeability = (double)value;
            dict["ReservoirRadius"] = (me, value) => (me as HydraulicFractureCompletionModel).ReservoirRadius = (double)value;
            dict["ReservoirThickness"] = (me, value) => (me as HydraulicFractureCompletionModel).ReservoirThickness = (double)value;
            dict["TIME"] = (me, value) => (me as HydraulicFractureCompletionModel).Time = (double)value;
            // Goes through the TotalCompressibility setter, so Util.WriteAccess runs for
            // table-driven writes too.
            dict["TOTALCOM"] = (me, value) => (me as HydraulicFractureCompletionModel).TotalCompressibility = (double)value;
            dict["USETRANI"] = (me, value) => (me as HydraulicFractureCompletionModel).UseTransientModel = (bool)value;
            dict["USEVOGELB"] = (me, value) => (me as HydraulicFractureCompletionModel).UseVogelBelowBubblepoint = (bool)value;
            dict["USEVOGE"] = (me, value) => (me as HydraulicFractureCompletionModel).UseVogelWaterCutCorrection = (bool)value;
            dict["FractureHalfLength"] = (me, value) => (me as HydraulicFractureCompletionModel).FractureHalfLength = (double)value;
            dict["FracturePermeability"] = (me, value) => (me as HydraulicFractureCompletionModel).FracturePermeability = (double)value;
            dict["FractureWidth"] = (me, value) => (me as HydraulicFractureCompletionModel).FractureWidth = (double)value;
            // Runs after these assignments, so if the base assigns any of the same keys, its
            // delegate replaces the one set here.
            base.SetAttributeValue(dict);
        }
        #endregion  
        public override bool Equals(object o)
        {
            // 'as' gives null both when o is null and when o is another type.
            var other = o as HydraulicFractureCompletionModel;
            // A non-null object of another type is unequal without calling the helper.
            if (o != null && other == null) return false;
            // Here other is either a model of this type or null, which happens only when o itself
            // was null. Both cases are handed to the == operator and its helper.
            return this == other;
        }
        public override int GetHashCode()
        {
            // The hash comes only from DurableId, so a model stored in a hash-based collection is
            // found again only while DurableId keeps the same value.
            return DurableId.GetHashCode();
        }
    }
    #endregion

}
