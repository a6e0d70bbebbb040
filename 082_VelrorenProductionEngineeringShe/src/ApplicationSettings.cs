namespace Velroren.Production.Engineering.Shell
{
    using System.Collections.Specialized;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// This class implements the settings class for the application, and
    /// also has implementations required for the serialization support.
    /// </summary>
    public class ApplicationSettings : IXmlSerializable
    {
        /// <summary>
        /// This dictionary represents the raw settings which are currently saved in the 
        /// settings service.
        /// </summary>
        private StringDictionary m_Dictionary;

        /// <summary>
        /// This constructor will create an empty settings object that can be serialized. This is required for the
        /// serialization support.
        /// </summary>
        public ApplicationSettings()
            : this(new StringDictionary())
        {
        }

        /// <summary>
        /// This constructor will create the object and will also set the internal state to storing
        /// the given dictionary of values.
        /// </summary>
        /// <param name="dictionary">The dictionary that will be assigned as the backing storage for this settings object.</param>
        public ApplicationSettings(StringDictionary dictionary)
        {
            this.m_Dictionary = dictionary;
        }

        /// <summary>
        /// This property is the actual dictionary that is backing the settings object. Changed values will be saved here.
        /// </summary>
        public StringDictionary Dictionary
        {
            get { return this.m_Dictionary; }
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                reader.ReadStartElement("Item");
                var entryName = reader.ReadElementString("Key");
                var entryValue = reader.ReadElementString("Value");

                reader.ReadEndElement();
                reader.MoveToContent();

                this.m_Dictionary.Add(entryName, entryValue);
            }
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            foreach (string key in this.m_Dictionary.Keys)
            {
                var value = this.m_Dictionary[key];
                if (value != null)
                {
                    writer.WriteStartElement("Item");
                    writer.WriteElementString("Key", key);
                    writer.WriteElementString("Value", value);
                    writer.WriteEndElement();
                }
            }
        }
    }
}
