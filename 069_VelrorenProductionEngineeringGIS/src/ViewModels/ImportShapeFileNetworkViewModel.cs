using System;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.ShapeFiles;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    /// <summary>
    /// The dialog that imports a network from a polyline shape file: the chosen file is read, checked
    /// and handed to a network builder, and its attribute columns are offered to the import settings.
    /// </summary>
    public class ImportShapeFileNetworkViewModel : ViewModel
    {
        private const string ShapeFileFilter = "Shape files (*.shp)|*.shp";
        private readonly Network network;
        private string filePath;
        private string errorMessage;

        public ImportShapeFileNetworkViewModel(Network network)
        {
            this.network = network;
            BrowseCommand = new RelayCommand(parameter => ServiceDirectory.GetService<IViewService>()?.OpenFile(ShapeFileFilter, FilePath, file => FilePath = file as string));
        }

        public ICommand BrowseCommand { get; }

        /// <summary>The shape file to import; setting it reads the file.</summary>
        public string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                Load();
                OnPropertyChanged(nameof(FilePath));
                OnPropertyChanged(nameof(NetworkBuilder));
                OnPropertyChanged(nameof(SettingsViewModel));
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>Why the file cannot be imported; null when it can.</summary>
        public string ErrorMessage => errorMessage;

        /// <summary>The builder of the network from the file; null until a file that can be imported is chosen.</summary>
        public ShapeFileNetworkBuilder NetworkBuilder { get; private set; }

        public ImportShapeFileNetworkSettingsViewModel SettingsViewModel { get; private set; }

        public ImportShapeFileNetworkSettings GetSettings()
        {
            return SettingsViewModel?.GetSettings();
        }

        private void Load()
        {
            NetworkBuilder = null;
            SettingsViewModel = null;
            errorMessage = null;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }
            var result = new ShapeFileReader(filePath).ReadShapeFile();
            if (!result.IsSuccessful)
            {
                errorMessage = string.Join(Environment.NewLine, result.ErrorMessages);
                return;
            }
            if (!ShapeFileNetworkBuilder.CanImport(result.ShapeFile, out errorMessage))
            {
                return;
            }
            NetworkBuilder = new ShapeFileNetworkBuilder(network, result.ShapeFile);
            SettingsViewModel = new ImportShapeFileNetworkSettingsViewModel(network.Model,
                NetworkBuilder.GetAttributeNamesByType(typeof(string)), NetworkBuilder.GetAttributeNamesByType(typeof(double)));
        }
    }
}
