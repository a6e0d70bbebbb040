namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPerforationGun
    {
        #region Fields
        /// <summary>
        /// Converted into EHD or Penetration for each section when deserialized
        /// </summary>
        [ModelProperty()]
        double API19BToRP43 { get; set; }
        
        /// <summary>
        /// Works with UseAPI19BToRP43 and API19BToRP43; the edition is stored whatever the flag
        /// holds.
        /// </summary>
        [ModelProperty()]
        APITestEdition APITestEdition { get; set; }
        
        [ModelProperty()]
        string CarrierLongName { get; set; }
        
        [ModelProperty()]
        string CarrierName { get; set; }
        
        /// <summary>
        /// Held apart from Diameter, so charge size and gun size are set independently.
        /// </summary>
        [ModelProperty()]
        double ChargeDiameter { get; set; }
        
        /// <summary>
        /// Legend from DLL (this is being used, but loaded from the DLL).
        /// </summary>
        [ModelProperty()]
        int ChargeExplosiveCode { get; set; }
        
        /// <summary>
        /// Explosive mass of the charge (grams).
        /// </summary>
        [ModelProperty()]
        double ChargeExplosiveMass { get; set; }
        
        /// <summary>
        /// Charge liner material.
        /// </summary>
        [ModelProperty()]
        string ChargeLiner { get; set; }
        
        /// <summary>
        /// Names come in short and long pairs, for charge, carrier and the gun itself, with no rule
        /// linking the two.
        /// </summary>
        [ModelProperty()]
        string ChargeLongName { get; set; }
        
        [ModelProperty()]
        string ChargeName { get; set; }
        
        /// <summary>
        /// Charge identification number.
        /// </summary>
        [ModelProperty()]
        int ChargeNo { get; set; }
        
        /// <summary>
        /// Gun external diameter (outside casing). (ExternalDiameter?)
        /// </summary>
        [ModelProperty()]
        double Diameter { get; set; }
        
        /// <summary>
        /// An ordinary auto-property, only laid out over several lines.
        /// </summary>
        [ModelProperty()]
        double EntranceHoleDiameterZeroStandoff {
            get;
            set;
        }
        
        [ModelProperty()]
        GunHardwareType HardwareType { get; set; }
        
        [ModelProperty()]
        string LongName { get; set; }
        
        [ModelProperty()]
        double ModifiedAPIEntranceHoleDiameter { get; set; }
        
        [ModelProperty()]
        double ModifiedAPIPenetration { get; set; }
        
        /// <summary>
        /// NominalShotDensity and ShotDensity are separate doubles, so a used density can differ
        /// from the nominal one.
        /// </summary>
        [ModelProperty()]
        double NominalShotDensity { get; set; }
        
        [ModelProperty()]
        double OffsetAngle { get; set; }
        
        /// <summary>
        /// A double, so a fractional count can be stored.
        /// </summary>
        [ModelProperty()]
        double OpenPerforations { get; set; }
        
        /// <summary>
        /// The counterpart of the Guns collection on IPerforationAnalysisOperation.
        /// </summary>
        [ModelAssociation()]
        PerforationAnalysisOperation Operation { get; set; }
        
        [ModelProperty()]
        PenetrationModelOptions PenetrationModelOptions { get; set; }
        
        [ModelProperty()]
        PenetrationModelType PenetrationModelType { get; set; }
        
        [ModelProperty()]
        GunPhaseAngleType PhaseAngleType { get; set; }
        
        [ModelProperty()]
        GunPositionType PositionType { get; set; }
        
        [ModelProperty()]
        double ReferenceAlpha { get; set; }
        
        [ModelProperty()]
        double ReferenceDOP { get; set; }
        
        [ModelProperty()]
        double ScallopDepth { get; set; }
        
        [ModelProperty()]
        double SectionICasingThickness { get; set; }
        
        [ModelProperty()]
        double SectionIEntranceHoleDiameter { get; set; }
        
        [ModelProperty()]
        double SectionIStandOff { get; set; }
        
        [ModelProperty()]
        double SectionITotalPenetration { get; set; }
        
        [ModelProperty()]
        double ShotDensity { get; set; }
        
        [ModelProperty()]
        double StandOff { get; set; }
        
        /// <summary>
        /// The flag that gates the API19BToRP43 conversion noted on that property; the value is
        /// kept when the flag is false.
        /// </summary>
        [ModelProperty()]
        bool UseAPI19BToRP43 { get; set; }

        [ModelProperty()]
        double WebThickness { get; set; }
        #endregion
    }
}
