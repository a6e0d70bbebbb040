/*
 * Holds one profile setting, DTPlot, created under the name "DTPLOT". OlgaTrend uses the same
 * name, but the two are separate objects.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaProfile : OlgaKeyword
    {
        public OlgaVariable DTPlot { get; set; }

        public OlgaProfile()
        {
            DTPlot = new OlgaVariable("DTPLOT");
        }
    }
}
