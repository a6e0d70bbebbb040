/*
 * Wraps a shapefile-backed map layer for editing and display. The constructor numbers the layer
 * from a counter shared by all instances and loads any saved shape path through RebuildSeriesData.
 * A file chosen in the open dialog flows through ShapeFileManager into ShapeFields, ShapeList and
 * PointList, and the style values are stored on the GeoShapeSeriesModel. The instance listens to
 * the current converter's ImportCompleted event, reloading when an import finishes, and Dispose
 * detaches that handler before the base cleanup.
 */
using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using Microsoft.Win32;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeFile;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.ShapeFile;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoShapeSeriesViewModel : GeoSeriesViewModel
    {
        #region Instance Variables

        /// <summary>
        /// Set after the first missing-file message so later rebuilds return quietly; it is set
        /// even when no message service was available to show the dialog.
        /// </summary>
        public bool HasShownFileError;

        /// <summary>
        /// Static, so it counts constructions across all layers; the first layer built gets 1, the
        /// third gets 3, and the value never goes down.
        /// </summary>
        private static int layerCounter;
        private bool showLabelsBackingField;
        private OfmShapefileConverter shapeListBackingField;
        /// <summary>
        /// Keeps the coordinate-system warning in the ShapeList getter to one dialog until the
        /// getter next succeeds or a new file is opened.
        /// </summary>
        private bool hasShownWarning;
        private CompoundColorViewModel pointColorBackingField;
        private CompoundColorViewModel shapeColorBackingField;
        private CompoundColorViewModel borderColorBackingField;
        private CompoundValueViewModel<string> borderTypeBackingField;
        private CompoundValueViewModel<int> borderThicknessBackingField;

        #endregion
        
        #region Constructor

        public GeoShapeSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        public GeoShapeSeriesViewModel(GeoSeriesModel model) : base(model)
        {
            // The static counter is bumped before it is copied, so LayerCount starts at 1.
            layerCounter++;
            LayerCount = layerCounter;
            ShapeModel = model as GeoShapeSeriesModel;
            IsDisposed = false;
            SeriesDataFactory = new ShapeSeriesDataFactory();
            DataPropertyNames = new List<string> { "IsSetupVisible", "IsVisible" };
            // Loads data for a model that already holds a shape path; an empty path leaves
            // everything unloaded.
            RebuildSeriesData();
            OpenShapeFileDialogCommand = new RelayCommand(x =>
            {
                OpenShapeFile();
            });
            hasShownWarning = false;
        }


        #endregion

        #region Properties

        public GeoShapeSeriesModel ShapeModel { get; set; }

        public override GeoLayer Layer
        {
            get { return ShapeModel.Layer; }
        }

        public ShapeSeriesDataFactory SeriesDataFactory { get; set; }

        public ICommand OpenShapeFileDialogCommand { get; }
    
        #endregion

        #region Methods

        public override void RebuildSeriesData()
        {
            // A blank path means no layer has been chosen yet, so the current fields and lists are
            // left as they are.
            if (string.IsNullOrWhiteSpace(ShapeFilePath))
            {
                return;
            }

            // The check accepts the path as stored or with .shp added, so a stored path of wells
            // passes when only wells.shp exists.
            if (!File.Exists(ShapeFilePath) && !File.Exists(ShapeFilePath + ".shp"))
            {
                if (!HasShownFileError && OfmServices.MessageBoxService != null)
                {
                    OfmServices.MessageBoxService.ShowErrorDialog("The shape file " + ShapeFilePath + " no longer exists.", "File Error");
                }

                HasShownFileError = true;
                return;
            }

            // Fields, converter and points all come from one lookup, so the three stay consistent
            // with each other.
            var shapeFileInfo = ShapeFileManager.Instance.GetShapeFileInfo(ShapeFilePath);
            ShapeFields = shapeFileInfo.ShapeFields;
            ShapeList = shapeFileInfo.ShapeConverter;
            PointList = shapeFileInfo.ShapeConverter.PointList;
            ShowLabels = true;
        }

        protected override void ReBuildPointList()
        {
            
        }

        public override Velroren.Production.Ofm.Common.Legend.LegendTitle GenerateSeriesLegend()
        {
            return null;
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            // The name ends with " Layer" followed by the counter value, for example " Layer3" for
            // the third layer built.
            get { return GeoLayer.ShapeFile + " Layer" + LayerCount; }
        }

        public override bool HasSetupOptions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This is the file path for a shape file
        /// </summary>
        public string ShapeFilePath
        {
            get
            {
                return ShapeModel.ShapeFilePath;
            }

            set
            {
                if (ShapeModel == null)
                {
                    return;
                }

                // Skips the notification when the path is unchanged. Setting the path alone does
                // not reload any data.
                if (ShapeModel.ShapeFilePath == value)
                {
                    return;
                }

                ShapeModel.ShapeFilePath = value;
                OnPropertyChanged("ShapeFilePath");
            }
        }

        public OfmList<GeoShapeField> ShapeFields
        {
            get
            {
                return ShapeModel.ShapeFields;
            }

            set
            {
                if (ShapeModel == null)
                {
                    return;
                }

                // There is no equality check, so every assignment, including null, raises a change
                // notification.
                ShapeModel.ShapeFields = value;
                OnPropertyChanged("ShapeFields");
            }
        }

        public GeoShapeField TitleField
        {
            get
            {
                return ShapeModel.TitleField;
            }

            set
            {
                if (ShapeModel == null)
                {
                    return;
                }

                if (ShapeModel.TitleField == value)
                {
                    return;
                }

                ShapeModel.TitleField = value;
                OnPropertyChanged("TitleField");
                // ShowLabels has no equality check, so switching it false and then true sends
                // listeners two notifications and a real off-then-on change that redraws labels
                // for the new title field.
                ShowLabels = false;
                ShowLabels = true;
            }

        }

        public bool ShowLabels
        {
            get { return showLabelsBackingField; }
            set
            {
                showLabelsBackingField = value;
                OnPropertyChanged("ShowLabels");

            }
        }

        public OfmShapefileConverter ShapeList
        {
            get
            {
                // When the mapping view is not in latitude/longitude mode, the shapes are withheld
                // by returning null, and the warning is shown only once.
                if (MappingViewModel != null && !MappingViewModel.UseGeoMap)
                {
                    if (!hasShownWarning && OfmServices.MessageBoxService != null)
                    {
                        hasShownWarning = true;
                        OfmServices.MessageBoxService.ShowWarningDialog("Shape file are only supported for latitude/longitude coordinates", "Wrong coordinate system");
                    }
                    return null;
                }

                // Clearing the flag here means a later switch back to non-geographic mode warns
                // again.
                hasShownWarning = false;
                return shapeListBackingField;
            }
            set
            {
                if (Equals(shapeListBackingField, value))
                {
                    return;
                }

                // Unhooking the old converter means only the current one's ImportCompleted reaches
                // this instance.
                if (shapeListBackingField != null)
                {
                    shapeListBackingField.ImportCompleted -= ShapeListBackingFieldOnImportCompleted;
                }

                shapeListBackingField = value;

                if (shapeListBackingField != null)
                {
                    shapeListBackingField.ImportCompleted += ShapeListBackingFieldOnImportCompleted;
                }

                OnPropertyChanged("ShapeList");
            }
        }

        /// <summary>
        /// After an asynchronous import finishes, bindings re-read ShapeList and the data is
        /// reloaded. If the manager hands back the same converter, the ShapeList setter returns
        /// early.
        /// </summary>
        private void ShapeListBackingFieldOnImportCompleted(object sender, AsyncCompletedEventArgs asyncCompletedEventArgs)
        {
            OnPropertyChanged("ShapeList");
            RebuildSeriesData();
        }

        public bool IsDefaultStyle
        {
            get { return ShapeModel.IsDefaultStyle; }
            set
            {
                if (ShapeModel == null)
                {
                    return;
                }

                if (ShapeModel.IsDefaultStyle == value)
                {
                    return;
                }

                ShapeModel.IsDefaultStyle = value;
                OnPropertyChanged("IsDefaultStyle");
            }
        }

        public CompoundColorViewModel PointColor
        {
            get
            {
                // Each of these style wrappers is built from the model value on first read and
                // then reused for the life of the view model.
                return pointColorBackingField ?? (pointColorBackingField = new CompoundColorViewModel(ShapeModel.PointColor));
            }
        }

        public CompoundColorViewModel ShapeColor
        {
            get
            {
                return shapeColorBackingField ?? (shapeColorBackingField = new CompoundColorViewModel(ShapeModel.ShapeColor));
            }
        }

        public CompoundColorViewModel BorderColor
        {
            get
            {
                return borderColorBackingField ?? (borderColorBackingField = new CompoundColorViewModel(ShapeModel.BorderColor));
            }
        }

        public CompoundValueViewModel<string> BorderType
        {
            get
            {
                return borderTypeBackingField ?? (borderTypeBackingField = new CompoundValueViewModel<string>(ShapeModel.BorderType));
            }
        }

        public CompoundValueViewModel<int> BorderThickness
        {
            get
            {
                return borderThicknessBackingField ?? (borderThicknessBackingField = new CompoundValueViewModel<int>(ShapeModel.BorderThickness));
            }
        }

        public OfmFont Font
        {
            get
            {
                return ShapeModel.Font;
            }

            set
            {
                // The value is written straight to the model, and no change notification is
                // raised.
                ShapeModel.Font = value;
            }
        }
        

        #endregion

        #region Private Methods

        private void OpenShapeFile()
        {
            // Resetting the flag lets a newly opened file warn again about the coordinate system.
            hasShownWarning = false;
            var openFileDialog = new OpenFileDialog() {Filter = "Shapefiles (*.shp)|*.shp|All Files|*.*" };
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // The extension is removed before the lookup, so picking wells.shp asks the
                    // manager for wells.
                    string fileName = Path.ChangeExtension(openFileDialog.FileName, null);
                    var shapeFileInfo = ShapeFileManager.Instance.GetShapeFileInfo(fileName);
                    ShapeFields = shapeFileInfo.ShapeFields;
                    ShapeFilePath = shapeFileInfo.FileName;
                    ShapeList = shapeFileInfo.ShapeConverter;
                    PointList = shapeFileInfo.ShapeConverter.PointList;
                    // Clearing the title drops a field chosen from the previous file's field list.
                    // If a title was set, this also toggles ShowLabels.
                    TitleField = null;
                }
                catch (Exception ex)
                {
                    // Any failure while loading the chosen file is shown as a dialog, and the
                    // layer's current values up to the failing step stay as they are.
                    OfmServices.MessageBoxService.ShowErrorDialog(ex.Message, "File Error");
                }
            }
        }

        public override void UpdateSelectedPoints()
        {
            
        }

        #endregion



        #region ILayer Methods

        public override void LoadSeriesData()
        {
            // This only prompts bindings to re-read ShapeList, which runs the coordinate-system
            // check again; no file is read here.
            OnPropertyChanged("ShapeList");
        }

        #endregion

        #region IPlaybackSeries

        public override void SetDisplayDate(DateTime date)
        {
        }
        #endregion

        #region IMapSeries

        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            return new List<ContainerVariableViewModel>();
        }

        public override void Dispose()
        {
            // When TurnOffDispose is set, nothing is released, including the base cleanup.
            if (TurnOffDispose)
            {
                return;
            }

            if (shapeListBackingField != null)
            {
                shapeListBackingField.ImportCompleted -= ShapeListBackingFieldOnImportCompleted;
            }

            // Because the backing field is nulled here first, the later ShapeList = null finds no
            // change and returns without a notification.
            shapeListBackingField = null;

            SeriesDataFactory?.Dispose();
            
            // This clears the field list on the shared model itself, not just on this view model.
            ShapeFields = null;
            ShapeList = null;
            SeriesDataFactory = null;
            base.Dispose();
        }
        #endregion

        #region Geo Slice

        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            return null;
        }
       

        #endregion
    }
}
