/*
 * Three construction stages in declared order, valued 0 to 2.
 */
namespace Velroren.Production.Common.ActiveServices.Internals
{
    internal enum ActiveObjectCreationState
    {
        None,
        BaseConstruction,
        DerivedConstruction
    }
}
