using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Export2Catalog;
using WinFormsTests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Export2Catalog.Tests
{
    public class FrmMainTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "export2catalog-" + Guid.NewGuid().ToString("N"));
        readonly string workspace, catalog;

        public FrmMainTests()
        {
            catalog = Path.Combine(dir, "Catalog");
            Directory.CreateDirectory(catalog);
            workspace = Workspace(
                Analysis("Plot", "Oil Rate", "OIL") +
                "<Folder id='Wells'><Data><ChildNodes>" +
                Analysis("ScatterPlot", "Water Cut", "WCUT") + Analysis("Report", "Unmapped", "") +
                "</ChildNodes></Data></Folder><Note id='Not an analysis'/>");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        static string Analysis(string type, string name, string parameter)
        {
            return "<" + type + " id='" + name + "'><Data><VariableProperties><Parameters><Parameter id='" + parameter +
                "'/></Parameters></VariableProperties></Data></" + type + ">";
        }

        string Workspace(string analyses)
        {
            string path = Path.Combine(dir, "Field" + Directory.GetFiles(dir).Length + ".ofm");
            File.WriteAllText(path, "<?xml version='1.0'?><Workspace><Analysis><AnalysisRoot><Data><ChildNodes><LocalAnalysis><Data><ChildNodes>" +
                analyses + "</ChildNodes></Data></LocalAnalysis></ChildNodes></Data></AnalysisRoot></Analysis></Workspace>");
            return path;
        }

        /// <summary>Opens the window, the workspace, its top-level analyses and the catalog folder.</summary>
        FrmMain Start(string workspace)
        {
            var form = new FrmMain();
            form.Show();
            Ui.Click(form, "btnMasterOFM", Ui.Open(workspace));
            Ui.Find<ComboBox>(form, "cmbAnalysis").SelectedIndex = 0;
            Ui.Field<FolderBrowserDialog>(form, "fbd").SelectedPath = catalog;
            Ui.Click(form, "btnDictionaryPath", Ui.Press("OK"));
            return form;
        }

        static ApplicationSettingsBase Settings()
        {
            return (ApplicationSettingsBase)typeof(FrmMain).Assembly.GetType("Export2Catalog.Properties.Settings").GetProperty("Default").GetValue(null);
        }

        [Fact]
        public void Export_WritesTwoAnalysesWithTheirImages()
        {
            string picture = Path.Combine(dir, "picture.png");
            using (var bitmap = new Bitmap(4, 3))
                bitmap.Save(picture, ImageFormat.Png);
            Ui.Run(() =>
            {
                var form = Start(workspace);
                var list = Ui.Find<CheckedListBox>(form, "chkListAnalysis");
                Assert.Equal(new[] { "{Plot} Oil Rate", "Wells >> {ScatterPlot} Water Cut", "Wells >> {Report} Unmapped" }, list.Items.Cast<string>());
                list.SetItemChecked(2, false);
                Ui.Find<CheckBox>(form, "Oil").Checked = true;
                Ui.Find<TextBox>(form, "txtOther").Text = "Tight";

                Ui.Click(form, "btnExport",
                    Ui.Press("Select Image...", "Save"), Ui.Open(picture),
                    Ui.Press("Select Image...", "Save"), Ui.Open(picture));

                Assert.Equal(new[] { "Information: Export completed succesfully!" }, Ui.Messages);
                var attributes = new XmlDocument();
                attributes.Load(Path.Combine(catalog, "Oil Rate", "attributes.xml"));
                Assert.Equal("Oil Rate", attributes.SelectSingleNode("/Attributes/Description").InnerText);
                Assert.Equal("OFM", attributes.SelectSingleNode("/Attributes/Author").InnerText);
                Assert.Equal(new[] { "Oil", "Tight" }, attributes.SelectNodes("/Attributes/Operations/Operation").Cast<XmlNode>().Select(n => n.InnerText));
                var template = new XmlDocument();
                template.Load(Path.Combine(catalog, "Water Cut", "template.xml"));
                Assert.Equal("WCUT", template.SelectSingleNode("/OfmProjects/EXPORTED_NODE/ScatterPlot[@id='Water Cut']//Parameter/@id").Value);
                foreach (string analysis in new[] { "Oil Rate", "Water Cut" })
                    using (var image = Image.FromFile(Path.Combine(catalog, analysis, "image.bmp")))
                    {
                        Assert.Equal(ImageFormat.Bmp, image.RawFormat);
                        Assert.Equal(new Size(4, 3), image.Size);
                    }
                Assert.Equal(2, Directory.GetDirectories(catalog).Length);
                form.Close();
            });
        }

        [Fact]
        public void Export_WithoutImages_SkipsUnmappedAnalyses_AndReplacesEarlierExports()
        {
            Directory.CreateDirectory(Path.Combine(catalog, "Oil Rate"));
            File.WriteAllText(Path.Combine(catalog, "Oil Rate", "image.bmp"), "old");
            Ui.Run(() =>
            {
                var form = Start(workspace);
                Ui.Find<CheckBox>(form, "chkImages").Checked = false;
                Ui.Click(form, "btnExport");

                Assert.Contains("- Unmapped\n", Assert.Single(Ui.Messages));
                Assert.Equal(new[] { "Oil Rate", "Water Cut" }, Directory.GetDirectories(catalog).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(new[] { "attributes.xml", "template.xml" }, Directory.GetFiles(Path.Combine(catalog, "Oil Rate")).Select(Path.GetFileName).OrderBy(n => n));
                form.Close();
            });
        }

        [Fact]
        public void OpeningAnotherWorkspace_ClearsTheFirstOnesAnalyses()
        {
            string other = Workspace(Analysis("Plot", "Gas Rate", "GAS"));
            Ui.Run(() =>
            {
                var form = Start(workspace);
                // A fresh dialog, since each window is answered once a run.
                typeof(FrmMain).GetField("ofdOFM", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, new OpenFileDialog());
                Ui.Click(form, "btnMasterOFM", Ui.Open(other));
                Assert.Empty(Ui.Find<CheckedListBox>(form, "chkListAnalysis").Items);
                form.Close();
            });
        }

        [Fact]
        public void Export_RefusesAMissingCatalogAndNamesOutsideIt()
        {
            string outside = Workspace(Analysis("Plot", "../Outside", "OIL"));
            Ui.Run(() =>
            {
                var form = Start(outside);
                Ui.Find<CheckBox>(form, "chkImages").Checked = false;
                Directory.Delete(catalog);
                Ui.Click(form, "btnExport");
                Assert.Equal(new[] { "Error: Destination folder does not exist." }, Ui.Messages);
                Assert.False(Directory.Exists(catalog));

                Directory.CreateDirectory(catalog);
                Ui.Click(form, "btnExport");
                Assert.StartsWith("Error: 1) Check folder permissons.", Ui.Messages[1]);
                Assert.False(Directory.Exists(Path.Combine(dir, "Outside")));
                Assert.Empty(Directory.GetFileSystemEntries(catalog));
                form.Close();
            });
        }

        [Fact]
        public void Export_ReportsAFolderItCannotMake_AndGoesOnWithTheNext()
        {
            // A file, not a folder, already stands where the first analysis's folder goes.
            File.WriteAllText(Path.Combine(catalog, "Oil Rate"), "not a folder");
            Ui.Run(() =>
            {
                var form = Start(workspace);
                Ui.Find<CheckBox>(form, "chkImages").Checked = false;
                Ui.Click(form, "btnExport");
                Assert.StartsWith("Error: 1) Check folder permissons.", Ui.Messages[0]);
                Assert.True(File.Exists(Path.Combine(catalog, "Water Cut", "template.xml")));
                form.Close();
            });
        }

        [Fact]
        public void CatalogFolder_IsKeptForTheNextRun()
        {
            Ui.Run(() =>
            {
                var form = Start(workspace);
                form.Close();
                Settings().Reload();
                Assert.Equal(catalog, Settings()["Dictionary"]);

                var next = new FrmMain();
                next.Show();
                Assert.Equal(catalog, Ui.Find<TextBox>(next, "txtDictionaryPath").Text);
                next.Close();
            });
        }
    }
}
