/*
 * Obtains an ArcGIS Server token from a stored user name and password with two requests.
 * GenerateToken first cuts the server URL back to its rest folder, GETs the info endpoint as JSON
 * and requires the reply to report token-based security. It then POSTs the credentials as a form
 * to that reply's token service URL plus /generateToken and deserializes the answer as a
 * TokenResponse. All state is set in the constructor and only read afterwards, so one instance can
 * serve repeated calls.
 */
using System;
using System.Collections.Specialized;
using Velroren.Production.Engineering.GISNetwork.Properties;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Generates ArcGIS Server access tokens from user credentials.
    /// </summary>
    internal class TokenGenerator : IAccessTokenGenerator
    {
        /// <summary>
        /// These are the keys and values of the generateToken form: f=json asks for a JSON reply,
        /// and the referer field is sent with the constant value 1.
        /// </summary>
        private const string GenerateTokenFormatKey = "f";
        private const string GenerateTokenFormatValue = "json";
        private const string GenerateTokenUrlPath = "/generateToken";
        private const string InfoUrlPath = "/info";
        private const string JsonHttpParameter = "?f=json";
        private const string YesExpirationValue = "1";
        private const string PasswordPostKeyParameter = "password";
        private const string RefererKey = "referer";
        private const string RestUrlSubstring = "/rest/";
        private const char UrlPathSeparatorCharacter = '/';
        private const string UserNamePostKeyParameter = "username";
        private readonly Velroren.Production.Engineering.Model.Infrastructure.WebClient.IWebClientFactory _webClientFactory;
        private readonly string _password;
        private readonly string _portalServerUrl;
        private readonly string _userName;

        /// <summary>
        /// Values are stored without checks, and a null server URL fails later in
        /// GetFolderUrlInServerUrl, outside the try block.
        /// </summary>
        public TokenGenerator(string serverUrl, string userName, string password, 
            Velroren.Production.Engineering.Model.Infrastructure.WebClient.IWebClientFactory factory)
        {
            _portalServerUrl = serverUrl;
            _userName = userName;
            _password = password;
            _webClientFactory = factory;
        }

        /// <summary>
        /// Generates a new access token.
        /// </summary>
        /// <returns>An ArcGIS Server token response.</returns>
        public TokenResponse GenerateToken()
        {
            // Returns null, not an exception, when both credentials are blank, and if only one is
            // blank the request still goes ahead.
            if (string.IsNullOrWhiteSpace(_userName) && string.IsNullOrWhiteSpace(_password))
                return null;

            var url = GetInfoUrlFromServerUrl();
            var authInfoResponseObject = Velroren.Production.Engineering.Model.Infrastructure.WebClient.WebClientDeserialization.DeserializationByGetMethod<ServiceInfo>(_webClientFactory, url);
            // A missing reply, missing auth info or a server without token security all end here,
            // before any credentials are sent.
            if (authInfoResponseObject == null || authInfoResponseObject.AuthInfo == null || !authInfoResponseObject.AuthInfo.IsTokenBasedSecurity)
            {
                throw new Exception(GISNetworkLocalization.ConnectionWasFailEx);
            }

            // Every failure from here on, such as a null token services URL or a failed POST, is
            // replaced by one InvalidToken exception and the original is dropped.
            try
            {
                var generateTokenUrl = GetGenerateTokenUrl(authInfoResponseObject.AuthInfo.TokenServicesUrl);
                var dataForPostMethod = GetDataForPostMethod();
                return Velroren.Production.Engineering.Model.Infrastructure.WebClient.WebClientDeserialization.DeserializationByPostMethod<TokenResponse>(_webClientFactory, generateTokenUrl, dataForPostMethod);
            }
            catch (Exception)
            {
                throw new Exception(GISNetworkLocalization.InvalidToken);
            }
        }

        /// <summary>
        /// Gets the server url up to its rest folder.
        /// </summary>
        /// <returns>url ending with the rest folder</returns>
        private static string GetFolderUrlInServerUrl(string serverUrl)
        {
            // The search runs on a lowercased copy so that any casing of /rest/ matches, while the
            // cut is made on the original string to keep its casing.
            var serverUrlLwc = serverUrl.ToLower();
            var subStr = RestUrlSubstring.ToLower();

            // Locate the rest folder
            if (!serverUrlLwc.Contains(subStr))
                return serverUrl;

            var index = serverUrlLwc.IndexOf(subStr, StringComparison.Ordinal);
            // For a/REST/b/c the lowercase copy gives index 1, so numToRemove is 10 - 1 - 6 = 3,
            // Remove leaves a/REST/ and TrimEnd gives a/REST. Only the first occurrence counts.
            var numToRemove = serverUrlLwc.Length - index - subStr.Length;

            return serverUrl.Remove(index + subStr.Length, numToRemove).TrimEnd(UrlPathSeparatorCharacter);
        }

        /// <summary>
        /// Concats url path to the server url.
        /// </summary>
        /// <returns>info url path</returns>
        private string GetInfoUrlFromServerUrl()
        {
            var rootUrl = GetFolderUrlInServerUrl(_portalServerUrl);
            // With the URL above this yields a/REST/info?f=json, and a URL without a rest folder
            // is used whole.
            return rootUrl + InfoUrlPath + JsonHttpParameter;
        }

        /// <summary>
        /// Gets <see cref="NameValueCollection"/> for the post method.
        /// </summary>
        /// <returns><see cref="NameValueCollection"/></returns>
        private NameValueCollection GetDataForPostMethod()
        {
            var collection = new NameValueCollection();
            // This is always true when called from GenerateToken, which has already returned for
            // two blank credentials; from any other caller, blank credentials give an empty form.
            if (!string.IsNullOrWhiteSpace(_userName) || !string.IsNullOrWhiteSpace(_password))
            {
                collection.Add(GenerateTokenFormatKey, GenerateTokenFormatValue);
                collection.Add(UserNamePostKeyParameter, _userName);
                collection.Add(PasswordPostKeyParameter, _password);
                collection.Add(RefererKey, YesExpirationValue);
            }
            return collection;
        }

        /// <summary>
        /// Build url for generating Token.
        /// </summary>
        /// <param name="baseUrl">Base url</param>
        /// <returns>Url for generating token</returns>
        private string GetGenerateTokenUrl(string baseUrl)
        {
            // Trailing slashes are trimmed first so that a token URL ending in / gets no double
            // slash before generateToken.
            return baseUrl.TrimEnd(UrlPathSeparatorCharacter) + GenerateTokenUrlPath;
        }
    }
}
