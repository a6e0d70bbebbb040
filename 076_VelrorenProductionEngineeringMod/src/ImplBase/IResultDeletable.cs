namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    /// <summary>
    /// Should be implemented by results that create/store DB objects that are not automatically cleaned up
    /// when the Result is deleted.
    /// </summary>
    public interface IResultDeletable
    {
        // <summary>
        // Deletes additional db objects 
        // </summary>
        void Delete();
    }
}
