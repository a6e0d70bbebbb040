/*
 * Reads a unit-system description from an XML stream into a memo that holds a name, a description,
 * a reference base name and a key/value mapping dictionary. ImportFromStream copies the stream
 * into memory, loads it with external resolution turned off, and hands the document to
 * ReadMemoFromXMLDocument. That method reads each element through FindElementByTag, which demands
 * exactly one match. When the version is below 2, or cannot be read, the Pressure mapping is
 * rewritten by UpgradeUnitSystemMemoToVersion2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public class UnitSystemMemo
    {
        private const string NameTag = "Name";
        /// <summary>
        /// The version decides only whether the upgrade runs; the memo does not keep it.
        /// </summary>
        private const string VersionTag = "Version";
        private const string DescriptionTag = "Description";
        private const string ReferenceBaseNameTag = "ReferenceBaseName";
        private const string MappingsTag = "Mappings";
        private const string MapTag = "Map";
        private const string MapKeyTag = "Key";
        private const string MapValueTag = "Value";
        public string Name { get; set; }

        public string Description { get; set; }

        public string ReferenceBaseName { get; set; }

        public IDictionary<string, string> Mappings { get; set; }

        public static UnitSystemMemo ImportFromStream(Stream stream)
        {
            // A null or empty stream yields null instead of an exception; Length and the Seek
            // calls in CopyStream require a seekable stream.
            if (stream == null || stream.Length < 1L)
            {
                return null;
            }
            // With a null XmlResolver, external DTDs and entities referenced by the document are
            // not fetched.
            XmlDocument xmlDocument = new XmlDocument { XmlResolver = null };
            using (MemoryStream memoryStream = new MemoryStream())
            {
                UnitSystemMemo.CopyStream(stream, memoryStream);
                xmlDocument.Load(memoryStream);
                // Closes the caller's stream once it is loaded, so the caller cannot reuse it.
                stream.Close();
            }
            return UnitSystemMemo.ReadMemoFromXMLDocument(xmlDocument);
        }

        private static UnitSystemMemo ReadMemoFromXMLDocument(XmlDocument xmlDoc)
        {
            if (xmlDoc.DocumentElement == null)
            {
                throw new FormatException("Xml root element not found");
            }
            if (xmlDoc.DocumentElement.Name != "UnitSystem")
            {
                throw new FormatException("Incorrect xml root element");
            }
            XmlElement documentElement = xmlDoc.DocumentElement;
            UnitSystemMemo unitSystemMemo = new UnitSystemMemo();
            // A missing or repeated Name, Description, ReferenceBaseName or Mappings element
            // throws FormatException out of this method; only Version gets a fallback.
            unitSystemMemo.Name = UnitSystemMemo.FindElementByTag(documentElement, NameTag);
            int num;
            // A missing Version element and non-integer text both end in the catch. Example:
            // <Version>abc</Version> gives 1, which triggers the upgrade.
            try
            {
                if (!int.TryParse(UnitSystemMemo.FindElementByTag(documentElement, VersionTag), out num))
                {
                    throw new FormatException("Did not recognize version number in document.");
                }
            }
            catch (FormatException)
            {
                num = 1;
            }
            unitSystemMemo.Description = UnitSystemMemo.FindElementByTag(documentElement, DescriptionTag);
            unitSystemMemo.ReferenceBaseName = UnitSystemMemo.FindElementByTag(documentElement, ReferenceBaseNameTag);
            unitSystemMemo.Mappings = UnitSystemMemo.FindMappings(documentElement, MappingsTag, MapTag);
            if (num < 2)
            {
                UnitSystemMemo.UpgradeUnitSystemMemoToVersion2(unitSystemMemo);
            }
            return unitSystemMemo;
        }

        private static Dictionary<string, string> FindMappings(XmlElement rootElement, string mappingsTag, string mapTag)
        {
            // The result is discarded; the call only checks that exactly one Mappings element
            // exists.
            UnitSystemMemo.FindElementByTag(rootElement, mappingsTag);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // GetElementsByTagName searches every descendant of the root, so a Map element outside
            // Mappings is also read. A missing Key or Value attribute reads as an empty string,
            // and a repeated key makes Add throw ArgumentException.
            XmlNodeList elementsByTagName = rootElement.GetElementsByTagName(mapTag);
            foreach (XmlElement xmlElement2 in elementsByTagName)
            {
                string attribute = xmlElement2.GetAttribute(MapKeyTag);
                string attribute2 = xmlElement2.GetAttribute(MapValueTag);
                dictionary.Add(attribute, attribute2);
            }
            return dictionary;
        }

        private static void UpgradeUnitSystemMemoToVersion2(UnitSystemMemo memo)
        {
            // Gives each old pressure unit name its newer name, which is marked absolute or gauge.
            Dictionary<string, string> dictionary = new Dictionary<string, string>
            {
                {
                    "psi",
                    "psia"
                },
                {
                    "bar",
                    "bara"
                },
                {
                    "atm",
                    "atma"
                },
                {
                    "kPa",
                    "kPa a"
                },
                {
                    "kPag",
                    "kPa g"
                },
                {
                    "MPa",
                    "MPa a"
                },
                {
                    "kgf/cm2",
                    "kgf/cm2 a"
                },
                {
                    "Pa",
                    "Pa a"
                }
            };
            // Only the Pressure entry is changed, and only when its value matches a key exactly
            // (case-sensitive). Example: "bar" becomes "bara", while "psig" stays as it is.
            if (memo.Mappings.ContainsKey("Pressure") && dictionary.ContainsKey(memo.Mappings["Pressure"]))
            {
                memo.Mappings["Pressure"] = dictionary[memo.Mappings["Pressure"]];
            }
        }

        private static string FindElementByTag(XmlElement rootElement, string tagName)
        {
            // Matches descendants at any depth, so a same-named element nested elsewhere makes the
            // count 2 and fails. InnerText joins the text of all child nodes.
            XmlNodeList elementsByTagName = rootElement.GetElementsByTagName(tagName);
            if (elementsByTagName.Count != 1)
            {
                throw new FormatException($"Unique {tagName} element was not found");
            }
            return elementsByTagName[0].InnerText;
        }

        private static void CopyStream(Stream source, Stream destination)
        {
            // Rewinds both streams so the whole source is copied whatever its current position.
            source.Seek(0L, SeekOrigin.Begin);
            destination.Seek(0L, SeekOrigin.Begin);
            int num;
            byte[] array = new byte[4096];
            while ((num = source.Read(array, 0, array.Length)) > 0)
            {
                destination.Write(array, 0, num);
            }
            // Trims any bytes left past the copied data, then rewinds so XmlDocument.Load reads
            // from the start.
            destination.SetLength(destination.Position);
            destination.Seek(0L, SeekOrigin.Begin);
        }
    }
}
