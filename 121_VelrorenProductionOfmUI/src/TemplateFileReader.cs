using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// Reads a catalog folder: each subfolder with a template.xml whose OfmProjects/EXPORTED_NODE
    /// holds an analysis of a catalogued type is a template. Its attributes.xml gives the
    /// description, author and operations; every VariableProperties element of the analysis is a
    /// variable, needing the dictionary parameters its Parameters/Parameter ids name (ids the
    /// catalog lacks become temporary parameters). Other folders are skipped.
    /// </summary>
    public class TemplateFileReader
    {
        public OfmTemplates Read(string catalogPath)
        {
            var templates = new OfmTemplates();
            if (string.IsNullOrEmpty(catalogPath) || !Directory.Exists(catalogPath))
                return templates;

            foreach (string folder in Directory.GetDirectories(catalogPath).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                CatalogTemplateItem template = ReadTemplate(folder);
                if (template != null)
                    templates.Add(template);
            }
            return templates;
        }

        private static CatalogTemplateItem ReadTemplate(string folder)
        {
            XElement analysis;
            try
            {
                analysis = XDocument.Load(Path.Combine(folder, "template.xml")).Root?.Element("EXPORTED_NODE")?.Elements().FirstOrDefault();
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                return null;
            }
            string analysisType = analysis == null ? null : AnalysisTypeLabel(analysis.Name.LocalName);
            if (analysisType == null)
                return null;

            var template = new CatalogTemplateItem
            {
                Name = Path.GetFileName(folder),
                FolderPath = folder,
                AnalysisLabel = analysis.Name.LocalName,
                AnalysisType = analysisType
            };

            string attributesPath = Path.Combine(folder, "attributes.xml");
            if (File.Exists(attributesPath))
            {
                XElement attributes = XDocument.Load(attributesPath).Root;
                template.Description = (string)attributes.Element("Description");
                template.Author = (string)attributes.Element("Author");
                template.Operations.AddRange(attributes.Elements("Operations").Elements("Operation").Select(o => o.Value));
            }

            IParameterCatalog catalog = Helpers.ParameterCatalog;
            foreach (XElement properties in analysis.Descendants("VariableProperties"))
            {
                var variable = new OfmVariable();
                foreach (string id in properties.Elements("Parameters").Elements("Parameter").Select(p => (string)p.Attribute("id")).Where(id => !string.IsNullOrEmpty(id)))
                    variable.Parameters.Add(catalog.GetParameter(id) ?? catalog.AddTemporaryParameter(id));
                template.Variables.Add(variable);
            }
            template.Variables.Validate();
            return template;
        }

        /// <summary>
        /// The catalog's name for the analysis type (Plot, Scatter, Bubble, ...), null for types
        /// the catalog does not hold.
        /// </summary>
        private static string AnalysisTypeLabel(string element)
        {
            string type = element == "Plot" ? element : element.EndsWith("Plot") || element.EndsWith("Map") ? element.Substring(0, element.Length - (element.EndsWith("Map") ? 3 : 4)) : element;
            return Properties.Resources.ResourceManager.GetString("CatalogAnalysis" + type, Properties.Resources.Culture);
        }
    }
}
