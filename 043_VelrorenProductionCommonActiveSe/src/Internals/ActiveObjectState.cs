/*
 * Three lifecycle states in declared order; an unset field defaults to Created.
 */
namespace Velroren.Production.Common.ActiveServices.Internals
{
    internal enum ActiveObjectState
    {
        Created,
        Started,
        Stopped
    }
}
