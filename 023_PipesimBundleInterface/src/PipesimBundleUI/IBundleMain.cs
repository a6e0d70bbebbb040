/*
 * Contract the bundle entry object exposes to the UI: the WiX engine and command, a semaphore,
 * shared reboot, state and success values, and helpers such as disk-space checks and adding or
 * removing the restart task.
 */
using System.Threading;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PipesimBundleUI
{
    public interface IBundleMain
    {
        Engine engine { get; }
        Command command { get; }
        Semaphore BundleSemaphore { get; }

        RebootPage DoAReboot { get; set; }
        States BundleState { get; set; }
        bool SetupOk { get; set; }

        string GetAssemblyLocation(string assemblyName);
        string CheckForAvailableSpace(string requestedInstallDirectory);
        void UpdateAbsentPresentPackage(string packageId, bool present);
        bool Is32Bit();
        void AddRestartTask();
        void RemoveRestartTask();
    }
}
