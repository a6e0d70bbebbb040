/*
 * Reads the workspace level of the batch XML. Workspaces.Read resolves the LogFile attribute and
 * reads each workspace child. Workspace.Read resolves the workspace's Name into a file path and
 * hands its tests children to Tests. Relative paths at both levels are taken from the folder of
 * the batch file, so BatchFileName must be set before Read.
 */
namespace Velroren.Production.Ofm.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    public class Workspace
    {
        private Tests _tests = new Tests();

        public string FilePath { get; set; }

        public Tests Tests
        {
            get
            {
                return this._tests;
            }
            set
            {
                this._tests = value;
            }
        }

        public bool Read(XmlNode topNode, string batchFileName)
        {
            bool flag = false;
            XmlAttribute attribute = topNode.Attributes["Name"];
            if (attribute != null)
            {
                // A missing Name leaves FilePath null and records nothing. With a batch file
                // "suite.xml" that has no folder part, GetDirectoryName gives an empty string, so
                // the name resolves against the current directory.
                string path = Path.Combine(Path.GetDirectoryName(batchFileName), attribute.InnerText);
                this.FilePath = Path.GetFullPath(path);
            }
            // Several tests children all append to one Tests list.
            foreach (XmlNode node in topNode.ChildNodes)
            {
                if (node.Name.ToLower() == "tests")
                {
                    this.Tests.Read(node, batchFileName);
                }
            }
            return flag;
        }
    }

    public class Workspaces : List<Workspace>
    {
        private string batchFileName;
        private string logFileName;

        public string BatchFileName
        {
            get
            {
                return this.batchFileName;
            }
            set
            {
                this.batchFileName = value;
            }
        }

        public string LogFileName
        {
            get
            {
                return this.logFileName;
            }
            set
            {
                this.logFileName = value;
            }
        }

        public bool Read(XmlNode topNode)
        {
            bool flag = false;
            XmlAttribute attribute = topNode.Attributes["LogFile"];
            if (attribute != null)
            {
                // ExecuteBatchReport writes to this resolved path when reading the batch fails.
                string path = Path.Combine(Path.GetDirectoryName(this.BatchFileName), attribute.InnerText);
                this.LogFileName = Path.GetFullPath(path);
            }
            foreach (XmlNode node in topNode.ChildNodes)
            {
                if (node.Name.ToLower() == "workspace")
                {
                    // A workspace is added only after its Read returns. So a workspace whose
                    // reading throws is left out, while earlier workspaces remain.
                    Workspace item = new Workspace();
                    item.Read(node, this.BatchFileName);
                    base.Add(item);
                }
            }
            return flag;
        }
    }
}
