/*
 * Adapts System.Net.WebClient to the IWebClient interface, so code written against IWebClient can
 * be given a real HTTP client. Each IWebClient member is implemented explicitly and forwards to
 * the inherited WebClient member of the same name. The constructor applies
 * WebClientUtil.SetCredentials before any request is made.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.WebClient
{
    internal class WebClientWrapper : global::System.Net.WebClient, IWebClient
    {
        public WebClientWrapper()
        {
            WebClientUtil.SetCredentials(this);
        }

        public String UploadStringByPost(String address, NameValueCollection collection)
        {
            // UploadValues sends the collection as a form-encoded POST body and returns the raw
            // response bytes.
            var byteResponse = UploadValues(address, collection);

            // The bytes are decoded as UTF-8, whatever the client's Encoding property is set to.
            return Encoding.UTF8.GetString(byteResponse);
        }

        ICredentials IWebClient.Credentials
        {
            get
            {
                return Credentials;
            }
            set
            {
                Credentials = value;
            }
        }

        Encoding IWebClient.Encoding
        {
            get
            {
                return Encoding;
            }
            set
            {
                Encoding = value;
            }
        }

        WebHeaderCollection IWebClient.Headers
        {
            get
            {
                return Headers;
            }
            set
            {
                Headers = value;
            }
        }

        IWebProxy IWebClient.Proxy
        {
            get
            {
                return Proxy;
            }
            set
            {
                Proxy = value;
            }
        }

        Boolean IWebClient.UseDefaultCredentials
        {
            get
            {
                return UseDefaultCredentials;
            }
            set
            {
                UseDefaultCredentials = value;
            }
        }

        /// <summary>
        /// Inside an explicit implementation the plain name resolves to the inherited
        /// WebClient.DownloadString, so this call forwards rather than recursing.
        /// </summary>
        String IWebClient.DownloadString(String address)
        {
            return DownloadString(address);
        }
        
        String IWebClient.UploadString(String address, String data)
        {
            return UploadString(address, data);
        }
    }
}
