/*
 * Marks compositional data as Original (0) or Tuned (1).
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    public enum CompositionalDataType
    {
        Original = 0,
        Tuned = 1
    }
}
