namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// The arguments a domain object is created with: its name.
    /// </summary>
    public interface ICreateArgs
    {
        string name { get; set; }
    }
}
