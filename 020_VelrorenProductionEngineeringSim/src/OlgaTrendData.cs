/*
 * Holds one VARIABLE entry for trend data. OlgaCaseDefinition.TrendData builds it on first read.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaTrendData : OlgaKeyword
    {
        public OlgaVariable Variable { get; set; }

        public OlgaTrendData()
        {
            Variable = new OlgaVariable("VARIABLE");
        }
    }
}
