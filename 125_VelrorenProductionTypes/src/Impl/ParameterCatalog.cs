/*
 * Provides a single lazily built catalog that holds facet groups and parameter groups, each keyed
 * by its id. Construction reads the embedded ParameterCatalog.xml and passes its root to Load,
 * which adds facet groups before parameter groups because parameters resolve their facet
 * references through this catalog. Queries over parameters fan out to every parameter group and
 * merge the results, while custom and temporary parameters go to the first group of type Standard.
 * Custom facet and parameter groups can be added at run time, and the Tag of every parameter can
 * be captured and restored as a unit through ParameterTagState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using Velroren.Production.Types.Properties;


namespace Velroren.Production.Types.Impl
{
    /// <summary>
    /// Creates the catalog, and so loads the standard XML, on the first GetCatalog call; later
    /// calls return the same instance.
    /// </summary>
    public static class ParameterCatalogFactory
    {
        private static IParameterCatalog catalog;

        public static IParameterCatalog GetCatalog()
        {
            if (catalog == null)
            {
                catalog = new ParameterCatalog();
            }
            return catalog;
        }
    }

    /// <summary>
    /// Catalog of Facets and Production Parameters
    /// </summary>
    internal class ParameterCatalog : IParameterCatalog
    {
        #region - fields -

        private Dictionary<string, IFacetGroup> facetGroupTable;

        private Dictionary<string, IParameterGroup> parameterGroupTable;

        private bool hasCustomData;

        private bool isLoaded = false;

        #endregion

        #region - construction -

        /// <summary>
        /// The tables must exist before LoadStandardCatalog runs, since Load fills them.
        /// </summary>
        public ParameterCatalog()
        {
            this.facetGroupTable = new Dictionary<string, IFacetGroup>();
            this.parameterGroupTable = new Dictionary<string, IParameterGroup>();

            this.LoadStandardCatalog();
        }

        #endregion

        #region - IParameterCatalog custom data implementation -

        public bool HasCustomData
        {
            get { return this.hasCustomData; }
            set { this.hasCustomData = value; }
        }

        /// <summary>
        /// Becomes true once Load has finished; the constructor calls Load, so a catalog from the
        /// factory already reports true.
        /// </summary>
        public bool IsLoaded
        {
            get { return this.isLoaded; }
        }

        #endregion

        #region - IParameterCatalog parameter group implementation -

        public string GlobalParameterName
        {
            get { return Resources.GlobalParameterName; }
        }

        public IEnumerable<IParameterGroup> ParameterGroups
        {
            get { return this.parameterGroupTable.Values; }
        }

        public IParameterGroup GetParameterGroup(string parameterGroupId)
        {
            IParameterGroup parameterGroup;
            if (this.parameterGroupTable.TryGetValue(parameterGroupId, out parameterGroup))
            {
                return parameterGroup;
            }

            return null;
        }

        public IEnumerable<IParameter> Parameters
        {
            get
            {
                // Returns null, not an empty sequence, when there are no groups, so callers must
                // check.
                if (this.parameterGroupTable.Count == 0)
                {
                    return null;
                }

                // With one group its own Parameters sequence is returned directly instead of being
                // copied; with more, all groups are concatenated into a new list in dictionary
                // enumeration order.
                if (this.parameterGroupTable.Count == 1)
                {
                    KeyValuePair<string, IParameterGroup> kvp = parameterGroupTable.ElementAt<KeyValuePair<string, IParameterGroup>>(0);
                    return kvp.Value.Parameters;
                }

                List<IParameter> parameterList = new List<IParameter>();
                foreach (KeyValuePair<string, IParameterGroup> kvp in parameterGroupTable)
                {
                    parameterList.AddRange(kvp.Value.Parameters);
                }

                return parameterList;
            }
        }

        public IParameter GetParameter(string parameterId)
        {
            if (this.parameterGroupTable.Count == 0)
            {
                return null;
            }

            if (this.parameterGroupTable.Count == 1)
            {
                KeyValuePair<string, IParameterGroup> kvp = parameterGroupTable.ElementAt<KeyValuePair<string, IParameterGroup>>(0);
                return kvp.Value.GetParameter(parameterId);
            }

            // Returns the first match as groups are enumerated; if a parameter id exists in more
            // than one group only that first one is found, and null means no group has it.
            IParameter result = null;
            foreach (KeyValuePair<string, IParameterGroup> kvp in parameterGroupTable)
            {
                result = kvp.Value.GetParameter(parameterId);
                if (result != null)
                {
                    return result;
                }
            }

            return result;
        }

        public IEnumerable<IParameter> QueryParameters(IEnumerable<IFacet> facets)
        {
            List<IParameter> parameterList = new List<IParameter>();

            // Each group filters its own parameters by the given facets; the catalog only
            // concatenates the results, so an empty list means no match anywhere.
            foreach (KeyValuePair<string, IParameterGroup> kvp in parameterGroupTable)
            {
                parameterList.AddRange(kvp.Value.QueryParameters(facets));
            }
            return parameterList;
        }

        public IParameter AddCustomParameter(string parameterId)
        {
            // Custom parameters live in the first parameter group whose type is Standard; without
            // one, null is returned and nothing is added.
            IParameterGroup customParameterGroup = GetParameterGroup(ParameterGroupType.Standard);
            if (customParameterGroup == null)
            {
                return null;
            }

            return customParameterGroup.AddCustomParameter(parameterId);
        }

        public IParameter AddTemporaryParameter(string parameterId)
        {
            IParameterGroup customParameterGroup = GetParameterGroup(ParameterGroupType.Standard);
            if (customParameterGroup == null)
            {
                return null;
            }

            // Same routing as AddCustomParameter, but the group's AddTemporaryParameter is used.
            return customParameterGroup.AddTemporaryParameter(parameterId);
        }

        public void RemoveCustomParameter(IParameter parameter)
        {
            // Only parameters marked IsCustom are removed; standard ones are left in place.
            if (!parameter.IsCustom)
            {
                return;
            }

            IParameterGroup customParameterGroup = GetParameterGroup(ParameterGroupType.Standard);
            if (customParameterGroup == null)
            {
                return;
            }

            customParameterGroup.RemoveParameter(parameter);
        }

        #endregion

        #region - IParameterCatalog facet group implementation -

        public IEnumerable<IFacetGroup> FacetGroups
        {
            get { return this.facetGroupTable.Values; }
        }

        public IFacetGroup GetFacetGroup(string facetDefinitionId)
        {
            IFacetGroup group;
            if (this.facetGroupTable.TryGetValue(facetDefinitionId, out group))
            {
                return group;
            }
            return null;
        }

        public IFacetGroup GetFacetGroup(FacetGroupType groupType)
        {
            // Returns the first group of the requested type as the dictionary enumerates, or null;
            // other groups of the same type are not reachable this way.
            IFacetGroup[] groups = this.facetGroupTable.Values.Where(x => (x.GroupType == groupType)).ToArray();
            if (groups.Length == 0)
            {
                return null;
            }
            return groups[0];
        }

        public IParameterGroup GetParameterGroup(ParameterGroupType groupType)
        {
            // Same rule as the facet group overload; the Standard group used for custom parameters
            // is found here.
            IParameterGroup[] groups = this.parameterGroupTable.Values.Where(x => (x.GroupType == groupType)).ToArray();
            if (groups.Length == 0)
            {
                return null;
            }
            return groups[0];
        }

        #endregion

        #region - IParameterCatalog parameter tag implementation -
        
        public object ParameterTagState
        {
            get
            {
                // The getter builds a fresh snapshot pairing each parameter with its current Tag;
                // only groups of the concrete ParameterGroup class are included.
                ParameterTagState tagState = new ParameterTagState();
                foreach (ParameterGroup pg in this.parameterGroupTable.Values.OfType<ParameterGroup>())
                {
                    foreach (IParameter parameter in pg.Parameters)
                    {
                        tagState.Add(parameter, parameter.Tag);
                    }
                }

                return tagState;
            }

            set
            {
                // Anything other than a ParameterTagState, including null, is ignored; otherwise
                // each stored Tag is written back to its parameter, and parameters absent from the
                // snapshot keep their current Tag.
                if (!(value is ParameterTagState))
                {
                    return;
                }

                foreach (KeyValuePair<IParameter, object> kvp in (ParameterTagState)value)
                {
                    kvp.Key.Tag = kvp.Value;
                }
            }
        }
        #endregion

        #region - internal catalog management -

        /// <summary>
        /// Load the XML
        /// </summary>
        public void Load(XmlNode rootNode)
        {
            // load the facet groups
            /*
             * Handles a catalog without a facet group node
             */
            XmlNode rootFacetGroupList = rootNode.SelectSingleNode("FacetGroups");

            // A missing FacetGroups node leaves the facet table as it is rather than failing.
            if (rootFacetGroupList != null)
            {
                foreach (XmlNode facetGroupNode in rootFacetGroupList.ChildNodes)
                {
                    // Each child is expected to carry a FacetGroupName attribute; its value is the
                    // key checked against the table.
                    XmlNode nameNode = facetGroupNode.Attributes.GetNamedItem("FacetGroupName");

                    IFacetGroup tempGroup;
                    this.facetGroupTable.TryGetValue(nameNode.Value, out tempGroup);
                    // A group whose name is already in the table is not read again, so when Load
                    // runs more than once or the XML repeats a name, the first definition wins.
                    if (tempGroup == null)
                    {
                        // first encounter of the facet group, add it to the catalog
                        FacetGroup newFacetGroup = new FacetGroup(this, facetGroupNode);
                        try
                        {
                            // cant be null
                            this.facetGroupTable.Add(newFacetGroup.Id, newFacetGroup);
                        }
                        catch (Exception)
                        {
                            // facetgrooup cant be null
                        }
                    }
                }
            }

            // load the parameter groups 
            /*
             * Handles a catalog without a parameter group node
             */
            XmlNode rootParameterGroupList = rootNode.SelectSingleNode("ParameterGroups");

            // Runs after the facet groups so Parameter's XML constructor can resolve each
            // FacetReference via GetFacetGroup; references to groups not yet loaded would be
            // skipped.
            if (rootParameterGroupList != null)
            {
                foreach (XmlNode parameterGroupNode in rootParameterGroupList.ChildNodes)
                {
                    XmlNode nameNode = parameterGroupNode.Attributes.GetNamedItem("ParameterGroupName");

                    IParameterGroup tempGroup;
                    this.parameterGroupTable.TryGetValue(nameNode.Value, out tempGroup);
                    if (tempGroup == null)
                    {
                        // first encounter of the parameter group, add it to the catalog
                        ParameterGroup newParameterGroup = new ParameterGroup(this, parameterGroupNode);
                        try
                        {
                            // cant be null
                            this.parameterGroupTable.Add(newParameterGroup.Id, newParameterGroup);
                        }
                        catch (Exception)
                        {
                            // parameter group cant be null
                        }
                    }
                }
            }

            // Set after both sections, including when either node is absent.
            this.isLoaded = true;
        }

        public IFacetGroup AddCustomFacetGroup(string facetGroupId)
        {
            // An existing id returns null instead of replacing the group.
            if (this.facetGroupTable.ContainsKey(facetGroupId))
            {
                return null;
            }

            FacetGroup newFacetGroup = new FacetGroup(this, facetGroupId);
            newFacetGroup.IsCustom = true;
            // Flags the catalog as holding custom data along with the new group.
            this.HasCustomData = true;
            this.facetGroupTable.Add(newFacetGroup.Id, newFacetGroup);
            return newFacetGroup;
        }

        public IParameterGroup AddCustomParameterGroup(string parameterGroupId)
        {
            if (this.parameterGroupTable.ContainsKey(parameterGroupId))
            {
                return null;
            }

            // The new group is marked custom and flags the catalog, mirroring AddCustomFacetGroup.
            ParameterGroup newParameterGroup = new ParameterGroup(this, parameterGroupId);
            newParameterGroup.IsCustom = true;
            this.HasCustomData = true;
            this.parameterGroupTable.Add(newParameterGroup.Id, newParameterGroup);
            return newParameterGroup;
        }

        public void LoadStandardCatalog()
        {
            // The resource name is resolved relative to the namespace of this type, so the XML
            // must be embedded under that namespace.
            Stream ms = this.GetType().Assembly.GetManifestResourceStream(this.GetType(), "ParameterCatalog.xml");

            XmlDocument doc = new XmlDocument();

            using (XmlTextReader reader = new XmlTextReader(ms))
            {
                // With no resolver the reader does not fetch external resources such as DTDs or
                // entities referenced by the XML.
                reader.XmlResolver = null;
                doc.Load(reader);
            }

            // ParameterCatalog is the expected document element; its FacetGroups and
            // ParameterGroups children are read by Load.
            XmlNode rootNode = doc.SelectSingleNode("ParameterCatalog");
            this.Load(rootNode);
        }

        #endregion
    }
}
