/*
 * Loads old-to-new name mappings from a JSON file beside the application and uses them to rename
 * VPC valve names and manufacturers. Any load problem leaves an empty mapping, so names pass
 * through unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Catalogs.VPC.Cleanup
{
    class VpcCleanerMap
    {
        private const string JSON_FILE = "VpcCleanerMap.json";
        private readonly Mappings _mappings;

        public VpcCleanerMap()
        {
            try
            {
                // The file is read from the application base directory, not the working directory.
                var stringpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, JSON_FILE);
                if (!File.Exists(stringpath))
                {
                    NuLogger.Error("File:" + stringpath + " does not exists");
                    _mappings = new Mappings();
                    return;
                }

                var json = File.ReadAllText(stringpath);
                // JSON that deserializes to null, such as the literal null, also falls back to an
                // empty mapping.
                _mappings = JsonConvert.DeserializeObject<Mappings>(json) ?? new Mappings();
            }
            catch (Exception exception)
            {
                // A read or parse error is logged rather than thrown, so construction always
                // succeeds.
                NuLogger.Error("Problem reading from VpcCleanerMap.json", exception);
                _mappings = new Mappings();
            }
        }

        /// <summary>
        /// Each lookup rebuilds the dictionary from Mappings, so an error from duplicate keys
        /// appears here rather than in the constructor.
        /// </summary>
        public string GetName(string name) => GetNewName(name, _mappings.NameMapping());

        public string GetManufacturerName(string name) => GetNewName(name, _mappings.ManufacturerNameMapping());

        private string GetNewName(string name, IReadOnlyDictionary<string, string> mappings)
        {
            // Unmapped names come back as given. For example, with no entry for "X", GetName("X")
            // returns "X". A null name throws.
            var containsKey = mappings.TryGetValue(name, out var value);
            return containsKey ? value : name;
        }
    }
}
