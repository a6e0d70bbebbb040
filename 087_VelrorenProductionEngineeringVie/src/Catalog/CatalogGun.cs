namespace Velroren.Production.Engineering.Views.Catalog
{
  /// <summary>
  /// Flat record combining carrier, charge and penetration values for one gun; every numeric field
  /// is nullable, so a missing value stays null instead of becoming zero.
  /// </summary>
  public class CatalogGun
  {
    #region Public properties

    /// <summary>
    /// Gets or sets the name of the Carrier.
    /// </summary>
    /// <value>The name of the Carrier.</value>
    public string CarrierName { get; set; }

    /// <summary>
    /// Gets or sets the long name of the Carrier.
    /// </summary>
    /// <value>The long name of the Carrier.</value>
    public string CarrierLongName { get; set; }

    /// <summary>
    /// Gets Diameter.
    /// </summary>
    public double? Diameter { get; set; }

    /// <summary>
    /// Gets WebThickness.
    /// </summary>
    public double? WebThickness { get; set; }

    /// <summary>
    /// Gets ScallopDepth.
    /// </summary>
    public double? ScallopDepth { get; set; }

    /// <summary>
    /// Gets the Position Type.
    /// </summary>
    public int? PositionType { get; set; }

    /// <summary>
    /// Gets StandOff.
    /// </summary>
    public double? StandOff { get; set; }

    /// <summary>
    /// Gets ShotDensity.
    /// </summary>
    public double? ShotDensity { get; set; }

    /// <summary>
    /// Gets PhasingAngleType.
    /// </summary>
    public string PhasingAngleType { get; set; }

    /// <summary>
    /// Gets the HardwareType.
    /// </summary>
    public int? HardwareType { get; set; }

    /// <summary>
    /// Gets APITestEdition.
    /// </summary>
    public int? APITestEdition { get; set; }

    /// <summary>
    /// Gets the APITestEditionDescription.
    /// </summary>
    public string APITestEditionDescription { get; set; }

    /// <summary>
    /// Gets Name.
    /// </summary>
    public string ChargeName { get; set; }

    /// <summary>
    /// Gets Name.
    /// </summary>
    public string ChargeLongName { get; set; }

    /// <summary>
    /// Gets Diameter.
    /// </summary>
    public double? ChargeDiameter { get; set; }

    /// <summary>
    /// Gets Liner.
    /// </summary>
    public string ChargeLiner { get; set; }

    /// <summary>
    /// Gets ExplosiveMass.
    /// </summary>
    public double? ChargeExplosiveMass { get; set; }

    /// <summary>
    /// Gets ExplosiveCode.
    /// </summary>
    public int? ChargeExplosiveCode { get; set; }

    /// <summary>
    /// Gets APIPenetrationOption.
    /// </summary>
    public int? PenetrationModelOptions { get; set; }

    /// <summary>
    /// Gets Description.
    /// </summary>
    public string PenetrationModelOptionsDescription { get; set; }

    /// <summary>
    /// Gets APIPenetrationType.
    /// </summary>
    public int? PenetrationModelType { get; set; }

    /// <summary>
    /// Gets ReferenceDOP.
    /// </summary>
    public double? ReferenceDOP { get; set; }

    /// <summary>
    /// Gets ReferenceAngle.
    /// </summary>
    public double? ReferenceAlpha { get; set; }

    /// <summary>
    /// Gets TotalPenetration.
    /// </summary>
    public double? SectionITotalPenetration { get; set; }

    /// <summary>
    /// Gets the SectionIEntranceHoleDiameter.
    /// </summary>
    public double? SectionIEntranceHoleDiameter { get; set; }

    /// <summary>
    /// Gets the EntranceHoleDiameterZeroStandoff.
    /// </summary>
    public double? EntranceHoleDiameterZeroStandoff { get; set; }

    /// <summary>
    /// Gets the charge No.
    /// </summary>
    public int? ChargeNo { get; set; }

    /// <summary>
    /// Gets the Casing Standoff.
    /// </summary>
    public double? SectionIStandOff { get; set; }

    /// <summary>
    /// Gets the SectionI Casing Thickness.
    /// </summary>
    public double? SectionICasingThickness { get; set; }

    #endregion Public properties
  }
}
