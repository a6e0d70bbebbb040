/*
 * Builds the JSON body for importing every .pips well file in one folder. The folder path is fixed
 * at construction, and the fluid and PVT conflict policies default to DontImport. Each read of
 * RequestContent rescans the folder, so the body reflects the files present at that moment, and
 * sends both policies as enum names plus a "Members" map from file name to file URI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    internal class MultiWellsImportRequest : IMultiWellsImportRequest, IISJsonLdSerializable
    {
        private string _folderPath = string.Empty;

        public OnFluidConflict FluidConflict { get; set; } = OnFluidConflict.DontImport;
        public OnPvtFluidConflict PvtFluidConflict { get; set; } = OnPvtFluidConflict.DontImport;

        public MultiWellsImportRequest(string importWellsFolder)
        {
            _folderPath = importWellsFolder;
        }

        public Type Type => typeof(IMultiWellsImportRequest);

        public HttpContent RequestContent
        {
            get
            {
                // Enum values are sent by name through ToString, for example "DontImport", not as
                // numbers.
                var dict = new Dictionary<string, object>
                {
                    { "OnFluidConflict", FluidConflict.ToString() },
                    {"OnPvtFluidConflict", PvtFluidConflict.ToString()},
                };

                // A folder that does not exist makes DirectoryInfo.GetFiles throw here, while
                // reading RequestContent.
                var members = GetFiles();
                dict.Add("Members", members);
                var str = JsonConvert.SerializeObject(dict);
                var content = new StringContent(str);
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                return content;
            }
        }

        private Dictionary<string, string> GetFiles()
        {
            var members = new Dictionary<string, string>();
            var importFolderInfo = new DirectoryInfo(_folderPath);
            // Only the top level of the folder is searched; subfolders are not scanned.
            var pipsFiles = importFolderInfo.GetFiles("*.pips");
            foreach (var file in pipsFiles)
            {
                var value = "file:///" + file.FullName;
                var key = Path.GetFileNameWithoutExtension(file.Name);
                // The indexer replaces an existing key, so two files whose names differ only in
                // extension would keep the later one.
                members[key] = value;
            }
            return members;
        }
    }
}
