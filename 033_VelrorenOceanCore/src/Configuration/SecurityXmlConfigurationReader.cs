using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core.Configuration
{
    /// <summary>
    /// A reader of a xml based configuration for the security element
    /// </summary>
    internal class SecurityXmlConfigurationReader : XmlConfigurationReader
    {
        private static XmlSerializer publishersSerializer;

        public SecurityXmlConfigurationReader(XmlDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Reads the plugin security level from xml node.
        /// </summary>
        /// <param name="securityLevelNode">The security level node.</param>
        /// <returns>
        /// An object containing de-serialized <see cref="PluginSecurityLevel"/> information from a particular Xml Node
        /// </returns>
        /// <exception cref="ArgumentNullException">If securityLevelNode is null</exception>
        public PluginSecurityLevel ReadSequrityLevel(XmlNode securityLevelNode)
        {
            if(securityLevelNode == null)
            {
                throw new ArgumentNullException("securityLevelNode");
            }
            // Only null is checked; a node of the wrong element type makes the serializer throw
            // InvalidOperationException.
            using (XmlReader reader = new XmlNodeReader(securityLevelNode))
            {
                var xmlSerializer = new XmlSerializer(typeof(SecurityLevelSerializationInfo));
                var securityLevel = (SecurityLevelSerializationInfo)xmlSerializer.Deserialize(reader);
                return securityLevel.Level;
            }

        }

        /// <summary>
        /// Reads the list of trusted publishers
        /// </summary>
        /// <param name="publishers">The trustPublishers node.</param>
        /// <returns>
        /// An object containing de-serialized <see cref="ModuleTrust"/> information from a particular Xml Node
        /// </returns>
        /// <exception cref="ArgumentNullException">If publishers is null</exception>
        public IEnumerable<ModuleTrust> ReadTrustPublishers(XmlNode publishers)
        {
            // Because this is an iterator, neither the null check nor any parse error happens
            // until the result is first enumerated.
            if (publishers == null)
            {
                throw new ArgumentNullException("publishers");
            }

            using (XmlReader reader = new XmlNodeReader(publishers))
            {
                var xmlSerializer = publishersSerializer ?? (publishersSerializer = new XmlSerializer(typeof(List<PublisherSerializationInfo>), new XmlRootAttribute("trustPublishers")));
                List<PublisherSerializationInfo> serializedPublishers = (List<PublisherSerializationInfo>)xmlSerializer.Deserialize(reader);
                // Each entry goes through the implicit conversion to ModuleTrust as it is yielded.
                foreach (var serializedPublisher in serializedPublishers)
                {
                    yield return serializedPublisher;
                }
            }

        }
    }
}
