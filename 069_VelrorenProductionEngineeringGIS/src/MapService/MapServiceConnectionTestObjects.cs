using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.GISNetwork.Properties;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    #region Esri services model

    /// <summary>
    /// Server information reported by an Esri Portal/Server.
    /// </summary>
    [DataContract]
    [Serializable]
    internal class ServiceInfo
    {
        /// <summary>
        /// Currently deployed Esri server version.
        /// </summary>
        [DataMember (Name = "currentVersion")]
        public string CurrentVersion { get; set; }

        /// <summary>
        /// Esri Soap service url.
        /// </summary>
        [DataMember (Name = "soapUrl")]
        public string SoapUrl { get; set; }

        /// <summary>
        /// Secure Esri Soap service url.
        /// </summary>
        [DataMember (Name = "secureSoapUrl")]
        public string SecureSoapUrl { get; set; }

        /// <summary>
        /// Security policy of the server.
        /// </summary>
        [DataMember (Name = "authInfo")]
        public ServiceAuthInfo AuthInfo { get; set; }
    }

    /// <summary>
    /// Contains information about the server's security policy.
    /// </summary>
    [DataContract]
    [Serializable]
    internal class ServiceAuthInfo
    {
        /// <summary>
        /// Is token based security being used.
        /// </summary>
        [DataMember (Name = "isTokenBasedSecurity")]
        public bool IsTokenBasedSecurity { get; set; }

        /// <summary>
        /// Url used for servicing token requests.
        /// </summary>
        [DataMember (Name = "tokenServicesUrl")]
        public string TokenServicesUrl { get; set; }
    }

    #endregion Esri services model
}
