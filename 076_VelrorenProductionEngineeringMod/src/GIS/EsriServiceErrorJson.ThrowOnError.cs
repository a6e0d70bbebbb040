using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.GIS
{
    // Written for 069 (GIS network view), which checks each service reply with it.
    public partial class EsriServiceErrorJson
    {
        /// <summary>
        /// Throws the service's error as an exception with its message and details.
        /// </summary>
        public void ThrowOnError()
        {
            var details = Details == null ? string.Empty : string.Join(Environment.NewLine, Details);
            throw new Exception(string.IsNullOrWhiteSpace(details) ? Message : Message + Environment.NewLine + details);
        }
    }
}
