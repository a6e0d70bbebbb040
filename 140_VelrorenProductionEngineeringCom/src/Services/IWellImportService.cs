namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The desktop's well import service; the shell removes it when it is disintegrated.
    /// </summary>
    public interface IWellImportService
    {
    }
}
