/*
 * Builds the JSON body of an optimizer export request from a folder path, an export option and a
 * flag for engine files. The constructor stores all three. Each read of RequestContent serializes
 * them again into an object with three keys.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using JetBrains.Annotations;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server;

// ReSharper disable CheckNamespace

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{
	public class OptimizerRequestMessageRequest : IOptimizerRequestMessageRequest
    {
        public OptimizerRequestMessageRequest([NotNull] string folderUrl, OptimizerExportOptionsTypes exportOption, bool exportFiles)
        {
            FolderUrl = folderUrl;
            _exportOption = exportOption;
            ExportEngineFiles = exportFiles;
        }

        public Type Type => typeof(IOptimizerRequestMessageRequest);

        public HttpContent RequestContent
        {
            get
            {
                var folderurl = "file:///" + FolderUrl;
                var content = new Dictionary<string, object>
                { { "ExportEngineFiles", ExportEngineFiles },
                    {"ExportType", _exportOption.ToString()},
                    { "FolderUrl",  folderurl }
                };
                var jsonString = JsonConvert.SerializeObject(content);
				var httpContent = new StringContent(jsonString);                
                return httpContent;
            }
        }
        public string FolderUrl { get; set; }
        public OptimizerExportOptionsTypes ExportOption { get; set; }
        public bool ExportEngineFiles { get; set; }

        /// <summary>
        /// Supplies the ExportType sent in RequestContent; only the constructor assigns it.
        /// </summary>
        private OptimizerExportOptionsTypes _exportOption;
	}
}
