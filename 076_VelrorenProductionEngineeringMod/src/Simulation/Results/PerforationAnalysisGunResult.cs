/*
 * Exposes one perforating gun's results as typed, read-only properties over a ResultEntity base.
 * The public constructor hands a Result container to the base and also builds a per-hole table
 * from the same container. Each scalar getter asks the base for a string or double value, using a
 * lookup name computed at run time by dh17u8.mf5ztghr from the arguments in that getter. A static
 * constructor fills the public key fields once per type, from expression lambdas naming the
 * properties, so callers can refer to a property by key rather than by a literal.
 */
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Every scalar value is read from the base on each property access and nothing is cached here,
    /// so repeated reads go back to the base each time; only the hole table is captured once, at
    /// construction.
    /// </summary>
    public class PerforationAnalysisGunResult : ResultEntity
    {
        /// <summary>
        /// None of these static readonly key fields has an initializer, so their values come only
        /// from the static constructor, which the runtime runs before the type is first used; after
        /// that they cannot be reassigned.
        /// </summary>
        public static readonly string AverageTotalPenetrationKey;
        public static readonly string AverageFormationTunnelVolumeKey;
        public static readonly string AverageFormationTunnelAreaKey;
        public static readonly string AverageFormationPenetrationKey;
        public static readonly string AverageCasingEntranceHoleDiameterKey;
        public static readonly string AverageFormationDiameterKey;
        public static readonly string AverageChargeClearanceKey;
        public static readonly string PhasingAngleKey;
        public static readonly string ShotDensityKey;
        public static readonly string GunPositionKey;
        public static readonly string StandOffKey;
        public static readonly string AreaOpenToFlowKey;
        public static readonly string GunSystemKey;
        public static readonly string ChargeWeightKey;
        public static readonly string GunODKey;
        public static readonly string APIPenKey;
        public static readonly string APIEHKey;
        public static readonly string APITestEditionKey;
        public static readonly string PenetrationModelKey;
        /// <summary>
        /// Instance field placed among the static keys; assigned only by the public constructor and
        /// fixed afterwards because it is readonly.
        /// </summary>
        private readonly PerforationAnalysisHoleResult holeResults;
        /// <summary>
        /// The skin-related keys follow the same pattern as the fields above and are assigned in
        /// the same static constructor.
        /// </summary>
        public static readonly string CompactedZoneSkinKey;
        public static readonly string DamagedZoneSkinKey;
        public static readonly string DeviationSkinKey;
        public static readonly string PerforationSkinKey;
        public static readonly string GravelPackSkinKey;
        public static readonly string FracPackSkinKey;
        public static readonly string DynamicSkinFluidKey;
        public static readonly string DynamicSkinGasKey;
        public static readonly string MechanicalSkinKey;
        public static readonly string SkinMethodKey;

        /// <summary>
        /// Leaves holeResults unassigned, so an instance made this way returns null from
        /// HoleResults; being internal, it can only be called from inside this assembly.
        /// </summary>
        internal PerforationAnalysisGunResult()
        {
        }

        /// <summary>
        /// The base constructor runs first with the same container, so any state it sets up exists
        /// before the hole table is built below.
        /// </summary>
        public PerforationAnalysisGunResult(Result resultContainer)
            : base(resultContainer)
        {
            // The lambda only describes how to turn a set of columns into one
            // PerforationAnalysisHoleResult; GetTabularDetail decides whether, when and with which
            // columns to call it, and its return value is stored once for the life of this object.
            holeResults = GetTabularDetail<PerforationAnalysisHoleResult>(resultContainer, (columns => new PerforationAnalysisHoleResult(columns)));
        }

        /// <summary>
        /// Read as a string rather than a number, so whatever text the base holds under this name
        /// is returned unparsed; callers needing a numeric angle must convert it themselves.
        /// </summary>
        public virtual string PhasingAngle
        {
            get
            {
                // The lookup name is not a literal here: mf5ztghr is called on every access with
                // the string and number shown, and its result is what the base uses to find the
                // value.
                return GetStringPropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 63234));
            }
        }

        /// <summary>
        /// Numeric values go through GetDoublePropertyValue and textual ones through
        /// GetStringPropertyValue; the choice fixes the property's type and must match the type
        /// used in the static constructor's lambda for the same property.
        /// </summary>
        public virtual double ShotDensity
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 53516));
            }
        }

        public virtual string GunPosition
        {
            get
            {
                return GetStringPropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 1594));
            }
        }

        public virtual double StandOff
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 36590));
            }
        }

        /// <summary>
        /// Read the same way as the other doubles, through its own lookup name passed to
        /// GetDoublePropertyValue.
        /// </summary>
        public virtual double EHDiaAverage
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 31573));
            }
        }

        public virtual double AreaOpenToFlow
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 17351));
            }
        }

        public virtual double AverageCasingEntranceHoleDiameter
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 61184));
            }
        }

        public virtual double AverageTotalPenetration
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 30108));
            }
        }

        public virtual double AverageFormationTunnelVolume
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 50589));
            }
        }

        public virtual double AverageFormationTunnelArea
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 44576));
            }
        }

        public virtual double AverageFormationPenetration
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 20298));
            }
        }

        public virtual double AverageFormationDiameter
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 41824));
            }
        }

        public virtual double AverageChargeClearance
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 42404));
            }
        }

        /// <summary>
        /// Text-valued descriptors like this one use the string getter, so no numeric conversion
        /// happens in this class.
        /// </summary>
        public virtual string GunSystem
        {
            get
            {
                return GetStringPropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 52773));
            }
        }

        public virtual double ChargeWeight
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 5201));
            }
        }

        public virtual double GunOD
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 42822));
            }
        }

        /// <summary>
        /// Like the other getters, this property is virtual, so a subclass can override it and
        /// return a value without consulting the base at all.
        /// </summary>
        public virtual double APIPen
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 58058));
            }
        }

        public virtual double APIEH
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 2391));
            }
        }

        public virtual string APITestEdition
        {
            get
            {
                return GetStringPropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 62578));
            }
        }

        public virtual string PenetrationModel
        {
            get
            {
                return GetStringPropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 10937));
            }
        }

        /// <summary>
        /// Returns the table captured by the constructor rather than querying the container again,
        /// so later changes to the container are not reflected unless GetTabularDetail returned a
        /// live view.
        /// </summary>
        public virtual PerforationAnalysisHoleResult HoleResults
        {
            get
            {
                return holeResults;
            }
        }

        /// <summary>
        /// The skin getters from here to the end follow the same pattern as the earlier doubles:
        /// one call to mf5ztghr for the name, then one base lookup per access.
        /// </summary>
        public virtual double DamagedZoneSkin
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("͍͍͉͈ͨ́͋Ͷ͉̓͂Ϳ͇͂ͅ", 812));
            }
        }

        public virtual double CompactedZoneSkin
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 19958));
            }
        }

        public virtual double DeviationSkin
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 44743));
            }
        }

        public virtual double PerforationSkin
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 37785));
            }
        }

        public virtual double GravelPackSkin
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 64053));
            }
        }

        public virtual double FracPackSkin
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 62594));
            }
        }

        public virtual double MechanicalSkin
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 31794));
            }
        }

        public virtual double DynamicSkinGas
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 43847));
            }
        }

        public virtual double DynamicSkinFluid
        {
            get
            {
                return GetDoublePropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 14019));
            }
        }

        /// <summary>
        /// The only text-valued property in the skin group; it is read with the string getter,
        /// unlike the numeric skin values around it.
        /// </summary>
        public virtual string SkinMethod
        {
            get
            {
                return GetStringPropertyValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 18365));
            }
        }

        /// <summary>
        /// Runs at most once per application domain, before the first static or instance use of the
        /// type. Because each argument is an expression tree, not a compiled delegate, building the
        /// keys never invokes a property getter or needs an instance.
        /// </summary>
        static PerforationAnalysisGunResult()
        {
            // The explicit cast to Expression<Func<PerforationAnalysisGunResult, double>> fixes
            // the lambda's result type, which must match the property's declared type or the
            // assignment will not compile.
            AverageTotalPenetrationKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.AverageTotalPenetration));
            AverageFormationTunnelVolumeKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.AverageFormationTunnelVolume));
            AverageFormationTunnelAreaKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.AverageFormationTunnelArea));
            AverageFormationPenetrationKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.AverageFormationPenetration));
            AverageCasingEntranceHoleDiameterKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.AverageCasingEntranceHoleDiameter));
            AverageFormationDiameterKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.AverageFormationDiameter));
            AverageChargeClearanceKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.AverageChargeClearance));
            // String properties need the string form of the cast; swapping it for double here
            // would fail to compile, because the lambda's body is a string.
            PhasingAngleKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, string>>)(result => result.PhasingAngle));
            ShotDensityKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.ShotDensity));
            GunPositionKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, string>>)(result => result.GunPosition));
            StandOffKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.StandOff));
            AreaOpenToFlowKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.AreaOpenToFlow));
            GunSystemKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, string>>)(result => result.GunSystem));
            ChargeWeightKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.ChargeWeight));
            GunODKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.GunOD));
            APIPenKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.APIPen));
            APIEHKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.APIEH));
            APITestEditionKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, string>>)(result => result.APITestEdition));
            PenetrationModelKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, string>>)(result => result.PenetrationModel));
            // The skin keys are assigned in a different order from their field declarations; order
            // does not matter here because each assignment is independent of the others.
            CompactedZoneSkinKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.CompactedZoneSkin));
            DamagedZoneSkinKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.DamagedZoneSkin));
            DeviationSkinKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.DeviationSkin));
            PerforationSkinKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.PerforationSkin));
            GravelPackSkinKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.GravelPackSkin));
            FracPackSkinKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.FracPackSkin));
            DynamicSkinFluidKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.DynamicSkinFluid));
            DynamicSkinGasKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.DynamicSkinGas));
            MechanicalSkinKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, double>>)(result => result.MechanicalSkin));
            // Last assignment; once the static constructor returns, every key field declared above
            // holds whatever GetPropertyName produced for its lambda.
            SkinMethodKey = GetPropertyName<PerforationAnalysisGunResult>((Expression<Func<PerforationAnalysisGunResult, string>>)(result => result.SkinMethod));
        }
    }
}
