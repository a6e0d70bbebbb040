using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MapDictionaries;
using WinFormsTests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MapDictionaries.Tests
{
    public class FmDictionaryTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "fmdict-" + Guid.NewGuid().ToString("N"));
        readonly string source, destA, destB;

        public FmDictionaryTests()
        {
            Directory.CreateDirectory(dir);
            source = Write("Field.ofm",
                "<CalcVariables><Variable id='OilRate'><Parameter id='OIL_RATE' unit='bbl/d'/></Variable>" +
                "<Variable id='WaterCut'><Parameter id='WCUT'/></Variable><Variable id='Unmapped'><Parameter id=''/></Variable></CalcVariables>" +
                "<Tables><Table id='Prod'><Fields><Field id='Oil'><Parameter id='P_OIL'/></Field></Fields></Table></Tables>");
            // Names differ from the source's in letter case only; they still match.
            destA = Write("A.ofm",
                "<CalcVariables><Variable id='OILRATE'/><Variable id='WaterCut'><Parameter id='OLD'/></Variable></CalcVariables>" +
                "<Tables><Table id='prod'><Fields><Field id='oil'><Parameter id=''/></Field></Fields></Table></Tables>");
            destB = Write("B.ofm",
                "<CalcVariables><Variable id='OilRate'/></CalcVariables>" +
                "<Tables><Table id='Prod'><Fields><Field id='Oil'/></Fields></Table></Tables>");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        string Write(string name, string body)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "<?xml version='1.0'?><Workspace>" + body + "</Workspace>");
            return path;
        }

        static FmDictionary Choose(string source, params string[] destinations)
        {
            var form = new FmDictionary();
            form.Show();
            if (source != null)
                Ui.Click(form, "btnMasterOFM", Ui.Open(source));
            Ui.Click(form, "pbAdd", Ui.Open(destinations));
            return form;
        }

        static void Clone(FmDictionary form)
        {
            Ui.Click(form, "btnClone");
            var worker = Ui.Field<BackgroundWorker>(form, "backgroundWorker1");
            Ui.WaitWhile(() => worker.IsBusy);
        }

        static string Parameter(string file, string xpath)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            return doc.SelectSingleNode(xpath + "/Parameter")?.Attributes["id"].Value;
        }

        string Log()
        {
            return File.ReadAllText(Directory.GetFiles(dir, "CloneDictionary_*_Field.log").Single());
        }

        [Fact]
        public void Clone_CopiesMappingsIntoTwoDestinations_AndLogsEach()
        {
            Ui.Run(() =>
            {
                var form = Choose(source, destA, destB);
                Assert.Equal(new[] { "OilRate", "WaterCut" }, Ui.Find<CheckedListBox>(form, "chkList").Items.Cast<string>());
                Assert.Equal(new[] { "Prod.Oil" }, Ui.Find<CheckedListBox>(form, "chkListTF").Items.Cast<string>());
                Assert.Equal(2, Ui.Find<CheckedListBox>(form, "chkFiles").Items.Count);
                Clone(form);

                Assert.Contains(Ui.Messages, m => m.StartsWith("Done: Cloning successfully completed."));
                Assert.Equal("OIL_RATE", Parameter(destA, "//Variable[@id='OILRATE']"));
                Assert.Equal("OLD", Parameter(destA, "//Variable[@id='WaterCut']"));
                Assert.Equal("P_OIL", Parameter(destA, "//Table[@id='prod']//Field[@id='oil']"));
                Assert.Equal("OIL_RATE", Parameter(destB, "//Variable[@id='OilRate']"));
                Assert.Equal("P_OIL", Parameter(destB, "//Field[@id='Oil']"));

                string log = Log();
                Assert.Contains("Source OFM workspace: " + source, log);
                Assert.Contains("Destination OFM workspace: " + destA, log);
                Assert.Contains("WATERCUT - ALREADY IN DICTIONARY", log);
                Assert.Contains("WATERCUT - NOT PRESENT IN DESTINATION WORKSPACE", log);
                Assert.Equal(2, log.Split(new[] { "OILRATE - CLONED" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(2, log.Split(new[] { "Prod.Oil - CLONED" }, StringSplitOptions.None).Length - 1);
                form.Close();
            });
        }

        [Fact]
        public void Clone_WithOverwrite_ReplacesExistingMappings()
        {
            Ui.Run(() =>
            {
                var form = Choose(source, destA);
                Ui.Find<CheckBox>(form, "chkOverwrtie").Checked = true;
                Clone(form);

                Assert.Equal("WCUT", Parameter(destA, "//Variable[@id='WaterCut']"));
                Assert.Contains("WATERCUT - RE MAPPED", Log());
                form.Close();
            });
        }

        [Fact]
        public void Clone_ReportsADestinationThatIsNotAWorkspace_AndGoesOn()
        {
            string notes = Path.Combine(dir, "notes.ofm");
            File.WriteAllText(notes, "not a workspace");
            Ui.Run(() =>
            {
                var form = Choose(source, notes, destA);
                Clone(form);

                string log = Log();
                Assert.Contains("Destination OFM workspace: " + notes + Environment.NewLine + "Skip: False", log);
                Assert.Single(log.Split(new[] { "**ERROR WHILE PROCESSING FILE**" }, StringSplitOptions.None).Skip(1));
                Assert.Equal("not a workspace", File.ReadAllText(notes));
                Assert.Equal("OIL_RATE", Parameter(destA, "//Variable[@id='OILRATE']"));
                form.Close();
            });
        }

        [Fact]
        public void Clone_SkipsUncheckedDestinationsAndTheSource()
        {
            string before = File.ReadAllText(destA);
            Ui.Run(() =>
            {
                var form = Choose(source, destA, source);
                Ui.Find<CheckedListBox>(form, "chkFiles").SetItemChecked(0, false);
                Clone(form);

                Assert.Equal(before, File.ReadAllText(destA));
                Assert.Equal("WCUT", Parameter(source, "//Variable[@id='WaterCut']"));
                Assert.Equal(2, Log().Split(new[] { "Skip: True" }, StringSplitOptions.None).Length - 1);

                // Ticked again, the destination is cloned on the next run.
                Ui.Find<CheckedListBox>(form, "chkFiles").SetItemChecked(0, true);
                Clone(form);
                Assert.Equal("OIL_RATE", Parameter(destA, "//Variable[@id='OILRATE']"));
                form.Close();
            });
        }

        [Fact]
        public void Clone_WithoutASource_AsksForOne()
        {
            Ui.Run(() =>
            {
                var form = Choose(null, destA);
                Clone(form);

                Assert.Equal(new[] { "Error: Please select the source OFM workspace." }, Ui.Messages);
                Assert.Empty(Directory.GetFiles(dir, "*.log"));
                form.Close();
            });
        }
    }
}
