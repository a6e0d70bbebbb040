using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core.Configuration
{
  using System;
  using System.IO;

  internal static class SecurityXmlConfigurationWriter
  {
    private static XmlSerializer publishersSerializer;

    /// WselBase:Members:Methods
    #region WriteSequrityLevel
    /// <summary>
    /// Writes PluginSecurityLevel to the specified root xml document node.
    /// </summary>
    /// <param name="appNode">The xml application node <see cref="XmlNode"/>.</param>
    /// <param name="level"><see cref="PluginSecurityLevel"/> to write</param>
    public static void WriteSequrityLevel(this XmlNode appNode, PluginSecurityLevel level)
    {
      using (var stream = new MemoryStream())
      using (TextWriter writer = new StreamWriter(stream))
      {
        var namespaces = new XmlSerializerNamespaces();
        // Mapping the empty prefix to the empty namespace stops the serializer from adding xsi and
        // xsd declarations to the fragment written into the settings file.
        namespaces.Add(string.Empty, string.Empty);

        var serializer = new XmlSerializer(typeof(SecurityLevelSerializationInfo));
        serializer.Serialize(writer, new SecurityLevelSerializationInfo { Level = level }, namespaces);
        // The serializer has just written through the StreamWriter, so the stream is rewound
        // before it is read back. Bytes still held in the writer's buffer are not yet in the
        // stream at this point.
        stream.Position = 0;
        using (XmlReader reader = new XmlTextReader(stream))
        {
          // skip to root node
          reader.MoveToContent();
          // ReadNode creates the node in the target document, so it can be attached to appNode
          // without an ImportNode call.
          var node = appNode.OwnerDocument.ReadNode(reader);
          // Any existing SecurityLevel child is replaced, so at most one is kept from this writer.
          var oldNode = appNode.SelectSingleNode("SecurityLevel");
          if (oldNode == null) appNode.AppendChild(node);
          else appNode.ReplaceChild(node, oldNode);
        }
      }
    }

    #endregion
    // WselEnd:Members:Methods
    /// WselBase:Members:Methods
    #region WritePublishers

    /// <summary>
    /// Writes the publishers to the specified root xml document node.
    /// </summary>
    /// <param name="appNode">The xml application node <see cref="XmlNode"/>.</param>
    /// <param name="publishers">IEnumerable of <see cref="ModuleTrust"/>.</param>
    /// <exception cref="ArgumentNullException">publishers can not be null</exception>
    public static void WriteTrustPublishers(this XmlNode appNode, IEnumerable<ModuleTrust> publishers)
    {
      /// WselBase:Members:Methods:Parameter:ArgumentValidator
      if (publishers == null)
      {
        throw new ArgumentNullException("publishers");
      }
      /// WselEnd:Members:Methods:Parameter:ArgumentValidator

      using (var stream = new MemoryStream())
      using (TextWriter writer = new StreamWriter(stream))
      {
        var namespaces = new XmlSerializerNamespaces();
        namespaces.Add(string.Empty, string.Empty);

        var toSerialize = new List<PublisherSerializationInfo>();
        foreach (var publisher in publishers)
        {
          // Each ModuleTrust goes through the explicit conversion to PublisherSerializationInfo.
          // The whole list is built before anything is written, so a conversion that throws leaves
          // the document unchanged.
          toSerialize.Add((PublisherSerializationInfo)publisher);
        }

        // The root is renamed to trustPublishers so the lookup below finds it. An empty sequence
        // still writes an empty trustPublishers element that replaces the old list.
        var serializer = publishersSerializer ?? (publishersSerializer = new XmlSerializer(typeof(List<PublisherSerializationInfo>), new XmlRootAttribute("trustPublishers")));
        serializer.Serialize(writer, toSerialize, namespaces);
        stream.Position = 0;
        using (XmlReader reader = new XmlTextReader(stream))
        {
          // skip to root node
          reader.MoveToContent();
          var node = appNode.OwnerDocument.ReadNode(reader);
          var oldNode = appNode.SelectSingleNode("trustPublishers");
          if (oldNode == null) appNode.AppendChild(node);
          else appNode.ReplaceChild(node, oldNode);
        }
      }
    }
    #endregion
    // WselEnd:Members:Methods
  }
}
