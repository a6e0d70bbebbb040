using Velroren.Production.Engineering.LogicalNetwork.Nodes;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>The node under the mouse while a link is drawn, and its free port that the link would take.</summary>
    internal class CurrentHitSymbol
    {
        public CurrentHitSymbol(NodeBase hitSymbol, NodePortBase currentHitPort)
        {
            HitSymbol = hitSymbol;
            CurrentHitPort = currentHitPort;
        }

        public NodeBase HitSymbol { get; set; }

        public NodePortBase CurrentHitPort { get; set; }
    }
}
