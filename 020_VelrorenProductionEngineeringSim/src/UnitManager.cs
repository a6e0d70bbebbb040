namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// The units the case is written in: the unit system of the catalog that values are converted
    /// to, and the simulator's unit symbols.
    /// </summary>
    public class UnitManager
    {
        private UnitManager()
        {
            OlgaUnits = new Units();
        }

        public static UnitManager Instance { get; } = new UnitManager();

        public Units OlgaUnits { get; }

        /// <summary>The name of the catalog's unit system values are written in.</summary>
        public string UnitSystem { get; set; }
    }
}
