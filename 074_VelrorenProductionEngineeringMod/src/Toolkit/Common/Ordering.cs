/*
 * Three-valued ordering direction. Every name after Descending is an alias of None, so it compares
 * equal to None and to zero.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{

  /// <summary>
  /// Because many names share the value 0, ToString and Enum.GetName on None may return any one of
  /// them.
  /// </summary>
  public enum Ordering
  {
    None = 0,
    Ascending = 1,
    Descending = 2,

    // Other names that callers give these values.
    Default = None,
    DO_NOT_USE = None,
    dontcare = None,
    EMPTY = None,
    Independent = None,
    NO_ORDERING = None,
    NONE = None,
    NoneSpecified = None,
    NoOrdering = None,
    Not_Ordered = None,
    NotApplicableYet = None,
    NotOrdered = None,
    Undefined = None,
    Unordered = None,
    Unsorted = None,
    Unspecified = None,
  }

}
