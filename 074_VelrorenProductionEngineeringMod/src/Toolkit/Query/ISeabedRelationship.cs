/*
 * Exposes two boolean relationship flags, IsCascade and IsControl.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface ISeabedRelationship
  {
    bool IsCascade { get; }

    bool IsControl { get; }
  }
}
