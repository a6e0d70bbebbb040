namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{

  /// <summary>
  /// None means no sort order is applied.
  /// </summary>
  public enum Ordering
  {
    None = 0,
    Ascending = 1,
    Descending = 2
  }

}
