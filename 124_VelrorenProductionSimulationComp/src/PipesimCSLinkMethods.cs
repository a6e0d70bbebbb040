using System.IO;
using PipesimCSLink;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Loads the engine link (PsLink) before a calculation.
    /// </summary>
    public static class PipesimCSLinkMethods
    {
        /// <summary>
        /// Loads the engine libraries from this assembly's folder, where they are installed beside
        /// the program; once they are loaded it does nothing.
        /// </summary>
        public static void LoadLibrary()
        {
            if (PsLink.IsLoaded)
            {
                return;
            }

            PsLink.Load(Path.GetDirectoryName(typeof(PipesimCSLinkMethods).Assembly.Location));
        }
    }
}
