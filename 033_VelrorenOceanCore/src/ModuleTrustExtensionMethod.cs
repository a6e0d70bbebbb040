/*
 * Tests whether any trust in a sequence has a Name equal to a string, using case-sensitive ordinal
 * comparison and stopping at the first match. An empty sequence gives false, and a null Name in
 * the list throws.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class ModuleTrustExtensionMethod
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Boolean Contains(this IEnumerable<ModuleTrust> list, string trust)
        {
            foreach (var current in list)
            {
                if (current.Name.Equals(trust))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
