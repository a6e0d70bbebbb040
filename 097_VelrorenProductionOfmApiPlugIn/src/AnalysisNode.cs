/*
 * Holds a node's name, path, type label and identifier as strings set by the four-argument
 * constructor; the parameterless constructor leaves all four null, and only the class or a
 * subclass can reassign them.
 */
namespace Velroren.Production.Ofm.Api.PlugIn
{
    [System.Diagnostics.DebuggerDisplay("Path = {Path}")]
    public class AnalysisNode
    {
        public AnalysisNode()
        {
        }

        public AnalysisNode(string name, string path, string nodeTypeLabel, string nodeGuid)
        {
            Name = name;
            Path = path;
            NodeTypeLabel = nodeTypeLabel;
            NodeGuid = nodeGuid;
        }

        public string Name { get; protected set; }
        public string Path { get; protected set; }
        public string NodeTypeLabel { get; protected set; }
        public string NodeGuid { get; protected set; }

    }
}
