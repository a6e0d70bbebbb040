using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;
using Velroren.Petrel.Log.IO.Las;

namespace Velroren.Petrel.Log.IO.Las.Tests
{
    /// <summary>
    /// Writes LAS text to a temporary folder and reads files back the way a host does.
    /// </summary>
    internal sealed class LasFiles : IDisposable
    {
        public const string Version20Header =
            "~VERSION INFORMATION\n" +
            " VERS.                 2.0 : CWLS LOG ASCII STANDARD - VERSION 2.0\n" +
            " WRAP.                 {0} : ONE LINE PER DEPTH STEP\n" +
            "~WELL INFORMATION\n" +
            " STRT.M            1670.000 : START DEPTH\n" +
            " STOP.M            1669.500 : STOP DEPTH\n" +
            " STEP.M            -0.1250  : STEP\n" +
            " NULL.             -999.25  : NULL VALUE\n" +
            " COMP.      ANY OIL COMPANY : COMPANY\n" +
            " WELL.      AAAAA_2         : WELL\n" +
            " FLD .      WILDCAT         : FIELD\n" +
            " LOC .      12-34-12-34W5M  : LOCATION\n" +
            " PROV.      ALBERTA         : PROVINCE\n" +
            " SRVC.      ANY LOGGING     : SERVICE COMPANY\n" +
            " DATE.      13-DEC-86       : LOG DATE\n" +
            " UWI .      100123401234W500 : UNIQUE WELL ID\n" +
            "~CURVE INFORMATION\n" +
            " DEPT.M                     : 1  DEPTH\n" +
            " DT  .US/M                  : 2  SONIC TRANSIT TIME\n" +
            " RHOB.K/M3                  : 3  BULK DENSITY\n" +
            " NPHI.V/V                   : 4  NEUTRON POROSITY\n" +
            "~PARAMETER INFORMATION\n" +
            " BHT .DEGC          35.5000 : BOTTOM HOLE TEMPERATURE\n";

        public static readonly double[][] Rows =
        {
            new[] { 1670.000, 123.45, 2550.0, 0.45 },
            new[] { 1669.875, 123.45, 2551.0, 0.46 },
            new[] { 1669.750, -999.25, 2552.0, 0.47 },
            new[] { 1669.625, 123.45, 2553.0, 0.48 },
            new[] { 1669.500, 124.00, 2554.0, 0.49 },
        };

        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "LasTests_" + Guid.NewGuid().ToString("N"));

        public LasFiles()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public string Folder
        {
            get { return m_Folder; }
        }

        /// <summary>
        /// A LAS 2.0 file of Rows: one line per frame, or wrapped with the index alone on a line.
        /// </summary>
        public static string Version20(bool wrap)
        {
            string data = "~A  DEPTH     DT       RHOB     NPHI\n" + string.Concat(Rows.Select(row => wrap
                ? string.Format(CultureInfo.InvariantCulture, " {0:0.000}\n {1:0.00} {2:0.0} {3:0.00}\n", row[0], row[1], row[2], row[3])
                : string.Format(CultureInfo.InvariantCulture, " {0:0.000} {1:0.00} {2:0.0} {3:0.00}\n", row[0], row[1], row[2], row[3])));
            return string.Format(Version20Header, wrap ? "YES" : " NO") + data;
        }

        /// <summary>
        /// Writes the text with CR LF line ends, as LAS files have them.
        /// </summary>
        public string Write(string name, string text)
        {
            string path = Path.Combine(m_Folder, name);
            File.WriteAllText(path, text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
            return path;
        }

        public string PathOf(string name)
        {
            return Path.Combine(m_Folder, name);
        }

        /// <summary>
        /// Loads the metadata, then every channel section's bulk data, and returns the values of
        /// each channel by code, collected from the BufferFull events.
        /// </summary>
        public static Dictionary<string, List<object>> ReadValues(LasConfiguration configuration, out LasFileInfo info, Action<LasReader> prepare = null)
        {
            Dictionary<string, List<object>> values = new Dictionary<string, List<object>>();
            using (LasReader reader = new LasReader(configuration))
            {
                reader.DataTypeMissing += (sender, e) => e.DataType = TypeCode.Double;
                reader.BufferFull += (sender, e) =>
                {
                    foreach (IChannel channel in e.Channels)
                    {
                        ChannelInfo info2 = (ChannelInfo)channel;
                        Array range = channel.GetRange(info2.FrameStartOffset, info2.FrameEndOffset - info2.FrameStartOffset + 1);
                        if (!values.ContainsKey(channel.Code))
                        {
                            values[channel.Code] = new List<object>();
                        }

                        values[channel.Code].AddRange(range.Cast<object>());
                    }
                };
                if (prepare != null)
                {
                    prepare(reader);
                }

                info = reader.LoadMetadata();
                foreach (ChannelSectionInfo section in info.ChannelSections)
                {
                    section.LoadBulkDataBuffer();
                }
            }

            return values;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(m_Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
