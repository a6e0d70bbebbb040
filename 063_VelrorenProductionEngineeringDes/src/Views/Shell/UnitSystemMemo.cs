/*
 * Captures a unit system's name, description, reference base name and its measurement-to-symbol
 * mappings as a detached memo, and moves that memo to and from XML rooted at a UnitSystem element.
 * Every import path runs through Read, which checks the root, pulls each field and then applies
 * symbol upgrades based on the file's Version. Every export path runs through Write, which always
 * stamps the current version. The live-system constructor queries services registered in
 * ServiceDirectory for the customized measurements, while the copy constructor and Clone duplicate
 * a memo without touching services.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    [System.Serializable]
    public class UnitSystemMemo
    {
        /// <summary>
        /// These element and attribute names are shared by Read and Write, so renaming one stops
        /// files written earlier from loading.
        /// </summary>
        private const string UnitSystemElement = "UnitSystem";
        private const string NameElement = "Name";
        private const string DescriptionElement = "Description";
        private const string ReferenceBaseNameElement = "ReferenceBaseName";
        private const string MappingsElement = "Mappings";
        private const string MapElement = "Map";
        private const string KeyAttribute = "Key";
        private const string ValueAttribute = "Value";
        private const string VersionElement = "Version";
        /// <summary>
        /// Write always emits this value, and Read runs upgrades only for files with a lower
        /// version, so raising it needs a matching upgrade step in Read.
        /// </summary>
        private const int CurrentUnitSystemMemoVersion = 3;

        public string Name { get; set; }

        public string Description { get; set; }

        public string ReferenceBaseName { get; set; }

        /// <summary>
        /// Keys are measurement names and values are display symbols; the empty default lets Write
        /// and the copy constructor handle memos that have no mappings.
        /// </summary>
        public IDictionary<string, string> Mappings { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Becomes true for non-built-in extensible systems, for anything loaded by ImportFromXml
        /// and for every Clone.
        /// </summary>
        public bool IsUserDefined { get; private set; }

        private readonly List<string> mappingKeySortOrder = new List<string>();

        /// <summary>
        /// Used only by Read, which fills every property itself.
        /// </summary>
        private UnitSystemMemo()
        {
        }

        public UnitSystemMemo(IUnitSystem unitSystem)
        {
            Name = unitSystem.Name;
            Description = unitSystem.Description;
            IsUserDefined = false;
            // Only extensible systems get a ReferenceBaseName and mappings; for any other system
            // Mappings stays empty and ReferenceBaseName stays null.
            var extendedUnitSystem = unitSystem as IExtensibleUnitSystem;
            if (extendedUnitSystem != null)
            {
                ReferenceBaseName = extendedUnitSystem.ReferenceUnitSystemName;
                var unitSystemService = ServiceDirectory.GetService<IUnitSystemService>();
                IsUserDefined = !unitSystemService.IsBuiltInUnitSystem(unitSystem);

                var mappings = new Dictionary<string, string>();
                var unitServiceSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
                var pipUnitCatalogue = (IPipesimUnitCatalog)unitServiceSettings.CurrentCatalog;
                // Produces one entry per customized measurement of the current catalog, and Add
                // throws if a measurement name repeats.
                var unitMeasurements = pipUnitCatalogue.GetCustomizedMeasurements().ToArray();
                foreach (var measurement in unitMeasurements)
                {
                    var unitMeasurement = pipUnitCatalogue.GetUnitMeasurement(measurement);
                    mappings.Add(measurement, UnitsHelper.GetDisplaySymbol(unitSystem.GetUnit(unitMeasurement).Symbol));
                }

                // Built-in systems keep their symbols as reported, while user-defined ones get the
                // same symbol corrections that older files receive on import.
                if (IsUserDefined)
                {
                    UpgradeBuiltinPipesimSymbolsMap(mappings);
                }
                this.Mappings = mappings;
            }
        }

        public UnitSystemMemo(UnitSystemMemo src)
        {
            Name = src.Name;
            Description = src.Description;
            ReferenceBaseName = src.ReferenceBaseName;
            IsUserDefined = src.IsUserDefined;
            // A fresh instance of the source's runtime dictionary type is filled entry by entry,
            // so the copy never shares the source dictionary and later edits to one do not reach
            // the other.
            Mappings = (IDictionary<string, string>)Activator.CreateInstance(src.Mappings.GetType());
            foreach (KeyValuePair<string, string> kvp in src.Mappings)
            {
                Mappings.Add(kvp);
            }
        }

        #region Import And Export Unit System

        /// <summary>
        /// Any failure, whether a missing file, malformed XML or an XmlFileException from Read, is
        /// swallowed and yields null, so callers must check for null.
        /// </summary>
        public static UnitSystemMemo ImportFromXml(string filename)
        {
            try
            {
                var import = new XmlDocument();
                using (Stream stream = File.OpenRead(filename))
                using (var reader = XmlReader.Create(stream))
                {
                    import.Load(reader);
                }

                var result = Read(import);
                result.IsUserDefined = true;
                return result;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public static UnitSystemMemo ImportFromStream(Stream stream)
        {
            // Reading Length, and seeking inside Copy, both need a seekable stream.
            if (stream == null || stream.Length < 1) // Has never been modified or modified UnitSystems need to be reloaded
            {
                return null;
            }

            var import = new XmlDocument();
            // we need to make a copy of the Stream in order to parse the
            // XML because XmlDocument.Load closes the Stream after reading
            using (var memoryStream = new MemoryStream())
            {
                // Copy rewinds the source first, so parsing starts at the beginning whatever the
                // caller's position was.
                Copy(stream, memoryStream);
                import.Load(memoryStream);
                // The caller's stream is closed here once parsing succeeds.
                stream.Close();
            }
            // Unlike ImportFromXml, errors propagate here and IsUserDefined stays false.
            return Read(import);
        }

        private static UnitSystemMemo Read(XmlDocument import)
        {
            if (import.DocumentElement == null)
            {
                throw new XmlFileException(CoreStrings.NoRootElement);
            }

            if (import.DocumentElement.Name != UnitSystemElement)
            {
                throw new XmlFileException(CoreStrings.InvalidRootElement);
            }

            var root = import.DocumentElement;

            var memo = new UnitSystemMemo();
            // GetValue searches all descendants, so a Name element nested anywhere under the root
            // counts, and zero or several matches throw.
            memo.Name = GetValue(root, NameElement);

            int version;
            // The throw for a non-integer value is caught along with GetValue's missing or
            // duplicate errors, so "<Version>abc</Version>", two Version elements or no Version at
            // all each fall back to version 1.
            try
            {
                if (!int.TryParse(GetValue(root, VersionElement), out version))
                {
                    throw new XmlFileException(CoreStrings.InvalidVersionNumber);
                }
            }
            catch (XmlFileException)
            {
                version = 1;
            }

            memo.Description = GetValue(root, DescriptionElement);
            memo.ReferenceBaseName = GetValue(root, ReferenceBaseNameElement);
            memo.Mappings = GetKeyValuePairs(root, MappingsElement, MapElement);

            // Upgrades run in ascending order: a version 1 file gets both, a version 2 file only
            // the second, and version 3 or later files get none.
            if (version < 2)
            {
                UpgradeSymbolsFromKnownUnitValuesAndPipider(memo);
            }

            if (version < 3)
            {
                UpgradeBuiltinPipesimSymbolsMap(memo.Mappings);
            }
            return memo;
        }

        /// <summary>
        /// Only the mapping keyed by PIPIDER.ElevationSymbol is examined, and it changes only when
        /// its value exactly matches a table key; for example, "Yards" becomes "yd".
        /// </summary>
        private static void UpgradeSymbolsFromKnownUnitValuesAndPipider(UnitSystemMemo memo)
        {
            var knownUnitValueTypeCorrections = new Dictionary<string, string>
                {
                    {"kPa(a)", "kPa"},
                    {"psia", "psi"},
                    {"degF", "°F"},
                    {"degC", "°C"},
                    {"mmscf/d@14.65psia", "MMscf/d@14.65psia"},
                    {"scf/bbl", "scf/stb"},
                    {"bbl@stp/d", "stb/d"},
                    {"Yards", "yd"}
                };
            if (memo.Mappings.ContainsKey(PIPIDER.ElevationSymbol) && knownUnitValueTypeCorrections.ContainsKey(memo.Mappings[PIPIDER.ElevationSymbol]))
            {
                memo.Mappings[PIPIDER.ElevationSymbol] = knownUnitValueTypeCorrections[memo.Mappings[PIPIDER.ElevationSymbol]];
            }
        }

        /// <summary>
        /// Each table is applied to exactly one measurement name, so the first table never affects
        /// the second measurement and vice versa.
        /// </summary>
        private static void UpgradeBuiltinPipesimSymbolsMap(IDictionary<string, string> mappings)
        {
            var knownUnitSymbolTypeCorrections = new Dictionary<string, string>
                {
                    {"N.m/m^3", "J/m^3"},
                    {"m^3/d", "m3/d"}
                };
            var knownDisplayUnitCorrections = new Dictionary<string, string>
                {
                    {"J/kg", "kJ/kg"}
                };
            CorrectMeasurementSymbolInUnitSystem(mappings, knownUnitSymbolTypeCorrections, PPSimCore.UnitNameMassEnergy);
            CorrectMeasurementSymbolInUnitSystem(mappings, knownDisplayUnitCorrections, PPSimCore.UnitNameMassEnergyPerMass);
        }

        /// <summary>
        /// The mapping is left untouched when the measurement is absent or its symbol is not an
        /// exact, case-sensitive key of the table.
        /// </summary>
        private static void CorrectMeasurementSymbolInUnitSystem(IDictionary<string, string> mappings, Dictionary<string, string> knownUnitSymbolTypeCorrections, string measurementName)
        {
            if (mappings.ContainsKey(measurementName) && knownUnitSymbolTypeCorrections.ContainsKey(mappings[measurementName]))
            {
                mappings[measurementName] = knownUnitSymbolTypeCorrections[mappings[measurementName]];
            }
        }

        public void ExportToXml(string filename)
        {
            // Write sits outside the try, so its errors still propagate; only opening or saving
            // the file is logged and suppressed.
            var export = Write(this);
            try
            {
                // FileMode.Create overwrites an existing file, and FileShare.None blocks other
                // access while saving.
                using (Stream output = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
                {    
                    export.Save(output);
                }
            }
            catch (System.Exception ex)
            {
                // Silent failure after logging the exception as we have just entered the
                // filename from a FileBrowserDialog, typically if a directory is entered
                // we don't want to show the exception to the user.
                ContextCoreLogger.Error(ex.Message, ex, null, LogCategories.General);
            }
        }

        /// <summary>
        /// Errors from Save propagate to the caller, and the stream is neither closed nor rewound
        /// afterwards.
        /// </summary>
        public void ExportToStream(Stream stream)
        {
            var export = Write(this);
            export.Save(stream);
        }

        private static XmlDocument Write(UnitSystemMemo memo)
        {
            var doc = new XmlDocument();
            var root = doc.CreateElement(UnitSystemElement);
            doc.AppendChild(root);
            CreateElement(doc, root, NameElement, memo.Name);
            // Invariant culture keeps the digits stable for int.TryParse in Read.
            CreateElement(doc, root, VersionElement, CurrentUnitSystemMemoVersion.ToString(CultureInfo.InvariantCulture));
            CreateElement(doc, root, DescriptionElement, memo.Description);
            CreateElement(doc, root, ReferenceBaseNameElement, memo.ReferenceBaseName);
            var mappings = doc.CreateElement(MappingsElement);
            root.AppendChild(mappings);
            // Map elements appear in the dictionary's enumeration order.
            foreach (var pair in memo.Mappings)
            {
                CreateMap(doc, mappings, pair.Key, pair.Value);
            }
            return doc;
        }

        /// <summary>
        /// Copies in 4096-byte chunks, and SetLength trims leftover bytes when the destination was
        /// longer than the source; the destination ends at position 0, ready for Load.
        /// </summary>
        private static void Copy(Stream source, Stream destination)
        {
            source.Seek(0, SeekOrigin.Begin);
            destination.Seek(0, SeekOrigin.Begin);
            int n;
            byte[] buffer = new byte[4096];
            while ((n = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, n);
            }
            destination.SetLength(destination.Position);
            destination.Seek(0, SeekOrigin.Begin);
        }
        #endregion

        #region Import And Export Helpers
        /// <summary>
        /// Requires exactly one element with this tag anywhere below root and returns its
        /// InnerText; zero or more than one throws XmlFileException.
        /// </summary>
        private static string GetValue(XmlElement root, string name)
        {
            XmlNodeList nodes = root.GetElementsByTagName(name);
            if (nodes != null && nodes.Count != 1)
            {
                throw new XmlFileException(string.Format(CoreStrings.UnknownOrDuplicateGroup, name));
            }
            if (nodes == null)
                throw new XmlFileException(string.Format(CoreStrings.UnknownOrDuplicateGroup, name));
            return nodes[0].InnerText;
        }

        private static Dictionary<string, string> GetKeyValuePairs(XmlElement root, string groupName, string itemName)
        {
            //Check exists
            GetValue(root, groupName);
            var keyValuePairs = new Dictionary<string, string>();
            var nodes = root.GetElementsByTagName(itemName);
            foreach (XmlElement node in nodes)
            {
                var key = node.GetAttribute(KeyAttribute);
                var value = node.GetAttribute(ValueAttribute);
                // A repeated Key makes Add throw ArgumentException, which ImportFromXml turns into
                // null and ImportFromStream lets propagate.
                keyValuePairs.Add(key, value);
            }
            return keyValuePairs;
        }

        private static void CreateElement(XmlDocument doc, XmlElement parent, string elementName, string text)
        {
            var element = doc.CreateElement(elementName);
            var valueText = doc.CreateTextNode(text);
            // The element is attached to its parent before its text node, and Write relies on this
            // call order to keep the XML element order that Read expects.
            parent.AppendChild(element);
            element.AppendChild(valueText);
        }

        private static void CreateMap(XmlDocument doc, XmlElement mappings, string key, string value)
        {
            var element = doc.CreateElement(MapElement);
            element.SetAttribute(KeyAttribute, key);
            element.SetAttribute(ValueAttribute, value);
            mappings.AppendChild(element);
        }
        #endregion

        /// <summary>
        /// The copy keeps the name and mappings but is always marked user-defined and given the
        /// standard custom description.
        /// </summary>
        public object Clone()
        {
            var clone = new UnitSystemMemo(this);
            clone.IsUserDefined = true;
            clone.Description = CoreStrings.CustomUnitSystemDescription;
            return clone;
        }
    }
}
