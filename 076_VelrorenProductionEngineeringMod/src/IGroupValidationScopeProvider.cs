/*
 * Builds validation items from active and root objects, using a scope finder and a target path.
 * The out-of-scope and deleted lists are passed as List, so an implementation can fill them.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGroupValidationScopeProvider : IObjectSource<System.Type>
	{
		IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget);
	}
}
