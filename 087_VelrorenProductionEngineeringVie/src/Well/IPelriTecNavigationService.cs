namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Pelritec navigation service
    /// </summary>
    public interface IPelriTecNavigationService
    {
        /// <summary>
        /// Registers the navigator.
        /// </summary>
        void Register(IPelriTecNavigateFromValidation navigator);
    }
}
