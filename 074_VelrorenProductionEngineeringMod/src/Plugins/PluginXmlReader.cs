/*
 * An XML text reader that rewrites namespace URIs while reading and does not resolve external
 * resources.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    public class PluginXmlReader : XmlTextReader
    {
        /// <summary>
        /// Overrides the NamespaceURI of base TextReader class
        /// </summary>
        public override string NamespaceURI
        {
            get
            {
                // A namespace URI that does not contain the Core plugins namespace is returned
                // unchanged.
                if (!base.NamespaceURI.Contains("Velroren.Production.Core.Plugins"))
                {
                    return base.NamespaceURI;
                }
                // Every occurrence of the Core plugins namespace is replaced by the Infrastructure
                // plugins namespace.
                return base.NamespaceURI.Replace("Velroren.Production.Core.Plugins","Velroren.Production.Engineering.Model.Infrastructure.Plugins");
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="input">Instance of TextReader</param>
        public PluginXmlReader(TextReader input)
            : base(input)
        {
            // With no resolver set, external DTDs and entities are not fetched.
            XmlResolver = null;
        }
    }
}
