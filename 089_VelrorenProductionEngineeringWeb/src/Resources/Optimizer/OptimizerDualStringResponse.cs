/*
 * Response for the dual-string operation; it has no members and only stands for a reply having
 * been received.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Optimizer
{
   public class OptimizerDualStringResponse : IOptimizerDualStringResponse
   {
      public OptimizerDualStringResponse()
      {
      }
   }
}
