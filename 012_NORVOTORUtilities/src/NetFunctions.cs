using System;
using System.IO;
using System.Net;

namespace NORVOTOR.Utilities
{
    public static class NetFunctions
    {
        /// <summary>
        /// The text at url, or the empty string when it can't be had within timeoutMs milliseconds.
        /// </summary>
        public static string DownloadString(string url, int timeoutMs)
        {
            try
            {
                var request = WebRequest.Create(url);
                request.Timeout = timeoutMs;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Spaces become %20, so the text can stand in a URL or a command line as one piece.
        /// </summary>
        public static string EncodeSpaces(this string source)
        {
            return source.Replace(" ", "%20");
        }

        /// <summary>
        /// The text escaped as a URL query value.
        /// </summary>
        public static string EncodeUrl(this string source)
        {
            return Uri.EscapeDataString(source);
        }

        /// <summary>
        /// Both directory separators, '\' and '/', become separator.
        /// </summary>
        public static string NormalizeDirectorySeparator(this string path, char separator)
        {
            return path.Replace('\\', separator).Replace('/', separator);
        }
    }
}
