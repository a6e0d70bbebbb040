/*
 * PerforationGun is a facade over an implementation object reached through Implementation. Each
 * property getter reads from that object, and each setter calls Util.WriteAccess(this) before
 * writing the new value to it. Two values are derived rather than stored: CoefficientID comes from
 * ChargeNo, and GetStandOff comes from the position type, stored stand-off and diameter.
 * GetAttributeValue and SetAttributeValue fill key-to-delegate dictionaries, so generic code can
 * read and write every attribute by a Variable or resource key without knowing the type. Equality
 * goes through OdtDomainObjectBase.OperatorEqualEqualHelper, and the hash code comes from
 * DurableId.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Reactive;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Domain facade for a perforation gun and its charge data. It holds no fields of its own apart
	/// from what the base class keeps, so all state lives in the implementation object returned by
	/// Impl.
	/// </summary>
	[Serializable]
	[System.ComponentModel.Description("")]
    [ExcludeFromCodeCoverage]
	public class PerforationGun : NamedItem, IPerforationGun
	{
		/// <summary>
		/// Calls the base initialisation first and then applies defaults. A clone keeps the value
		/// it copied, and an object initialised with isCreate false keeps whatever its
		/// implementation already holds.
		/// </summary>
		public override void Initialize(bool isCreate, bool isClone)
		{
			base.Initialize(isCreate, isClone);
            // Only a brand-new object gets the default. Writing it for a clone would overwrite the
            // copied source value.
            if (isCreate && !isClone)
            {
                // Matches the DefaultValue(0.07) attribute on API19BToRP43. The value goes through
                // the property setter, so Util.WriteAccess runs here too.
                API19BToRP43 = 0.07; //Default Value
            }
        }

        /// <summary>
        /// Removes a fixed offset from ChargeNo by testing thresholds from highest to lowest. For
        /// example, 1005 gives 5, 650 gives 50, 550 gives 50 and 601 gives 1. Values of 500 or
        /// less, including zero and negatives, are returned unchanged, so 500 stays 500.
        /// </summary>
        public int CoefficientID
        {
            get
            {
                // The order of the checks matters. If the test for more than 500 came first, 1005
                // would become 505 instead of 5.
                if (ChargeNo > 1000)
                {
                    return ChargeNo - 1000;
                }

                if (ChargeNo > 600)
                {
                    return ChargeNo - 600;
                }

                if (ChargeNo > 500)
                {
                    return ChargeNo - 500;
                }

                return ChargeNo;
            }
        }

	    /// <summary>
	    /// Returns the stored StandOff unless the gun is centered and a non-zero innerCasingID is
	    /// given. In that case the result is the radial gap on one side. For example, an inner
	    /// diameter of 6.0 and a gun Diameter of 4.5 give (6.0 - 4.5) / 2 = 0.75.
	    /// </summary>
	    public double GetStandOff(double innerCasingID = 0)
	    {
	        // The default argument of 0 lets callers with no casing size fall back to the stored
	        // value. The comparison is an exact double equality, so only a true 0 selects the
	        // fallback.
	        if (PositionType != GunPositionType.Centered || innerCasingID == 0)
	        {
	            return StandOff;
	        }

	        // The result is not clamped, so it comes out negative whenever Diameter is larger than
	        // innerCasingID.
	        return (innerCasingID - Diameter) / 2.0;
	    }

		/// <summary>
		/// Passes a null accessor to the base. Code that needs FacadeAccessor, such as NullObject
		/// and Operation, depends on the other constructor having been used.
		/// </summary>
		internal PerforationGun(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}
		/// <summary>
		/// Both constructors are internal, so instances are built inside this assembly, for example
		/// by the host's facade conversion.
		/// </summary>
		internal PerforationGun(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

        /// <summary>
        /// Every property reads and writes through this cast. If Implementation is not an
        /// IImplPerforationGun, each access throws InvalidCastException.
        /// </summary>
        private IImplPerforationGun Impl { get { return (IImplPerforationGun)Implementation; } }

		/// <summary>
		/// Exposes the implementation interface type statically, so callers can get it without an
		/// instance.
		/// </summary>
		public static Type InterfaceType { get { return typeof(IImplPerforationGun); } }

        /// <summary>
        /// Together with UseAPI19BToRP43, this forms a factor and its on/off switch. The validator
        /// rejects 0 and accepts values up to 100.
        /// </summary>
        [UnitMeasurement("Percent")]
        [System.ComponentModel.Description("API 19B to RP43 factor")]
        [Validator(Required = false, GreaterThan = 0, LessThanOrEqualTo = 100)]
        [System.ComponentModel.DefaultValue(0.07)]
        public double API19BToRP43 { get { return Impl.API19BToRP43; } set { Util.WriteAccess(this); Impl.API19BToRP43 = value; } }

		[System.ComponentModel.Description("API test edition")]
		public APITestEdition APITestEdition { get { return Impl.APITestEdition; } set { Util.WriteAccess(this); Impl.APITestEdition = value; } }

        [System.ComponentModel.Description("Long gun name")]
        [Validator(Required = false)]
        public string CarrierLongName { get { return Impl.CarrierLongName; } set { Util.WriteAccess(this); Impl.CarrierLongName = value; } }

        /// <summary>
        /// Among the name strings, only CarrierName and ChargeName are marked Required; the long
        /// names are optional and ChargeLiner has no validator.
        /// </summary>
        [System.ComponentModel.Description("Short gun name")]
        [Validator(Required = true)]
        public string CarrierName { get { return Impl.CarrierName; } set { Util.WriteAccess(this); Impl.CarrierName = value; } }

        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.Description("Diameter of charge")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double ChargeDiameter { get { return Impl.ChargeDiameter; } set { Util.WriteAccess(this); Impl.ChargeDiameter = value; } }

        [System.ComponentModel.Description("Charge explosive code")]
        public int ChargeExplosiveCode { get { return Impl.ChargeExplosiveCode; } set { Util.WriteAccess(this); Impl.ChargeExplosiveCode = value; } }

        [UnitMeasurement("Mass")]
        [System.ComponentModel.Description("Mass of charge explosive")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 100)]
        public double ChargeExplosiveMass { get { return Impl.ChargeExplosiveMass; } set { Util.WriteAccess(this); Impl.ChargeExplosiveMass = value; } }

        [System.ComponentModel.Description("Charge liner")]
        public string ChargeLiner { get { return Impl.ChargeLiner; } set { Util.WriteAccess(this); Impl.ChargeLiner = value; } }

        [System.ComponentModel.Description("Long charge name")]
        [Validator(Required = false)]
        public string ChargeLongName { get { return Impl.ChargeLongName; } set { Util.WriteAccess(this); Impl.ChargeLongName = value; } }

        [System.ComponentModel.Description("Short charge name")]
        [Validator(Required = true)]
        public string ChargeName { get { return Impl.ChargeName; } set { Util.WriteAccess(this); Impl.ChargeName = value; } }

		/// <summary>
		/// Raw charge number. CoefficientID derives its offset-free value from this.
		/// </summary>
		[System.ComponentModel.Description("Charge No.")]
		public int ChargeNo { get { return Impl.ChargeNo; } set { Util.WriteAccess(this); Impl.ChargeNo = value; } }

        /// <summary>
        /// Outer gun diameter. GetStandOff subtracts it from the inner casing diameter for centered
        /// guns.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.Description("Gun outer diameter")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double Diameter { get { return Impl.Diameter; } set { Util.WriteAccess(this); Impl.Diameter = value; } }

        [UnitMeasurement("Perforation_Diameter")]
        [System.ComponentModel.Description("Entrance hole diameter for 0 stand-off")]
        [Validator(Required = false, GreaterThanOrEqualTo = 0)]
        public double EntranceHoleDiameterZeroStandoff { get { return Impl.EntranceHoleDiameterZeroStandoff; } set { Util.WriteAccess(this); Impl.EntranceHoleDiameterZeroStandoff = value; } }

        [System.ComponentModel.Description("Hardware type")]
        public GunHardwareType HardwareType { get { return Impl.HardwareType; } set { Util.WriteAccess(this); Impl.HardwareType = value; } }

        [System.ComponentModel.Description("Long gun system name")]
        [Validator(Required = false)]
        public string LongName { get { return Impl.LongName; } set { Util.WriteAccess(this); Impl.LongName = value; } }

        [UnitMeasurement("Perforation_Diameter")]
        [System.ComponentModel.Description("Modified API entrance hole diameter")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 5)]
        public double ModifiedAPIEntranceHoleDiameter { get { return Impl.ModifiedAPIEntranceHoleDiameter; } set { Util.WriteAccess(this); Impl.ModifiedAPIEntranceHoleDiameter = value; } }

        [UnitMeasurement("Penetration_Depth")]
        [System.ComponentModel.Description("Modified API penetration")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 100)]
        public double ModifiedAPIPenetration { get { return Impl.ModifiedAPIPenetration; } set { Util.WriteAccess(this); Impl.ModifiedAPIPenetration = value; } }

        [UnitMeasurement("Perforation_Shot_Density")]
        [System.ComponentModel.Description("Nominal gun shot density")]
        public double NominalShotDensity { get { return Impl.NominalShotDensity; } set { Util.WriteAccess(this); Impl.NominalShotDensity = value; } }

		/// <summary>
		/// Asks the host's admin to turn a null implementation into a PerforationGun facade.
		/// Because it uses FacadeAccessor, it needs an instance built with an accessor.
		/// </summary>
		public virtual PerforationGun NullObject { get { return this.FacadeAccessor.Host.Admin.ToFacade<PerforationGun>(null); } }

        /// <summary>
        /// The upper bound 2*Math.PI is a constant expression, which is why it can appear in an
        /// attribute argument.
        /// </summary>
        [UnitMeasurement("Plane_Angle")]
        [System.ComponentModel.Description("Gun offset angle")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 2*Math.PI)]
        [System.ComponentModel.DefaultValue(0)]
        public double OffsetAngle { get { return Impl.OffsetAngle; } set { Util.WriteAccess(this); Impl.OffsetAngle = value; } }

        /// <summary>
        /// Read and written under the OFE_AVG_OPEN_PERF_VR key in the attribute dictionaries, not
        /// under a key named after the property.
        /// </summary>
        [UnitMeasurement("Percent")]
        [System.ComponentModel.Description("Fraction of open perforations")]
        [Validator(Required = true, GreaterThan = 0, LessThanOrEqualTo = 100)]
        [System.ComponentModel.DefaultValue(1)]
        public double OpenPerforations { get { return Impl.OpenPerforations; } set { Util.WriteAccess(this); Impl.OpenPerforations = value; } }

		/// <summary>
		/// Unlike the value properties, this one links to another domain object. The implementation
		/// stores the implementation-side object, and the facade is built on each get.
		/// </summary>
		[System.ComponentModel.Description("")]
        public PerforationAnalysisOperation Operation
        {
            // Each read asks the host to wrap the stored implementation object, so repeated reads
            // may produce separate facade instances that are compared with == rather than by
            // reference.
            get { return FacadeAccessor.Host.Admin.ToFacade<PerforationAnalysisOperation>(Impl.Operation); }
            // Converts the facade back to its implementation before storing it. The cast throws if
            // ToImpl returns something that is not an IImplPerforationAnalysisOperation.
            set { Util.WriteAccess(this); Impl.Operation = (IImplPerforationAnalysisOperation)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

		[System.ComponentModel.Description("Penetration model options")]
		public PenetrationModelOptions PenetrationModelOptions { get { return Impl.PenetrationModelOptions; } set { Util.WriteAccess(this); Impl.PenetrationModelOptions = value; } }

		[System.ComponentModel.Description("Penetration model type")]
		public PenetrationModelType PenetrationModelType { get { return Impl.PenetrationModelType; } set { Util.WriteAccess(this); Impl.PenetrationModelType = value; } }

		[System.ComponentModel.Description("Phase angle type")]
		public GunPhaseAngleType PhaseAngleType { get { return Impl.PhaseAngleType; } set { Util.WriteAccess(this); Impl.PhaseAngleType = value; } }

		/// <summary>
		/// Selects the branch in GetStandOff. Only GunPositionType.Centered triggers the computed
		/// stand-off.
		/// </summary>
		[System.ComponentModel.Description("Type of gun stand-off data")]
		public GunPositionType PositionType { get { return Impl.PositionType; } set { Util.WriteAccess(this); Impl.PositionType = value; } }

        /// <summary>
        /// In the attribute dictionaries this value is keyed by Resource.COEFF_LAMBDA, not by a
        /// Variable constant.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        [System.ComponentModel.Description("Reference alpha")]
        [Validator(Required = false, GreaterThanOrEqualTo = 0)]
        public double ReferenceAlpha { get { return Impl.ReferenceAlpha; } set { Util.WriteAccess(this); Impl.ReferenceAlpha = value; } }

        [UnitMeasurement("Penetration_Depth")]
        [System.ComponentModel.Description("Reference depth of penetration")]
        [Validator(Required = false, GreaterThanOrEqualTo = 0)]
        public double ReferenceDOP { get { return Impl.ReferenceDOP; } set { Util.WriteAccess(this); Impl.ReferenceDOP = value; } }

        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.Description("Gun scallop depth")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double ScallopDepth { get { return Impl.ScallopDepth; } set { Util.WriteAccess(this); Impl.ScallopDepth = value; } }

        [UnitMeasurement("Tube_Wall_Thickness")]
        [System.ComponentModel.Description("Section I casing thickness")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double SectionICasingThickness { get { return Impl.SectionICasingThickness; } set { Util.WriteAccess(this); Impl.SectionICasingThickness = value; } }

        [UnitMeasurement("Perforation_Diameter")]
        [System.ComponentModel.Description("Section I entrance hole diameter")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double SectionIEntranceHoleDiameter { get { return Impl.SectionIEntranceHoleDiameter; } set { Util.WriteAccess(this); Impl.SectionIEntranceHoleDiameter = value; } }

        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.Description("Section I stand-off")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double SectionIStandOff { get { return Impl.SectionIStandOff; } set { Util.WriteAccess(this); Impl.SectionIStandOff = value; } }

        [UnitMeasurement("Penetration_Depth")]
        [System.ComponentModel.Description("Section I total penetration")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double SectionITotalPenetration { get { return Impl.SectionITotalPenetration; } set { Util.WriteAccess(this); Impl.SectionITotalPenetration = value; } }

        [UnitMeasurement("Perforation_Shot_Density")]
        [System.ComponentModel.Description("Gun shot density")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0.1)]
        public double ShotDensity { get { return Impl.ShotDensity; } set { Util.WriteAccess(this); Impl.ShotDensity = value; } }

        /// <summary>
        /// The stored stand-off. GetStandOff returns it for every non-centered position and
        /// whenever no inner casing diameter is given.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.Description("Gun stand-off")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double StandOff { get { return Impl.StandOff; } set { Util.WriteAccess(this); Impl.StandOff = value; } }

		/// <summary>
		/// Switch paired with API19BToRP43. Both have their own dictionary keys.
		/// </summary>
		[System.ComponentModel.Description("")]
        public bool UseAPI19BToRP43 { get { return Impl.UseAPI19BToRP43; } set { Util.WriteAccess(this); Impl.UseAPI19BToRP43 = value; } }

        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.Description("Gun web thickness")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0)]
        public double WebThickness { get { return Impl.WebThickness; } set { Util.WriteAccess(this); Impl.WebThickness = value; } }

		/// <summary>Override the built-in "!=" operator for correct behavior.</summary>
		/// <returns>Returns true if the two objects do not refer to the same value of objects.</returns>
		public static bool operator !=(PerforationGun perforationGun1, PerforationGun perforationGun2)		{			return !(perforationGun1 == perforationGun2);		}
		/// <summary>Override the built-in "==" operator for correct behavior.</summary>
		/// <returns>Returns true if the two objects refer to the same value of objects.</returns>
		public static bool operator ==(PerforationGun perforationGun1, PerforationGun perforationGun2)		{			return OdtDomainObjectBase.OperatorEqualEqualHelper<PerforationGun>(perforationGun1, perforationGun2);		}

		/// <summary>
		/// Registers one getter delegate per attribute key so that generic code can read values by
		/// name. IDictionary.Add throws on a duplicate key, so none of these keys may already be in
		/// dict when this runs.
		/// </summary>
		protected override void GetAttributeValue( IDictionary<string, OdtDictionaryBase.Getter> dict )
		{
			// Each delegate casts its argument with as. Passing an object that is not a
			// PerforationGun yields null and a NullReferenceException when the delegate is
			// invoked.
			dict.Add( Variable.OFE_AVG_OPEN_PERF_VR, delegate(object me) { return (me as PerforationGun).OpenPerforations; } );
			dict.Add( Variable.LONG_NAME, delegate(object me) { return (me as PerforationGun).LongName; } );
			dict.Add( Variable.CARRIER_NAME, delegate(object me) { return (me as PerforationGun).CarrierName; } );
			dict.Add( Variable.CARRIER_LONG_NAME, delegate(object me) { return (me as PerforationGun).CarrierLongName; } );
			dict.Add( Variable.DIAMETER, delegate(object me) { return (me as PerforationGun).Diameter; } );
			dict.Add( Variable.WEB_THICK, delegate(object me) { return (me as PerforationGun).WebThickness; } );
			dict.Add( Variable.SCLOP_DEPTH, delegate(object me) { return (me as PerforationGun).ScallopDepth; } );
			dict.Add( Variable.POSITION_TYPE, delegate(object me) { return (me as PerforationGun).PositionType; } );
			dict.Add( Variable.STANDOFF, delegate(object me) { return (me as PerforationGun).StandOff; } );
			dict.Add( Variable.SHOT_DEN, delegate(object me) { return (me as PerforationGun).ShotDensity; } );
			dict.Add( Variable.NOM_SHOT_DEN, delegate(object me) { return (me as PerforationGun).NominalShotDensity; } );
			dict.Add( Variable.ANGLE, delegate(object me) { return (me as PerforationGun).OffsetAngle; } );
			dict.Add( Variable.PHASE_ANGLE_TYPE, delegate(object me) { return (me as PerforationGun).PhaseAngleType; } );
			dict.Add( Variable.HARDWARE_TYPE, delegate(object me) { return (me as PerforationGun).HardwareType; } );
			dict.Add( Variable.CHARGE_NAME, delegate(object me) { return (me as PerforationGun).ChargeName; } );
			dict.Add( Variable.CHARGE_LONG_NAME, delegate(object me) { return (me as PerforationGun).ChargeLongName; } );
			dict.Add( Variable.CHG_DIAM, delegate(object me) { return (me as PerforationGun).ChargeDiameter; } );
			dict.Add( Variable.CHARGE_LINER, delegate(object me) { return (me as PerforationGun).ChargeLiner; } );
			dict.Add( Variable.CHARGE_EXPLOS_MASS, delegate(object me) { return (me as PerforationGun).ChargeExplosiveMass; } );
			dict.Add( Variable.CHARGE_EXPLOS_CODE, delegate(object me) { return (me as PerforationGun).ChargeExplosiveCode; } );
			dict.Add( Variable.PENETRATION_MODEL_OPTION, delegate(object me) { return (me as PerforationGun).PenetrationModelOptions; } );
			dict.Add( Variable.PENETRATION_MODEL_TYPE, delegate(object me) { return (me as PerforationGun).PenetrationModelType; } );
			dict.Add( Variable.REF_DOP, delegate(object me) { return (me as PerforationGun).ReferenceDOP; } );
			// The one key here that comes from a resource class instead of Variable. It maps to
			// ReferenceAlpha.
			dict.Add( Velroren.Production.Engineering.Model.StandardDomain.Source.Resource.COEFF_LAMBDA, delegate(object me) { return (me as PerforationGun).ReferenceAlpha; } );
			dict.Add( Variable.TOTAL_PENE_I, delegate(object me) { return (me as PerforationGun).SectionITotalPenetration; } );
			dict.Add( Variable.ENT_HOLE_I, delegate(object me) { return (me as PerforationGun).SectionIEntranceHoleDiameter; } );
			dict.Add( Variable.EXP_API_PEN, delegate(object me) { return (me as PerforationGun).ModifiedAPIPenetration; } );
			dict.Add( Variable.ENT_HOLE_DIAMETER, delegate(object me) { return (me as PerforationGun).ModifiedAPIEntranceHoleDiameter; } );
			dict.Add( Variable.EXP_API_ENT_HOLE, delegate(object me) { return (me as PerforationGun).EntranceHoleDiameterZeroStandoff; } );
			dict.Add( Variable.CHARGE_NO, delegate(object me) { return (me as PerforationGun).ChargeNo; } );
			dict.Add( Variable.STANDOFF_I, delegate(object me) { return (me as PerforationGun).SectionIStandOff; } );
			dict.Add( Variable.THICKNESS_I, delegate(object me) { return (me as PerforationGun).SectionICasingThickness; } );
			dict.Add( Variable.API_TEST_EDITION, delegate(object me) { return (me as PerforationGun).APITestEdition; } );
			dict.Add( Variable.API19BToRP43, delegate(object me) { return (me as PerforationGun).API19BToRP43; } );
			dict.Add( Variable.USE_API19BToRP43, delegate(object me) { return (me as PerforationGun).UseAPI19BToRP43; } );
			// Stores a getter for the facade-converting Operation property, so readers get a
			// PerforationAnalysisOperation facade, not the implementation object.
			dict.Add( Variable.ANALYSIS_OPERATION, delegate(object me) { return (me as PerforationGun).Operation; } );

            // The durable id key may already be registered, so it is added only when absent. An
            // unconditional Add would throw ArgumentException.
            if (!dict.ContainsKey(Variable.DURABLE__ID))
			{
				dict.Add(Variable.DURABLE__ID, delegate(object me) { return (me as PerforationGun).DurableId; });
		    }

			// The base class adds its own entries after this type's entries.
			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Only forwards to the base. It is kept as the place for type-specific cleanup when the
		/// object leaves the cache.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
		}


		/// <summary>
		/// Registers one setter delegate per key. This uses the indexer, so an existing entry for
		/// the same key is replaced rather than raising an exception. There is no setter for the
		/// durable id, which can be read by key but not written.
		/// </summary>
		protected override void SetAttributeValue( IDictionary<string, OdtDictionaryBase.Setter> dict )
		{
			// Each cast unboxes to the exact property type. A boxed int passed for a double
			// attribute throws InvalidCastException instead of converting.
			dict[Variable.OFE_AVG_OPEN_PERF_VR] = delegate(object me, object value) { (me as PerforationGun).OpenPerforations = (double)value; };
			dict[Variable.LONG_NAME] = delegate(object me, object value) { (me as PerforationGun).LongName = (string)value; };
			dict[Variable.CARRIER_NAME] = delegate(object me, object value) { (me as PerforationGun).CarrierName = (string)value; };
			dict[Variable.CARRIER_LONG_NAME] = delegate(object me, object value) { (me as PerforationGun).CarrierLongName = (string)value; };
			dict[Variable.DIAMETER] = delegate(object me, object value) { (me as PerforationGun).Diameter = (double)value; };
			dict[Variable.WEB_THICK] = delegate(object me, object value) { (me as PerforationGun).WebThickness = (double)value; };
			dict[Variable.SCLOP_DEPTH] = delegate(object me, object value) { (me as PerforationGun).ScallopDepth = (double)value; };
			dict[Variable.POSITION_TYPE] = delegate(object me, object value) { (me as PerforationGun).PositionType = (GunPositionType)value; };
			dict[Variable.STANDOFF] = delegate(object me, object value) { (me as PerforationGun).StandOff = (double)value; };
			dict[Variable.SHOT_DEN] = delegate(object me, object value) { (me as PerforationGun).ShotDensity = (double)value; };
			dict[Variable.NOM_SHOT_DEN] = delegate(object me, object value) { (me as PerforationGun).NominalShotDensity = (double)value; };
			dict[Variable.ANGLE] = delegate(object me, object value) { (me as PerforationGun).OffsetAngle = (double)value; };
			dict[Variable.PHASE_ANGLE_TYPE] = delegate(object me, object value) { (me as PerforationGun).PhaseAngleType = (GunPhaseAngleType)value; };
			dict[Variable.HARDWARE_TYPE] = delegate(object me, object value) { (me as PerforationGun).HardwareType = (GunHardwareType)value; };
			dict[Variable.CHARGE_NAME] = delegate(object me, object value) { (me as PerforationGun).ChargeName = (string)value; };
			dict[Variable.CHARGE_LONG_NAME] = delegate(object me, object value) { (me as PerforationGun).ChargeLongName = (string)value; };
			dict[Variable.CHG_DIAM] = delegate(object me, object value) { (me as PerforationGun).ChargeDiameter = (double)value; };
			dict[Variable.CHARGE_LINER] = delegate(object me, object value) { (me as PerforationGun).ChargeLiner = (string)value; };
			dict[Variable.CHARGE_EXPLOS_MASS] = delegate(object me, object value) { (me as PerforationGun).ChargeExplosiveMass = (double)value; };
			dict[Variable.CHARGE_EXPLOS_CODE] = delegate(object me, object value) { (me as PerforationGun).ChargeExplosiveCode = (int)value; };
			dict[Variable.PENETRATION_MODEL_OPTION] = delegate(object me, object value) { (me as PerforationGun).PenetrationModelOptions = (PenetrationModelOptions)value; };
			dict[Variable.PENETRATION_MODEL_TYPE] = delegate(object me, object value) { (me as PerforationGun).PenetrationModelType = (PenetrationModelType)value; };
			dict[Variable.REF_DOP] = delegate(object me, object value) { (me as PerforationGun).ReferenceDOP = (double)value; };
			// Uses the same resource key as the getter, so reading and writing ReferenceAlpha by
			// name stay symmetric.
			dict[Velroren.Production.Engineering.Model.StandardDomain.Source.Resource.COEFF_LAMBDA] = delegate(object me, object value) { (me as PerforationGun).ReferenceAlpha = (double)value; };
			dict[Variable.TOTAL_PENE_I] = delegate(object me, object value) { (me as PerforationGun).SectionITotalPenetration = (double)value; };
			dict[Variable.ENT_HOLE_I] = delegate(object me, object value) { (me as PerforationGun).SectionIEntranceHoleDiameter = (double)value; };
			dict[Variable.EXP_API_PEN] = delegate(object me, object value) { (me as PerforationGun).ModifiedAPIPenetration = (double)value; };
			dict[Variable.ENT_HOLE_DIAMETER] = delegate(object me, object value) { (me as PerforationGun).ModifiedAPIEntranceHoleDiameter = (double)value; };
			dict[Variable.EXP_API_ENT_HOLE] = delegate(object me, object value) { (me as PerforationGun).EntranceHoleDiameterZeroStandoff = (double)value; };
			dict[Variable.CHARGE_NO] = delegate(object me, object value) { (me as PerforationGun).ChargeNo = (int)value; };
			dict[Variable.STANDOFF_I] = delegate(object me, object value) { (me as PerforationGun).SectionIStandOff = (double)value; };
			dict[Variable.THICKNESS_I] = delegate(object me, object value) { (me as PerforationGun).SectionICasingThickness = (double)value; };
			dict[Variable.API_TEST_EDITION] = delegate(object me, object value) { (me as PerforationGun).APITestEdition = (APITestEdition)value; };
			dict[Variable.API19BToRP43] = delegate(object me, object value) { (me as PerforationGun).API19BToRP43 = (double)value; };
			dict[Variable.USE_API19BToRP43] = delegate(object me, object value) { (me as PerforationGun).UseAPI19BToRP43 = (bool)value; };
			// Goes through the Operation property, so the facade is converted to its
			// implementation before storage.
			dict[Variable.ANALYSIS_OPERATION] = delegate(object me, object value) { (me as PerforationGun).Operation = (PerforationAnalysisOperation)value; };

            // The base runs last with indexer assignment, so any entry it sets for one of these
            // keys replaces the one registered above.
            base.SetAttributeValue(dict);
		}

		/// <summary>Determines whether the specified object is equal to the current object.</summary>
		/// <returns>true if the specified object equals to the current object, otherwise false.</returns>
		/// <param name="o">The object to compare against the current object. </param>
		public override bool Equals(object o)
		{
			// as gives null both for a null argument and for an object of another type. The next
			// check separates those two cases.
			PerforationGun perforationGun = o as PerforationGun;
			// A non-null object of another type is never equal.
			if(o != null && perforationGun == null)
			{
				return false;
			}
			// Delegates to the overloaded == operator, so Equals and == agree. A null argument is
			// passed through to OperatorEqualEqualHelper.
			return (this == perforationGun);
		}

		/// <summary>Calculates the hash code of the current object.</summary>
		/// <returns>A 32-bit signed integer hash code</returns>
		public override int GetHashCode()		{			return DurableId.GetHashCode();		}

        /// <summary>
        /// Creation arguments for this type. They carry only a name, stored in m_Name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class PerforationGunCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Backing field for name. It stays null until set.
            /// </summary>
            private string m_Name;

            /// <summary>
            /// Lowercase public property over m_Name with no validation.
            /// </summary>
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }

            /// <summary>
            /// Parameterless constructor, so the arguments can be built first and filled in
            /// afterwards.
            /// </summary>
            public PerforationGunCreateArgs()
            {

            }
        }
	}
}
