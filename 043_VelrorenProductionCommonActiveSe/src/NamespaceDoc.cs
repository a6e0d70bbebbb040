namespace Velroren.Production.Common.ActiveServices
{
    /// <summary>
    /// A hierarchical and preemptive, multithreaded, fibered and pipelined actor (and active objects) system for .NET.
    /// </summary>
    class NamespaceDoc
    {
    }
}
