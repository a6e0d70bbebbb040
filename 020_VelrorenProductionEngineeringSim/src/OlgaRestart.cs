/*
 * Holds two restart settings, Write and DTWrite, both created in the constructor so neither is
 * null on a new object.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaRestart : OlgaKeyword
    {
        public OlgaVariable Write { get; set; }

        public OlgaVariable DTWrite { get; set; }
        public OlgaRestart()
        {
            DTWrite = new OlgaVariable("DTWRITE");
            Write = new OlgaVariable("WRITE");
        }
    }
}
