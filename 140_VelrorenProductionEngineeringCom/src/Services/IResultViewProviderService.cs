namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The views of a kind of simulation result; a module registers one per result type.
    /// </summary>
    public interface IResultViewProvider
    {
    }

    /// <summary>
    /// The result view providers by result type.
    /// </summary>
    public interface IResultViewProviderService
    {
        void Register(string type, IResultViewProvider provider);

        IResultViewProvider GetProvider(string type);
    }
}
