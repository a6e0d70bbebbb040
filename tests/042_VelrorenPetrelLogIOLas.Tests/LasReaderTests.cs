using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;
using Xunit;

namespace Velroren.Petrel.Log.IO.Las.Tests
{
    public class LasReaderTests
    {
        private static void AssertRows(Dictionary<string, List<object>> values)
        {
            string[] codes = { "DEPT", "DT", "RHOB", "NPHI" };
            Assert.Equal(codes, values.Keys.ToArray());
            for (int column = 0; column < codes.Length; column++)
            {
                double[] expected = LasFiles.Rows.Select(row => row[column] == -999.25 ? double.NaN : row[column]).ToArray();
                Assert.Equal(expected, values[codes[column]].Cast<double>().ToArray());
            }
        }

        [Fact]
        public void ReadsVersion20File_MetadataAndValues()
        {
            using (LasFiles files = new LasFiles())
            {
                LasFileInfo info;
                var values = LasFiles.ReadValues(new LasConfiguration(files.Write("plain.las", LasFiles.Version20(false))) { EnableTypeConversion = true }, out info);

                Assert.Equal(LoadStatus.Success, info.LoadStatus);
                Assert.Equal("2.0", info.VersionSectionInfo.Version.GetValue().ToString());
                Assert.Equal("AAAAA_2", info.WellSectionInfo.Well.GetValue());
                Assert.Equal("M", info.WellSectionInfo.Start.Unit);
                Assert.Equal("BHT", info.ParameterSections.Single().Parameters.Single().Name);
                ChannelSectionInfo curves = info.ChannelSections.Single();
                Assert.Equal("DEPT", curves.IndexChannels.Single().Code);
                Assert.Equal(new[] { "US/M", "K/M3", "V/V" }, curves.ValueChannels.Select(channel => channel.Unit).ToArray());
                // The NULL value reads as NaN.
                AssertRows(values);
            }
        }

        [Fact]
        public void ReadsWrappedVersion20File_AsTheUnwrappedOne()
        {
            using (LasFiles files = new LasFiles())
            {
                LasFileInfo info;
                var values = LasFiles.ReadValues(new LasConfiguration(files.Write("wrapped.las", LasFiles.Version20(true))) { EnableTypeConversion = true }, out info);
                Assert.Equal("YES", info.VersionSectionInfo.Wrap.GetValue().ToString());
                AssertRows(values);
            }
        }

        [Fact]
        public void ReadsVersion30File_WithTypedChannelsAndDataSets()
        {
            const string text =
                "~Version\n" +
                "VERS.   3.0 : CWLS LOG ASCII STANDARD - VERSION 3.0\n" +
                "WRAP.    NO : ONE LINE PER DEPTH STEP\n" +
                "DLM . COMMA : DELIMITING CHARACTER\n" +
                "~Well\n" +
                "STRT .M  1670.000 : First Index Value\n" +
                "STOP .M  1669.750 : Last Index Value\n" +
                "STEP .M  -0.125   : Step\n" +
                "NULL .   -999.25  : Null Value\n" +
                "WELL .   AAAAA_2  : Well\n" +
                "~Log_Parameter\n" +
                "BHT  .DEGC 35.5 : Bottom Hole Temperature {F}\n" +
                "~Log_Definition\n" +
                "DEPT .M    : Depth {F}\n" +
                "GR   .GAPI : Gamma Ray {F}\n" +
                "FACI .     : Facies {S}\n" +
                "~Log_Data | Log_Definition\n" +
                "1670.000,45.5,SAND\n" +
                "1669.875,-999.25,SHALE\n" +
                "1669.750,60.25,SAND\n";
            using (LasFiles files = new LasFiles())
            {
                LasFileInfo info;
                var values = LasFiles.ReadValues(new LasConfiguration(files.Write("v30.las", text)) { EnableTypeConversion = true }, out info);

                Assert.Equal(LoadStatus.Success, info.LoadStatus);
                Assert.Equal("Log_Parameter", info.ParameterSections.Single().Name);
                ChannelSectionInfo definition = info.ChannelSections.Single();
                Assert.Equal("Log_Definition", definition.Name);
                Assert.Equal(new[] { typeof(double), typeof(string) }, definition.ValueChannels.Select(channel => channel.DataType).ToArray());
                Assert.Equal(new object[] { 1670.0, 1669.875, 1669.75 }, values["DEPT"].ToArray());
                Assert.Equal(new object[] { 45.5, double.NaN, 60.25 }, values["GR"].ToArray());
                Assert.Equal(new object[] { "SAND", "SHALE", "SAND" }, values["FACI"].ToArray());
            }
        }

