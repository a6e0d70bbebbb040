using Velroren.Production.Engineering.WebApiClient.Json;
using System;
using System.Globalization;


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
            // The size arrives as a string and is parsed with the invariant culture, so text such as
            // "1.5" reads the same whatever the decimal separator of the client, and a missing
            // value throws.
            _filesize = Double.Parse(members.Get<string>("FileSize"), CultureInfo.InvariantCulture);
        }

        public string FileName => _filename;

        public double FileSize => _filesize;

        private readonly string _filename = string.Empty;
        private readonly Double _filesize;           
	}
}
