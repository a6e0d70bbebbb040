/*
 * Reads the entities section of a batch test. EntityCollection.Read walks the entity elements, and
 * each Entity reads its step type, step name, names and All flag from attributes. The StepType is
 * chosen from the step name first and from the StepType attribute second. Each value read, and
 * each missing value, is appended to the shared ExecuteBatchReport.ErrorStrings list.
 */
namespace Velroren.Production.Ofm.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class Entity
    {
        private List<string> _entityNames = new List<string>();
        /// <summary>
        /// Holds the lower-cased StepType attribute. When that attribute is absent, "category"
        /// stays, which makes Category the fallback step type.
        /// </summary>
        private string _stepTypeName = "category";

        public Entity()
        {
            this.StepName = "";
            this.All = false;
        }

        public StepType StepType { get; set; }

        /// <summary>
        /// Read appends to this list, so names accumulate over repeated reads of one Entity.
        /// </summary>
        public List<string> Names
        {
            get
            {
                return this._entityNames;
            }
        }

        public string StepName { get; set; }

        public bool All { get; set; }

        public bool Read(XmlNode topNode)
        {
            bool flag = false;
            XmlAttribute stepTypeAttribute = topNode.Attributes["StepType"];
            if (stepTypeAttribute != null)
            {
                this._stepTypeName = stepTypeAttribute.InnerText.ToLower();
                ExecuteBatchReport.ErrorStrings.Add(string.Format("StepType: {0}", this._stepTypeName));
            }
            else
            {
                ExecuteBatchReport.ErrorStrings.Add(string.Format("StepType Missing", new object[0]));
            }
            XmlAttribute stepNameAttribute = topNode.Attributes["StepName"];
            if (stepNameAttribute != null)
            {
                this.StepName = stepNameAttribute.InnerText;
                ExecuteBatchReport.ErrorStrings.Add(string.Format("StepName: {0}", this.StepName));
            }
            else
            {
                ExecuteBatchReport.ErrorStrings.Add("StepName is not specified for Entity");
            }
            // A Name attribute gives exactly one name. Without it, the inner text of every child
            // node becomes a name, whatever the child's element name.
            XmlAttribute nameAttribute = topNode.Attributes["Name"];
            if (nameAttribute != null)
            {
                this.Names.Add(nameAttribute.InnerText);
                ExecuteBatchReport.ErrorStrings.Add(string.Format("Name: {0}", nameAttribute.InnerText));
            }
            else
            {
                foreach (XmlNode childNode in topNode.ChildNodes)
                {
                    this.Names.Add(childNode.InnerText);
                    ExecuteBatchReport.ErrorStrings.Add(string.Format("Name: {0}", childNode.InnerText));
                }
            }
            if (this.Names.Count == 0)
            {
                ExecuteBatchReport.ErrorStrings.Add(string.Format("No Name is specified for Entity", new object[0]));
            }
            // All is reset before reading, so only the text "true", in any case, sets it on this
            // read.
            this.All = false;
            XmlAttribute allAttribute = topNode.Attributes["All"];
            if ((allAttribute != null) && (allAttribute.InnerText.ToLower() == "true"))
            {
                this.All = true;
            }
            ExecuteBatchReport.ErrorStrings.Add(string.Format("All Flag : {0}", this.All));
            // The step name wins over the StepType attribute, and the tests run in this order. For
            // example, StepName "Wellbore Archive" lower-cases to text containing "archive", which
            // is tested before "wellbore", so StepType becomes Archive. If no test matches,
            // StepType keeps its previous value.
            if (this.StepName.ToLower().Contains("archive"))
            {
                this.StepType = StepType.Archive;
            }
            else if (this.StepName.ToLower().Contains("completion"))
            {
                this.StepType = StepType.Completion;
            }
            else if (this.StepName.ToLower().Contains("wellbore"))
            {
                this.StepType = StepType.Wellbore;
            }
            else if (this._stepTypeName.Contains("category"))
            {
                this.StepType = StepType.Category;
            }
            else if (this._stepTypeName.Contains("pattern"))
            {
                this.StepType = StepType.Pattern;
            }
            ExecuteBatchReport.ErrorStrings.Add(string.Format("Step Category : {0}", this.StepType));
            return flag;
        }
    }

    public class EntityCollection : List<Entity>
    {
        public bool Read(XmlNode topNode)
        {
            bool flag = false;
            ExecuteBatchReport.ErrorStrings.Add(string.Format(" ", new object[0]));
            ExecuteBatchReport.ErrorStrings.Add(string.Format("Reading Entities:", new object[0]));
            foreach (XmlNode node in topNode.ChildNodes)
            {
                if (node.Name.ToLower() == "entity")
                {
                    ExecuteBatchReport.ErrorStrings.Add(string.Format(" ", new object[0]));
                    // Numbers are 1-based and continue from entities already in the collection.
                    // For example, a second entities element with two entries logs 3 and 4.
                    ExecuteBatchReport.ErrorStrings.Add(string.Format("Reading Entity {0}", base.Count + 1));
                    Entity item = new Entity();
                    item.Read(node);
                    base.Add(item);
                }
            }
            // Only the empty case is reported here; reading itself carries on as usual.
            if (base.Count == 0)
            {
                ExecuteBatchReport.ErrorStrings.Add("No Entity is specified");
            }
            return flag;
        }
    }
}
