/*
 * Serialises as an XML element named Extension. GetComponentAttributes yields an empty sequence
 * for every type, so callers that enumerate it get nothing.
 */
#region Using Directives

using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

#endregion

namespace Velroren.Ocean.Core
{
    using System;

    /// <summary>
    /// The class for extension.
    /// </summary>
    [XmlType(TypeName = "Extension")]
    [EditorBrowsable(EditorBrowsableState.Never), SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class ExtensionRuntimeInformation : ComponentRuntimeInformation
    {
        public override IEnumerable<object> GetComponentAttributes(Type type)
        {
            yield break;
        }
    }
}
