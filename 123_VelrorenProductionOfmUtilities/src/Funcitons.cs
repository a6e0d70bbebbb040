/*
 * Reads the functions of a batch test. Functions.Read creates a Function for each function
 * element. Each Function takes its Equation attribute text as is and logs the value, or its
 * absence, to ExecuteBatchReport.ErrorStrings.
 */
namespace Velroren.Production.Ofm.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class Function
    {
        public string Equation { get; set; }

        public bool Read(XmlNode topNode)
        {
            bool flag = false;
            // A function without an Equation attribute is still added to the list, with Equation
            // left null.
            XmlAttribute attribute = topNode.Attributes["Equation"];
            if (attribute != null)
            {
                this.Equation = attribute.InnerText;
                ExecuteBatchReport.ErrorStrings.Add(string.Format("Function:{0}", this.Equation));
                return flag;
            }
            ExecuteBatchReport.ErrorStrings.Add("No Equation is specified for Function");
            return flag;
        }
    }

    public class Functions : List<Function>
    {
        public bool Read(XmlNode topNode)
        {
            bool flag = false;
            ExecuteBatchReport.ErrorStrings.Add(string.Format(" ", new object[0]));
            ExecuteBatchReport.ErrorStrings.Add(string.Format("Reading Functions:", new object[0]));
            foreach (XmlNode node in topNode.ChildNodes)
            {
                // Element names are compared in lower case, so Function and FUNCTION both count,
                // while other children are skipped.
                if (node.Name.ToLower() == "function")
                {
                    ExecuteBatchReport.ErrorStrings.Add(string.Format("Reading Function {0}", base.Count + 1));
                    Function item = new Function();
                    item.Read(node);
                    base.Add(item);
                }
            }
            if (base.Count == 0)
            {
                ExecuteBatchReport.ErrorStrings.Add("No Function is specified");
            }
            return flag;
        }
    }
}
