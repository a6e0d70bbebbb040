using System;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Describes the position in a function's parameter list of a
  /// parameter of a given <see cref="ResultValueTypeCode"/>.
  /// </summary>
  public sealed class FunctionParameterDescription
  {
    /// <summary>
    /// This public constructor leaves IsScalar false, so BaseFunction treats such a description as
    /// a vector parameter.
    /// </summary>
    public FunctionParameterDescription(
      String name,
      ResultValueTypeCode typeCode)
    {
      Name = name;
      TypeCode = typeCode;
    }

    /// <summary>
    /// Used by BaseFunction's reflection to record whether Evaluate takes a plain value or a
    /// Result.
    /// </summary>
    internal FunctionParameterDescription(
      String name,
      ResultValueTypeCode typeCode,
      Boolean isScalar)
    {
      Name = name;
      TypeCode = typeCode;
      IsScalar = isScalar;
    }

    /// <summary>
    /// Get the name of this parameter.
    /// </summary>
    public String Name { get; private set; }

    /// <summary>
    /// Gets the <see cref="ResultValueTypeCode"/> of
    /// values for this parameter.
    /// </summary>
    public ResultValueTypeCode TypeCode { get; private set; }

    /// <summary>
    /// Get a flag to indicate that this parameter is scalar .
    /// </summary>
    internal Boolean IsScalar { get; set; }
  }
}
