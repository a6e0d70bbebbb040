using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Core;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.PVTServicesWrapper;
using Velroren.Production.PVTToolboxWrapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using CompositionalFluid = Velroren.Production.PVTServicesWrapper.CompositionalFluid;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// MFLFluidFileViewModel
    /// </summary>
    public abstract class MFLFluidFileViewModel : ViewModel
    {
        /// <summary>
        /// MultiFlash service
        /// </summary>
        private readonly IMultiFlashService _multiFlashService;

        /// <summary>
        /// The MFL Fluid Dataset
        /// </summary>
        private readonly MFLFluid _fluid;

        /// <summary>
        /// Factory to get IMFLFileReaderService
        /// </summary>
        private readonly IMFLFileReaderServiceFactory _fileReaderServiceFactory;

        /// <summary>
        /// PVT Services CompositionalFluid
        /// </summary>
        private CompositionalFluid _pvtServicesCompositionalFluid;

        /// <summary>
        /// The error messages from the MFL file parse
        /// </summary>
        private IEnumerable<string> _readMFLFileErrorMessages;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MFLFluidFileViewModel"/> class.
        /// </summary>
        /// <param name="fluid">The MFL Fluid Dataset</param>
        protected MFLFluidFileViewModel(MFLFluid fluid)
            : this(fluid, ServiceDirectory.GetService<IMultiFlashService>())
        {            
        }

        private string _fileName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MFLFluidFileViewModel"/> class.
        /// </summary>
        /// <param name="fluid">The MFL Fluid Dataset</param>
        /// <param name="multiFlashService">MultiFlash service</param>
        /// <exception cref="System.ArgumentNullException">Thrown when the multiFlashService is null.</exception>
        protected MFLFluidFileViewModel(MFLFluid fluid, IMultiFlashService multiFlashService)
        {
            // Check the MultiFlash service
            if (multiFlashService == null)
            {
                throw new ArgumentNullException("multiFlashService");
            }

            _multiFlashService = multiFlashService;

            _fluid = fluid;

            _fileReaderServiceFactory = ServiceDirectory.GetService<IMFLFileReaderServiceFactory>();

            // Init commands
            ImportFileCommand = new RelayCommand(OnImportMultiflash);
            // Launching without a file opens the editor on a new fluid, because a null path takes
            // the direct-run branch.
            LaunchMultiflashCommand = new RelayCommand((param) => OnLaunchMultiflash(null));

            // Launch Multiflash in edition mode
            EditMultiflashCommand = new RelayCommand((param) => OnLaunchMultiflash(this.FileName), CanEditMultiflash);

            // A null fluid leaves the file name empty and registers no change subscription, so
            // DataSource must be checked before use.
            if (fluid != null)
            {
                _fileName = fluid.FluidFileName;

                // The file is read before subscribing, so the initial read does not trigger the
                // change handler.
                ReadMFLFLuid();

                // Register update event
                RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed, false));
            }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image source.</value>
        public override System.Windows.Media.ImageSource Image
        {
            get { return ImageKey.FluidMFL.ToImageSource(ImageSizes.Image16); }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public override string Title
        {
            get { return string.Format(CoreStrings.NewType, CoreStrings.Fluid.ToLower()); }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get
            {
                return _fileName;
            }

            // Wait for the update of file private field, then OnValidate() and OnPropertyChanged() are done in sequence.
            set
            {
                // The field is set before OnValidate and the notification so both see the new
                // name.
                _fileName = value;
                // Bug.796171 Validation issue is not updated when user choices another valid mfl file in nodal, pipeline and wellbore editors.
                OnValidate();
                OnPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Gets the source being manipulated by this view
        /// </summary>
        /// <value>The source being manipulated by this view</value>
        public virtual MFLFluid DataSource
        {
            get { return _fluid; }
        }

        /// <summary>
        /// Gets the DialogFilter string used by the browse for dat file dialog.
        /// </summary>
        public string DialogFilter
        {
            get { return CoreStrings.MFLFileFilter; }
        }

        /// <summary>
        /// Gets ImportFile Command.
        /// </summary>
        public ICommand ImportFileCommand
        {
            get; private set;
        }

        /// <summary>
        /// Gets LaunchMultiflash Command.
        /// </summary>
        public ICommand LaunchMultiflashCommand
        {
            get; private set;
        }

        /// <summary>
        /// Gets EditMultiflash Command.
        /// </summary>
        public ICommand EditMultiflashCommand
        {
            get; private set;
        }

        /// <summary>
        /// Gets the PVT Services Compositional Fluid.
        /// </summary>
        protected CompositionalFluid PVTServicesCompositionalFluid
        {
            get { return _pvtServicesCompositionalFluid; }
        }

        /// <summary>
        /// Gets the error messages from the MFL file parse
        /// </summary>
        protected IEnumerable<string> ReadMFLFileErrorMessages
        {
            // Callers get an empty sequence, never null, before any file has been read.
            get { return _readMFLFileErrorMessages ?? Enumerable.Empty<string>(); }
        }

        /// <summary>
        /// Checks if the view model is valid.
        /// </summary>
        /// <returns>A restult indicating if the view model is valid or not.</returns>
        protected override bool OnValidate()
        {
            // A view model is valid when the file name is not blank; parse errors do not affect
            // this result.
            return !string.IsNullOrWhiteSpace(FileName);
        }

        /// <summary>
        /// Gets any error related to the specified property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// A string containing any error associated with the property.
        /// </returns>
        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == "FileName")
            {
                // Parse errors are reported through the FileName property, one per line.
                if (Errors.Any())
                {
                    return string.Join(System.Environment.NewLine, Errors);
                }
            }

            return base.GetPropertyError(propertyName);
        }

        /// <summary>
        /// Refresh the data in the MFL fluid into the view.  This method is intended to be overridden to update fluid-specific views such as emulsion.
        /// </summary>
        protected virtual void RefreshMFLFluidData()
        {
            // Default empty implementation.
        }

        /// <summary>
        /// OnLaunch Multiflash.
        /// </summary>
        /// <param name="parameter">The parameter being passed. Currently this represents the file name string if it is not null.</param>
        private void OnLaunchMultiflash(string parameter)
        {            
            // Launch Multiflash in the editor mode when browseDialog is not open,
            // via a loaded document when user already select one 
            if (parameter == null || File.Exists(parameter))
            {
                // An empty result means the editor returned no file, and the fluid is left
                // unchanged.
                string outputMflFilePath = _multiFlashService.Run(parameter);
                if (!string.IsNullOrEmpty(outputMflFilePath))
                {
                    // The stored fluid is updated before FileName so validation sees the new data.
                    UpdateFluidFileInformation(outputMflFilePath);

                    // When user first select a new MFL file path in Fluid editor, FileName is set to blank, then System launch Multiflash and return a new MFL file path,
                    // FileName (proerty) needs to update itself and populate errors when bool OnValidate () returns false.
                    FileName = outputMflFilePath;
                }
            }
            else
            {
                // When user decide to open edit with Multiflash with a empty MFL,
                // we don't want to change the fluid object and all things related to the file location (reload, read file).                
                CreateTemporaryFileAndLaunchMultiflash(parameter);
            }
        }

        /// <summary>
        /// OnImport Multiflash.
        /// </summary>
        /// <param name="parameter">The parameter being passed.</param>
        private void OnImportMultiflash(object parameter)
        {
            // A null parameter clears the stored file name and the fluid name.
            var inputMflFilePath = parameter != null ? parameter.ToString() : null;

            // Bug.849416 Tooltip (showing file path) and fileName.Text in the fluid difinition editor are not updated against a valid importing.
            UpdateFluidFileInformation(inputMflFilePath);
            FileName = inputMflFilePath;
        }
        
        /// <summary>
        /// Create a temporary file of fluid, launch Multiflash in a file, update fluid information.
        /// </summary>
        /// <param name="parameter">The pamaeter of the fluid file.</param>
        private void CreateTemporaryFileAndLaunchMultiflash(string parameter)
        {
            // The temporary file is deleted when this block ends, so everything that reads it must
            // finish inside.
            using (var tempFile = new TemporaryFile(".mfl"))
            {
                // The write stream is closed before the editor runs so the editor can open the
                // file.
                using (FileStream targetFileStream = new FileStream(tempFile.FilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // No need to check NuSource null or not.
                    using (var fluidStream = DataSource.FluidData)
                    {
                        fluidStream.CopyTo(targetFileStream);
                    }
                }
             
                var outputMflFilePath = _multiFlashService.Run(tempFile.FilePath);

                // An empty result from the editor leaves the stored fluid untouched.
                if (!string.IsNullOrEmpty(outputMflFilePath))
                {
                    // Restore the file path for commits which are not run by user.
                    FileName = string.Equals(outputMflFilePath, tempFile.FilePath, StringComparison.OrdinalIgnoreCase) ? parameter : outputMflFilePath;
                    // The data is read from the temporary file, which exists even when the stored
                    // name does not.
                    UpdateFluidFileInformation(FileName, tempFile.FilePath);
                }
            }
        }

        /// <summary>
        /// Check whether the EditMultiflash command can be executed
        /// </summary>
        /// <param name="parameter">The parameter being passed.</param>
        /// <returns>A boolean indicating if the command can be run.</returns>
        private bool CanEditMultiflash(object parameter)
        {
            // The edit command is enabled only when the file name is not blank.
            return OnValidate();
        }

        /// <summary>
        /// update the fluid view model with the file name and the fluid data.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="outputStreamPath">The optional output file stream path.</param>
        private void UpdateFluidFileInformation(string fileName, string outputStreamPath = null)
        {
            if (this.DataSource != null)
            {
                using (INuTransaction tx = NuDataManager.NewTransaction())
                {
                    tx.Lock(DataSource);

                    this.DataSource.FluidFileName = fileName;
                    // The fluid name follows the file; "C:\\f\\oil.mfl" gives "oil".
                    this.DataSource.Name = Path.GetFileNameWithoutExtension(fileName);

                    // The output path wins over the file name; if neither file exists only the
                    // names change and the stored data is kept.
                    var inputStreamPath = File.Exists(outputStreamPath) ? outputStreamPath : (File.Exists(fileName) ? fileName : null);
                    if (!string.IsNullOrEmpty(inputStreamPath))
                    {
                        using (FileStream sourceFileStream = new FileStream(inputStreamPath, FileMode.Open, FileAccess.Read))
                        {
                            using (var targetFileStream = this.DataSource.FluidData)
                            {
                                // The data is overwritten from the start and truncated to the new
                                // length, so a shorter file leaves no old bytes behind.
                                targetFileStream.Seek(0, SeekOrigin.Begin);
                                sourceFileStream.CopyTo(targetFileStream);
                                targetFileStream.SetLength(targetFileStream.Position);
                            }
                        }
                    }

                    // If any step throws, Commit is not reached and the names and data are not
                    // saved.
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Read the MFLFLuid and store the information into member field
        /// </summary>
        private void ReadMFLFLuid()
        {
            using (IMFLFileReaderService fileReader = _fileReaderServiceFactory.GetFluidFileReaderService(DataSource))
            {
                _pvtServicesCompositionalFluid = fileReader.PVTServicesWrapperFluid;
                // Select is lazy, so the messages are produced from the report only when
                // enumerated.
                _readMFLFileErrorMessages = fileReader.ErrorReport.GetErrors().Select(x => x.message);
                LogErrorReport(fileReader.ErrorReport);
            }
        }

        /// <summary>
        /// Log the error report stating any errors found during parse of the MFL file 
        /// </summary>
        /// <param name="errorReport">The error report</param>
        private void LogErrorReport(ErrorReport errorReport)
        {
            // Errors are cleared first so a re-read does not keep errors from the previous file.
            Errors.Clear();
            if (errorReport != null)
            {
                errorReport.GetErrors().ForEach(x =>
                {
                    // The reported method name is rewritten from 2-parameter to 3-parameter Peng &
                    // Robinson before it reaches the error list.
                    Errors.Add(x.message.Replace("2-parameter Peng & Robinson", "3-parameter Peng & Robinson"));
                });

                errorReport.LogErrorReport(string.Format(CoreStrings.Context_Editor, DataSource.Name), true, null, true, false);
            }
        }

        /// <summary>
        /// Handle updates to the data source
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The changed event args</param>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only changes to the file name or its data cause a re-read; other property changes
            // are ignored.
            if (e.PropertyNames.Contains("FluidFileName") || e.PropertyNames.Contains("FluidData"))
            {
                ReadMFLFLuid();
                // The base data is re-read first, so overrides see the new fluid and errors.
                RefreshMFLFluidData();

                // Bug.796171 Validation issue is not updated when user choices another valid mfl file in nodal, pipeline and wellbore editors.
                OnPropertyChanged("FileName");
            }
        }
    }
}
