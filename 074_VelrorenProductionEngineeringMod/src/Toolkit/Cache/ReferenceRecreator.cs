/*
 * Two delegates: one rebuilds a value of type T, the other makes such a rebuilder from a given
 * target.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
  public delegate T ReferenceRecreator<T>();

  public delegate ReferenceRecreator<T> ReferenceRecreatorGenerator<T>(T target);
}
