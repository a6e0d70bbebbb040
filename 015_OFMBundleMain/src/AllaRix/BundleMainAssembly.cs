using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// The installer engine's managed host creates the bootstrapper application this names.
[assembly: BootstrapperApplication(typeof(AllaRix.BundleMain))]
