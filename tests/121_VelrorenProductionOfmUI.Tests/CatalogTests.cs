using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Velroren.Production.Ofm.UI;
using Velroren.Production.Ofm.UI.Converters;
using Xunit;

namespace Velroren.Production.Ofm.UI.Tests
{
    /// <summary>
    /// The catalog window's non-WPF part: reading a catalog folder as the catalog export writes it
    /// and checking whether each template's dictionary parameters are mapped.
    /// </summary>
    public class CatalogTests : IDisposable
    {
        private readonly string _catalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public CatalogTests()
        {
            Template("Oil Rate", "<Plot id='Oil Rate'><Data><VariableProperties><Parameters>" +
                "<Parameter id='StdParameterAllocatedCumulativeMonthlyInjectedGasVolume'/><Parameter id='MY_OWN'/></Parameters></VariableProperties>" +
                "<VariableProperties><Parameters><Parameter id=''/></Parameters></VariableProperties></Data></Plot>",
                "<Attributes><Description>Oil rate by well</Description><Author>ZMH</Author>" +
                "<Operations><Operation>Oil</Operation><Operation>Waterflood</Operation></Operations></Attributes>");
            Template("Water Cut", "<ScatterPlot id='Water Cut'/>", null);
            Template("Broken", "<ScatterPlot", null);
            Template("No node", "<Note id='x'/>", null);
            Directory.CreateDirectory(Path.Combine(_catalog, "Empty"));
        }

        public void Dispose()
        {
            Directory.Delete(_catalog, true);
        }

        private void Template(string name, string analysis, string attributes)
        {
            string folder = Path.Combine(_catalog, name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "template.xml"), name == "No node"
                ? "<OfmProjects>" + analysis + "</OfmProjects>" : "<OfmProjects><EXPORTED_NODE>" + analysis + "</EXPORTED_NODE></OfmProjects>");
            if (attributes != null)
                File.WriteAllText(Path.Combine(folder, "attributes.xml"), attributes);
        }

        [Fact]
        public void Catalog_folder_gives_its_templates_which_are_valid_once_their_parameters_are_mapped()
        {
            var templates = new TemplateFileReader().Read(_catalog);

            Assert.Equal(new[] { "Oil Rate", "Water Cut" }, templates.Select(t => t.Name));
            var oil = templates[0];
            Assert.Equal(new[] { "Plot", "Plot", "ZMH", "Oil rate by well" }, new[] { oil.AnalysisType, oil.AnalysisLabel, oil.Author, oil.Description });
            Assert.Equal(new[] { "Oil", "Waterflood" }, oil.Operations);
            Assert.Equal(new[] { "Scatter", "ScatterPlot" }, new[] { templates[1].AnalysisType, templates[1].AnalysisLabel });
            Assert.Null(templates[1].Image);

            var parameters = oil.Variables[0].Parameters;
            Assert.Equal(new[] { false, true }, parameters.Select(p => p.IsTemporary));
            Assert.Empty(oil.Variables[1].Parameters);
            Assert.False(oil.Variables.IsValid);
            Assert.True(templates[1].Variables.IsValid);

            // The dictionary dialog maps each parameter to a workspace variable through its Tag.
            parameters[0].Tag = new OfmFieldWrapper { VariableName = "Gas" };
            oil.Variables.Validate();
            Assert.False(oil.Variables.IsValid);
            parameters[1].Tag = new OfmFieldWrapper { VariableName = "Mine" };
            oil.Variables.Validate();
            Assert.True(oil.Variables.IsValid);
            parameters.ForEach(p => p.Tag = null);
        }

        [Fact]
        public void A_missing_catalog_folder_gives_no_templates()
        {
            Assert.Empty(new TemplateFileReader().Read(Path.Combine(_catalog, "gone")));
            Assert.Empty(new TemplateFileReader().Read(null));
        }
    }

    public class ResourceEnumConverterTests
    {
        [Fact]
        public void Enum_values_show_their_resource_text_and_unknown_keys_show_the_key()
        {
            Assert.Equal("UPPER", TypeDescriptor.GetConverter(typeof(CaseEnum)).ConvertToString(CaseEnum.Upper));
            Assert.Equal(new[] { "Current Units", "English", "Metric" },
                ResourceEnumConverter.GetValues(typeof(DisplayUnitEnum)).Select(v => v.Value));
            Assert.Equal("DayOfWeek_Monday", new ResourceEnumConverter(typeof(DayOfWeek)).ConvertTo(null, null, DayOfWeek.Monday, typeof(string)));
        }

        [Fact]
        public void Shown_text_converts_back_to_its_enum_value()
        {
            Assert.Equal(DisplayUnitEnum.Current, TypeDescriptor.GetConverter(typeof(DisplayUnitEnum)).ConvertFrom("Current Units"));
            Assert.Equal(FileAttributes.ReadOnly | FileAttributes.Hidden,
                new ResourceEnumConverter(typeof(FileAttributes)).ConvertFrom("FileAttributes_ReadOnly, FileAttributes_Hidden"));
        }
    }
}
