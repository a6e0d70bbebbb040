/*
 * Update outcome codes with explicit integer values 0 through 5.
 */
namespace Velroren.Production.Engineering.Model.Cloud.ProductionData
{
  public enum UpdateStatusTypes
  {
    Updated = 0,
    Missing = 1,
    SameValue = 2,
    Failed = 3,
    OutOfRange = 4,
    CannotCommit = 5,
  }
}
