/*
 * Holds one trend setting under the name DTPLOT, the same name OlgaProfile uses for its own
 * setting.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaTrend : OlgaKeyword
    {
        public OlgaVariable DTPlot { get; set; }
        public OlgaTrend()
        {
            DTPlot = new OlgaVariable("DTPLOT");
        }
    }
}
