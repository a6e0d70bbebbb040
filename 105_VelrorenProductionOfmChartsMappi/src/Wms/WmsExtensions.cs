/*
 * Reads values out of XML by slash-separated element paths and converts attribute text with fixed
 * parsing rules. It copies map server lists between OfmList and BindingList. It sends GET requests
 * to a map server, picking Basic, Digest, Windows or no authentication from the server's
 * Authorization string. Basic and Digest read credentials from the MapServer and open a
 * CredentialDialog first when its password is blank. The last methods convert a map pixel at a
 * zoom level into latitude and longitude.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.View;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Wms
{
    public static class WmsExtensions
    {
        #region XElement Extensions

        /// <summary>
        /// Each path segment replaces the current set with all matching descendants at any depth
        /// below it, so "a/b" finds every b anywhere under any a.
        /// </summary>
        public static IEnumerable<XElement> ParseXDescendents(this XElement root, string path)
        {
            var parts = path.Split(new[] { '\\', '/' });
            var list = new List<XElement> {root};
            foreach (var part in parts) {
                // Empty segments are skipped, so leading, trailing or doubled slashes do nothing,
                // and an empty path returns the root itself.
                if (string.IsNullOrEmpty(part)) {
                    continue;
                }
                list = list.Descendants().Where(d => d.Name.LocalName == part).ToList();
            }
            return list;
        }
        /// <summary>
        /// Same walk as ParseXDescendents, but each step looks only at direct children, so "a/b"
        /// needs b to be a child of an a that is a child of root.
        /// </summary>
        public static IEnumerable<XElement> ParseXElements(this XElement root, string path)
        {
            var parts = path.Split(new[] { '\\', '/' });
            var list = new List<XElement> {root};
            foreach (var part in parts) {
                if (string.IsNullOrEmpty(part)) {
                    continue;
                }
                list = list.Elements().Where(d => d.Name.LocalName == part).ToList();
            }
            return list;
        }
        public static IEnumerable<string> ParseDescendents(this XElement root, string path)
        {
            return ParseXDescendents(root, path).Select(x => x.Value);
        }
        public static IEnumerable<string> ParseElements(this XElement root, string path)
        {
            return ParseXElements(root, path).Select(x => x.Value);
        }
        /// <summary>
        /// Returns null, not an empty string, when nothing matches.
        /// </summary>
        public static string ParseDescendent(this XElement root, string path)
        {
            return ParseXDescendents(root, path).Select(x => x.Value).FirstOrDefault();
        }
        public static string ParseElement(this XElement root, string path)
        {
            return ParseXElements(root, path).Select(x => x.Value).FirstOrDefault();
        }
        public static string ParseOnLineResource(this XElement root, string path)
        {
            // Takes the first attribute, across all matched elements, whose local name contains
            // "href". This matches names like "xlink:href" whatever the namespace; with no match
            // the result is string.Empty.
            var onLineResource = ParseXDescendents(root, path).Attributes().FirstOrDefault(x => x.Name.LocalName.Contains("href"));
            return onLineResource == null ? string.Empty : onLineResource.Value;
        }
        public static double ToDouble(this XAttribute attribute)
        {
            double value;
            // Parsing uses the invariant culture; unparsable text gives NaN. Callers must check
            // for NaN, not zero.
            return double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
        }
        /// <summary>
        /// Only text that parses as the integer 1 gives true; "true", "0", "2" or unparsable text
        /// give false.
        /// </summary>
        public static bool ToBoolean(this XAttribute attribute)
        {
            int value;
            return int.TryParse(attribute.Value, out value) && value == 1;
        }
        /// <summary>
        /// Unparsable text gives 0, so a real 0 and a failed parse look the same.
        /// </summary>
        public static int ToInt(this XAttribute attribute)
        {
            int value;
            return int.TryParse(attribute.Value, out value) ? value : 0;
        }
        public static double ToDouble(this XElement element)
        {
            double value;
            // Same rule as the attribute overload: "1.5" parses, while "1,5" gives NaN because
            // thousands separators are not allowed by NumberStyles.Float.
            return double.TryParse(element.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
        }
        
        #endregion

        #region Argis List and Ofm List

        public static OfmList<OfmString> ToOfmStringList(this IEnumerable<string> list)
        {
            var ofmList = new OfmList<OfmString>();
            foreach (var item in list) {
                ofmList.Add(new OfmString {Value = item});
            }
            return ofmList;
        }
        /// <summary>
        /// The same MapServer references are added, so edits through the BindingList change the
        /// objects in the OfmList.
        /// </summary>
        public static BindingList<MapServer> ToBindingList(this OfmList<MapServer> list)
        {
            var bindingList = new BindingList<MapServer>();
            foreach (MapServer item in list) {
                bindingList.Add(item);
            }
            return bindingList;
        }
        public static OfmList<MapServer> ToOfmList(this BindingList<MapServer> list)
        {
            var ofmList = new OfmList<MapServer>();
            foreach (var item in list) {
                ofmList.Add(item);
            }
            return ofmList;
        }

        #endregion
        #region Authentication

        public static async Task<HttpResponseMessage> SendRequestAsyncWithAuthentication(this Uri baseUri, string httpContent, MapServer server)
        {
            // A null server sends no request; callers get a 412 status instead of an exception.
            if (server == null) {
                return new HttpResponseMessage(HttpStatusCode.PreconditionFailed);
            }
            // The Authorization string is matched against the enum names exactly, so case or
            // spelling differences fall through to the unauthenticated request.
            var authType = server.Authorization;
            if (authType == AuthorizationType.Basic.ToString()) {
                return await SendRequestAsyncWithBasicAuthentication(baseUri, httpContent, server);
            } 
            if (authType == AuthorizationType.Digest.ToString()) {
                return await SendRequestAsyncWithDigestAuthentication(baseUri, httpContent, server);
            }
            if (authType == AuthorizationType.Windows.ToString()) {
                return await SendRequestAsyncWithWindowsAuthentication(baseUri, httpContent);
            }
            return await SendRequestAsyncWithNoAuthentication(baseUri, httpContent);
        }

        private static async Task<HttpResponseMessage> SendRequestAsyncWithNoAuthentication(this Uri baseUri, string httpContent)
        {
            using (var client = new HttpClient() {BaseAddress = baseUri}) {
                return await AsyncHttpRequest(client, httpContent);
            }
        }

        private static async Task<HttpResponseMessage> SendRequestAsyncWithBasicAuthentication(this Uri baseUri, string httpContent, MapServer server)
        {
            string username;
            string password;
            GetServerCredentials(server, out username, out password);

            using (var client = new HttpClient() { BaseAddress = baseUri }) {
                // The header is set only when both values are non-empty; otherwise the request
                // goes out without credentials.
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password)) {
                    client.DefaultRequestHeaders.Authorization = username.ToAuthHeaderValue(password);
                }
                return await AsyncHttpRequest(client, httpContent);
            }
        }

        private static async Task<HttpResponseMessage> SendRequestAsyncWithDigestAuthentication(this Uri baseUri, string httpContent, MapServer server)
        {
            string username;
            string password;
            GetServerCredentials(server, out username, out password);

            // The cache is keyed on baseUri with the "Digest" scheme, so the handler answers a
            // Digest challenge from that address.
            var credential = new CredentialCache {{baseUri, "Digest", new NetworkCredential(username, password)}};
            var handler = new HttpClientHandler {Credentials = credential};
            using (var client = new HttpClient(handler) {BaseAddress = baseUri}) {
                return await AsyncHttpRequest(client, httpContent);
            }
        }

        private static async Task<HttpResponseMessage> SendRequestAsyncWithWindowsAuthentication(this Uri baseUri, string httpContent)
        {
            // Uses the credentials of the account the process runs as; no dialog is shown.
            var handler = new HttpClientHandler {Credentials = CredentialCache.DefaultNetworkCredentials };
            using (var client = new HttpClient(handler) {BaseAddress = baseUri}) {
                return await AsyncHttpRequest(client, httpContent);
            }
        }

        /// <summary>
        /// Failures never throw to the caller: any exception becomes a 500 response whose reason
        /// phrase carries the exception message, so callers must check StatusCode.
        /// </summary>
        private static async Task<HttpResponseMessage> AsyncHttpRequest(HttpClient client, string httpContent)
        {
            HttpResponseMessage responseMessage = null;
            try {
                // The content is used as a query string relative to BaseAddress; for example
                // "service=WMS" requests "?service=WMS" against the base URI.
                return await client.GetAsync(string.Concat("?", httpContent));
            } catch (Exception ex) {
                if (responseMessage == null) {
                    responseMessage = new HttpResponseMessage();
                }
                responseMessage.StatusCode = HttpStatusCode.InternalServerError;
                responseMessage.ReasonPhrase = string.Format("RestHttpClient.SendRequest failed: {0}", ex.Message);
            }
            return responseMessage;
        }
        
        #endregion

        /// <summary>
        /// Copies the secure string into unmanaged memory, builds a managed string from it, then
        /// zeroes and frees the buffer in the finally block. A null input gives an empty string.
        /// </summary>
        public static string ToUnsecureString(this System.Security.SecureString securePassword)
        {
            if (securePassword == null) {
                return string.Empty;
            }
            var passwordPtr = IntPtr.Zero;
            try {
                passwordPtr = Marshal.SecureStringToGlobalAllocUnicode(securePassword);
                return Marshal.PtrToStringUni(passwordPtr);
            } finally {
                Marshal.ZeroFreeGlobalAllocUnicode(passwordPtr);
            }
        }

        /// <summary>
        /// Must run on a thread that can show WPF windows, because a blank or missing password
        /// opens a modal CredentialDialog.
        /// </summary>
        public static void GetServerCredentials(this MapServer server, out string username, out string password)
        {
            var passwordString = server.Password?.ToUnsecureString();
            if (string.IsNullOrWhiteSpace(passwordString)) {
                var credentialWindow = new CredentialDialog(server) {ResizeMode = ResizeMode.NoResize};
                credentialWindow.ShowDialog();
            }
            // The values are read after the dialog closes, so they reflect whatever the server
            // object holds at that point.
            username = server.Username;
            password = server.Password?.ToUnsecureString();
        }

        public static double Clip(double n, double minValue, double maxValue)
        {
            return Math.Min(Math.Max(n, minValue), maxValue);
        }

        public static uint MapSize(int detailLevel)
        {
            // The map is 256 pixels wide at level 0 and doubles per level; level 3 gives 2048.
            // Level 23 gives 2^31, the largest value a uint holds here.
            return (uint)256 << detailLevel;
        }
        /// <summary>
        /// Converts a pixel from a map (at the given level of detail)
        /// into a latitude/longitude pair on the earth.
        /// </summary>
        public static void PixelXYToLatLong(int pixelX, int pixelY, int detailLevel, out double latitude, out double longitude)
        {
            // Example: at level 1, mapSize is 512 and pixel (256, 256) gives x = 0 and y = 0, so
            // latitude = 90 - 360·atan(1)/π = 0 and longitude = 0.
            double mapSize = MapSize(detailLevel);
            // Clipping to mapSize - 1 keeps x below 0.5, so longitude stays in [-180, 180).
            var x = (Clip(pixelX, 0, mapSize - 1) / mapSize) - 0.5;
            var y = 0.5 - (Clip(pixelY, 0, mapSize - 1) / mapSize);
            // This is the inverse Mercator projection: y = 0.5 at the top edge gives about 85.05°,
            // and y = 0 gives the equator.
            latitude = 90 - 360 * Math.Atan(Math.Exp(-y * 2 * Math.PI)) / Math.PI;
            longitude = 360 * x;
        }
    }
}
