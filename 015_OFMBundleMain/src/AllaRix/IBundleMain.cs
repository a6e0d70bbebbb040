/*
 * Contract for the installer bundle's central object, exposing the bootstrapper engine and
 * command, a semaphore, reboot and state flags, disk-space and package-presence helpers, and
 * adding or removing the restart task. The two enums give the reboot choice and the bundle's
 * current operation.
 */
using System.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace AllaRix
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

    public enum RebootPage
    {
        None,
        Reboot
    }

    public enum States
    {
        None,
        Install,
        Uninstall,
        Upgrade,
        Repair,
        Failed,
        Modify
    }
}
