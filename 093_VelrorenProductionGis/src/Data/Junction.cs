namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A node of a network set; its value is the shape record holding its point.
    /// </summary>
    public class Junction : NetworkElement, IJunction
    {
        public Junction() : base(null, null, null)
        {
        }

        public Junction(string id, string name, ShapeRecord value) : base(id, name, value)
        {
        }

        public JunctionType Type { get; set; }
    }
}
