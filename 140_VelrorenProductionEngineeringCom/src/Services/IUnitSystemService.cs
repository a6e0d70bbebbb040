namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The desktop's unit system service; the shell removes it when it is disintegrated.
    /// </summary>
    public interface IUnitSystemService
    {
    }
}