        [Fact]
        public void BufferFull_ComesOncePerBuffer_AndCancelStopsTheLoad()
        {
            using (LasFiles files = new LasFiles())
            {
                string path = files.Write("plain.las", LasFiles.Version20(false));
                int buffers = 0;
                LasFileInfo info;
                var values = LasFiles.ReadValues(new LasConfiguration(path) { BufferSize = 2 }, out info, reader => reader.BufferFull += (sender, e) => buffers++);
                Assert.Equal(3, buffers);
                Assert.Equal(5, values["DEPT"].Count);

                values = LasFiles.ReadValues(new LasConfiguration(path) { BufferSize = 2 }, out info, reader => reader.BufferFull += (sender, e) => e.Cancel = true);
                Assert.Equal(2, values["DEPT"].Count);
            }
        }

        [Fact]
        public void FilterAndIndexInterval_SelectChannelsAndFrames()
        {
            using (LasFiles files = new LasFiles())
            {
                string path = files.Write("plain.las", LasFiles.Version20(false));
                LasConfiguration configuration = new LasConfiguration(path) { EnableTypeConversion = true };
                configuration.Filter = new LasFilter { FilterOption = FilterOption.Wildcards, ChannelFilters = { "RH*" } };
                configuration.IntervalInfo = new IntervalInfo { IntervalType = IntervalType.IndexValue, Start = 1669.8, Stop = 1669.6 };
                LasFileInfo info;
                var values = LasFiles.ReadValues(configuration, out info);

                // The index channel always comes along, and the frames read are those that
                // enclose the interval.
                Assert.Equal(new[] { "DEPT", "RHOB" }, values.Keys.ToArray());
                Assert.Equal(new object[] { 1669.875, 1669.75, 1669.625, 1669.5 }, values["DEPT"].ToArray());
                Assert.Equal(new object[] { 2551.0, 2552.0, 2553.0, 2554.0 }, values["RHOB"].ToArray());
            }
        }

        [Fact]
        public void WithoutTypeConversion_ValuesAreText_AndMissingOnesEmpty()
        {
            using (LasFiles files = new LasFiles())
            {
                LasFileInfo info;
                var values = LasFiles.ReadValues(new LasConfiguration(files.Write("plain.las", LasFiles.Version20(false))), out info);
                Assert.Equal(new object[] { "123.45", "123.45", string.Empty, "123.45", "124.00" }, values["DT"].ToArray());
            }
        }

        [Fact]
        public void RejectsFilesAndSettingsItCannotRead()
        {
            using (LasFiles files = new LasFiles())
            {
                string wellFirst = files.Write("wellfirst.las", LasFiles.Version20(false).Replace("~VERSION INFORMATION\n VERS.                 2.0 : CWLS LOG ASCII STANDARD - VERSION 2.0\n WRAP.                  NO : ONE LINE PER DEPTH STEP\n", string.Empty) + "~VERSION\n VERS. 2.0 : V\n");
                Assert.Throws<InvalidDataException>(() => new LasReader(new LasConfiguration(wellFirst)).LoadMetadata());

                string badVersion = files.Write("v21.las", LasFiles.Version20(false).Replace("2.0 : CWLS", "2.1 : CWLS"));
                Assert.Throws<InvalidDataException>(() => new LasReader(new LasConfiguration(badVersion)).LoadMetadata());

                Assert.Throws<InvalidOperationException>(() => new LasConfiguration(files.Write("plain.txt", LasFiles.Version20(false))));
                Assert.Throws<FileNotFoundException>(() => new LasConfiguration(files.PathOf("missing.las")));

                LasConfiguration configuration = new LasConfiguration(files.Write("plain.las", LasFiles.Version20(false)));
                Assert.Throws<InvalidDataException>(() => configuration.BufferSize = 0);
                Assert.Throws<InvalidDataException>(() => configuration.PollingInterval = 0);
                LasFileInfo info;
                LasFiles.ReadValues(configuration, out info);
                Assert.Throws<InvalidOperationException>(() => configuration.BufferSize = 10);
            }
        }
    }
}
