using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public struct AdjustmentParameter
  {
    /// <summary>
    /// Gets or sets the key code.
    /// </summary>
    /// <value>
    /// The key code.
    /// </value>
    public string KeyCode { get; set; }

    /// <summary>
    /// Gets or sets the type of the value.
    /// </summary>
    /// <value>
    /// The type of the value.
    /// </value>
    public Type ValueType { get; set; }

    /// <summary>
    /// Gets or sets the char val.
    /// </summary>
    /// <value>
    /// The char val.
    /// </value>
    public string CharVal { get; set; }

    /// <summary>
    /// Gets or sets the int val.
    /// </summary>
    /// <value>
    /// The int val.
    /// </value>
    public int IntVal { get; set; }

    /// <summary>
    /// Gets or sets the real val.
    /// </summary>
    /// <value>
    /// The real val.
    /// </value>
    public double RealVal { get; set; }

    /// <summary>
    /// Gets or sets the item ids.
    /// </summary>
    /// <value>
    /// The item ids.
    /// </value>
    public int[] ItemIDs { get; set; }
  }
}
