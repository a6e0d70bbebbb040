/*
 * Defines the catalog that owns parameter groups, their parameters and the facet groups, filled
 * from an XML node by Load. Groups and facet groups can be fetched by id or by type, and
 * parameters can be fetched by id or queried by facets. Custom facet groups, parameter groups and
 * parameters, as well as temporary parameters, can be added to it. ParameterTagState holds an
 * untyped object alongside the catalog.
 */
using System.Collections.Generic;
using System.Xml;

namespace Velroren.Production.Types
{
	public interface IParameterCatalog
	{
		string GlobalParameterName { get; }

		IEnumerable<IParameterGroup> ParameterGroups { get; }

		IParameterGroup GetParameterGroup(string parameterGroupId);
		IParameterGroup GetParameterGroup(ParameterGroupType groupType);

		#region Parameters

		IEnumerable<IParameter> Parameters { get; }

		IParameter GetParameter(string parameterId);

		IEnumerable<IParameter> QueryParameters(IEnumerable<IFacet> facets);

		#endregion

		#region Facet Groups

		IEnumerable<IFacetGroup> FacetGroups { get; }

		IFacetGroup GetFacetGroup(string facetGroupId);
		IFacetGroup GetFacetGroup(FacetGroupType groupType);

		#endregion

		IFacetGroup AddCustomFacetGroup(string facetGroupId);

		IParameterGroup AddCustomParameterGroup(string parameterGroupId);

		IParameter AddCustomParameter(string parameterId);

        IParameter AddTemporaryParameter(string parameterId);

		void RemoveCustomParameter(IParameter parameter);

		void Load(XmlNode rootNode);

        object ParameterTagState { get; set; }
	}
}
