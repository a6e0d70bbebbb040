/*
 * Holds a named group of facets keyed by facet id, built either from a catalog XML node or empty
 * for custom data. The XML constructor derives the group type from the group name and creates one
 * Facet for each Facets/Facet child, each pointing back to this group. Lookups go through the
 * id-keyed dictionary, and AddCustomFacet grows it at run time while flagging both the facet and
 * the group as custom data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Velroren.Production.Types.Properties;


namespace Velroren.Production.Types.Impl
{
    internal class FacetGroup : IFacetGroup
    {
        #region - fields -

        private IParameterCatalog catalog;

        private string id;

        private FacetGroupType groupType;

        private bool hasCustomData;

        private bool isCustom;

        /// <summary>
        /// Facets keyed by their Id; each id is present at most once.
        /// </summary>
        private Dictionary<string, IFacet> facetTable = new Dictionary<string, IFacet>();

        #endregion

        #region - construction -

        internal FacetGroup(IParameterCatalog catalog, XmlNode rootNode)
        {
            this.catalog = catalog;
            this.id = rootNode.Attributes["FacetGroupName"].Value;
            this.groupType = this.GetFacetGroupType(this.id);

            // create the facets and add them to the facet dictionary
            XmlNodeList nodeList = rootNode.SelectNodes("Facets/Facet");
            foreach (XmlNode facetNode in nodeList)
            {
                Facet facet = new Facet(this, facetNode);
                // Dictionary.Add throws on a repeated or null key, and the catch skips such a
                // facet, so for duplicate FacetName values the first one read is kept.
                try
                {
                    this.facetTable.Add(facet.Id, facet);
                }
                catch (Exception)
                {
                    // Ignore
                }
            }
        }


        /// <summary>
        /// Builds an empty custom group; groupType is not set here and keeps the enum's default
        /// value rather than being derived from the id.
        /// </summary>
        internal FacetGroup(IParameterCatalog catalog, string facetGroupId)
        {
            this.catalog = catalog;
            this.id = facetGroupId;
        }

        #endregion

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

        #endregion

        #region - IFacetGroup implementation -

        public IParameterCatalog Catalog
        {
            get { return this.catalog; }
        }

        public string Id
        {
            get { return this.id; }
        }

        public FacetGroupType GroupType
        {
            get { return this.groupType; }
        }

        public string DisplayName
        {
            get
            {
                // Uses the group id as resource key, falling back to the id when no non-empty text
                // exists.
                string name = Resources.ResourceManager.GetString(this.id, Resources.Culture);
                return (!string.IsNullOrEmpty(name)) ? name : this.id;
            }
        }

        public IEnumerable<IFacet> Facets
        {
            // Returns the live value collection, so facets added later show up in it.
            get { return this.facetTable.Values; }
        }

        public IFacet GetFacet(string facetId)
        {
            IFacet facet;
            // A missing id yields null rather than an exception.
            if (!this.facetTable.TryGetValue(facetId, out facet))
            {
                return null;
            }
            return facet;
        }

        #endregion

        // -------------------------------------------------------------------------------------------------
        #region - custom data operations -

        public IFacet AddCustomFacet(string facetId)
        {
            // An id already in use returns null and leaves the existing facet untouched, so
            // callers must check the result.
            if (this.facetTable.ContainsKey(facetId))
            {
                // Already has facet
                return null;
            }

            Facet newFacet = new Facet(this, facetId);
            newFacet.IsCustom = true;
            // Marks the group, not the catalog, as holding custom data.
            this.HasCustomData = true;
            this.facetTable.Add(newFacet.Id, newFacet);
            return newFacet;
        }

        #endregion

        #region - private parts -

        /// <summary>
        /// Maps the fixed group names from the catalog XML to FacetGroupType; for example
        /// "FacetGroupMeasure" becomes Measure, and any other name becomes Unknown.
        /// </summary>
        private FacetGroupType GetFacetGroupType(string groupID)
        {
            FacetGroupType groupType = FacetGroupType.Unknown;
            switch (groupID)
            {
                case "FacetGroupAggregation":
                    groupType = FacetGroupType.Aggregation;
                    break;
                case "FacetGroupFrequency":
                    groupType = FacetGroupType.Frequency;
                    break;
                case "FacetGroupCondition":
                    groupType = FacetGroupType.Condition;
                    break;
                case "FacetGroupMeasure":
                    groupType = FacetGroupType.Measure;
                    break;
                case "FacetGroupProduct":
                    groupType = FacetGroupType.Product;
                    break;
                case "FacetGroupProperty":
                    groupType = FacetGroupType.Property;
                    break;
                default:
                    groupType = FacetGroupType.Unknown;
                    break;
            }
            return groupType;
        }

        #endregion
    }
}
