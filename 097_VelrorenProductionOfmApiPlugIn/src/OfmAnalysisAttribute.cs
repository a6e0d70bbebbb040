/*
 * Attaches display metadata to an analysis class: a name, a tooltip, panel and tab-set names,
 * large and small image URIs, and an AnalysisInstances value. The constructor only copies its
 * arguments into properties with private setters, so the values are fixed once the attribute is
 * applied.
 */
namespace Velroren.Production.Ofm.Api.PlugIn
{
    using System;

    public class OfmAnalysisAttribute : Attribute
    {
        /// <summary>
        /// Every argument is optional: omitted strings stay empty and instances defaults to
        /// MultiplePerWorkspace, so giving only a name leaves every other string empty.
        /// </summary>
        public OfmAnalysisAttribute(string name = "",
                                    string tooltip = "",
                                    string panelName = "",
                                    string tabSetName = "",
                                    string largeImageUri = "",
                                    string smallImageUri = "",
                                    AnalysisInstances instances = AnalysisInstances.MultiplePerWorkspace)
        {
            this.Name = name;
            this.Tooltip = tooltip;
            this.PanelName = panelName;
            this.TabSetName = tabSetName;
            this.LargeImageUri = largeImageUri;
            this.SmallImageUri = smallImageUri;
            this.Instances = instances;
        }

        public string Name { get; private set; }

        public string Tooltip { get; private set; }

        public string PanelName { get; private set; }

        public string TabSetName { get; private set; }

        public string LargeImageUri { get; private set; }

        public string SmallImageUri { get; private set; }

        public AnalysisInstances Instances { get; private set; }
    }
}
