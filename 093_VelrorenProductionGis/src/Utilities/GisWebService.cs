/*
 * Fetches elevations from an HTTP web service: one point at a time, or a batch sent as
 * comma-separated latitude and longitude lists. All requests go through one lazily created, shared
 * WebClient that has credentials applied. Responses are parsed with invariant culture, and
 * readings below -1000 or unparsable ones become double.MinValue. The batch call reports failures
 * through out flags instead of throwing.
 */
using System;
using System.Text;
using System.Net;

using System.Globalization;
using System.Drawing.Imaging;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Utilities
{
    public static class GisWebService
    {
        /// <summary>
        /// A single instance is shared by every call and is created on first use without locking.
        /// </summary>
        private static WebClient webClient;
        /// <summary>
        /// These are public mutable statics, and callers compare errorFlag against whatever values
        /// they hold at that moment.
        /// </summary>
        public static int ERRORFREE = 0;
        public static int ERRORMAXREACHED = 1;
        public static int ERROROTHER = -1;

        /// <summary>
        /// Get Elevation request for a single location
        /// </summary>
        /// <param name="latitude">latitude</param>
        /// <param name="longitude">longitude</param>
        /// <returns>elevation, or double.MinValue if none</returns>
        public static double GetElevation(string webServiceUrl, WebServiceFeature feature, double latitude, double longitude)
        {
            string url;
            string webServiceFeature = feature.ToString();
            url = webServiceUrl + "/" + webServiceFeature + "?lat={0}&lng={1}";
            //non Latin notation for all cultures (for instance with comma instead of dot)
            NumberFormatInfo NONLATIN = new NumberFormatInfo();
            NONLATIN.NumberDecimalSeparator = ".";
            string request = string.Format(NONLATIN, url, latitude, longitude);
            // Unlike GetElevations, network errors here are not caught and propagate to the
            // caller.
            string response = CreateWebClient().DownloadString(request);
            double elevation;
            if (!double.TryParse(response, NumberStyles.Float, CultureInfo.InvariantCulture, out elevation))
            {
                return double.MinValue; // blank is returned by default
            }
            // default -32768
            if (elevation < -1000)
                return double.MinValue; // blank is returned by default
            else
                return elevation;
        }

        /// <summary>
        /// Builds "?lats=a,b&amp;lngs=c,d" from the first count entries of each array, formatted
        /// with up to six decimals. For example, count 2 with latitudes 1.5 and 2.25 gives
        /// "lats=1.5,2.25". Both arrays must hold at least count values. If count is 0, the query
        /// is just "?&amp;" and an empty array is returned.
        /// </summary>
        public static double[] GetElevations(string webServiceUrl, string token, WebServiceFeature feature, double[] latitude, double[] longitude, int count, out Unit unit, out int errorFlag, out string errorMsg)
        {
            unit = Unit.METER;
            errorMsg = "";
            errorFlag = ERRORFREE;
           
            string webServiceFeature = feature.ToString() ;        
            string url = webServiceUrl + "/" + webServiceFeature + "?";
            int i;
            for (i = 0 ; i < count; i++)
            {
                if (i == 0) url += "lats=";
                url += latitude[i].ToString("#.######", CultureInfo.InvariantCulture);
                if (i != count - 1) url += ",";
            }
            url += "&";
            for (i = 0 ; i < count; i++)
            {
                if (i == 0) url += "lngs=";
                url += longitude[i].ToString("#.######", CultureInfo.InvariantCulture);
                if (i != count - 1) url += ",";
            }
            // The token is appended as-is after "&", so it must already be a complete, encoded
            // "name=value" pair.
            if (token != null ) url += "&" + token;

            double[] result = new double[count];
           
			try {
				string response = CreateWebClient().DownloadString(url);
				response = response.Replace("\r", "");
				// One value is expected per line, in request order. If fewer than count lines come
				// back, indexing tmp throws, and the catch below blanks the whole result.
				string[] tmp = response.Split('\n') ;
				for (i = 0; i < count; i++)
				{
					double val;
					if (!double.TryParse(tmp[i], NumberStyles.Float, CultureInfo.InvariantCulture, out val)) val = double.MinValue ;
					if (val < -1000) val = double.MinValue;
					result[i] = val;
				}
			}
			catch (Exception e) {
				errorMsg = "GetElevations: Server error";
				errorFlag = ERROROTHER ;
				if (e.Message!=null) {
					errorMsg = e.Message;
					Console.WriteLine("GetElevations: Server error " + errorMsg);

					// An HTTP 414 error (URI too long) is flagged separately, so the caller can
					// retry with fewer points per request.
					if (e.Message.Contains("414")) {
						errorFlag = ERRORMAXREACHED;
					}
				}
				// After any failure every entry is reset to double.MinValue, including values
				// already parsed before the exception.
				for (i = 0; i < count; i++) {
				result[i] = double.MinValue; // blank is returned by default 
				}
			}					
            return result;
        }

        /// <summary>
        /// Create if necessary and set credentials
        /// </summary>
        /// <returns></returns>
        private static WebClient CreateWebClient()
        {
            if (webClient == null)
            {
                webClient = new WebClient();
                webClient.Encoding = System.Text.Encoding.UTF8;
                GeneralMapUtilities.SetCredentials(webClient);
            }
            return webClient;
        }


    }
}
