/*
 * An OlgaKeyword subclass that declares no variables and whose constructor does nothing.
 */
using Velroren.Production.Engineering.DatabaseManager;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaWaxDeposition : OlgaKeyword
    {
        public OlgaWaxDeposition()
        {
        }
    }
}
