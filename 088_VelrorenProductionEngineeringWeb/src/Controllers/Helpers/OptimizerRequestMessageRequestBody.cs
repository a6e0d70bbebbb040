using System;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Controllers.Helpers
{
    /// <summary>
    /// The body of an optimizer request message export, as the client sends it:
    /// {"ExportEngineFiles": true, "ExportType": "DataOnly", "FolderUrl": "file:///C:/export"}.
    /// </summary>
    public class OptimizerRequestMessageRequestBody
    {
        public string Path { get; private set; }

        public WellOptimizerOperation.ExportOptionsTypes ExportOptionType { get; private set; }

        public bool ExportFiles { get; private set; }

        /// <summary>
        /// Null when the body is no JSON object, the folder is no file URL or the export type is
        /// unknown; the reason goes to the status.
        /// </summary>
        public static OptimizerRequestMessageRequestBody ExtractDataFromString(string body, IStatus status)
        {
            try
            {
                var json = JObject.Parse(body);
                WellOptimizerOperation.ExportOptionsTypes exportType;
                Uri folder;
                if (!Enum.TryParse((string)json["ExportType"], out exportType)
                    || !Uri.TryCreate((string)json["FolderUrl"], UriKind.Absolute, out folder) || !folder.IsFile)
                {
                    status.SignalError("The request needs a known ExportType and a file FolderUrl");
                    return null;
                }

                return new OptimizerRequestMessageRequestBody
                {
                    Path = folder.LocalPath,
                    ExportOptionType = exportType,
                    ExportFiles = (bool?)json["ExportEngineFiles"] ?? false
                };
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                return null;
            }
        }
    }
}
