/*
 * Plain holder for an operation's @id and @type, filled when a boundary pair names its operation.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.BoundaryPairFactory
{
	public class OperationClient : IOperationClient
	{
		public IStrictOption<string> Id { get; set; }
		public IStrictOption<string> Type { get; set; }
	}
}
