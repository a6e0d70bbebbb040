/*
 * JSON Patch op names in lowercase; none comes first, so it is the default value.
 */
namespace Velroren.Production.Engineering.WebApi.JsonPatch
{
     public enum PatchOperation
    {
        none,
        replace,
        add,
        remove,
        test,
        move,
        copy,
    }
}
