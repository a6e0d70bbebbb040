/*
 * Rewrites stencil XAML so that GeometryDrawing brushes and pens are held once in a shared
 * common-resources store and referenced by StaticResource keys, and flattens .Children property
 * elements into their parent. Optimize parses the string, walks the tree with loadResources, saves
 * the store after the whole walk, then returns the document as indented XML. Each call resets the
 * store, so calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class StencilOptimizer
    {
        private Dictionary<String, string> resourceMap;
        private CommonResources commonResources;

        private List<XmlNode> resources;

        public string Optimize(string stencil, string fileName)
        {
            resourceMap = new Dictionary<string, string>();
            commonResources = new CommonResources(fileName);

            resources = new List<XmlNode>();
            XmlDocument doc = new XmlDocument();
            // With no resolver set, loading resolves no external resources.
            doc.XmlResolver = null;

            StringReader stringReader = new StringReader(stencil);
            try
            {
                doc.Load(stringReader);
                loadResources(doc, doc.ChildNodes);
                // Saved only after every node has been visited, so the file holds all keys the
                // returned XAML refers to.
                commonResources.Save();
                using (StringWriter writer = new StringWriter())
                using (XmlTextWriter xtw = new XmlTextWriter(writer))
                {
                    xtw.Formatting = Formatting.Indented;
                    doc.WriteTo(xtw);
                    return writer.ToString();
                }
            }
            finally
            {
                stringReader.Close();
            }
        }


        private void loadResources(XmlDocument doc, XmlNodeList xmlNodeList)
        {
            // Snapshot first: the loop removes and moves nodes, which would shift the live
            // XmlNodeList.
            List<XmlNode> xmlNodes = new List<XmlNode>();
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                xmlNodes.Add(xmlNode);
            }
            foreach (XmlNode xmlNode in xmlNodes)
            {
                // The property element form, e.g.
                // <GeometryDrawing.Brush><SolidColorBrush/></GeometryDrawing.Brush>, becomes
                // Brush="{StaticResource key}" on the parent. The inner XML is the lookup key, so
                // identical brushes share one entry; an unseen one is added from its first child.
                if (xmlNode.Name == "GeometryDrawing.Brush" || xmlNode.Name == "GeometryDrawing.Pen")
                {
                    XmlNode parentNode = xmlNode.ParentNode;
                    parentNode.RemoveChild(xmlNode);
                    string stylerKey = xmlNode.InnerXml;
                    string property = xmlNode.Name.Substring("GeometryDrawing.".Length);
                    string key = this.commonResources.GetResourceKey(stylerKey) ?? this.commonResources.AddResource(xmlNode.ChildNodes[0]);

                    XmlAttribute newProp = doc.CreateAttribute(property);
                    newProp.Value = "{StaticResource " + key + "}";
                    parentNode.Attributes.Prepend(newProp);
                }
                else if (xmlNode.Name == "GeometryDrawing")
                {
                    foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
                    {
                        // Only hex color attributes are moved; a value that is already a
                        // StaticResource reference does not start with # and is left alone. A new
                        // color is wrapped in a SolidColorBrush element before it is added.
                        if (xmlAttribute.Name == "Brush" && xmlAttribute.Value.StartsWith("#"))
                        {
                            string key = this.commonResources.GetResourceKey(xmlAttribute.Value);
                            if (key == null)
                            {
                                XmlNode child = doc.CreateElement("SolidColorBrush", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                                XmlAttribute newProp = doc.CreateAttribute("Color");
                                newProp.Value = xmlAttribute.Value;
                                child.Attributes.Append(newProp);
                                key = this.commonResources.AddResource(child);
                            }
                            xmlAttribute.Value = "{StaticResource " + key + "}";
                        }
                    }
                }

                // Children are processed before flattening, and the outer loop uses the earlier
                // snapshot, so nodes moved up below are not visited twice.
                loadResources(doc, xmlNode.ChildNodes);

                // Example:
                // <DrawingGroup><DrawingGroup.Children><A/><B/></DrawingGroup.Children></DrawingGroup>
                // becomes <DrawingGroup><A/><B/></DrawingGroup>; moved nodes go to the end of the
                // parent.
                if (xmlNode.Name.EndsWith(".Children"))
                {
                    XmlNode parentNode = xmlNode.ParentNode;
                    xmlNode.ParentNode.RemoveChild(xmlNode);

                    List<XmlNode> childNodes = new List<XmlNode>();
                    foreach (XmlNode childNode in xmlNode.ChildNodes)
                    {
                        childNodes.Add(childNode);
                    }
                    foreach (XmlNode childNode in childNodes)
                    {
                        childNode.ParentNode.RemoveChild(childNode);
                        parentNode.AppendChild(childNode);
                    }
                }

            }
        }
    }
}
