/*
 * Reports validation issues for items through two methods with identical parameters, and exposes a
 * MaximumBatchSize. It is also an IObjectSource of System.Type.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGroupValidator : IObjectSource<System.Type>
	{
		int MaximumBatchSize { get; }

		IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft);

		IEnumerable<ValidationIssue> GetValidationIssues(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft);
	}
}
