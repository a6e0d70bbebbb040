// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    using global::System.ComponentModel;
    using global::System.Reflection;

    using Velroren.Production.Engineering.Model.Infrastructure.Engine;

    /// <summary>
    /// Resolves the database folder path. It prefers a value stored in the settings service under
    /// VpcPathSettingsName and otherwise uses a folder named Vpc next to the executing assembly.
    /// </summary>
    public class VpcPathProviderService : IVpcPathProviderService, INotifyPropertyChanged
    {
        private const string FolderName = "Vpc";
        private const string VpcPathSettingsName = "VpcDatabasePathSettings";

        public VpcPathProviderService()
        {
        }

        #region IVpcPathProviderService Members

        public event PropertyChangedEventHandler PropertyChanged;

        public string DefaultVPCDatabasePath
        {
            get
            {
                // If GetDirectoryName returns null, the result is just the relative folder name.
                var assemblyFolder = global::System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return global::System.IO.Path.Combine(assemblyFolder ?? string.Empty, FolderName);
            }
        }

        public string VPCDatabasePath
        {
            get
            {
                var settings = ServiceDirectory.GetService<ISettingsService>();
                // Without a settings service, the getter returns an empty string rather than the
                // default path.
                if (settings == null)
                {
                    return string.Empty;
                }

                return settings.GetValueOrDefault(VpcPathSettingsName, DefaultVPCDatabasePath);
            }

            set
            {
                // Comparing with the current effective value first means setting the same path
                // does nothing and raises no change event.
                if (VPCDatabasePath == value)
                {
                    return;
                }

                var settings = ServiceDirectory.GetService<ISettingsService>();
                if (settings == null)
                {
                    return;
                }

                // Choosing the default deletes the stored entry instead of saving it, so the path
                // follows the assembly location again.
                if (DefaultVPCDatabasePath == value)
                {
                    settings.DeleteValue(VpcPathSettingsName);
                }
                else
                {
                    settings.SetValue(VpcPathSettingsName, value);
                }

                // The event is raised only after the settings were actually updated.
                OnPropertyChanged(VpcPathSettingsName);
            }
        }

        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
