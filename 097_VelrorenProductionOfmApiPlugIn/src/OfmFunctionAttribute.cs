using System;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Specifies metadata describing an OFM Plug-In function
  /// <para>such as its name and description.</para>
  /// </summary>
  public class OfmFunctionAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new OfmFunctionAttribute instance.
    /// </summary>
    /// <param name="name">The name of the function.</param>
    /// <param name="description">The description of the function.</param>
    public OfmFunctionAttribute(String name, String description)
    {
      // Neither value is checked here. A null or empty name is rejected only when BaseFunction
      // first reflects on the class. The setters are protected so a derived attribute can change
      // them.
      Name = name;
      Description = description;
    }

    /// <summary>
    /// Gets the function name.
    /// </summary>
    public String Name { get; protected set; }

    /// <summary>
    /// Gets the function description.
    /// </summary>
    public String Description { get; protected set; }
  }
}
