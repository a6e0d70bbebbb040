/*
 * Lets Uri values serve as dictionary or set keys that match on path, query and fragment, ignoring
 * scheme, host and port.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    class UriWithFragmentComparer : IEqualityComparer<Uri>
    {
        #region IEqualityComparer<Uri> Members

        public bool Equals(Uri x, Uri y)
        {
            var partsToCompare = UriComponents.PathAndQuery | UriComponents.Fragment;

            // An invariant-culture comparison is case-sensitive, so a path differing only in
            // letter case makes two URIs unequal.
            var result = Uri.Compare(x, y, partsToCompare, UriFormat.SafeUnescaped, StringComparison.InvariantCulture);

            return result == 0;
        }

        public int GetHashCode(Uri obj)
        {
            string fragment = null;

            if (obj.IsAbsoluteUri)
            {
                // Equals compares only path, query and fragment, so the hash uses the same parts.
                return StringComparer.InvariantCulture.GetHashCode(
                    obj.GetComponents(UriComponents.PathAndQuery | UriComponents.Fragment, UriFormat.SafeUnescaped));
            }
            else
            {
                // A relative Uri has no readable Fragment, so it is first resolved against a fixed
                // absolute base to extract one.
                var  dummyUri = new Uri("http://example.com");
                var combinedUri = new Uri(dummyUri, obj);
                fragment = combinedUri.Fragment;
            }
            return obj.GetHashCode() + fragment.GetHashCode();
        }

        #endregion
    }
}
