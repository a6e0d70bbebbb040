using System.Collections.Generic;

namespace Velroren.Production.Types
{
	public interface IParameter
	{
		IParameterGroup ParameterGroup { get; }
		string Id { get; }
		string DisplayName { get; }

		/// <summary>
		/// Determines if this is a custom parameter definition.
		/// </summary>
		bool IsCustom { get; }

		/// <summary>
		/// Determines if this is a temporary parameter definition.
		/// </summary>
		bool IsTemporary { get; }

		IEnumerable<IFacet> Facets { get; }
		IFacet GetFacet(IFacetGroup facetGroup);
		IFacet GetFacet(FacetGroupType facetGroupType);
		/// <summary>
		/// Facets of this parameter keyed by the type of their facet group.
		/// </summary>
		IDictionary<FacetGroupType, IFacet> FacetDictionary { get; }
		void AddFacet(IFacet facet);
		void RemoveFacet(IFacet facet);
        /// <summary>
        /// Free-form value attached by callers; not interpreted here.
        /// </summary>
        object Tag { get; set; }
	}
}
