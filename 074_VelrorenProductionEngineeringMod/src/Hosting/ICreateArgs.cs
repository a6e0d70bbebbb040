namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// The arguments a domain object is created with. The facades' CreateArgs classes carry its name
    /// (as name or Name); nothing reads it through this interface.
    /// </summary>
    public interface ICreateArgs
    {
    }
}
