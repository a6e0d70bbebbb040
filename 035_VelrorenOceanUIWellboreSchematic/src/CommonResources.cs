/*
 * Keeps a XAML ResourceDictionary document in a file and hands out x:Key names for the resources
 * stored in it. The constructor loads an existing file or starts an empty dictionary in memory.
 * AddResource imports a node under a new key, GetResourceKey finds the key of an existing node by
 * colour or by markup, and Save writes the document back to the same file name.
 */
using System;
using System.IO;
using System.Xml;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    internal class CommonResources
    {
        private XmlDocument doc;
        private string fileName;
        private XmlNode root;

        internal CommonResources(string fileName)
        {
            doc = new XmlDocument();
            this.fileName = fileName;
            if (File.Exists(fileName))
            {
                doc.Load(fileName);
                // A loaded document with no nodes returns here and leaves root unset.
                if (!doc.HasChildNodes)
                    return;

                root = doc.DocumentElement;
            }
            else
            {
                root = doc.CreateElement("ResourceDictionary", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                ((XmlElement)root).SetAttribute("xmlns:x", "http://schemas.microsoft.com/winfx/2006/xaml");
                doc.AppendChild(root);
            }
        }

        internal string AddResource(XmlNode node)
        {
            // The key is "r" plus the current child count; e.g. with three resources already
            // present, the new one gets "r3".
            string key = "r" + Count.ToString();
            XmlAttribute attr = doc.CreateAttribute("x", "Key", "http://schemas.microsoft.com/winfx/2006/xaml");
            attr.Value = key;

            // Importing copies the node into this document, which it must belong to before it can
            // be appended. The key is prepended, so it becomes the first attribute.
            XmlNode newNode = doc.ImportNode(node, true);
            newNode.Attributes.Prepend(attr);
            root.AppendChild(newNode);
            return key;
        }

        internal string GetResourceKey(string value)
        {
            XmlNode node = null;
            foreach (XmlNode child in root.ChildNodes)
            {
                // A value starting with # is matched against each child's Color attribute. Any
                // other value is matched against the child's full markup without its x:Key, using
                // a clone so the stored node keeps its key.
                if (value.StartsWith("#"))
                {
                    if (child.Attributes["Color"] != null && child.Attributes["Color"].Value == value)
                    {
                        node = child;
                        break;
                    }
                }
                else
                {
                    XmlNode temp = child.Clone();
                    temp.Attributes.RemoveNamedItem("Key", "http://schemas.microsoft.com/winfx/2006/xaml");
                    if (temp.OuterXml == value)
                    {
                        node = child;
                        break;
                    }
                }
            }
            // No match, or a matched node without an x:Key, yields null rather than a key.
            if (node == null)
                return null;

            XmlNode keyNode = node.Attributes.GetNamedItem("Key", "http://schemas.microsoft.com/winfx/2006/xaml");
            return keyNode == null ? null : keyNode.Value;
        }

        internal int Count
        {
            get { return root.ChildNodes.Count; }
        }

        internal void Save()
        {
            // With no file name there is nowhere to write, so the in-memory document is left
            // unsaved.
            if (fileName == null)
                return;

            doc.Save(fileName);
        }
    }
}
