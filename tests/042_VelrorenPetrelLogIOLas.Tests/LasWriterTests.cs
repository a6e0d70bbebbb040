using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;
using Xunit;

namespace Velroren.Petrel.Log.IO.Las.Tests
{
    public class LasWriterTests
    {
        /// <summary>
        /// A LAS 2.0 model of LasFiles.Rows.
        /// </summary>
        private static LasFile20 Model()
        {
            LasFile20 file = new LasFile20();
            file.WellSection.Start.Value = 1670.0;
            file.WellSection.Stop.Value = 1669.5;
            file.WellSection.Step.Value = -0.125;
            file.WellSection.Start.Unit = file.WellSection.Stop.Unit = file.WellSection.Step.Unit = "M";
            file.WellSection.AddParameter(file.WellSection.CreateParameter("WELL", string.Empty, typeof(string), "AAAAA_2"));
            ChannelSection curves = file.ChannelSection;
            string[] codes = { "DEPT", "DT", "RHOB", "NPHI" };
            string[] units = { "M", "US/M", "K/M3", "V/V" };
            for (int column = 0; column < codes.Length; column++)
            {
                Channel channel;
                if (column == 0)
                {
                    IndexChannel index = curves.CreateIndexChannel(codes[column], units[column], null, null, "DEPTH", typeof(double));
                    curves.SetIndexChannel(index);
                    channel = index;
                }
                else
                {
                    DataChannel data = curves.CreateDataChannel(codes[column], units[column], null, 0, null, codes[column], typeof(double));
                    curves.AddDataChannel(data);
                    channel = data;
                }

                channel.SetRange(0, LasFiles.Rows.Select(row => row[column]).ToArray());
            }

            return file;
        }

        [Fact]
        public void WriteThenRead_GivesTheSameCurvesAndValues()
        {
            using (LasFiles files = new LasFiles())
            {
                string path = files.PathOf("written.las");
                Assert.Empty(new LasWriter().Write(Model(), new LasWriterConfiguration(path)));
                // Every line, data lines too, ends in CR LF.
                Assert.DoesNotContain("\n", File.ReadAllText(path).Replace("\r\n", ""));

                LasFileInfo info;
                var values = LasFiles.ReadValues(new LasConfiguration(path) { EnableTypeConversion = true }, out info);
                ChannelSectionInfo curves = info.ChannelSections.Single();
                Assert.Equal(new[] { "DEPT", "DT", "RHOB", "NPHI" }, curves.Channels.Select(channel => channel.Code).ToArray());
                Assert.Equal(new[] { "M", "US/M", "K/M3", "V/V" }, curves.Channels.Select(channel => channel.Unit).ToArray());
                Assert.Equal("-999.25", info.WellSectionInfo.NullReference.GetValue().ToString());
                for (int column = 0; column < 4; column++)
                {
                    double[] expected = LasFiles.Rows.Select(row => row[column] == -999.25 ? double.NaN : row[column]).ToArray();
                    Assert.Equal(expected, values[curves.Channels[column].Code].Cast<double>().ToArray());
                }
            }
        }

