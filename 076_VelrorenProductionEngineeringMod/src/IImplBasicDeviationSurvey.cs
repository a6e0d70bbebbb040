/*
 * Adds a settable link to an IImplFlowline on top of the deviation survey contract.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplBasicDeviationSurvey : IImplDeviationSurvey, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplDeviationSurvey>, IEquatable<IImplBasicDeviationSurvey>
	{
		IImplFlowline Flowline { get; set; }
	}
}
