/*
 * Something that can be run by calling Run without arguments.
 */
namespace Velroren.Production.Common.ActiveServices.Internals
{
    internal interface ICanRun
    {
        void Run();
    }
}
