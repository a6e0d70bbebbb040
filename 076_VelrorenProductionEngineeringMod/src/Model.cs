using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Serialization;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.ModifiedWells;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /// <summary>
   /// Class representing the Model.
   /// </summary>
   [Serializable]
   [Description("")]
   [ExcludeFromCodeCoverage]
   public partial class Model : ModelItem, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IMAOPModelSupport, Specification.IModel
   {
      private IProductionLogDataManager _prodLogDataManager;
      private const int OutputVariableTemplateMaxLength = 4096;

      #region Keywords

      /// <summary>
      /// Keyword to mark a set of models that should be silently ignored on some validation errors - useful for existing data.
      /// </summary>
      public const string IgnoreValidationError = "IgnoreValidationError";

      /// <summary>
      /// Keyword for GlobalWellsOffline option
      /// </summary>
      public const string GlobalWellsOffline = "GlobalWellsOffline";

      /// Keyword for AdditionalShortSegments for local specific contents
      public const string AdditionalShortSegments = "AdditionalShortSegments";

      /// Keyword for PrintComputationSegmentResult for local specific contents
      public const string PrintComputationSegmentResult = "PrintComputationSegmentResult";

      /// <summary>
      /// Keyword for OutputVariableTemplate.
      /// </summary>
      public const string OutputVariableTemplate = "OutputVariableTemplate";

      /// Name of default simulation task command
      public const string DefaultVariableTemplate = "Well Performance";

      // keyword for the Fluid component library category
      // the OptionName is the name of the fluid component library used.
      public const string FluidComponentLibraryCategory = "FluidComponentLibrary-";

      // keyword for the Fluid component count category
      // the OptionName is the fluid component library used. 
      /// <summary>
      /// Keyword for parsing number of fluid components pairs eg.<number OF COMPONENTS> <LIBRARY> 
      /// </summary>
      public const string FluidComponentCountCategory = "FluidComponentCount-";

      /// <summary>
      /// Keyword for fluid binary coefficient category
      /// </summary>
      public const string FluidBinaryCoefficientCategory = "FluidBinaryCoefficient-";

      /// <summary>
      /// Keyword for the ASSOCIATED FLUID NULL computation option.
      /// </summary>
      public const string AssociatedFluidNull = "AssociatedFluidNull";

      /// <summary>
      /// Keyword for Salt Component in Salt Derivative File
      /// </summary>
      public const string SaltComponent = "Salt Component";

      public const string Water = @"Water";

      /// <summary>The model option that applies the model's corrosion model to every well and flowline.</summary>
      public const string UseGlobalCorrosionModelOption = "UseGlobalCorrosionModel";

      /// <summary>The model option that applies the model's MAOP model to every well and flowline.</summary>
      public const string UseGlobalMAOPModelOption = "UseGlobalMAOPModel";
      #endregion Keywords

      #region Global Options Keywords and default values

      #region Report options

      /// <summary>
      /// Keyword for the report options category option for toggling primary PTA-NET output
      /// </summary>
      public const string ReportOptionsPrimaryOutput = "ReportOptionsPrimaryOutput";
      /// <summary>
      /// Keyword for the report options category option for toggling auxiliary PTA-NET output
      /// </summary>
      public const string ReportOptionsAuxiliaryOutput = "ReportOptionsAuxiliaryOutput";
      /// <summary>
      /// Keyword for the report options category option for toggling fluid property tables PTA-NET output
      /// </summary>
      public const string ReportOptionsFluidPropertyTables = "ReportOptionsFluidPropertyTables";
      /// <summary>
      /// Keyword for the report options category option for toggling wax calculations PTA-NET output
      /// </summary>
      public const string ReportOptionsWaxCalculations = "ReportOptionsWaxCalculations";
      /// <summary>
      /// Keyword for the report options category option for toggling asphaltene calculations PTA-NET output
      /// </summary>
      public const string ReportOptionsAsphalteneCalculations = "ReportOptionsAsphalteneCalculations";
      /// <summary>
      /// Keyword for the report options category option for toggling echo pipe profile data PTA-NET output
      /// </summary>
      public const string ReportOptionsEchoPipeProfileData = "ReportOptionsEchoPipeProfileData";
      /// <summary>
      /// Keyword for the report options category option for toggling echo input fluid properties PTA-NET output
      /// </summary>
      public const string ReportOptionsEchoInputFluidProperties = "ReportOptionsEchoInputFluidProperties";
      /// <summary>
      /// Keyword for the report options category option for toggling echo engine input PTA-NET output
      /// </summary>
      public const string ReportOptionsEchoEngineInput = "ReportOptionsEchoEngineInput";
      /// <summary>
      /// Keyword for the report options category option for toggling well completion detailed output PTA-NET output
      /// </summary>
      public const string ReportOptionsWellCompletionDetailedOutput = "ReportOptionsWellCompletionDetailedOutput";
      /// <summary>
      /// Keyword for the report options category option for toggling heat transfer input data PTA-NET output
      /// </summary>
      public const string ReportOptionsHeatTransferInputData = "ReportOptionsHeatTransferInputData";
      /// <summary>
      /// Keyword for the report options category option for toggling heat transfer output data PTA-NET output
      /// </summary>
      public const string ReportOptionsHeatTransferOutputData = "ReportOptionsHeatTransferOutputData";
      /// <summary>
      /// Keyword for the report options category option for toggling slug detailed output PTA-NET output
      /// </summary>
      public const string ReportOptionsSlugDetailedOutput = "ReportOptionsSlugDetailedOutput";
      /// <summary>
      /// Keyword for the report options category option for the iteration progress log
      /// </summary>
      public const string ReportOptionsIterationProgressLog = "ReportOptionsIterationProgressLog";
      /// <summary>
      /// Keyword for the report options category option for toggling cases to print
      /// </summary>
      public const string ReportOptionsCasesToPrint = "ReportOptionsCasesToPrint";

      public const bool DefaultReportOptionsPrimaryOutput = true;
      public const bool DefaultReportOptionsAuxiliaryOutput = true;
      public const bool DefaultReportOptionsFluidPropertyTables = false;
      public const bool DefaultReportOptionsWaxCalculations = false;
      public const bool DefaultReportOptionsAsphalteneCalculations = false;
      public const bool DefaultReportOptionsEchoPipeProfileData = false;
      public const bool DefaultReportOptionsEchoInputFluidProperties = false;
      public const bool DefaultReportOptionsEchoEngineInput = true;
      public const bool DefaultReportOptionsWellCompletionDetailedOutput = false;
      public const bool DefaultReportOptionsHeatTransferInputData = false;
      public const bool DefaultReportOptionsHeatTransferOutputData = false;
      public const bool DefaultReportOptionsSlugDetailedOutput = false;
      public const bool DefaultReportOptionsIterationProgressLog = false;
      public const int DefaultReportOptionsCasesToPrint = 1;

      #endregion Report options

      #endregion

      #region Data Members

      private RiskLimitsValidationHelper pressureRiskLimitsValidationHelper;
      private RiskLimitsValidationHelper velocityRiskLimitsValidationHelper;
      private RiskLimitsValidationHelper mixtureViscosityRiskLimitsValidationHelper;
      private RiskLimitsValidationHelper steamQualityRiskLimitsValidationHelper;

      /// Collection of Modified wells
      private ModifiedWellsManager _modifiedWellsHandler = new ModifiedWellsManager();

      private bool _isImportingWell;


      private bool _isExportingWell;

      private bool _transactionChangesSuspended;

      private Task<List<SeawaterGradientDataTemplate>> _seawaterGradientTemplatesTask;

      private IDomainObjectCollection<FluidBinaryCoefficient> _fluidBinaryCoefficients;
      private IDomainObjectCollection<FluidComponent> _fluidComponents;
      private IDomainObjectCollection<Fluid> _fluids;
      private IDomainObjectCollection<GISBookmark> _gisBookmarks;
      private IDomainObjectCollection<GISLayerProperty> _gisLayerProperties;
      private IDomainObjectCollection<ModelProperty> _modelProperties;
      private IDomainObjectCollection<Network> _networks;
      private IDomainObjectCollection<Operation> _operations;
      private IDomainObjectCollection<SeawaterGeothermalSurvey> _seawaterGeothermalSurveys;
      private IDomainObjectCollection<WellHead> _wellHeads;
      #endregion

      #region Properties

      #region Model property
      public bool AllowOverrideRatios()
      {
         return FluidType != FluidMode.fluidPVT;
      }
      #endregion
      #region DCA import related
      public IProductionLogDataManager ProductionDataLogs
      {
         get { return _prodLogDataManager; }
         set { _prodLogDataManager = value; }
      }
      #endregion

      #region WellOptimizer Support

      /// <summary>
      /// Use this to know if the model is currently importing a well.
      /// </summary>
      public bool IsImportingWell
      {
         get { return _isImportingWell; }
         private set { _isImportingWell = value; }
      }

      /// <summary>
      /// Use this to know if the model is currently exporting a well.
      /// </summary>
      public bool IsExportingWell
      {
         get { return _isExportingWell; }
         private set { _isExportingWell = value; }
      }

      #region Suspension of folder openage events

      public IDisposable SuspendModelChanging()
      {
         return new DisposableToken(OnSuspendModelChanging, OnResumeModelChanging, true);
      }

      private void OnSuspendModelChanging()
      {
         Changing -= TheChanging;
      }

      private void OnResumeModelChanging()
      {
         Changing += TheChanging;
      }

      /// <summary>Stops the model's own change handling while wells are changed in bulk.</summary>
      public void UnSubscribeFromChanges()
      {
         OnSuspendModelChanging();
      }

      /// <summary>
      /// Files each tracked well again under its current key (a well exported or imported during the
      /// suspension may have a new identity) and resumes the model's change handling.
      /// </summary>
      private void FixModifiedWellsIndexing()
      {
         var changedWells = _modifiedWellsHandler.GetChangedWells();
         var entries = changedWells.ToList();
         changedWells.Clear();
         foreach (var entry in entries)
         {
            changedWells[entry.Key] = entry.Value;
         }
         OnSuspendModelChanging();
         OnResumeModelChanging();
      }

      #endregion Suspension of folder openage events

      /// <summary>
      /// Use this to avoid the cascade of validations at different levels it will mask intermediate validation
      /// issues and only call the validator once when the operation is done.
      /// </summary>
      /// <returns></returns>
      public IDisposable SuspendChangesWhileWellImport()
      {
         var validationService = ServiceDirectory.GetService<IValidationService>();
         var validationDisposable = validationService.SuspendValidation();
         IsImportingWell = true;
         return new DisposableToken(() =>
         {
            IsImportingWell = false;

            validationDisposable?.Dispose();
         });
      }              

      /// <summary>
      /// This is used when we are clinging the well in suspen mode
      /// </summary>
      public IDisposable SuspendListenToPerfActiveStatusChanged()
      {
         var canslisten = CanListenToPerforationActiveStatusChanged;
         CanListenToPerforationActiveStatusChanged = false;
         return new DisposableToken(() =>
         {
            CanListenToPerforationActiveStatusChanged = canslisten;
         });
      }

      public DisposableToken SuspendAllChanges()
      {
         bool transactionTempValue = TransactionChangesSuspended;
         TransactionChangesSuspended = true;
         var wellSuspend = SuspendWellChanges(false);
         return new DisposableToken(() =>
         {
            TransactionChangesSuspended = transactionTempValue;
            wellSuspend.Dispose();
         });
      }

      public static DisposableToken SuspendWellChanges(bool isExportingWell = false)
      {
         var tempValue = PwiAsNeededFeature;
         PwiAsNeededFeature = false;
         var model = GetCurrentModel();
         if(model != null)
         {
            model.UnSubscribeFromChanges();
            if(isExportingWell)
               model.IsExportingWell = true;
         }
         return new DisposableToken(() =>
         {
            PwiAsNeededFeature = tempValue;
            if(model != null && tempValue)
            {
               model.FixModifiedWellsIndexing();
               model.IsExportingWell = false;
            }
         });
      }

      public static DisposableToken SuspendWellChangesForWellExport()
      {
         return SuspendWellChanges(true);
      }

      public static Model GetCurrentModel()
      {
         return WorkspaceDataRoot.Current?.Model;
      }

      /// <summary>
      /// Resets the Operation Object Diagram so that it reloads the Boundary conditions wells from the Model object and sets all the operatoions to IsIdle
      /// </summary>
      public static void ResetNetworkOperations()
      {
         var model = Model.GetCurrentModel();

         if(model == null)
            return;

         IEnumerable<NetworkSimOperation> networkSimulationOperations = model.Operations.OfType<NetworkSimOperation>();

         foreach(var networkSimulationOperation in networkSimulationOperations)
            networkSimulationOperation.LoadBoundaryConditionsFromModel();
      }

      /// <summary>
      /// Retrieve if the advanced well are supported for networks.
      /// </summary>
      /// <value>
      /// The is advanced well supported in network.
      /// </value>
      public static bool IsAdvancedWellSupportedInNetwork
      {
         get { return true; }
      }

      /// <summary>
      /// Gets a value indicating whether transaction changes are suspended.
      /// </summary>
      public bool TransactionChangesSuspended
      {
         get
         {
            return _transactionChangesSuspended;
         }

         private set
         {
            _transactionChangesSuspended = value;
         }
      }

      public static bool PwiAsNeededFeature
      {
         get
         {
            return exrh2sdpqeht79ap98x4mmij_t8dy9tym7t;
         }

         private set
         {
            exrh2sdpqeht79ap98x4mmij_t8dy9tym7t = value;
         }
      }

      #endregion WellOptimizer Support

      /// <summary>
      /// List of the names of modified wells.
      /// </summary>
      public IEnumerable<string> ModifiedWells
      {
         get
         {
            return _modifiedWellsHandler.UpdatedWellNames();
         }
      }

      public IEnumerable<string> DeletedWells
      {
         get { return _modifiedWellsHandler.DeletedWellNames(); }
      }

      public IEnumerable<string> CreatedWells { get { return _modifiedWellsHandler.CreatedWellNames(); } }

      /// <summary>
      /// Export modified wells.
      /// </summary>
      /// <returns>path for the export.</returns>
      public string ExportModifiedWells()
      {
         return _modifiedWellsHandler.ExportUpdatedWells();
      }

      /// <summary>
      /// Exports all the wells from model.
      /// </summary>
      /// <returns>path for the export.</returns>
      public string ExportAllWells()
      {
         string wellExportPath = TempRandomFile.GetTempFileName();
         Directory.CreateDirectory(wellExportPath);

         var wells = GetDefaultNetworkWellHeads();
         var wellsTemp = wells.Select(m => Path.Combine(wellExportPath, m.Name) + ".pwi");
         WellheadExporter.ExportMultipleWells(wells, wellsTemp, new Velroren.Production.Common.Diagnostics.Status.TestingImplementation());
         return wellExportPath;
      }


      private WellKnownTemplates _cwellKnownTemplates;

      #region ICorrosionModel support

      /// <summary>
      /// Returns if corrosion can be applied.
      /// </summary>
      public bool SupportsLocalCorrosionModel
      {
         get { return CorrosionModel == CorrosionModel.deWaard1995 || CorrosionModel == CorrosionModel.Tpa; }
      }

      public bool CanWriteCorrosionKeywordForWellsAndFlowlines
      {
         get
         {
            if(UseGlobalCorrosionModel)
               return false;
            if(CorrosionModel == CorrosionModel.None)
               return false;

            if(CorrosionModel == CorrosionModel.deWaard1995 || CorrosionModel == CorrosionModel.Tpa)
            {
               return true;
            }
            return false;
         }
      }

      #endregion

      #region IMAOPModelSupport

      public bool WriteMAOPKeyword { get { return true; } }
      #endregion IMAOPModelSupport
      #region Overrides of ModelItem
      public IEnumerable<string> GetUnchangedWells()
      {
         var wells = GetDefaultNetworkWellHeads();
         if(!wells.Any())
         {
            return Enumerable.Empty<string>();
         }
         var modifiedWells = _modifiedWellsHandler.GetChangedWells().Select(x => x.Key).OfType<WellHead>().Where(x => x != null);
         return wells.Except(modifiedWells).Select(x => x.Name);
      }
      #endregion /Overrides of ModelItem

      /// <summary>
      /// Gets a list of changed wells and their corresponding new names.
      /// </summary>
      public Dictionary<string, string> ChangedNamesMap => _modifiedWellsHandler.ChangedNamesMap();

      public string ReportChangedWells
      {
         get { return _modifiedWellsHandler.ReportChanges(); }
      }

      private string _projectFullPath;

      /// <summary>
      /// Use this field to tell the model where the project is located on the disk.
      /// </summary>
      public string ProjectFullPath
      {
         get { return _projectFullPath; }
         set { _projectFullPath = value; }
      }


      public void ResetModifiedWells()
      {
         _modifiedWellsHandler.Clear();
      }


      private WellOptimizerCategoriesHelper _categoriesHelper;

      public WellOptimizerCategoriesHelper CategoriesHelper
      {
         get
         {
            return _categoriesHelper ?? (_categoriesHelper = new WellOptimizerCategoriesHelper());
         }
      }


      /// <summary>
      /// Check if the fluid validator constraints will be active for PVT models
      /// </summary>
      private static volatile bool _isCompositionalSupportEnabled;
      /// <summary>
      /// Use this property to indicate if compositional fluids support is activated in PIPESIM
      /// </summary>
      public static bool IsCompositionalSupportEnabled { get { return _isCompositionalSupportEnabled; } }

      // a new property to check whether to enable the salt component or not.
      public bool IsSaltComponentAvailable
      {
         get
         {
            return FluidPackage == FluidPackageType.MULTIFLASH && SalinityModelType != SalinityModelType.None
               ||
               FluidPackage == FluidPackageType.SYMMETRY;
         }
      }

      /// <summary>
      /// Gets object handling well known templates stored under model.
      /// </summary>
      public WellKnownTemplates WellKnownTemplates
      {
         get
         {
            return _cwellKnownTemplates ?? (_cwellKnownTemplates = new WellKnownTemplates(this));
         }
      }

      /// <summary>
      /// Look for the current active model in the lis of associated fluids
      /// </summary>
      public PVTFluid CurrentPVTFluid
      {
         get
         {
            return Fluids.FirstOrDefault(x => !x.IsTemplate && x.FluidModelType == FluidMode.fluidPVT) as PVTFluid;
         }
      }

      public bool IsHydrateCalculationAvailable
      {
         get
         {
            if(FluidType == FluidMode.fluidCompositional || FluidType == FluidMode.fluidPVT || FluidType == FluidMode.fluidMFL)
            {
               return true;
            }
            return false;
         }
      }

      public bool IsWaxCalculationAvailable
      {
         get
         {
            if(!GetBoolOption(ReportOptionsWaxCalculations, DefaultReportOptionsWaxCalculations))
            {
               return false;
            }
            return FluidType == FluidMode.fluidMFL;
         }
      }

      public bool IsAsphalteneCalculationAvailable
      {
         get
         {
            if(!GetBoolOption(ReportOptionsAsphalteneCalculations, DefaultReportOptionsAsphalteneCalculations))
            {
               return false;
            }
            return FluidType == FluidMode.fluidMFL;
         }
      }


      private List<string> _aqueousComponentsList;

      public List<string> AqueousComponentsList
      {
         get
         {
            if(_aqueousComponentsList == null)
            {
               SetPVTAqueousComponents();
            }
            return _aqueousComponentsList;
         }
      }

      public BoolOption UseGlobalHeatTrasnsferOption
      {
         get { return getModelOption(Helpers.Internals.ExecutionOptions.UseGlobalHeatTransfer); }
      }

      public bool UseGlobalCorrosionModel
      {
         get
         {
            var option = getModelOption(UseGlobalCorrosionModelOption);
            if(option == null)
               return true;
            return option.Value;
         }
      }

      public bool UseGlobalMAOPModel
      {
         get
         {
            var globalMAOPModelOption = getModelOption(UseGlobalMAOPModelOption);
            return globalMAOPModelOption == null || globalMAOPModelOption.Value;
         }
      }

      public BoolOption UseGlobalFlowCorrelationOption
      {
         get { return getModelOption(Helpers.Internals.ExecutionOptions.UseGlobalFlowCorrelation); }
      }

      #endregion Properties

      #region Inline method from prior .NET version

      /// <summary>
      /// Add a directory to the environment. 
      /// This allow the app to load dll from external location
      /// </summary>
      /// <param name="pathName">Path of files</param>
      /// <returns>True if set. Use WIN32lastError to known error
      /// <remarks>The path entry must not be altered or deleted</remarks>
      /// </returns>
      [DllImport("kernel32.dll", SetLastError = true)]
      private static extern bool AddDllDirectory(string pathName);


      /// <summary>
      /// Set the path used to find dlls
      /// </summary>
      /// <param name="pathName">String based, in Unicode, containing the path to add. 
      /// If this parameter is an empty string (""), the call removes the current directory from the 
      /// standard search path for loading DLLs. If this parameter is NULL, the function restores the default 
      /// search order.</param>
      /// <returns>True if done, if false, use WIN32lastError to known the cause</returns>
      [DllImport("kernel32.dll", SetLastError = true)]
      private static extern bool SetDllDirectory(string pathName);

      /// <summary>
      /// Configures the directories that are searched to find a DLL
      /// </summary>
      /// <param name="DirectoryFlags">The directories to search for the DLL</param>
      /// <returns>True if the operation succeeded, use the method <c>GetLastError</c> to know the cause otherwise</returns>
      [DllImport("kernel32.dll", SetLastError = true)]
      private static extern bool SetDefaultDllDirectories(int DirectoryFlags);
      #endregion Inline method


      /// <summary>
      /// Can listen to the perforation active status changed.
      /// </summary>
      public bool CanListenToPerforationActiveStatusChanged
      {
         get { return scvqqfo8c72k7nihzcgrg0t1je2k3n7eswuihynkda7_f3z8ohyow6kcem; }
         set { scvqqfo8c72k7nihzcgrg0t1je2k3n7eswuihynkda7_f3z8ohyow6kcem = value; }
      }
   }
}
