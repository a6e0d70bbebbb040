/*
 * Stores a PluginSecurityLevel as an encoded Level attribute on a SecurityLevel element, keeping
 * the decoded enum in a public field that the serializer skips.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core.Configuration
{
    [XmlType("SecurityLevel")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SecurityLevelSerializationInfo
    {
        Crypto crypto = new Crypto();

        [XmlIgnore]
        public PluginSecurityLevel Level;

        [XmlAttribute("Level")]
        public string EncodedLevel
        {
            get
            {
                return crypto.Encrypt(Level.ToString());
            }
            set
            {
                PluginSecurityLevel outLevel;
                // If the decoded text does not parse as a PluginSecurityLevel, Level falls back to
                // Low instead of throwing.
                if(Enum.TryParse<PluginSecurityLevel>(crypto.Decrypt(value), out outLevel))
                {
                    Level = outLevel;
                }
                else
                {
                    Level = PluginSecurityLevel.Low;
                }
            }
        }
    }
}
