/*
 * A geographic survey that is also a deviation survey, attached to a flowline through the settable
 * Flowline reference. It adds no other members to the interfaces it inherits.
 */
using System;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplSimpleGeographicSurvey : IImplGeographicSurvey, IImplDeviationSurvey, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplDeviationSurvey>, IEquatable<IImplGeographicSurvey>, IEquatable<IImplSimpleGeographicSurvey>
	{
		IImplFlowline Flowline
		{
			get;
			set;
		}
	}
}
