/*
 * Holds one output setting, DTOut, which is created under its name so it is non-null on a new
 * object.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaOutput : OlgaKeyword
    {
        public OlgaVariable DTOut { get; set; }

        public OlgaOutput()
        {
            DTOut = new OlgaVariable("DTOUT");
        }
    }
}
