namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// A module of the desktop application, which the application starts "from the outside" (not
    /// through Prism's modularity): it registers its services when initialized, integrates with the
    /// other modules and with the presentation, and removes what it registered when disintegrated.
    /// </summary>
    public interface IPipesimModule
    {
        void Initialize();

        void Integrate();

        void IntegratePresentation();

        void Disintegrate();
    }
}
