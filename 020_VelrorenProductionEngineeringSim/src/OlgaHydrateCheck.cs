/*
 * Holds the FROMFILE, PRESSURE and TEMPERATURE variables of an OLGA keyword. The constructor
 * creates each variable under its key and adds no values.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaHydrateCheck : OlgaKeyword
    {
        public OlgaVariable Temperature { get; set; }

        public OlgaVariable Pressure { get; set; }

        public OlgaVariable FromFile { get; set; }

        public OlgaHydrateCheck()
        {
            FromFile = new OlgaVariable("FROMFILE");
            Pressure = new OlgaVariable("PRESSURE");
            Temperature = new OlgaVariable("TEMPERATURE");
        }
    }
}
