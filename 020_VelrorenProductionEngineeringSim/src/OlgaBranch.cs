/*
 * Models a branch keyword with GEOMETRY and FLUID variables, both created empty at construction so
 * callers only append values.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaBranch : OlgaKeyword
    {
        public OlgaBranch()
            : base()
        {
            this.Geometry = new OlgaVariable("GEOMETRY");
            this.Fluid = new OlgaVariable("FLUID");
        }

        public OlgaVariable Geometry { get; set; }
        public OlgaVariable Fluid { get; set; }
    }
}
