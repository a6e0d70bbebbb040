using System.Net;
using System.Web.Http;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// HttpResponseException With Message to be used if the error message is already 
    /// packed in protobuf of depscription message
    /// ref : WBM-272598
    /// </summary>
    public class HttpResponseExceptionWithMessage : System.Web.Http.HttpResponseException
    {
        /// <summary>
        /// Initializes a new instance of the System.Web.Http.HttpResponseException class.
        /// </summary>
        /// <param name="message">The error message from server</param>
        /// <param name="statusCode">The status code of the response.</param>
        public HttpResponseExceptionWithMessage(string message, System.Net.HttpStatusCode statusCode)
            : base(statusCode)
        {
            // The message is kept apart from the response, for errors whose text is already packed
            // in the response body.
            _errorMessage = message;
        }

        private string _errorMessage;

        /// <summary>
        /// Gets error message
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

    }
}
