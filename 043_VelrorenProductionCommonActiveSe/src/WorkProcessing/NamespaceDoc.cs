namespace Velroren.Production.Common.ActiveServices.WorkProcessing
{
    /// <summary>
    /// Contains base classes and interfaces to implement a work-processing only active object.
    /// </summary>
    class NamespaceDoc
    {
    }
}
