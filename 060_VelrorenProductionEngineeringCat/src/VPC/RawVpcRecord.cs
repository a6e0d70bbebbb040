namespace Velroren.Production.Engineering.Catalogs.VPC
{
    /// <summary>
    /// One valve row of the VPC database as the CSV reader gives it; the fields are read by
    /// position, in the order they are declared here.
    /// </summary>
    class RawVpcRecord
    {
        public string Name { get; set; }
        public int PPO { get; set; }
        public double PortSize { get; set; }
        public double BellowsArea { get; set; }
    }
}
