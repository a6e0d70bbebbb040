/*
 * Holds one group's parameters in a dictionary keyed by parameter id, filled either from an XML
 * group node or left empty for a given id. Custom and temporary parameters are created on demand.
 * HasCustomData is set when one is added and cleared once the last custom parameter is removed.
 * QueryParameters filters the stored parameters by facets, and DisplayName looks up a localized
 * resource string for the id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace Velroren.Production.Types.Impl
{
	internal class ParameterGroup: IParameterGroup
	{
		private IParameterCatalog catalog;
		private string id;
		private ParameterGroupType groupType;
		/// <summary>
		/// Keyed by parameter id; XML loading silently drops duplicate ids, while
		/// AddCustomParameter hands back the existing entry instead of replacing it.
		/// </summary>
		private Dictionary<string, IParameter> parameterTable = new Dictionary<string,IParameter>();
		private bool hasCustomData;
		private bool isCustom;

		#region Constructors.

		internal ParameterGroup(IParameterCatalog catalog, System.Xml.XmlNode rootNode)
		{
			this.catalog = catalog;

			// The node must carry a ParameterGroupName attribute; otherwise the indexer yields
			// null and reading Value throws.
			id = rootNode.Attributes["ParameterGroupName"].Value;
			groupType = GetParameterGroupType(id);

			foreach (System.Xml.XmlNode parameterNode in rootNode.SelectNodes("Parameters/Parameter"))
			{
				Parameter parameter = new Parameter(this, parameterNode);
				// Dictionary.Add throws ArgumentException on a repeated id, so the first parameter
				// with a given id is kept.
				try
				{
					parameterTable.Add(parameter.id, parameter);
				}
				catch (ArgumentException)
				{
					// For now ignore duplicate key errors while loading the xml.
				}
			}
		}

		internal ParameterGroup(IParameterCatalog catalog, string parameterGroupId)
		{
			this.catalog = catalog;

			id = parameterGroupId;
			groupType = GetParameterGroupType(id);
		}

		#endregion

		#region Private Helper Functions.

		/// <summary>
		/// Only the exact, case-sensitive id StdParameter maps to Standard; any other id, including
		/// null, yields Unknown.
		/// </summary>
		private ParameterGroupType GetParameterGroupType(string groupID)
		{
			ParameterGroupType groupType = ParameterGroupType.Unknown;

			//Standard
			if (groupID == "StdParameter")
				groupType = ParameterGroupType.Standard;

			return groupType;
		}

		#endregion

		#region IParameterGroup

		public bool HasCustomData 
		{
			get { return hasCustomData; }

			set { hasCustomData = value; }
		}

		public bool IsCustom
		{
			get { return isCustom; }

			set { isCustom = value; }
		}

		public IParameterCatalog Catalog
		{
			get { return catalog; }
		}

		public string Id
		{
			get { return id; }
		}

		public ParameterGroupType GroupType
		{
			get { return groupType; }
		}

		public string DisplayName
		{
			get 
            {
                // Falls back to the raw id when the resources hold no string for it under the
                // current resource culture.
                string result = Properties.Resources.ResourceManager.GetString(id, Properties.Resources.Culture);
                if( result == null )
                    result = id;

                return result;
			}
		}

		public IEnumerable<IParameter> Parameters
		{
			get { return parameterTable.Values; }
		}

		public IEnumerable<IParameter> QueryParameters(IEnumerable<IFacet> facets)
		{
			// With no facets given, every parameter in the group matches.
			if (facets.Count() == 0)
			{
				return this.Parameters;
			}
			else
			{
				int facetGroupCount = facets.Select(x => x.FacetGroup).Distinct().Count();
				// A parameter matches when the facets it shares with the query span as many groups
				// as the query does. For example, a query of red and blue (Colour) plus kg (Unit)
				// gives 2. A parameter with red and kg then intersects to 2 and matches, while one
				// with only red gives 1 and is left out.
				return Parameters.Where(x => x.Facets.Intersect(facets).Select(y => y.FacetGroup).Count() == facetGroupCount);
			}
		}

		public IParameter GetParameter(string parameterId)
		{
			IParameter result;
			if (!parameterTable.TryGetValue(parameterId, out result))
			{
				return null;
			}

			return result;
		}

		public IParameter AddCustomParameter(string parameterId)
		{
            // An empty id adds nothing and returns null; a null id throws when Length is read.
            if (parameterId.Length != 0)
            {
                IParameter result;
                // An existing id returns that parameter as is, even one loaded from XML and not
                // custom, and leaves HasCustomData untouched.
                if (!parameterTable.TryGetValue(parameterId, out result))
                {
                    Parameter customParameter = new Parameter(this, parameterId);
                    customParameter.IsCustom = true;
                    HasCustomData = true;
                    parameterTable.Add(customParameter.Id, customParameter);
                    return customParameter;
                }

                return result;
            }
            return null;
		}

        public IParameter AddTemporaryParameter(string parameterId)
        {
            // Flags whatever AddCustomParameter returns, so an already stored parameter with this
            // id also becomes temporary.
            IParameter result = this.AddCustomParameter(parameterId);
            if (result != null)
            {
                ((Parameter)result).IsTemporary = true;
            }
            return result;
        }

		public void RemoveParameter(IParameter parameter)
		{
			// Removal goes by id, so another object with the same id removes the stored one; the
			// custom check below reads the argument, not the removed entry.
			if (parameterTable.ContainsKey(parameter.Id))
			{
				parameterTable.Remove(parameter.Id);

				// Check number of custom parameters.
				if (parameter.IsCustom)
				{
					// Recounts the remaining custom parameters so the flag clears only when none
					// are left.
					int customParameterCount = parameterTable.Values.Where(x => x.IsCustom).Count();
					if (customParameterCount == 0)
						HasCustomData = false;
				}
			}
		}

		#endregion
	}
}
