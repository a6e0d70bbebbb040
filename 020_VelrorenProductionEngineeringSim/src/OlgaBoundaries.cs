/*
 * An abstract base for OLGA boundary equipment that holds PHASE and SECTION variables. Both
 * variables are non-null after construction unless replaced through their setters.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public abstract class OlgaBoundaries : ProcessEquipment
    {
        public enum PhaseType
        {
            GAS,
            WATER,
            OIL,
            LIQUID
        }

        public  OlgaVariable Phase { get; set; }

        /// <summary>
        /// Initialised at declaration, while Phase is set in the constructor.
        /// </summary>
        private OlgaVariable _section = new OlgaVariable("SECTION");

        public OlgaVariable Section
        {
            get { return _section; }
            set { _section = value; }
        }

        protected OlgaBoundaries()
        {
            Phase = new OlgaVariable("PHASE");
        }
    }
}
