namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Named, strongly typed Geographic property descriptor.
    /// </summary>
    /// <typeparam name="PropertyType">Property Type.</typeparam>
    internal class GeographicProperty<PropertyType> : IGeographicProperty<PropertyType>, IGeographicProperty
    {
        private readonly string name;

        public GeographicProperty(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }
}
