namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of PerforationGun    /// </summary>    
public partial interface IImplPerforationGun :
         IImplNamedItem,
         System.IEquatable<IImplNamedItem>,
         System.IEquatable<IImplPerforationGun>
 {
        
        /// <summary>
        /// The API19BToRP43 property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Percent"),
        DefaultValue(double.NaN)]
        double API19BToRP43
        {
            // "Percent" is the unit key for this value; NaN marks it unset, whatever
            // UseAPI19BToRP43 holds.
            get;
            set;
        }

        /// <summary>
        /// The APITestEdition property.
        /// </summary>
        [DefaultValue(APITestEdition.Estimated_API)]
        APITestEdition APITestEdition
        {
            // The default is the member Estimated_API, so an unset edition cannot be told apart
            // from an explicit choice of it.
            get;
            set;
        }

        /// <summary>
        /// The CarrierLongName property.
        /// </summary>
        [DefaultValue("")]
        string CarrierLongName
        {
            get;
            set;
        }

        /// <summary>
        /// The CarrierName property.
        /// </summary>
        [DefaultValue("")]
        string CarrierName
        {
            get;
            set;
        }

        /// <summary>
        /// The ChargeDiameter property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double ChargeDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// The ChargeExplosiveCode property of PerforationGun.
        /// </summary>
        [DefaultValue(Int32.MinValue)]
        int ChargeExplosiveCode
        {
            // Int32.MinValue is the declared default for this int code, which has no NaN; a real
            // code must never take that value.
            get;
            set;
        }

        /// <summary>
        /// The ChargeExplosiveMass property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Mass"),
        DefaultValue(double.NaN)]
        double ChargeExplosiveMass
        {
            get;
            set;
        }

        /// <summary>
        /// The ChargeLiner property.
        /// </summary>
        [DefaultValue("")]
        string ChargeLiner
        {
            get;
            set;
        }

        /// <summary>
        /// The ChargeLongName property.
        /// </summary>
        [DefaultValue("")]
        string ChargeLongName
        {
            get;
            set;
        }

        /// <summary>
        /// The ChargeName property.
        /// </summary>
        [DefaultValue("")]
        string ChargeName
        {
            get;
            set;
        }

        /// <summary>
        /// The ChargeNo property.
        /// </summary>
        [DefaultValue(Int32.MinValue)]
        int ChargeNo
        {
            // Int32.MinValue is the declared default, marking the number as unset; treat it as
            // unset rather than as a count.
            get;
            set;
        }

        /// <summary>
        /// The Diameter property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double Diameter
        {
            get;
            set;
        }

        /// <summary>
        /// The EntranceHoleDiameterZeroStandoff property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Perforation_Diameter"),
        DefaultValue(double.NaN)]
        double EntranceHoleDiameterZeroStandoff
        {
            // The diameters and depths here each carry their own unit key, "Perforation_Diameter"
            // or "Penetration_Depth", not a shared length key.
            get;
            set;
        }

        /// <summary>
        /// The HardwareType property.
        /// </summary>
        [DefaultValue(GunHardwareType.None)]
        GunHardwareType HardwareType
        {
            // Defaults to the None member, so an unset hardware type reads as None.
            get;
            set;
        }

        /// <summary>
        /// The LongName property.
        /// </summary>
        [DefaultValue("")]
        string LongName
        {
            get;
            set;
        }

        /// <summary>
        /// The ModifiedAPIEntranceHoleDiameter property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Perforation_Diameter"),
        DefaultValue(double.NaN)]
        double ModifiedAPIEntranceHoleDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// The ModifiedAPIPenetration property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Penetration_Depth"),
        DefaultValue(double.NaN)]
        double ModifiedAPIPenetration
        {
            get;
            set;
        }

        /// <summary>
        /// The NominalShotDensity property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Perforation_Shot_Density"),
        DefaultValue(double.NaN)]
        double NominalShotDensity
        {
            get;
            set;
        }

        /// <summary>
        /// The OffsetAngle property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Plane_Angle"),
        DefaultValue(double.NaN)]
        double OffsetAngle
        {
            get;
            set;
        }

        /// <summary>
        /// The OpenPerforations property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Percent"),
        DefaultValue(double.NaN)]
        double OpenPerforations
        {
            // "Percent" is the unit key for this value; NaN is the unset default.
            get;
            set;
        }

        /// <summary>
        /// The Operation property.
        /// </summary>
        IImplPerforationAnalysisOperation Operation
        {
            // Back-reference to the operation whose Guns collection holds this gun; it is
            // settable, so it can be changed apart from that collection.
            get;
            set;
        }

        /// <summary>
        /// The PenetrationModelOptions property.
        /// </summary>
        [DefaultValue(PenetrationModelOptions.Get3DPenetration)]
        PenetrationModelOptions PenetrationModelOptions
        {
            get;
            set;
        }

        /// <summary>
        /// The PenetrationModelType property.
        /// </summary>
        [DefaultValue(PenetrationModelType.API_RP43_3rd_edition)]
        PenetrationModelType PenetrationModelType
        {
            // Defaults to API_RP43_3rd_edition, so a new gun uses that model until one is set.
            get;
            set;
        }

        /// <summary>
        /// The PhaseAngleType property.
        /// </summary>
        [DefaultValue(GunPhaseAngleType.Random)]
        GunPhaseAngleType PhaseAngleType
        {
            get;
            set;
        }

        /// <summary>
        /// The PositionType property.
        /// </summary>
        [DefaultValue(GunPositionType.Eccentered)]
        GunPositionType PositionType
        {
            get;
            set;
        }

        /// <summary>
        /// The ReferenceAlpha property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless"),
        DefaultValue(double.NaN)]
        double ReferenceAlpha
        {
            // "Dimensionless" is the unit key, so no unit conversion applies to the stored value.
            get;
            set;
        }

        /// <summary>
        /// The ReferenceDOP property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Penetration_Depth"),
        DefaultValue(double.NaN)]
        double ReferenceDOP
        {
            get;
            set;
        }

        /// <summary>
        /// The ScallopDepth property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double ScallopDepth
        {
            get;
            set;
        }

        /// <summary>
        /// The SectionICasingThickness property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Tube_Wall_Thickness"),
        DefaultValue(double.NaN)]
        double SectionICasingThickness
        {
            // The SectionI values each carry a unit key that differs from their unprefixed
            // counterparts, so the two sets are converted separately.
            get;
            set;
        }

        /// <summary>
        /// The SectionIEntranceHoleDiameter property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Perforation_Diameter"),
        DefaultValue(double.NaN)]
        double SectionIEntranceHoleDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// The SectionIStandOff property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double SectionIStandOff
        {
            get;
            set;
        }

        /// <summary>
        /// The SectionITotalPenetration property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Penetration_Depth"),
        DefaultValue(double.NaN)]
        double SectionITotalPenetration
        {
            get;
            set;
        }

        /// <summary>
        /// The ShotDensity property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Perforation_Shot_Density"),
        DefaultValue(double.NaN)]
        double ShotDensity
        {
            get;
            set;
        }

        /// <summary>
        /// The StandOff property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double StandOff
        {
            get;
            set;
        }

        /// <summary>
        /// The UseAPI19BToRP43 property of PerforationGun.
        /// </summary>
        [DefaultValue(false)]
        bool UseAPI19BToRP43
        {
            // Defaults to false; API19BToRP43 starts as NaN whatever this flag holds.
            get;
            set;
        }

        /// <summary>
        /// The WebThickness property of PerforationGun.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double WebThickness
        {
            // Web thickness, stand-off and scallop depth use the "Inside_Diameter" unit key rather
            // than a wall-thickness key.
            get;
            set;
        }
}
}
