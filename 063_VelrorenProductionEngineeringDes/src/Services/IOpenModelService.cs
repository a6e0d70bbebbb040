namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>Opens a .pips model file in the desktop.</summary>
    public interface IOpenModelService
    {
        void OpenPipsFile(string pipsFilePath);
    }
}
