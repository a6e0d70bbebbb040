/*
 * Wraps a flowpath parameters keyword whose only own content is a LABEL variable created at
 * construction.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaFlowpathParameters : OlgaKeyword
    {
        public OlgaFlowpathParameters()
            : base()
        {
            this.Label = new OlgaVariable("LABEL");
        }

        public OlgaVariable Label { get; set; }
    }
}
