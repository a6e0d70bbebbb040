/*
 * Represents a production parameter and the facets attached to it, at most one per facet group.
 * Two dictionaries are kept in step: facetTable keyed by facet group id and facetByTypeTable keyed
 * by group type, so facets can be looked up either way. The XML constructor resolves each facet
 * reference through the catalog, and AddFacet and RemoveFacet change both tables together.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Velroren.Production.Types.Properties;

namespace Velroren.Production.Types.Impl
{
    // representation of a production parameter
    internal class Parameter : IParameter
    {
        public IParameterGroup parameterGroup;
        public string id;
        private bool hasCustomData;
        private bool isCustom;
        private bool isTemporary;
        private object tag;

        /// <summary>
        /// Both tables must hold the same facets; every add and remove below touches both.
        /// </summary>
        public Dictionary<string, IFacet> facetTable = new Dictionary<string, IFacet>();
        public Dictionary<FacetGroupType, IFacet> facetByTypeTable = new Dictionary<FacetGroupType,IFacet>();

        #region construction ----------------------------------------------------------------
        /// <summary>
        /// Create a parameter from its catalog XML node
        /// </summary>
        /// <param name="parameterGroup"></param>
        /// <param name="rootNode"></param>
        internal Parameter(IParameterGroup parameterGroup, XmlNode rootNode)
        {
            this.parameterGroup = parameterGroup;
            this.id = rootNode.Attributes["ParameterName"].Value;

            // Each FacetReference names a facet group and a facet; references to a group or facet
            // the catalog does not know are skipped silently.
            XmlNodeList nodeList = rootNode.SelectNodes("FacetReference");
            foreach (XmlNode facetRefNode in nodeList)
            {
                IFacetGroup facetGroup = this.parameterGroup.Catalog.GetFacetGroup(facetRefNode.Attributes["FacetGroup"].Value);
                if (facetGroup == null)
                {
                    continue;
                }
                IFacet facet = facetGroup.GetFacet(facetRefNode.Attributes["Facet"].Value);
                if (facet == null)
                {
                    continue;
                }

                // Add throws if a parameter lists two facets of the same group or of the same
                // group type.
                this.facetTable.Add(facetGroup.Id, facet);
                this.facetByTypeTable.Add(facetGroup.GroupType, facet);
            }
        }

        /// <summary>
        /// Creates a parameter with no facets from a bare id.
        /// </summary>
        internal Parameter(IParameterGroup parameterGroup, string parameterId)
        {
            this.parameterGroup = parameterGroup;
            this.id = parameterId;
        }

        #endregion

        // -------------------------------------------------------------------------------------------------
        #region - custom data -

        public bool HasCustomData
        {
            get { return this.hasCustomData; }
            set { this.hasCustomData = value; }
        }

        public bool IsCustom
        {
            get { return this.isCustom; }
            set { this.isCustom = value; }
        }

        public bool IsTemporary
        {
            get { return this.isTemporary; }
            set { this.isTemporary = value; }
        }

        public object Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        // -------------------------------------------------------------------------------------------------
        // configuration
        public void AddFacet(IFacet facet)
        {
            IFacet existingFacet;
            // A parameter keeps only one facet per group type, so an existing facet of that type
            // is removed first; e.g. adding a Measure facet drops the current Measure facet before
            // the new one is stored.
            if (this.facetByTypeTable.TryGetValue(facet.FacetGroup.GroupType, out existingFacet))
            {
                this.RemoveFacetWithType(existingFacet);
            }

            this.facetTable.Add(facet.FacetGroup.Id, facet);
            this.facetByTypeTable.Add(facet.FacetGroup.GroupType, facet);

            // Adding always sets HasCustomData, even when it merely replaces a facet.
            this.hasCustomData = true;
        }

        private void RemoveFacetWithType(IFacet facet)
        {
            if (facet == null)
            {
                return;
            }

            IFacet f = null;
            // Lookup is by group type but removal from facetTable uses the facet's group id; both
            // tables lose whichever facet is stored for that group, not only this instance.
            if (this.facetByTypeTable.TryGetValue(facet.FacetGroup.GroupType, out f))
            {
                this.facetTable.Remove(facet.FacetGroup.Id);
                this.facetByTypeTable.Remove(facet.FacetGroup.GroupType);
            }
        }

        public void RemoveFacet(IFacet facet)
        {
            if (facet == null)
            {
                return;
            }

            IFacet f = null;
            // Matches on the facet's group id only, so any facet of the same group is removed even
            // if it is a different instance; HasCustomData is left unchanged.
            if (this.facetTable.TryGetValue(facet.FacetGroup.Id, out f))
            {
                this.facetTable.Remove(facet.FacetGroup.Id);
                this.facetByTypeTable.Remove(facet.FacetGroup.GroupType);
            }
        }

        #endregion
        #region IParameter members ----------------------------------------------------------------
        // -------------------------------------------------------------------------------------------------
        //
        public IParameterGroup ParameterGroup { get { return this.parameterGroup; } }

        /// <summary>
        /// The id doubles as the resource key for DisplayName, which, unlike the facet classes,
        /// falls back to the id only when the resource is missing; an empty resource string is
        /// returned as is.
        /// </summary>
        public string Id { get { return this.id; } }

        // name of the parameter,
        public string DisplayName { get { string name = Velroren.Production.Types.Properties.Resources.ResourceManager.GetString(this.id, Velroren.Production.Types.Properties.Resources.Culture); return (name == null) ? this.id : name; } }

        public IEnumerable<IFacet> Facets { get { return this.facetTable.Values; } }

        public IFacet GetFacet(IFacetGroup facetGroup)
        {
            IFacet facet;
            if (!this.facetTable.TryGetValue(facetGroup.Id, out facet))
            {
                return null;
            }
            return facet;
        }

        public IFacet GetFacet(FacetGroupType facetGroupType)
        {
            IFacet facet;
            // TryGetValue leaves facet null on a miss, so an unassigned type returns null.
            this.facetByTypeTable.TryGetValue(facetGroupType, out facet);
            return facet;
        }

        /// <summary>
        /// Returns the type-keyed table itself rather than a copy.
        /// </summary>
        public IDictionary<FacetGroupType, IFacet> FacetDictionary
        {
            get { return this.facetByTypeTable; }
        }
        #endregion
    }
}
