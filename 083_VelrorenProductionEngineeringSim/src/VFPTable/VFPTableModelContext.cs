namespace Velroren.Production.Engineering.Simulation.VFPTable
{
  using System;
  using System.Runtime.Serialization;
  using Velroren.Production.Engineering.Model.StandardDomain;
  using UI.Infrastructure.ViewModelContexts;

  /// <summary>
  /// Model context for VFPTable operation.
  /// </summary>
  [Serializable]
  public class VFPTableModelContext : ModelContext
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="VFPTableModelContext"/> class.
    /// </summary>
    /// <param name="operation">The VFPTable Operation</param>
    public VFPTableModelContext(VFPTablesOperation operation)
      : base(operation.DurableId)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VFPTableModelContext"/> class.
    /// </summary>
    /// <param name="info">Deserialization info.</param>
    /// <param name="context">Deserialization context.</param>
    protected VFPTableModelContext(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
