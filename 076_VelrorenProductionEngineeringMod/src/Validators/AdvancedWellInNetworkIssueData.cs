/*
 * Holds one WellHead given at construction and exposes it through a read-only property.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
  public class AdvancedWellInNetworkIssueData
  {
    private readonly WellHead _well;

    public AdvancedWellInNetworkIssueData(WellHead well) => this._well = well;

    public WellHead WellHead => this._well;
  }
}
