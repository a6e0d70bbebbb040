/*
 * Exposes positional reads of untyped values through GetValue with an integer index.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  public interface IDirectlyIndexableValueList
  {
    object GetValue(int index);
  }
}
