/*
 * Describes a named group of facets belonging to a parameter catalog, with lookup of a facet by id
 * and the ability to add custom facets to it.
 */
using System.Collections.Generic;

namespace Velroren.Production.Types
{
	public interface IFacetGroup
	{
		IParameterCatalog Catalog { get; }
		string Id { get; }
		FacetGroupType GroupType { get; }
		string DisplayName { get; }
		IEnumerable<IFacet> Facets { get; }
		IFacet GetFacet(string facetId);
		IFacet AddCustomFacet(string facetId);
	}
}
