namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A link of a network set between two junctions; its value is the shape record holding its
    /// line. A clone still points at the same junctions.
    /// </summary>
    public class Edge : NetworkElement, IEdge
    {
        public Edge() : base(null, null, null)
        {
        }

        public Edge(string id, string name, Junction fromJunction, Junction toJunction, ShapeRecord value)
            : base(id, name, value)
        {
            FromJunction = fromJunction;
            ToJunction = toJunction;
        }

        public Junction FromJunction { get; set; }

        public Junction ToJunction { get; set; }

        public EdgeType Type { get; set; }

        public EdgeFlowType Direction { get; set; }

        public bool HasMultiPointShape { get; set; }
    }
}
