/*
 * Turns a file: URL from a request into a local path, accepting it only when its parent directory
 * already exists.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Properties;
using System;
using System.IO;
using System.Net;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public static class SaveFileHelper
    {
        /// <returns>http status code indicating result of validation </returns>
        public static HttpStatusCode ValidateUrl(string url, IStatus status, out string path)
        {
            // path stays empty whenever the result is not OK.
            path = string.Empty;

            try
            {
                if (url.StartsWith("file:", StringComparison.CurrentCultureIgnoreCase))
                {
                    string expandedUrl = Environment.ExpandEnvironmentVariables(url);

                    Uri uri = new Uri(expandedUrl);
                    if (uri.IsFile && !string.IsNullOrEmpty(uri.LocalPath) && DirectoryExists(uri))
                    {
                        path = uri.LocalPath;
                        return HttpStatusCode.OK;
                    }
                }
                status.SignalError(StringResources.NotAValidFileOrFolder);
                return HttpStatusCode.BadRequest;
            }
            catch (Exception)
            {
                // A malformed URL makes the Uri constructor throw, and it is reported as the same
                // 400 as any other invalid input.
                status.SignalError(StringResources.NotAValidFileOrFolder);
                return HttpStatusCode.BadRequest;
            }
        }

        public static bool DirectoryExists(Uri uri)
        {
            string path = Path.GetDirectoryName(uri.LocalPath);

            // The target file itself need not exist; for a root path such as C:\ the directory
            // name is null, so the check fails.
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }
    }
}
