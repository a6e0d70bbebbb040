/*
 * An OlgaKeyword subclass holding one VARIABLE entry, which the constructor creates with no
 * values.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class SeperatorTrendData : OlgaKeyword
    {
        public OlgaVariable Variable { get; set; }

        public SeperatorTrendData()
        {
            Variable = new OlgaVariable("VARIABLE");
        }
    }
}
