/*
 * Parameterless delegate that returns a context as a plain object.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  public delegate object GetDefaultContext();

}
