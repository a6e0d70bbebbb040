/*
 * XML form of a ModuleTrust: the element text holds the module name and the PublicKeyToken
 * attribute holds its token. Implicit conversions run both ways and map null to null; a missing
 * token becomes empty text when converting to ModuleTrust.
 */
namespace Velroren.Ocean.Core
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("ModuleTrust", IsNullable = true)]
    public class ModuleTrustInformation
    {
        [XmlText]
        public string Name;

        [XmlAttribute("PublicKeyToken")]
        public string PublicKeyTokenString;

        public static implicit operator ModuleTrust(ModuleTrustInformation info)
        {
            return (info == null)
                    ? null
                    : new ModuleTrust(info.Name, info.PublicKeyTokenString ?? String.Empty);
        }

        public static implicit operator ModuleTrustInformation(ModuleTrust trust)
        {
            return (trust == null)
                    ? null
                    : new ModuleTrustInformation { Name = trust.Name, PublicKeyTokenString = trust.PublicKeyToken };
        }
    }
}
