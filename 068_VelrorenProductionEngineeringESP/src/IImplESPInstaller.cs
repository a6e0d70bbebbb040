namespace Velroren.Production.Engineering.ESPDesign
{
    using Velroren.Production.Engineering.UI.Chart;

    using vess = Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Specification for ESP pump install and review
    /// </summary>
    public interface IImplESPInstaller
    {
        /// <summary>
        /// Execute the installation of ESP pump
        /// </summary>
        void InstallPump();
    }
}
