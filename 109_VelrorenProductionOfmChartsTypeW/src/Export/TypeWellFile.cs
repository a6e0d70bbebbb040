// Written for this build: the first commit's type well manager exports and imports type wells
// (".tpw" files) through these classes but no part holds them. The file is the project's own: a
// JSON object holding the list of type wells, each with its identifier, comments, segments and
// their Arps parameters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.TypeWellManager
{
    /// <summary>
    /// Collects type wells and writes them to a type well file.
    /// </summary>
    public class TypeWellExporter : ITypeWellExporter
    {
        private readonly List<TypeWellResult> typeWells = new List<TypeWellResult>();

        /// <summary>Adds a type well; false when one of the same identifier is already added.</summary>
        public bool AddTypeWell(TypeWellResult result)
        {
            if (result?.Identifier == null || typeWells.Any(x => x.Identifier.Equals(result.Identifier)))
            {
                return false;
            }
            typeWells.Add(result);
            return true;
        }

        public void ExportToFile(string filePath)
        {
            var file = new JObject { ["TypeWells"] = new JArray(typeWells.Select(TypeWellFile.ToJson)) };
            File.WriteAllText(filePath, file.ToString(Formatting.Indented));
        }
    }

    /// <summary>
    /// Reads the type wells of a type well file.
    /// </summary>
    public class TypeWellImporter
    {
        /// <summary>The type wells of the file; a file that is no type well file throws.</summary>
        public IList<TypeWellResult> ImportFromFile(string filePath)
        {
            var file = JObject.Parse(File.ReadAllText(filePath));
            var typeWells = file["TypeWells"] as JArray ?? throw new InvalidDataException("Not a type well file: " + filePath);
            return typeWells.Cast<JObject>().Select(TypeWellFile.FromJson).ToList();
        }
    }

    internal static class TypeWellFile
    {
        private static readonly string[] CommentNames =
        {
            "Comments1", "Comments2", "Comments3", "Comments4", "Comments5", "Comments6", "Comments7", "Comments8"
        };

        public static JObject ToJson(TypeWellResult result)
        {
            var comments = Comments(result);
            var json = new JObject
            {
                ["Name"] = result.Identifier.Name,
                ["Version"] = result.Identifier.Version,
                ["Phase"] = result.Identifier.Phase,
                ["PType"] = result.Identifier.PType,
                ["Category"] = result.Category,
                ["Entities"] = new JArray(result.Entities ?? Enumerable.Empty<string>()),
                ["Frequency"] = result.Frequency,
                ["RegressionMethod"] = result.RegressionMethod,
                ["NormalizationVariable"] = result.NormalizationVariable,
                ["LastUpdatedBy"] = result.LastUpdatedBy,
                ["TimeStamp"] = result.TimeStamp,
                ["Duration"] = result.Duration,
                ["Eur"] = result.Eur,
                ["Eur_unit"] = result.Eur_unit,
                ["Segments"] = new JArray((result.Segments ?? new List<TypeWellResultSegment>()).Select(segment => new JObject
                {
                    ["Index"] = segment.Index,
                    ["RegressionName"] = segment.RegressionName.ToString(),
                    ["Parameters"] = new JArray((segment.Parameters ?? new List<ForecastParameter>()).Select(parameter => new JObject
                    {
                        ["Name"] = parameter.Name,
                        ["DisplayName"] = parameter.DisplayName,
                        ["Value"] = parameter.Value,
                        ["Unit"] = parameter.Unit
                    }))
                }))
            };
            for (var i = 0; i < CommentNames.Length; i++)
            {
                json[CommentNames[i]] = comments[i];
            }
            return json;
        }

        public static TypeWellResult FromJson(JObject json)
        {
            var result = new TypeWellResult
            {
                Identifier = new TypeWellIdentifier
                {
                    Name = (string)json["Name"],
                    Version = (string)json["Version"],
                    Phase = (string)json["Phase"],
                    PType = (string)json["PType"]
                },
                Category = (string)json["Category"],
                Entities = json["Entities"]?.Values<string>().ToList() ?? new List<string>(),
                Frequency = (string)json["Frequency"],
                RegressionMethod = (string)json["RegressionMethod"],
                NormalizationVariable = (string)json["NormalizationVariable"],
                LastUpdatedBy = (string)json["LastUpdatedBy"],
                TimeStamp = (DateTime?)json["TimeStamp"] ?? DateTime.MinValue,
                Duration = (double?)json["Duration"] ?? 0,
                Eur = (double?)json["Eur"],
                Eur_unit = (string)json["Eur_unit"],
                Segments = (json["Segments"] as JArray ?? new JArray()).Cast<JObject>().Select(segment => new TypeWellResultSegment
                {
                    Index = (int)segment["Index"],
                    RegressionName = (ForecastMethod)Enum.Parse(typeof(ForecastMethod), (string)segment["RegressionName"]),
                    Parameters = (segment["Parameters"] as JArray ?? new JArray()).Cast<JObject>().Select(parameter =>
                        new ForecastParameter((string)parameter["Name"], (string)parameter["DisplayName"], (double)parameter["Value"], (string)parameter["Unit"])).ToList()
                }).ToList()
            };
            result.Comments1 = (string)json["Comments1"];
            result.Comments2 = (string)json["Comments2"];
            result.Comments3 = (string)json["Comments3"];
            result.Comments4 = (string)json["Comments4"];
            result.Comments5 = (string)json["Comments5"];
            result.Comments6 = (string)json["Comments6"];
            result.Comments7 = (string)json["Comments7"];
            result.Comments8 = (string)json["Comments8"];
            return result;
        }

        public static string[] Comments(TypeWellResult result)
        {
            return new[]
            {
                result.Comments1, result.Comments2, result.Comments3, result.Comments4,
                result.Comments5, result.Comments6, result.Comments7, result.Comments8
            };
        }
    }
}
