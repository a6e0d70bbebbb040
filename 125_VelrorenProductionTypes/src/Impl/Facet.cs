/*
 * Represents one named facet inside a facet group. It holds the facet's id and owning group, and
 * resolves a localized display name from resources, whether the facet came from catalog XML or
 * from a custom id.
 */
using System.ComponentModel;
using System.Text;
using Velroren.Production.Types.Properties;

namespace Velroren.Production.Types.Impl
{
    internal class Facet : IFacet
    {
        #region - custom data -

        public bool HasCustomData { get; set; }

        public bool IsCustom { get; set; }

        #endregion

        #region - construction -

        internal Facet(IFacetGroup facetGroup, System.Xml.XmlNode rootNode)
        {
            _facetGroup = facetGroup;
            // Without attributes the id stays null; otherwise a FacetName attribute is expected.
            if (rootNode.Attributes != null)
            {
                _id = rootNode.Attributes["FacetName"].Value;
            }
        }

        internal Facet(IFacetGroup facetGroup, string facetId)
        {
            _facetGroup = facetGroup;
            _id = facetId;
        }

        #endregion

        #region - IFacet implementation -

        public IFacetGroup FacetGroup { get { return _facetGroup; } }
        private readonly IFacetGroup _facetGroup;

        public string Id { get { return _id; } }
        private readonly string _id;

        public string DisplayName
        {
            get
            {
                // Falls back to the raw id when the resource has no entry or an empty one.
                string name = Resources.ResourceManager.GetString(_id, Resources.Culture);
                return (!string.IsNullOrEmpty(name)) ? name : _id;
            }
        }

        #endregion
    }
}
