using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.WebClient
{
    /// <summary>
    /// Interface for Http client.
    /// </summary>
    public interface IWebClient : IDisposable
    {
        /// <summary>
        ///Gets or sets the credentials used to authenticate the request.
        /// </summary>
        ICredentials Credentials { get; set; }

        /// <summary>
        /// Gets or sets the encoding used to upload and download strings.
        /// </summary>
        Encoding Encoding { get; set; }

        /// <summary>
        /// Gets or sets the collection of header name/value pairs associated with the request.
        /// </summary>
        WebHeaderCollection Headers { get; set; }

        /// <summary>
        /// Gets or sets proxy used by this WebClient object.
        /// </summary>
        IWebProxy Proxy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the default credentials are sent with requests.
        /// </summary>
        bool UseDefaultCredentials { get; set; }

        /// <summary>
        /// Downloads the string.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns></returns>
        string DownloadString(string address);

        /// <summary>
        /// Uploads the string.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        string UploadString(string address, string data);

        /// <summary>
        /// Uploads the string by post.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="collection">The collection.</param>
        /// <returns></returns>
        string UploadStringByPost(string address, NameValueCollection collection);
    }
}
