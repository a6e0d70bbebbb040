using Velroren.Production.Engineering.WebApiClient.Json;
using System;


namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{
	/// <summary>
	/// Reads the exported file name and size from the reply.
	/// </summary>
	internal class WellHeadExportResponse : IWellHeadExportResponse
    {
        public WellHeadExportResponse(IJsonMapFacade members)
        {
            _filename = members.Get<string>("FileName");
            // The size arrives as a string and is parsed with the current culture. Text such as
            // "1.5" fails or misreads where the comma is the decimal separator, and a missing
            // value throws.
            _filesize = Double.Parse(members.Get<string>("FileSize"));
        }

        public string FileName => _filename;

        public double FileSize => _filesize;

        private readonly string _filename = string.Empty;
        private readonly Double _filesize;           
	}
}
