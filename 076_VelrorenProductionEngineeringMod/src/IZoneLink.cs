/*
 * Declares a link that places an associated Zone in a Borehole between top and bottom measured
 * depths.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IZoneLink {
    Zone AssociatedZone { get; set; }
    Borehole Borehole { get; set; }
    double ZoneBottomMeasuredDepth { get; set; }
    double ZoneTopMeasuredDepth { get; set; }
  }
}
