/*
 * Response type for applying optimizer results; it has no members, so an instance carries nothing
 * beyond its type.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Optimizer
{
   using Velroren.Production.Common.Diagnostics;
   using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
   using Velroren.Production.Engineering.WebApiClient.Json;
   using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

   /// <summary>OperationApplyResultsResponse implementation.</summary>
   public class OperationApplyResultsResponse : IOperationApplyResultsResponse
   {
      public OperationApplyResultsResponse() { }
   }
}
