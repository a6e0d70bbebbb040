/*
 * Backs a catalog import and export dialog. The constructor reads the available versions from
 * CatalogOptions, selects the first one, defaults the source to Versioned and duplicates to
 * Overwrite, and wires the Import and Export commands. Import passes either the selected version
 * or the selected file to CatalogOptions.ImportCatalogUserData and shows the returned text through
 * the view service. Export asks the view service for a save location, and FinishedFileSelection
 * writes the catalog once a name comes back. The selection setters raise change notifications only
 * when the value differs, and they also notify the flags derived from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    public class CatalogOptionsViewModel : ViewModel
    {
        private readonly CatalogOptions catalogOptions;
        private readonly IViewService viewService;

        private string mSelectedVersion;
        private string mSelectedFile;
        private DuplicatesAction mSelectedDuplicatesAction;
        private CatalogSource mSelectedCatalogSource;
        private bool _working;
        private LogEntryItem _logEntryItem;
        private IDatabaseService databaseService;

        /// <summary>
        /// Creates a new CatalogOptions and resolves IViewService from ServiceDirectory, then
        /// defers to the main constructor.
        /// </summary>
        public CatalogOptionsViewModel()
            : this(new CatalogOptions(), ServiceDirectory.GetService<IViewService>())
        {
        }

        public CatalogOptionsViewModel(CatalogOptions catalogOptions, IViewService viewService)
        {
            // The view service is required because Import reports its result through it and Export
            // picks its target file through it.
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }

            this.viewService = viewService;
            this.catalogOptions = catalogOptions;

            // Versions are read once here and AvailableVersions is not reloaded later;
            // FirstOrDefault gives null when the sequence is empty.
            AvailableVersions = this.catalogOptions.GetAvailableVersions();
            SelectedVersion = AvailableVersions.FirstOrDefault();
            SelectedCatalogSource = CatalogSource.Versioned;
            SelectedDuplicatesAction = DuplicatesAction.Overwrite;

            // Import is gated by CanImport, while Export is created without a predicate.
            Import = new RelayCommand(ImportCatalog, CanImport);
            Export = new RelayCommand(ExportCatalog);

            databaseService = ServiceDirectory.GetService<IDatabaseService>();
        }

        public IEnumerable<string> AvailableVersions { get; private set; }

        public override string Title
        {
            get { return CoreStrings.Catalog; }
        }

        /// <summary>
        /// Computed from SelectedCatalogSource, so it has no field of its own and relies on that
        /// setter to raise its change notification.
        /// </summary>
        public bool IsSourcePrevious
        {
            get { return SelectedCatalogSource == CatalogSource.Versioned; }
        }

        public bool IsSourceFile
        {
            get { return SelectedCatalogSource == CatalogSource.File; }
        }

        public string SelectedVersion
        {
            get { return mSelectedVersion; }
            set
            {
                if (value != mSelectedVersion)
                {
                    mSelectedVersion = value;
                    OnPropertyChanged("SelectedVersion");
                }
            }
        }

        public string SelectedFile
        {
            get { return mSelectedFile; }
            set
            {
                if (value != mSelectedFile)
                {
                    mSelectedFile = value;
                    OnPropertyChanged("SelectedFile");
                    // Also notifies SelectedFolderEnabled so bindings on that name are re-read
                    // whenever the file changes.
                    OnPropertyChanged("SelectedFolderEnabled");
                }
            }
        }

        public DuplicatesAction SelectedDuplicatesAction
        {
            get { return mSelectedDuplicatesAction; }
            set
            {
                if (value != mSelectedDuplicatesAction)
                {
                    mSelectedDuplicatesAction = value;
                    OnPropertyChanged("SelectedDuplicatesAction");
                }
            }
        }

        public CatalogSource SelectedCatalogSource
        {
            get { return mSelectedCatalogSource; }
            set
            {
                if (value != mSelectedCatalogSource)
                {
                    mSelectedCatalogSource = value;
                    // One change of source refreshes the raw value and every flag that is derived
                    // from it.
                    OnPropertyChanged("SelectedCatalogSource");
                    OnPropertyChanged("SelectedFolderEnabled");
                    OnPropertyChanged("IsSourcePrevious");
                    OnPropertyChanged("IsSourceFile");
                }
            }
        }

        public ICommand Import { get; private set; }

        public ICommand Export { get; private set; }

        public bool Working
        {
            get { return _working; }
            // Unlike the selection setters, this notifies on every assignment, even when the value
            // is the same.
            set { _working = value; OnPropertyChanged(() => Working); }
        }

        public LogEntryItem LogEntryItem
        {
            get { return _logEntryItem; }
            set { _logEntryItem = value; OnPropertyChanged(() => LogEntryItem); }
        }
        private void FillLogEntryPropertiesInit()
        {
            LogEntryItem = new LogEntryItem()
            {
                Severity = TraceEventType.Start
            };
        }
        /// <summary>
        /// For a versioned source, import is blocked only when the selected version equals the
        /// ImportCatalogNoneFound text. For a file source, any non-empty path enables import,
        /// including one made only of whitespace.
        /// </summary>
        private bool CanImport(object obj)
        {
            if (SelectedCatalogSource == CatalogSource.Versioned)
            {
                return SelectedVersion != CoreStrings.ImportCatalogNoneFound;
            }

            return !string.IsNullOrEmpty(SelectedFile);
        }

        private void ImportCatalog(object obj)
        {
            // Stays empty if the source matches neither branch, and the info message is then shown
            // with empty text.
            string result = string.Empty;
            if (SelectedCatalogSource == CatalogSource.Versioned)
            {
                // The second argument is true for a version name and false for a file path. The
                // third argument is true only when duplicates should be overwritten.
                result = catalogOptions.ImportCatalogUserData(this.SelectedVersion, true, this.SelectedDuplicatesAction == DuplicatesAction.Overwrite);
            }
            else if (SelectedCatalogSource == CatalogSource.File)
            {
                result = catalogOptions.ImportCatalogUserData(this.SelectedFile, false, this.SelectedDuplicatesAction == DuplicatesAction.Overwrite);
            }

            viewService.Info(CoreStrings.Import, result);
        }


        private void ExportCatalog(object obj)
        {
            // The CatalogExportFileName format receives the executing assembly's version, so the
            // suggested file name changes with each build version.
            string fileName = string.Format(CoreStrings.CatalogExportFileName, Assembly.GetExecutingAssembly().GetName().Version);
            // The wait cursor lasts until the scope is disposed, which happens when Save returns.
            using (UI.Utilities.NewWaitCursorScope())
            {
                viewService.Save(this.CatalogFileFilterSave, fileName, FinishedFileSelection);
            }
        }

        public string CatalogFileFilterOpen
        {
            get
            {
                return CoreStrings.CatalogFileFilterSqLite;
            }
        }

        public string CatalogFileFilterSave
        {
            get
            {
                return CoreStrings.CatalogFileFilterSave;
            }
        }
        /// <summary>
        /// Callback handed to Save. A null, non-string or blank result skips the export; otherwise
        /// the catalog is written to that path.
        /// </summary>
        private void FinishedFileSelection(object fileNameObj)
        {
            string filename = fileNameObj as string;
            if (!string.IsNullOrWhiteSpace(filename))
            {
                this.catalogOptions.ExportCatalog(filename);
            }
        }
    }
}
