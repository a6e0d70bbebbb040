/*
 * Declares a contract with one parameterless void relocation method.
 */
namespace Velroren.Production.Engineering.GISNetwork
{
   public interface IRelocateLogicalToGeographical
    {
        void RelocateLogicalToGeographical();
    }
}
