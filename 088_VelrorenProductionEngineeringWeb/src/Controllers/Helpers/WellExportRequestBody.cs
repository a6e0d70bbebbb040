using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.WebApi.Controllers.Helpers
{
    /// <summary>
    /// The body of a multi-well export, as the client sends it:
    /// {"WellNames": ["W1", "W2"], "FolderUrl": "C:/export"}; the wells go to "W1.pips", "W2.pips"
    /// in that folder unless the body lists the files itself ("FileUrls", one per well).
    /// </summary>
    public class WellExportRequestBody
    {
        public string[] Names { get; private set; }

        public string[] Paths { get; private set; }

        public string Folder { get; private set; }

        /// <summary>
        /// Null when the body is no JSON object.
        /// </summary>
        public static WellExportRequestBody ExtractDataFromString(string body)
        {
            try
            {
                var json = JObject.Parse(body);
                return new WellExportRequestBody
                {
                    Names = json["WellNames"]?.ToObject<string[]>(),
                    Paths = json["FileUrls"]?.ToObject<string[]>()?.Select(ToLocalPath).ToArray(),
                    Folder = ToLocalPath((string)json["FolderUrl"])
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void PopulateFileNamesIfRequired(IStatus status)
        {
            if (Paths != null && Paths.Length > 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(Folder))
            {
                status.SignalError("The request names neither the files nor their folder");
                return;
            }

            Paths = Names.Select(name => Path.Combine(Folder, name + ".pips")).ToArray();
        }

        internal static string ToLocalPath(string url)
        {
            Uri uri;
            return url != null && Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : url;
        }
    }
}
