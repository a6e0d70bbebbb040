/*
 * Maps context-sensitive help ids to numeric map ids read from a CSV resource embedded in the
 * assembly. The static constructor loads the table once, the first time the class is used, and
 * later lookups only read the dictionary. A missing resource leaves the table empty, and bad rows
 * are logged and skipped instead of stopping the load.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class HelpService
    {
        private static readonly Dictionary<string, HelpMapEntry> _mapEntries;

        internal const int BaseMapId = 301000;
        /// <summary>
        /// Column positions of the help id and the map id within a CSV row.
        /// </summary>
        private const int HelpIdColumn = 0;
        private const int MapIdColumn = 2;

        static HelpService()
        {
            _mapEntries = new Dictionary<string, HelpMapEntry>();

            if (!_mapEntries.Any())
                LoadMapEntries();
        }

        private static bool ContainsHelpId(string helpId) => _mapEntries.ContainsKey(helpId);

        private static HelpMapEntry GetEntry(string helpId) => _mapEntries[helpId];

        /// <summary>
        /// An id that is not in the table gives -1 instead of throwing.
        /// </summary>
        internal static int GetMapId(string helpId) => ContainsHelpId(helpId) ? GetEntry(helpId).MapID : -1;

        internal static List<string> GetMapNames() => _mapEntries.Keys.ToList();

        private static void LoadMapEntries()
        {
            var resourceName = Assembly.GetExecutingAssembly().GetName().Name + ".MAP_ID_Mapping.csv";

            try
            {
                using (Stream resStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    // Without the embedded resource the table stays empty, and nothing is logged.
                    if (resStream == null)
                        return;

                    var sr = new StreamReader(resStream);

                    var isFirstRow = true;
                    string row;
                    while ((row = sr.ReadLine()) != null)
                    {
                        // The first row is a header and is skipped.
                        if (isFirstRow)
                        {
                            isFirstRow = false;
                            continue;
                        }

                        if (string.IsNullOrEmpty(row)) continue;

                        // Columns are split on every comma with no quoting, so column 2 is the
                        // third comma-separated field.
                        var column = row.Split(',');

                        var appPageContextSensitiveHelpId = column[0] == null ? string.Empty : column[0].Trim();
                        // A row is kept only when it has a non-empty trimmed help id and a
                        // non-empty third column; for the row "Page,desc,42" the entry is Page
                        // mapped to 42.
                        if (!string.IsNullOrEmpty(appPageContextSensitiveHelpId) && column.Length > 2 && !string.IsNullOrEmpty(column[2]))
                        {
                            // The first occurrence of an id is kept, and later duplicates are only
                            // logged.
                            if (_mapEntries.ContainsKey(appPageContextSensitiveHelpId))
                                NuLogger.Error(string.Format("Context sensitive help: Duplicate application page context sensitive help id {0}", appPageContextSensitiveHelpId));
                            else
                                _mapEntries.Add(appPageContextSensitiveHelpId, new HelpMapEntry(column[2]));
                        }
                        else
                            NuLogger.Error(string.Format("Context sensitive help: Missing application page context sensitive help id or map number in line {0}", _mapEntries.Count + 1));
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception stops the load here, for example int.Parse failing on a
                // non-numeric map id, and entries added before it remain.
                NuLogger.Error("Context sensitive help: csv file not found - " + e.Message, e);
            }
        }
    }

    /// <summary>
    /// Holds one map id parsed from its CSV text; int.Parse throws on text that is not an integer,
    /// and LoadMapEntries catches that.
    /// </summary>
    internal class HelpMapEntry
    {
        private int _mapId;

        public HelpMapEntry(string mapID) => MapID = int.Parse(mapID);

        public int MapID
        {
            get => _mapId;
            private set => _mapId = value;
        }
    }
}
