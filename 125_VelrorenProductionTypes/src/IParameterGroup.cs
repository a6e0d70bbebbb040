/*
 * Defines a group of parameters within a catalog, exposing its id, type and custom flag, its
 * parameters, facet queries over them, and adding or removing custom and temporary parameters.
 */
using System.Collections.Generic;

namespace Velroren.Production.Types
{
	public interface IParameterGroup
	{
		IParameterCatalog Catalog { get; }
		string Id { get; }
		ParameterGroupType GroupType { get;}
		string DisplayName { get; }
		bool IsCustom { get; }

		IEnumerable<IParameter> Parameters { get; }

		IEnumerable<IParameter> QueryParameters(IEnumerable<IFacet> facets);
		IParameter GetParameter(string parameterId);
		IParameter AddCustomParameter(string parameterId);

        IParameter AddTemporaryParameter(string parameterId);

        void RemoveParameter(IParameter parameter);
	}
}
