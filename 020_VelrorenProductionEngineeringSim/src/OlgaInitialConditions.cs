/*
 * Holds initial-condition settings as seven OlgaVariable fields: pipe, inlet and outlet
 * temperature, inlet and outlet pressure, void fraction and water cut.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaInitialConditions : OlgaKeyword
    {
        /// <summary>
        /// Every variable is created empty and keyed by its upper-case keyword name, so callers
        /// only append values. No unit is set here, so whoever fills a variable also sets its Unit.
        /// </summary>
        public OlgaInitialConditions()
            : base()
        {
            this.Pipe = new OlgaVariable("PIPE");
            this.OutTemperature = new OlgaVariable("OUTTEMPERATURE");
            this.OutPressure = new OlgaVariable("OUTPRESSURE");
            this.WaterCut = new OlgaVariable("WATERCUT");
            this.VoidFraction = new OlgaVariable("VOIDFRACTION");
            this.InPressure = new OlgaVariable("INPRESSURE");
            this.InTemperature = new OlgaVariable("INTEMPERATURE");
        }

        public OlgaVariable Pipe { get; set; }
        public OlgaVariable InTemperature { get; set; }
        public OlgaVariable OutTemperature { get; set; }
        public OlgaVariable InPressure { get; set; }
        public OlgaVariable OutPressure { get; set; }
        public OlgaVariable VoidFraction { get; set; }
        public OlgaVariable WaterCut { get; set; }
    }
}
