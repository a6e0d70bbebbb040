using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Simulation.PTProfile.ViewModels
{
  /// <summary>
  /// Deserialization goes through the protected SerializationInfo constructor below.
  /// </summary>
  [Serializable]
  public class PTProfileModelContext : ModelContext
  {
    /// <summary>
    /// Only the operation's DurableId is passed on, so the context holds no reference to the
    /// operation itself; a null operation throws NullReferenceException.
    /// </summary>
    public PTProfileModelContext(PressureTempProfileOperation operation)
       : base(operation.DurableId)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PTProfileModelContext"/> class.
    /// </summary>
    /// <param name="info">An object containing the serializable data.</param>
    /// <param name="context">The source and destination of this serialized stream.</param>
    protected PTProfileModelContext(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
