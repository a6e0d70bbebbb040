/*
 * Supplies multiphase booster pump entries read from an XML file. The file is loaded on the first
 * GetPumpData call, and each PUMP element becomes an entry built from its MODEL and FILE children.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Loads pump data from XML file
    /// </summary>
    public class XmlMultiphaseBoosterPumpDataProvider : IMultiphaseBoosterPumpDataProvider
    {
        private readonly Lazy<IEnumerable<MultiphaseBoosterPumpData>> pumpData;

        public XmlMultiphaseBoosterPumpDataProvider(string xmlFile)
        {
            // The load runs once, on the first access. If it throws, Lazy's default mode rethrows
            // that exception on later calls.
            pumpData = new Lazy<IEnumerable<MultiphaseBoosterPumpData>>(() => LoadAllPumpData(xmlFile));
        }
            
        public IEnumerable<MultiphaseBoosterPumpData> GetPumpData()
        {
            // The returned sequence is a deferred projection over the loaded document, so each
            // enumeration builds new pump data objects.
            return pumpData.Value;
        }

        private static string GetRelativeFilePath(string xmlFile)
        {
            // Relative paths are resolved against the application's base directory, not the
            // current working directory.
            if (!Path.IsPathRooted(xmlFile))
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, xmlFile);
            }

            return xmlFile;
        }
      
        private static IEnumerable<MultiphaseBoosterPumpData> LoadAllPumpData(string xmlFile)
        {
            var result = XDocument.Load(GetRelativeFilePath(xmlFile)).Descendants("PUMP").Select(
                pumpNode => new MultiphaseBoosterPumpData
                {
                    PumpModel = (string)pumpNode.Element("MODEL"),
                    DataFile = (string)pumpNode.Element("FILE"),
                    DisplayPumpModel = GetDisplayPumpModel((string)pumpNode.Element("MODEL"))
                });
            return result;
        }

        private static readonly List<string> prefixToBeReplacedInPumpModel = new List<string>
        {
            "FRAMO",
            "MelteTo"
        };

        /// <summary>
        /// Get display pump model by replacing the prefix in the name of a listed pump model.
        /// </summary>
        /// <param name="pumpModel"></param>
        /// <returns></returns>
        private static string GetDisplayPumpModel(string pumpModel)
        {
            // A null model is not in the list, so it is returned unchanged as null.
            return !prefixToBeReplacedInPumpModel.Contains(pumpModel)
                ? pumpModel
                : pumpModel.Replace("FRAMO", "");
        }
    }
}
