/*
 * An OlgaKeyword subclass with an empty constructor and no members of its own.
 */
using Velroren.Production.Engineering.DatabaseManager;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaPig : OlgaKeyword
    {
        public OlgaPig()
        {
        }
    }
}
