namespace Velroren.Production.Common.ActiveServices.ActiveObjects
{
    /// <summary>
    /// Marks the interfaces through which active objects are handed out; every active object
    /// implements at least one interface derived from it.
    /// </summary>
    public interface IActiveObject
    {
    }
}
