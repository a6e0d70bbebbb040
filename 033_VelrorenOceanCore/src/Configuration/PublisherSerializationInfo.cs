/*
 * Reads and writes a trusted publisher as a trustPublisher XML element, running its name and
 * public key token through Crypto.Encrypt on write and Crypto.Decrypt on read, and converts
 * implicitly to and from ModuleTrust.
 */
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core.Configuration
{
    [XmlType("trustPublisher")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PublisherSerializationInfo
    {
        Crypto crypto = new Crypto();

        private string plainName;

        [XmlAttribute("Name")]
        public string EncodedName
        {
            get
            {
                // The getter encodes on each call, so the serializer writes the Encrypt output
                // rather than the plain field.
                return crypto.Encrypt(plainName);
            }
            set
            {
                // Only the decoded value is kept; the attribute text as read is not stored.
                plainName = crypto.Decrypt(value);
            }
        }

        private string plainPublicKeyToken;

        [XmlAttribute("PublicKeyToken")]
        public string EncodedPublicKeyToken
        {
            get
            {
                return crypto.Encrypt(plainPublicKeyToken);
            }

            set
            {
                plainPublicKeyToken = crypto.Decrypt(value);
            }
        }

        public static implicit operator ModuleTrust(PublisherSerializationInfo info)
        {
            // The conversions copy the plain fields directly, so they involve no encoding.
            return new ModuleTrust(info.plainName, info.plainPublicKeyToken);
        }

        public static implicit operator PublisherSerializationInfo(ModuleTrust trust)
        {
            return new PublisherSerializationInfo { plainName = trust.Name, plainPublicKeyToken = trust.PublicKeyToken };
        }
    }
}
