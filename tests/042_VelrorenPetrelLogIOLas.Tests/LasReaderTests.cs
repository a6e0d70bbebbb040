using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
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
        public void QuotedTextValues_StayInTheirOwnColumns()
        {
            const string text =
                "~Version\n" +
                "VERS.   3.0 : CWLS LOG ASCII STANDARD - VERSION 3.0\n" +
                "WRAP.    NO : ONE LINE PER DEPTH STEP\n" +
                "DLM . COMMA : DELIMITING CHARACTER\n" +
                "~Well\n" +
                "STRT .M  1670.000 : First Index Value\n" +
                "STOP .M  1669.875 : Last Index Value\n" +
                "STEP .M  -0.125   : Step\n" +
                "NULL .   -999.25  : Null Value\n" +
                "~Log_Definition\n" +
                "DEPT .M    : Depth {F}\n" +
                "FACI .     : Facies {S}\n" +
                "GR   .GAPI : Gamma Ray {F}\n" +
                "ZONE .     : Zone {S}\n" +
                "~Log_Data | Log_Definition\n" +
                "1670.000,\"SAND\",45.5,\"A\"\n" +
                "1669.875,\"SHALE\",60.25,\"B\"\n";
            using (LasFiles files = new LasFiles())
            {
                LasFileInfo info;
                var values = LasFiles.ReadValues(new LasConfiguration(files.Write("quoted.las", text)) { EnableTypeConversion = true }, out info);
                Assert.Equal(new object[] { "SAND", "SHALE" }, values["FACI"].ToArray());
                Assert.Equal(new object[] { 45.5, 60.25 }, values["GR"].ToArray());
                Assert.Equal(new object[] { "A", "B" }, values["ZONE"].ToArray());
            }
        }

        /// <summary>
        /// LAS text always has a decimal point, whatever the culture of the machine reading it.
        /// </summary>
        [Fact]
        public void ReadsTheSameUnderACommaDecimalCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (LasFiles files = new LasFiles())
                {
                    LasFileInfo info;
                    string text = LasFiles.Version20(false).Replace("BOTTOM HOLE TEMPERATURE", "BOTTOM HOLE TEMPERATURE {F}");
                    long start = -1, stop = -1;
                    bool found = false;
                    // Frames are found by index value as a host does it, while the buffer is full.
                    var values = LasFiles.ReadValues(new LasConfiguration(files.Write("plain.las", text)) { EnableTypeConversion = true }, out info,
                        reader => reader.BufferFull += (sender, e) => found = e.Channels.OfType<IIndexChannel>().Single().GetFramePositionByIndexValues(1669.875, 1669.625, out start, out stop));
                    AssertRows(values);
                    Assert.Equal(35.5f, info.ParameterSections.Single().Parameters.Single().GetValue());
                    Assert.True(found);
                    Assert.Equal(new long[] { 1, 3 }, new[] { start, stop });
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ParameterLines_WithATabAfterTheUnitOrNoColon_AreRead()
        {
            using (LasFiles files = new LasFiles())
            {
                LasFileInfo info;
                LasFiles.ReadValues(new LasConfiguration(files.Write("tab.las", LasFiles.Version20(false).Replace("BHT .DEGC          35.5000", "BHT .DEGC\t35.5000"))), out info);
                IParameter bht = info.ParameterSections.Single().Parameters.Single();
                Assert.Equal("DEGC", bht.Unit);
                Assert.Equal("35.5000", bht.GetValue());

                LasFiles.ReadValues(new LasConfiguration(files.Write("nocolon.las", LasFiles.Version20(false).Replace("35.5000 : BOTTOM HOLE TEMPERATURE", "35.5000"))), out info);
                Assert.Equal("35.5000", info.ParameterSections.Single().Parameters.Single().GetValue());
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
        public void RangeQuery_OnAChannelWithoutIndex_FindsNoFrames()
        {
            Array values = new object[1];
            Assert.Null(new DataChannelInfo().GetValuesByMainIndexValues(1669.5, 1669.875));
            Assert.Equal(0, new DataChannelInfo().GetValuesByMainIndexValues(1669.5, 1669.875, ref values));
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
