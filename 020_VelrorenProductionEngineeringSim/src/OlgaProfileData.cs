/*
 * Holds one VARIABLE entry for profile data. OlgaCaseDefinition creates it in its constructor
 * rather than on first read.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaProfileData : OlgaKeyword
    {
        public OlgaVariable Variable { get; set; }

        public OlgaProfileData()
        {
            Variable = new OlgaVariable("VARIABLE");
        }
    }
}
