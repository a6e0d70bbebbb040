/*
 * A geothermal survey variant whose only addition is a settable Model reference tying the survey
 * to a model. Every other member comes from IImplGeothermalSurvey and the interfaces it lists.
 */
using System;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplSeawaterGeothermalSurvey : IImplGeothermalSurvey, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplGeothermalSurvey>, IEquatable<IImplSeawaterGeothermalSurvey>
	{
		IImplModel Model
		{
			get;
			set;
		}
	}
}
