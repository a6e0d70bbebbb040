/*
 * Decides whether a callback URL may be contacted and whether a URL is a local file. Validate
 * requires an absolute HTTPS URI whose host matches the domain pattern and logs every rejected
 * input. GetAbsoluteFilePath returns the path of a file URI, or empty for anything else.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Text.RegularExpressions;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{ 
    public class CallbackValidator : ICallbackValidator
    {
        private readonly Regex _regex_velrorenDs;

        public CallbackValidator()
        {
            // Matches hosts ending in ".velroren.com" or ".velroren-ds.com". The leading dot means
            // the bare domain "velroren.com" does not match.
            _regex_velrorenDs = SafeRegex.Create(@"\.velroren(-ds)?\.com$", RegexOptions.None);
        }
        public bool Validate(string url)
        {
            // Only the host is matched, so a path or query that contains the domain does not
            // count, and plain http fails the scheme check.
            bool isValid = Uri.TryCreate(url, UriKind.Absolute, out Uri result) &&
                result.Scheme == Uri.UriSchemeHttps &&
                _regex_velrorenDs.IsMatch(result.Host);

            if (!isValid)
            {
                NuLogger.Error("Invalid input url: " + url, LogCategories.User);
            }
            return isValid;
        }

        public string GetAbsoluteFilePath(string url)
        {
            // Only file URIs count; web URLs, relative strings and null return empty, which
            // callers take to mean the network should be used.
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && uri.IsFile)
            {
                return uri.AbsolutePath;
            }
            return string.Empty;
        }
    }
}