        /// <summary>
        /// A file saved on a machine whose culture uses a comma decimal separator still has
        /// decimal points, so it reads back the same.
        /// </summary>
        [Fact]
        public void WrittenUnderACommaDecimalCulture_ReadsBackTheSame()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (LasFiles files = new LasFiles())
                {
                    string path = files.PathOf("comma.las");
                    Assert.Empty(new LasWriter().Write(Model(), new LasWriterConfiguration(path)));
                    Assert.Equal("de-DE", Thread.CurrentThread.CurrentCulture.Name);
                    LasFileInfo info;
                    var values = LasFiles.ReadValues(new LasConfiguration(path) { EnableTypeConversion = true }, out info);
                    Assert.Equal("-0.125", Convert.ToString(info.WellSectionInfo.Step.GetValue(), CultureInfo.InvariantCulture));
                    Assert.Equal(LasFiles.Rows.Select(row => row[0]).ToArray(), values["DEPT"].Cast<double>().ToArray());
                    Assert.Equal(LasFiles.Rows.Select(row => row[3]).ToArray(), values["NPHI"].Cast<double>().ToArray());
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void WriteVersion30DataSet_ThenRead()
        {
            LasFile30 file = new LasFile30();
            file.WellSection.Start.Value = 100.0;
            file.WellSection.Stop.Value = 100.5;
            file.WellSection.Step.Value = 0.5;
            ChannelSection log = file.CreateLasDataSet("Log").ChannelSection;
            IndexChannel depth = log.CreateIndexChannel("DEPT", "M", null, null, "Depth", typeof(double));
            log.SetIndexChannel(depth);
            DataChannel gamma = log.CreateDataChannel("GR", "GAPI", null, 0, null, "Gamma", typeof(double));
            log.AddDataChannel(gamma);
            depth.SetRange(0, new[] { 100.0, 100.5 });
            gamma.SetRange(0, new[] { 50.0, 60.0 });
            log.CloseEdit();

            // A data set that references the definition gets its curves, without their values.
            ChannelSection core = file.CreateLasDataSet("Core", log).ChannelSection;
            Assert.Equal(new[] { "GR" }, core.GetDataChannels().Select(channel => channel.Code).ToArray());
            Assert.IsType<IndexChannel30>(core.GetIndexChannel());
            Assert.Equal(0, ((Channel)core.GetIndexChannel()).FrameCount);
            file.RemoveLasDataSetByName("Core");

            using (LasFiles files = new LasFiles())
            {
                string path = files.PathOf("v30.las");
                Assert.Empty(new LasWriter().Write(file, new LasWriterConfiguration(path)));
                LasFileInfo info;
                var values = LasFiles.ReadValues(new LasConfiguration(path) { EnableTypeConversion = true }, out info);
                Assert.Equal("3.0", info.VersionSectionInfo.Version.GetValue().ToString());
                Assert.Equal(new object[] { 100.0, 100.5 }, values["DEPT"].ToArray());
                Assert.Equal(new object[] { 50.0, 60.0 }, values["GR"].ToArray());
            }
        }

        [Fact]
        public void Write_ReportsPlacesItCannotWriteTo()
        {
            using (LasFiles files = new LasFiles())
            {
                string existing = files.Write("existing.las", "keep");
                Assert.IsType<InvalidDataException>(new LasWriter().Write(Model(), new LasWriterConfiguration(existing)).Single());
                Assert.Equal("keep", File.ReadAllText(existing));

                Assert.IsType<InvalidDataException>(new LasWriter().Write(Model(), new LasWriterConfiguration(files.PathOf("out.txt"))).Single());
                Assert.IsType<DirectoryNotFoundException>(new LasWriter().Write(Model(), new LasWriterConfiguration(files.PathOf("no/out.las"))).Single());
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // A folder the process may not write in, even as root.
                    Assert.IsType<UnauthorizedAccessException>(new LasWriter().Write(Model(), new LasWriterConfiguration("/proc/1/out.las")).Single());
                }
            }
        }

        [Fact]
        public void ExistingFile_IsKept_WhenDeleteFileOnErrorIsSet()
        {
            using (LasFiles files = new LasFiles())
            {
                string existing = files.Write("existing.las", "keep");
                Assert.IsType<InvalidDataException>(new LasWriter().Write(Model(), new LasWriterConfiguration(existing) { DeleteFileOnError = true }).Single());
                Assert.Equal("keep", File.ReadAllText(existing));
            }
        }

        [Fact]
        public void Model_EnforcesTheLasRules()
        {
            LasFile20 file = Model();
            ChannelSection curves = file.ChannelSection;
            // Codes are unique within the section, and names other sections reserve are refused.
            Assert.Throws<ArgumentException>(() => curves.AddDataChannel(curves.CreateDataChannel("DT", "US/M", null, 0, null, "again", typeof(double))));
            Assert.Throws<ArgumentException>(() => curves.AddDataChannel(curves.CreateDataChannel("STRT", "M", null, 0, null, "reserved", typeof(double))));
            Assert.Throws<ArgumentException>(() => file.ParameterSection.AddParameter(file.ParameterSection.CreateParameter("STOP", "M", typeof(double), 1.0)));
            // The NULL value is fixed, and the predefined well items cannot be removed.
            Assert.Throws<InvalidOperationException>(() => file.WellSection.NullReference.Value = -9999.0);
            Assert.Throws<ArgumentException>(() => file.VersionSection.RemoveParameterByName("WRAP"));
            // Once editing is closed, the curves of the section are fixed.
            curves.CloseEdit();
            Assert.False(curves.IsEditable);
            Assert.Throws<InvalidOperationException>(() => curves.RemoveChannelByName("DT"));
        }
    }
}
