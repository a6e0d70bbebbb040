/*
 * Marks a value as user-defined or calculated.
 */
namespace Velroren.Production.Engineering.UI.Primitives
{
    internal enum ValueSpecification
    {
        UserDefined,

        Calculated
    };
}
