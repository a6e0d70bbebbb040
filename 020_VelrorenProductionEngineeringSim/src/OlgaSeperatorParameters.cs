/*
 * Extends the node parameters with separator variables for initial temperature, oil level and
 * pressure, efficiency, orientation, length, diameter, phase, ambient temperature, HHWATHOLDUP and
 * HHWATLEVEL. The constructor creates each variable under its OLGA key and leaves values and units
 * unset.
 */
using Velroren.Production.Engineering.DatabaseManager;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaSeperatorParameters : OlgaNodeParameters
    {
        public OlgaVariable InitTemperature { get; set; }

        public OlgaVariable InitOilLevel { get; set; }

        public OlgaVariable InitPressure { get; set; }

        public OlgaVariable Efficiency { get; set; }

        public OlgaVariable Orientation { get; set; }

        public OlgaVariable Length { get; set; }

        public OlgaVariable Diameter { get; set; }

        /// <summary>
        /// This Phase is declared on this class and is independent of OlgaBoundaries.Phase, since
        /// this type derives from OlgaNodeParameters.
        /// </summary>
        public OlgaVariable Phase { get; set; }

        public OlgaVariable TAmbient { get; set; }

        public OlgaVariable HHWatHoldup { get; set; }

        public OlgaVariable HHWatLevel { get; set; }

        /// <summary>
        /// Creates each variable with its key so that every property is non-null after
        /// construction.
        /// </summary>
        public OlgaSeperatorParameters()
        {
            HHWatLevel = new OlgaVariable("HHWATLEVEL");
            HHWatHoldup = new OlgaVariable("HHWATHOLDUP");
            TAmbient = new OlgaVariable("TAMBIENT");
            Phase = new OlgaVariable("PHASE");
            Diameter = new OlgaVariable("DIAMETER");
            Length = new OlgaVariable("LENGTH");
            Orientation = new OlgaVariable("ORIENTATION");
            Efficiency = new OlgaVariable("EFFICIENCY");
            InitPressure = new OlgaVariable("INITPRESSURE");
            InitOilLevel = new OlgaVariable("INITOILLEVEL");
            InitTemperature = new OlgaVariable("INITTEMPERATURE");
        }
    }
}
