/*
 * Turns an in-memory OlgaModel into an OPGCase XML file, either by writing a whole new file or by
 * merging the model into an existing one. Write streams the document with an XmlTextWriter:
 * diagram layout first, then the case keywords, the network connections and equipment, and the
 * flowpath library. Update loads an existing file with XmlDocument, finds or creates the matching
 * nodes and rewrites only their Type, unit and value content, then saves over the same file. Both
 * paths walk each keyword's public properties by reflection and recurse into nested keywords,
 * keyword lists and variables. Both paths read OlgaLibrary.FlowpathLibrary as shared static state
 * rather than anything on the model.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Keeps no fields, so one instance can serve any number of Write and Update calls; all state
    /// lives in the model, the writer or the loaded document passed through each call.
    /// </summary>
    public class OlgaWriter
    {
        /// <summary>
        /// Merges one variable into a Key element under parentCollectionNode, matched by its Name
        /// attribute. A variable with values gets its node created if needed, and its units and
        /// values rewritten. A variable with no values instead has any existing Key removed, which
        /// mirrors WriteVariable leaving such variables out.
        /// </summary>
        private void UpdateVariable(OlgaVariable variable, XmlNode parentCollectionNode)
        {
            XmlNode node = parentCollectionNode.SelectSingleNode("Key[@Name='" + variable.Name + "']");
            if (variable.Values.Count > 0)
            {
                if (node == null)
                {
                    node = this.CreateVariableNode(variable, parentCollectionNode);
                }
                // Units default to "NoUnit" when null, the same as in WriteVariable, so an updated
                // file and a freshly written one agree.
                node.SelectSingleNode("DefaultUnit").InnerText = (variable.DefaultUnit != null) ? variable.DefaultUnit : "NoUnit";
                node.SelectSingleNode("Unit").InnerText = (variable.Unit != null) ? variable.Unit : "NoUnit";
                XmlNode valuesNode = node.SelectSingleNode("Values");
                // XmlNode.RemoveAll drops all old Value children (and any attributes on Values) so
                // that the list is rebuilt from scratch and never holds values left over from a
                // longer earlier list.
                valuesNode.RemoveAll();
                foreach (string str in variable.Values)
                {
                    XmlNode newChild = valuesNode.OwnerDocument.CreateElement("Value");
                    // For the "ValueUnitPair" unit each Value carries its own Unit attribute,
                    // always set to "NoUnit" here.
                    if (variable.Unit == "ValueUnitPair")
                    {
                        newChild.GetAttribute("Unit").Value = "NoUnit";
                    }
                    // "-NaN", "NaN", null and empty values are all written as "0", while the
                    // literal "empty" leaves the Value element with no text. For example, values
                    // ["1.5", "NaN", "empty"] become <Value>1.5</Value><Value>0</Value><Value/>.
                    if (((((str == "-NaN") || (str == "NaN")) || (str == null)) || (str == string.Empty)))
                    {
                        newChild.InnerText = "0";
                    }
                    else if ((str != "empty"))
                    {
                        newChild.InnerText = str;
                    }
                    valuesNode.AppendChild(newChild);
                }
            }
            else if (node != null)
            {
                parentCollectionNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// Merges the model into an existing file in place. The file must already contain
        /// /OPGCase/APIData/Case with KeywordCollection, NCCollection and
        /// Library/Flowpath/KeywordCollection children, because each SelectSingleNode result is
        /// used without a null check. DomainSubModels is not touched. Keyword and connection nodes
        /// that are absent from the model stay in the file; the only nodes this path removes are
        /// Key nodes whose variable has no values.
        /// </summary>
        public void Update(OlgaModel olga, string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            XmlNode node = doc.SelectSingleNode("/OPGCase/APIData/Case");
            XmlNode parentCollectionNode = node.SelectSingleNode("KeywordCollection");
            this.UpdateCaseProperties(olga, parentCollectionNode);
            // Connections and network equipment share the same NCCollection node, which matches
            // the layout Write produces.
            parentCollectionNode = node.SelectSingleNode("NCCollection");
            this.UpdateConnections(olga, parentCollectionNode);
            this.UpdateEquipment(olga, parentCollectionNode);
            parentCollectionNode = node.SelectSingleNode("Library/Flowpath/KeywordCollection");
            this.UpdateLibrary(olga, parentCollectionNode);
            // Saves back to the same path it loaded from, so the original content is replaced only
            // after every update step has succeeded in memory.
            doc.Save(filename);
        }

        /// <summary>
        /// Reflects over the public properties of the case definition and updates each OlgaKeyword
        /// it finds, plus every element of any List&lt;BlackOilComponent&gt; or
        /// List&lt;BlackOilFeed&gt;. Properties of other types, and null values, match none of the
        /// type tests and are skipped.
        /// </summary>
        private void UpdateCaseProperties(OlgaModel olga, XmlNode parentCollectionNode)
        {
            OlgaCaseDefinition caseDefinition = olga.Case.CaseDefinition;
            using (IEnumerator<PropertyInfo> enumerator = ((IEnumerable<PropertyInfo>)caseDefinition.GetType().GetProperties()).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PropertyInfo info = enumerator.Current;
                    var value = info.GetValue(caseDefinition, null);
                    if (value is OlgaKeyword)
                    {
                        this.UpdateKeyword(value as OlgaKeyword, parentCollectionNode);
                    }
                    else
                    {
                        List<BlackOilComponent> list;
                        if ((list = value as List<BlackOilComponent>) != null)
                        {
                            using (List<BlackOilComponent>.Enumerator enumerator2 = list.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    BlackOilComponent current = enumerator2.Current;
                                    this.UpdateKeyword(current, parentCollectionNode);
                                }
                                // The continue runs after the using block disposes the enumerator
                                // and moves on to the next property, skipping the feed-list test
                                // that could not match anyway.
                                continue;
                            }
                        }
                        List<BlackOilFeed> feeds;
                        if ((feeds = value as List<BlackOilFeed>) != null)
                        {
                            foreach (BlackOilFeed feed in feeds)
                            {
                                this.UpdateKeyword(feed, parentCollectionNode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds or creates one Connection element per model connection and refreshes the Name
        /// attribute of both of its terminals.
        /// </summary>
        private void UpdateConnections(OlgaModel model, XmlNode parentCollectionNode)
        {
            OlgaConnectionCollection connectionCollection = model.Case.FlowComponent.ConnectionCollection;
            XmlNode node = parentCollectionNode.SelectSingleNode("ConnectionCollection");
            foreach (OlgaConnection connection in connectionCollection.Connections)
            {
                // The XPath matches a Connection that has a Terminal with each NCTag, in either
                // order. For example, a model connection A→B finds an existing element whose
                // terminals are listed B then A.
                XmlNode newChild = node.SelectSingleNode("Connection[Terminal[@NCTag='" + connection.Terminal1.NCTag + "'] and Terminal[@NCTag='" + connection.Terminal2.NCTag + "']]");
                if (newChild == null)
                {
                    newChild = this.CreateConnection(connection, node);
                }
                // Terminals are located by NCTag again instead of by position, because a matched
                // element may list its terminals in the opposite order to the model.
                newChild.SelectSingleNode("Terminal[@NCTag='" + connection.Terminal1.NCTag + "']").GetAttribute("Name").Value = connection.Terminal1.Name;
                newChild.SelectSingleNode("Terminal[@NCTag='" + connection.Terminal2.NCTag + "']").GetAttribute("Name").Value = connection.Terminal2.Name;
            }
        }

        /// <summary>
        /// Updates each non-null network equipment item as a keyword directly under NCCollection;
        /// null entries in the list are skipped.
        /// </summary>
        private void UpdateEquipment(OlgaModel model, XmlNode parentCollectionNode)
        {
            foreach (NetworkEquipment equipment in model.Case.FlowComponent.NetworkCollection.NetworkEquipment)
            {
                if (equipment != null)
                {
                    this.UpdateKeyword(equipment, parentCollectionNode);
                }
            }
        }

        /// <summary>
        /// Uses the static flowpath library rather than anything on the model parameter, so every
        /// file gets the same library items whatever model is passed.
        /// </summary>
        private void UpdateLibrary(OlgaModel model, XmlNode parentCollectionNode)
        {
            foreach (OlgaLibraryItem item in OlgaLibrary.FlowpathLibrary.Items)
            {
                if (item != null)
                {
                    this.UpdateKeyword(item, parentCollectionNode);
                }
            }
        }

        /// <summary>
        /// Finds the keyword's element by NodeName and the text of its Tag child, creating it if
        /// missing, and then updates its child collection from the keyword's properties. A keyword
        /// whose Tag is null is skipped together with all its nested content.
        /// </summary>
        private void UpdateKeyword(OlgaKeyword keyword, XmlNode parentCollectionNode)
        {
            if (keyword.Tag != null)
            {
                string tag = keyword.Tag;
                XmlNode node = parentCollectionNode.SelectSingleNode(keyword.NodeName + "[Tag='" + tag + "']");
                if (node == null)
                {
                    node = this.CreateKeyword(keyword, parentCollectionNode);
                }
                else
                {
                    // Only an existing node needs its Type refreshed; CreateKeyword already writes
                    // Type for a new node.
                    node.SelectSingleNode("Type").InnerText = keyword.Type;
                }
                XmlNode collectionNode = null;
                // The child collection chosen here must match the one CreateKeyword adds, because
                // both are picked by IsKeywordCollectionNode. A KeywordCollection gets only
                // ParentTag, while a KeyCollection gets both ParentTag and ParentType.
                if (keyword.IsKeywordCollectionNode)
                {
                    collectionNode = node.SelectSingleNode("KeywordCollection");
                    collectionNode.GetAttribute("ParentTag").Value = keyword.Tag;
                }
                else
                {
                    collectionNode = node.SelectSingleNode("KeyCollection");
                    collectionNode.GetAttribute("ParentTag").Value = keyword.Tag;
                    collectionNode.GetAttribute("ParentType").Value = keyword.Type;
                }
                // Variables and nested keywords are merged into this keyword's own collection
                // node, so recursion builds the tree one level per nesting.
                using (IEnumerator<PropertyInfo> enumerator = ((IEnumerable<PropertyInfo>)keyword.GetType().GetProperties()).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PropertyInfo info = enumerator.Current;
                        var value = info.GetValue(keyword, null);
                        if (value is OlgaVariable)
                        {
                            this.UpdateVariable(value as OlgaVariable, collectionNode);
                        }
                        else
                        {
                            if (value is OlgaKeyword)
                            {
                                // Nested keywords recurse into the same method with this keyword's
                                // collection as their parent.
                                this.UpdateKeyword(value as OlgaKeyword, collectionNode);
                                continue;
                            }
                            List<OlgaPipe> list;
                            if ((list = value as List<OlgaPipe>) != null)
                            {
                                using (List<OlgaPipe>.Enumerator enumerator2 = list.GetEnumerator())
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        OlgaPipe current = enumerator2.Current;
                                        this.UpdateKeyword(current, collectionNode);
                                    }
                                    continue;
                                }
                            }
                            List<ProcessEquipment> equipmentList;
                            if ((equipmentList = value as List<ProcessEquipment>) != null)
                            {
                                using (List<ProcessEquipment>.Enumerator enumerator3 = equipmentList.GetEnumerator())
                                {
                                    while (enumerator3.MoveNext())
                                    {
                                        ProcessEquipment equipment = enumerator3.Current;
                                        this.UpdateKeyword(equipment, collectionNode);
                                    }
                                    continue;
                                }
                            }
                            List<HeatTransfer> heatTransfers;
                            if ((heatTransfers = value as List<HeatTransfer>) != null)
                            {
                                using (List<HeatTransfer>.Enumerator enumerator4 = heatTransfers.GetEnumerator())
                                {
                                    while (enumerator4.MoveNext())
                                    {
                                        HeatTransfer current = enumerator4.Current;
                                        this.UpdateKeyword(current, collectionNode);
                                    }
                                    continue;
                                }
                            }
                            // A plain list of variables is merged one by one, exactly like single
                            // OlgaVariable properties.
                            List<OlgaVariable> variables;
                            if ((variables = value as List<OlgaVariable>) != null)
                            {
                                foreach (OlgaVariable variable in variables)
                                {
                                    this.UpdateVariable(variable, collectionNode);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Connection with two Terminal children that carry only NCTag and appends it to
        /// the collection. UpdateConnections then sets the Name attributes right after this
        /// returns.
        /// </summary>
        private XmlNode CreateConnection(OlgaConnection connection, XmlNode parentCollection)
        {
            XmlNode newChild = parentCollection.OwnerDocument.CreateElement("Connection");
            XmlNode terminal1Node = parentCollection.OwnerDocument.CreateElement("Terminal");
            terminal1Node.GetAttribute("NCTag").Value = connection.Terminal1.NCTag;
            newChild.AppendChild(terminal1Node);
            XmlNode terminal2Node = parentCollection.OwnerDocument.CreateElement("Terminal");
            terminal2Node.GetAttribute("NCTag").Value = connection.Terminal2.NCTag;
            newChild.AppendChild(terminal2Node);
            parentCollection.AppendChild(newChild);
            return newChild;
        }

        /// <summary>
        /// Creates an element named by keyword.NodeName with Tag and Type children and an empty
        /// KeyCollection or KeywordCollection, and appends it to the parent. The collection's
        /// ParentTag and ParentType attributes are set afterwards by UpdateKeyword.
        /// </summary>
        private XmlNode CreateKeyword(OlgaKeyword keyword, XmlNode parentCollectionNode)
        {
            XmlNode newChild = parentCollectionNode.OwnerDocument.CreateElement(keyword.NodeName);
            XmlNode tagNode = parentCollectionNode.OwnerDocument.CreateElement("Tag");
            tagNode.InnerText = keyword.Tag;
            XmlNode typeNode = parentCollectionNode.OwnerDocument.CreateElement("Type");
            typeNode.InnerText = keyword.Type;
            parentCollectionNode.AppendChild(newChild);
            newChild.AppendChild(tagNode);
            newChild.AppendChild(typeNode);
            // Must stay in step with the IsKeywordCollectionNode test in UpdateKeyword, which
            // selects this child by the same name.
            string collectionName = "KeyCollection";
            if (keyword.IsKeywordCollectionNode)
            {
                collectionName = "KeywordCollection";
            }
            typeNode = parentCollectionNode.OwnerDocument.CreateElement("Type");
            typeNode.InnerText = keyword.Type;
            XmlNode collectionNode = parentCollectionNode.OwnerDocument.CreateElement(collectionName);
            newChild.AppendChild(collectionNode);
            return newChild;
        }

        /// <summary>
        /// Creates an empty Key element with DefaultUnit, Unit and Values children, in the order
        /// UpdateVariable expects to fill them.
        /// </summary>
        private XmlNode CreateVariableNode(OlgaVariable variable, XmlNode parentCollectionNode)
        {
            XmlNode newChild = parentCollectionNode.OwnerDocument.CreateElement("Key");
            newChild.GetAttribute("Name").Value = variable.Name;
            XmlNode defaultUnitNode = parentCollectionNode.OwnerDocument.CreateElement("DefaultUnit");
            newChild.AppendChild(defaultUnitNode);
            XmlNode unitNode = parentCollectionNode.OwnerDocument.CreateElement("Unit");
            newChild.AppendChild(unitNode);
            XmlNode valuesNode = parentCollectionNode.OwnerDocument.CreateElement("Values");
            newChild.AppendChild(valuesNode);
            parentCollectionNode.AppendChild(newChild);
            return newChild;
        }

        /// <summary>
        /// Writes a complete file from scratch, overwriting any existing file at the path, as
        /// UTF-16 with indentation. The root OPGCase carries MajorVersion 7 and MinorVersion 2 and
        /// holds DomainSubModels, APIData/Case, and empty Studies, VirtualObjectCollection and
        /// Plugins elements. Case in turn holds KeywordCollection, NCCollection and Library.
        /// </summary>
        public void Write(OlgaModel olga, string filename)
        {
            Logger.Write("Writing File Started", MessageType.mtInfo);
            XmlTextWriter xmlWriter = new XmlTextWriter(filename, Encoding.Unicode)
            {
                Formatting = Formatting.Indented
            };
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("OPGCase");
            xmlWriter.WriteAttributeString("MajorVersion", "7");
            xmlWriter.WriteAttributeString("MinorVersion", "2");
            xmlWriter.WriteStartElement("DomainSubModels");
            this.WriteDomainSubModels(olga.DomainSubModels, xmlWriter);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("APIData");
            xmlWriter.WriteStartElement("Case");
            xmlWriter.WriteStartElement("KeywordCollection");
            xmlWriter.WriteAttributeString("ParentTag", "Case");
            // Same property walk as UpdateCaseProperties: OlgaKeyword properties and the
            // BlackOilComponent and BlackOilFeed lists are written, and everything else is
            // skipped. Element order follows the order GetProperties returns.
            using (IEnumerator<PropertyInfo> enumerator = ((IEnumerable<PropertyInfo>)olga.Case.CaseDefinition.GetType().GetProperties()).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PropertyInfo info = enumerator.Current;
                    var value = info.GetValue(olga.Case.CaseDefinition, null);
                    if (value is OlgaKeyword)
                    {
                        this.WriteKeyword(value as OlgaKeyword, xmlWriter);
                    }
                    else
                    {
                        List<BlackOilComponent> list;
                        if ((list = value as List<BlackOilComponent>) != null)
                        {
                            using (List<BlackOilComponent>.Enumerator enumerator2 = list.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    BlackOilComponent current = enumerator2.Current;
                                    this.WriteKeyword(current, xmlWriter);
                                }
                                continue;
                            }
                        }
                        List<BlackOilFeed> feeds;
                        if ((feeds = value as List<BlackOilFeed>) != null)
                        {
                            foreach (BlackOilFeed feed in feeds)
                            {
                                this.WriteKeyword(feed, xmlWriter);
                            }
                        }
                    }
                }
            }
            // Closes the case KeywordCollection before NCCollection opens; each WriteStartElement
            // in this method is paired with exactly one WriteEndElement.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("NCCollection");
            xmlWriter.WriteAttributeString("ParentTag", "Case");
            this.WriteConnections(olga.Case.FlowComponent.ConnectionCollection, xmlWriter);
            this.WriteEquipment(olga.Case.FlowComponent.NetworkCollection, xmlWriter);
            xmlWriter.WriteEndElement();
            this.WriteLibrary(xmlWriter);
            // These two calls close Case and then APIData, so Studies and the following elements
            // become siblings of APIData under OPGCase.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Studies");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("VirtualObjectCollection");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Plugins");
            xmlWriter.WriteEndElement();
            // Closes the root OPGCase element.
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
            Logger.Write("Writing File Completed", MessageType.mtInfo);
        }

        /// <summary>
        /// Writes each non-null network equipment item as a keyword inside NCCollection, after
        /// ConnectionCollection.
        /// </summary>
        private void WriteEquipment(OlgaNetworkCollection networkCollection, XmlTextWriter xmlWriter)
        {
            foreach (NetworkEquipment equipment in networkCollection.NetworkEquipment)
            {
                if (equipment != null)
                {
                    this.WriteKeyword(equipment, xmlWriter);
                }
            }
        }

        /// <summary>
        /// Always writes a ConnectionCollection element, even when there are no connections. Each
        /// connection becomes two Terminal elements that carry NCTag and Name, Terminal1 first.
        /// </summary>
        private void WriteConnections(OlgaConnectionCollection connections, XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("ConnectionCollection");
            foreach (OlgaConnection connection in connections.Connections)
            {
                xmlWriter.WriteStartElement("Connection");
                xmlWriter.WriteStartElement("Terminal");
                xmlWriter.WriteAttributeString("NCTag", connection.Terminal1.NCTag);
                xmlWriter.WriteAttributeString("Name", connection.Terminal1.Name);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("Terminal");
                xmlWriter.WriteAttributeString("NCTag", connection.Terminal2.NCTag);
                xmlWriter.WriteAttributeString("Name", connection.Terminal2.Name);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes a keyword as an NC or Keyword element holding Tag, Type and a child collection,
        /// then recurses through its properties as UpdateKeyword does. A keyword with a null Tag
        /// produces no output at all.
        /// </summary>
        private void WriteKeyword(OlgaKeyword keyword, XmlTextWriter xmlWriter)
        {
            if (keyword.Tag != null)
            {
                // The outer element is NC only for NetworkEquipment whose Type is not "PARAMETERS"
                // and that is neither an OlgaLibraryItem nor a ProcessEquipment; every other
                // keyword becomes Keyword.
                if (((keyword is NetworkEquipment) && (keyword.Type != "PARAMETERS")) && (!(keyword is OlgaLibraryItem) && !(keyword is ProcessEquipment)))
                {
                    xmlWriter.WriteStartElement("NC");
                }
                else
                {
                    xmlWriter.WriteStartElement("Keyword");
                }
                xmlWriter.WriteStartElement("Tag");
                xmlWriter.WriteString(keyword.Tag);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("Type");
                xmlWriter.WriteString(keyword.Type);
                xmlWriter.WriteEndElement();
                // This test does not exclude OlgaLibraryItem, so a library item that is also
                // NetworkEquipment gets a Keyword element but a KeywordCollection. For example, a
                // NetworkEquipment with Type "PARAMETERS" gets Keyword plus a KeyCollection that
                // carries both ParentTag and ParentType.
                if (((keyword is NetworkEquipment) && (keyword.Type != "PARAMETERS")) && !(keyword is ProcessEquipment))
                {
                    xmlWriter.WriteStartElement("KeywordCollection");
                    xmlWriter.WriteAttributeString("ParentTag", keyword.Tag);
                }
                else
                {
                    xmlWriter.WriteStartElement("KeyCollection");
                    xmlWriter.WriteAttributeString("ParentTag", keyword.Tag);
                    xmlWriter.WriteAttributeString("ParentType", keyword.Type);
                }
                // Property values are written inside the collection element opened above, so
                // nested keywords and variables end up as its children.
                using (IEnumerator<PropertyInfo> enumerator = ((IEnumerable<PropertyInfo>)keyword.GetType().GetProperties()).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PropertyInfo info = enumerator.Current;
                        var value = info.GetValue(keyword, null);
                        if (value is OlgaVariable)
                        {
                            this.WriteVariable(value as OlgaVariable, xmlWriter);
                        }
                        else
                        {
                            if (value is OlgaKeyword)
                            {
                                this.WriteKeyword(value as OlgaKeyword, xmlWriter);
                                continue;
                            }
                            List<OlgaPipe> list;
                            if ((list = value as List<OlgaPipe>) != null)
                            {
                                using (List<OlgaPipe>.Enumerator enumerator2 = list.GetEnumerator())
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        OlgaPipe pipe = enumerator2.Current;
                                        this.WriteKeyword(pipe, xmlWriter);
                                    }
                                    continue;
                                }
                            }
                            List<ProcessEquipment> equipmentList;
                            if ((equipmentList = value as List<ProcessEquipment>) != null)
                            {
                                using (List<ProcessEquipment>.Enumerator enumerator3 = equipmentList.GetEnumerator())
                                {
                                    while (enumerator3.MoveNext())
                                    {
                                        ProcessEquipment equipment = enumerator3.Current;
                                        this.WriteKeyword(equipment, xmlWriter);
                                    }
                                    continue;
                                }
                            }
                            List<HeatTransfer> heatTransfers;
                            if ((heatTransfers = value as List<HeatTransfer>) != null)
                            {
                                using (List<HeatTransfer>.Enumerator enumerator4 = heatTransfers.GetEnumerator())
                                {
                                    while (enumerator4.MoveNext())
                                    {
                                        HeatTransfer transfer = enumerator4.Current;
                                        this.WriteKeyword(transfer, xmlWriter);
                                    }
                                    continue;
                                }
                            }
                            List<OlgaVariable> variables;
                            if ((variables = value as List<OlgaVariable>) != null)
                            {
                                foreach (OlgaVariable variable in variables)
                                {
                                    this.WriteVariable(variable, xmlWriter);
                                }
                            }
                        }
                    }
                }
                // Closes the collection element and then the NC or Keyword element.
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one Key element with its Name, DefaultUnit, Unit and Values. A variable with no
        /// values produces nothing, which matches UpdateVariable removing such a Key.
        /// </summary>
        private void WriteVariable(OlgaVariable var, XmlTextWriter xmlWriter)
        {
            if (var.Values.Count > 0)
            {
                xmlWriter.WriteStartElement("Key");
                xmlWriter.WriteAttributeString("Name", var.Name);
                xmlWriter.WriteStartElement("DefaultUnit");
                if (var.DefaultUnit != null)
                {
                    xmlWriter.WriteValue(var.DefaultUnit);
                }
                else
                {
                    xmlWriter.WriteValue("NoUnit");
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("Unit");
                if (var.Unit != null)
                {
                    xmlWriter.WriteValue(var.Unit);
                }
                else
                {
                    xmlWriter.WriteValue("NoUnit");
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("Values");
                if (var.Values.Count > 0)
                {
                    foreach (string str in var.Values)
                    {
                        xmlWriter.WriteStartElement("Value");
                        // Each Value gets a Unit="NoUnit" attribute only when the variable's unit
                        // is "ValueUnitPair".
                        if (var.Unit == "ValueUnitPair")
                        {
                            xmlWriter.WriteAttributeString("Unit", "NoUnit");
                        }
                        // Uses the same substitutions as UpdateVariable: NaN forms, null and empty
                        // become "0", and "empty" yields a Value element with no text.
                        if (((((str == "-NaN") || (str == "NaN")) || (str == null)) || (str == string.Empty)))
                        {
                            xmlWriter.WriteValue("0");
                        }
                        else if ((str != "empty"))
                        {
                            xmlWriter.WriteValue(str);
                        }
                        xmlWriter.WriteEndElement();
                    }
                }
                else
                {
                    xmlWriter.WriteStartElement("Value");
                    xmlWriter.WriteValue(string.Empty);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes Library/Flowpath/KeywordCollection with ParentTag "FlowpathLibrary" and fills it
        /// from the static flowpath library; null items are skipped. Update looks for this same
        /// path when it merges.
        /// </summary>
        private void WriteLibrary(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Library");
            xmlWriter.WriteStartElement("Flowpath");
            xmlWriter.WriteStartElement("KeywordCollection");
            xmlWriter.WriteAttributeString("ParentTag", "FlowpathLibrary");
            foreach (OlgaLibraryItem item in OlgaLibrary.FlowpathLibrary.Items)
            {
                if (item != null)
                {
                    this.WriteKeyword(item, xmlWriter);
                }
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Wraps the diagram output in a Diagram element inside DomainSubModels.
        /// </summary>
        private void WriteDomainSubModels(DomainSubModels dsm, XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Diagram");
            this.WriteDiagram(dsm, xmlWriter);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes CaseHost/ViewSettings containing Header, Position, Docked and
        /// Details/ViewTypeIdentifier. Position and Docked are formatted with the invariant
        /// culture, so the output does not depend on the machine's locale.
        /// </summary>
        private void WriteCaseHost(CaseHost caseHost, XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("CaseHost");
            xmlWriter.WriteStartElement("ViewSettings");
            xmlWriter.WriteStartElement("Header");
            xmlWriter.WriteString(caseHost.Header);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Position");
            xmlWriter.WriteString(caseHost.Position.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Docked");
            xmlWriter.WriteString(caseHost.Docked.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Details");
            xmlWriter.WriteStartElement("ViewTypeIdentifier");
            xmlWriter.WriteString(caseHost.ViewTypeID);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes one VisualObject per diagram object, then a Properties element with ZoomFactor
        /// fixed at "100" and the stored scroll offsets. All numbers use the invariant culture, so
        /// a value such as 12.5 is written with a dot even on locales that use a comma.
        /// </summary>
        private void WriteDiagram(DomainSubModels dsm, XmlTextWriter xmlWriter)
        {
            foreach (VisualObject visualObject in dsm.Diagram.Objects)
            {
                xmlWriter.WriteStartElement("VisualObject");
                xmlWriter.WriteAttributeString("Id", visualObject.ID);
                xmlWriter.WriteStartElement("Bounds");
                xmlWriter.WriteAttributeString("top", visualObject.Bounds.Top.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteAttributeString("left", visualObject.Bounds.Left.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteAttributeString("width", visualObject.Bounds.Width.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteAttributeString("height", visualObject.Bounds.Height.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteEndElement();
                // ControlPoints is written only when the object has a non-null, non-empty point
                // list, so objects without points have just Bounds.
                if ((visualObject.AllPoints != null) && (visualObject.AllPoints.Count > 0))
                {
                    xmlWriter.WriteStartElement("ControlPoints");
                    // Each point is written as a PointF element holding separate X and Y child
                    // elements, in list order.
                    foreach (PointF point in visualObject.AllPoints)
                    {
                        xmlWriter.WriteStartElement("PointF");
                        xmlWriter.WriteStartElement("X");
                        xmlWriter.WriteString(point.X.ToString(CultureInfo.InvariantCulture));
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("Y");
                        xmlWriter.WriteString(point.Y.ToString(CultureInfo.InvariantCulture));
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteStartElement("Properties");
            xmlWriter.WriteStartElement("ZoomFactor");
            xmlWriter.WriteString("100");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("ScrollX");
            xmlWriter.WriteString(dsm.TheProperties.ScrollX.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("ScrollY");
            xmlWriter.WriteString(dsm.TheProperties.ScrollY.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }
    }
}
