using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Catalogs.VPC.Cleanup;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Logger = Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Catalogs.VPC
{
    /// <summary>
    /// Single responsibility:
    /// Parses the .vpc database file into a collection of VpcValves.  Processes row by row, and does NOT store or hold a copy of the parsed file.
    /// </summary>
    static class VpcDatabaseParser
    {
        /// <summary>
        /// Reads the database fresh on every call and returns an empty sequence, never null, when
        /// the path service or file is missing or parsing fails part way.
        /// </summary>
        public static IEnumerable<VpcValve> GetVpcValves()
        {
            var encryptor = new Encryptor();

            var vpcPathService = ServiceDirectory.GetService<IVpcPathProviderService>();
            if (vpcPathService == null || !File.Exists(vpcPathService.VPCDatabasePath))
            {
                NuLogger.Error("Missing VPC database : '" + vpcPathService?.VPCDatabasePath + "'");
                return Enumerable.Empty<VpcValve>();
            }

            // The raw file spreads one valve over several lines, so it is first rewritten to a
            // temporary file with one semicolon-terminated valve per line; that lets the CSV
            // reader treat each valve as one record.
            var formattedVpcDatabasePath = FormatVpcDatabase(vpcPathService.VPCDatabasePath);
            var fileReader = new StreamReader(formattedVpcDatabasePath);
            // No header row, fixed en-US culture so decimals like "0.616" parse the same on any
            // machine, and malformed fields are not reported through a callback.
            var reader = new CsvHelper.CsvReader(fileReader, new CsvHelper.Configuration.Configuration(System.Globalization.CultureInfo.GetCultureInfo("en-us")) { HasHeaderRecord = false, BadDataFound = null });

            var parsedVpcValves = new List<VpcValve>();
            var vpcCleanerMap = new VpcCleanerMap();
            // Row index starts at 1 and only advances for accepted valves, so IDs stay consecutive
            // even when rows are skipped.
            int rowIndex = 1;
            try
            {
                while (reader.Read())
                {
                    // The raw text of the row is kept separately from the typed record so it can
                    // be stored alongside the valve in encoded form.
                    var encryptedRecord = reader.Context.RawRecord;
                    // remove any residual new-line or carriage-return characters in the record
                    encryptedRecord = SafeRegex.Replace(encryptedRecord, @"\n|\r", "", System.Text.RegularExpressions.RegexOptions.None);
                    // Line breaks are removed before encoding, so the stored text does not depend
                    // on the file's line endings.
                    var rawRecord = encryptor.EncryptAndEncode(encryptedRecord);

                    RawVpcRecord valveData = reader.GetRecord<RawVpcRecord>();

                    var record = new VpcDatabaseRecord(valveData, vpcCleanerMap);
                    VpcDatabaseRecord.Validation validity = record.IsValid();
                    // Rejected rows are dropped; only those whose validation asks for it are
                    // reported to the message center, so unsupported valve types are skipped
                    // silently.
                    if (validity.IsValid) parsedVpcValves.Add(new VpcValve(rowIndex++, record, rawRecord));
                    else if (validity.DisplayInMessageCenter) ContextCoreLogger.Warn(validity.ErrorMessage, "VPC", Logger.LogCategories.UIMessageCenter);
                }
            }
            catch (Exception e)
            {
                // Any failure discards valves parsed so far rather than returning a partial
                // catalog.
                NuLogger.Error("Failed to parse VPC database (' " + vpcPathService.VPCDatabasePath + " '). Error message: " + e.Message);
                return Enumerable.Empty<VpcValve>();
            }
            finally
            {
                // Runs on success and failure alike so the temporary formatted file is always
                // released and removed.
                fileReader.Close();
                File.Delete(formattedVpcDatabasePath);
            }

            return parsedVpcValves;
        }

        /// <summary>
        /// VPC database is written over several lines.  So modify it into a new structure that is a semi-colon delimited list of valves
        ///
        /// Converting the composite file to semi-colon delimited:
        ///
        /// ADG;73.465;198; 8.585; 1.011; 0.000; 0.050; 0;
        ///           1.000E-02;0.616;0.624;0.628;0.635;0.642;0.652;0.663;0.665;
        ///           0.669;0.679;0.685;0.692;0.699;0.716;0.771;
        /// 0.783;0.787;0.795;0.806;0.831;0.869;0.888;0.907;0.926;
        ///           0.946;0.965;0.983;1.000;1.037;1.051;1.068;1.103;1.121;1.156;
        /// 0.000;0.008;0.015;0.023;0.031;0.046;0.100;0.120;0.140;
        ///           0.160;0.180;0.200;0.220;0.250;0.300;0.300;0.400;0.500;
        /// 0.521;0.600;0.701;0.721;0.762;
        /// 0.771;0.770;0.768;0.763;0.753;0.736;0.712;0.640;0.620;
        ///           0.601;0.583;0.565;0.548;0.522;0.497;0.497;0.455;0.420;
        /// 0.389;0.330;0.282;0.272;0.254;
        ///           0;0;0;
        /// </summary>

        private static string FormatVpcDatabase(string vpcDatabasePath)
        {
            // The output goes to a fresh temporary file that the caller must delete.
            var formattedVpcDatabasePath = TempRandomFile.GetTempFileName();
            using (var writer = new StreamWriter(formattedVpcDatabasePath))
            {
                string content = File.ReadAllText(vpcDatabasePath);
                // A valve starts on a line whose first non-blank character is a letter (its name);
                // the file is split before each such line and every valve is written back on one line.
                var valves = System.Text.RegularExpressions.Regex.Split(content, @"[\r\n]+(?=[ \t]*[A-Za-z])");
                foreach (var valveContent in valves)
                {
                    // Skips empty or whitespace-only pieces.
                    if (string.IsNullOrWhiteSpace(valveContent)) continue;
                    var formattedValveContent = SafeRegex.Replace(valveContent, @"\n|\r", "", System.Text.RegularExpressions.RegexOptions.None).TrimEnd();
                    writer.WriteLine(formattedValveContent);
                }
            }

            return formattedVpcDatabasePath;
        }

    }
}
