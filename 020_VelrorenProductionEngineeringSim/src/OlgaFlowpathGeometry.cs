/*
 * Represents a flowpath geometry keyword with LABEL, XSTART and YSTART variables. Each variable is
 * an OlgaVariable named by its keyword text and created empty at construction.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaFlowpathGeometry : OlgaKeyword
    {
        public OlgaFlowpathGeometry()
            : base()
        {
            this.YStart = new OlgaVariable("YSTART");
            this.XStart = new OlgaVariable("XSTART");
            this.Label = new OlgaVariable("LABEL");
        }

        public OlgaVariable Label { get; set; }
        public OlgaVariable XStart { get; set; }
        public OlgaVariable YStart { get; set; }
    }
}
