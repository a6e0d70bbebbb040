/*
 * Wraps one property value as an object; the debugger shows the wrapped value directly, and a
 * default instance holds null.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  using System.Diagnostics;

  [DebuggerDisplay("{_value,nq}")]
  public struct PropertyValue 
  {
    public PropertyValue(object value)
    {
      _value = value;
    }

    public object GetValue()
    {
      return _value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    private readonly object _value;
  }
}
