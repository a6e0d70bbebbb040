namespace Velroren.Production.Common.ActiveServices.Supervision
{
    /// <summary>Contains the supervision strategies and deciders for handling faults in child aggregates.</summary>
    internal class NamespaceDoc
    {
    }
}
