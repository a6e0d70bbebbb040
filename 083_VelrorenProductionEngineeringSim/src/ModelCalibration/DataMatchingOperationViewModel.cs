/*
 * Presents a data matching calibration operation to the UI. It holds five flow-correlation tuning
 * factors and checks which survey data sources are selected. The constructor first builds and
 * registers the tuning-factor view models and then wires up the publish-to-model helper. When the
 * domain object changes, the matching property notifications are raised again. Survey validation
 * also sets a validation message as a side effect, so the validity check and its message stay
 * paired. GetContextStream serializes the operation the same way the data comparison view model
 * does.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Results.ModelCalibration;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Ocean.Units;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    public class DataMatchingOperationViewModel : ModelCalibrationBaseViewModel<DataMatchingOperation>, IContextRestorer
    {
        private readonly DataMatchingOperation _operation;

        public DataMatchingOperationViewModel(DataMatchingOperation operation)
            : this(operation, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(),
            new IPluginService[] {ServiceDirectory.GetService<BuiltinPluginService>(),ServiceDirectory.GetService<IPluginService>()},
            ServiceDirectory.GetService<IUnitServiceSettings>())
        {
        }

        public DataMatchingOperationViewModel(DataMatchingOperation operation, IViewService viewService, ICatalogDataService catalogDataService,
            IEnumerable<IPluginService> pluginServices,  IUnitServiceSettings unitService) : base(operation, viewService, catalogDataService,
                pluginServices, unitService)
        {
            _operation = operation;
            // TuningFactors is null until PopulateTuningFactors runs, so this call has to come
            // before RegisterContentCollection.
            PopulateTuningFactors();
            base.RegisterContentCollection(TuningFactors);
            var modelCalibrationOperationTooltipInformationFacadeImpl =
                new ModelCalibrationOperationTooltipInformationFacadeImpl(operation);
            modelCalibrationPublishToModel =
                new DataMatchingPublishToModel(modelCalibrationOperationTooltipInformationFacadeImpl, unitService);

            modelCalibrationPublishToModel.Changed += ModelCalibrationPublishToModelOnChanged;
        }

        public override ImageSource Image
        {
            get { return ImageKey.TaskDataMatching.ToImageSource(); }
        }

        /// <summary>
        /// Each read runs ValidateSurveyData again, and that also rewrites
        /// SurveySelectionValidationMessage.
        /// </summary>
        public bool IsSurveySelectionValid 
        {
            get { return ValidateSurveyData();  }
        }

        public bool IsWeightFactorGroupValid
        {
            get { return Operation.IsWeightFactorGroupValid; }
        }
        /// <summary>
        /// Only ValidateSurveyData sets this, so it is current only after IsSurveySelectionValid
        /// has been read.
        /// </summary>
        public string SurveySelectionValidationMessage { get; private set; }

        public override string Title
        {
            get { return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.TaskDataMatching; }
        }

        public ObservableCollection<FlowCorrelationTuningFactorViewModel> TuningFactors { get; private set; }

        public override string UpdateBackToModelContent
        {
            get { return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.PublishCalibratedModels; }
        }

        public byte[] GetContextStream()
        {
            return StreamSerializer.Serialize<DataMatchingOperationModelContext>(new DataMatchingOperationModelContext(_operation));
        }

        protected override void DomainObjectChanged(object sender, DomainObjectChangeEventArgs domainObjectChangeEventArgs)
        {
            // The base handling runs first. After that, the names of the changed properties decide
            // which dependent properties get their notifications raised again.
            base.DomainObjectChanged(sender, domainObjectChangeEventArgs);

            if (domainObjectChangeEventArgs.PropertyNames.Contains(ViewModel.GetPropertyName(() => Operation.WellLevelSurveyDataGuid)) ||
                domainObjectChangeEventArgs.PropertyNames.Contains(ViewModel.GetPropertyName(() => Operation.FlowlineSurveyDataGuid)) ||
                domainObjectChangeEventArgs.PropertyNames.Contains(ViewModel.GetPropertyName(() => Operation.BranchTerminator)))
            {
                // IsSurveySelectionValid is raised before the message. A binding that reads it
                // runs the validation again, which refreshes the message before the message itself
                // is announced.
                OnPropertyChanged(() => IsSurveySelectionValid);
                OnPropertyChanged(() => SurveySelectionValidationMessage);
            }

            // A change to any one of the three weight factors re-raises the group's validity flag.
            if (domainObjectChangeEventArgs.PropertyNames.Contains(
                ViewModel.GetPropertyName(() => Operation.PressureWeightFactor)) ||
                    domainObjectChangeEventArgs.PropertyNames.Contains(
                    ViewModel.GetPropertyName(() => Operation.TemperatureWeightFactor)) ||
                    domainObjectChangeEventArgs.PropertyNames.Contains(
                    ViewModel.GetPropertyName(() => Operation.LiquidHoldupWeightFactor)))
            {
                    OnPropertyChanged(() => IsWeightFactorGroupValid);
            }

            if (domainObjectChangeEventArgs.PropertyNames.Contains(
                ViewModel.GetPropertyName(() => (object)Operation.FlowRateType)))
            {
                // A change to FlowRateType only refreshes the publish tooltip.
                OnPropertyChanged(() => UpdateBackToModelTooltip);
            }
        }

        /// <summary>
        /// Builds the five factors in a fixed order: vertical friction, vertical holdup, horizontal
        /// friction, horizontal holdup, then U value. RegisterContent returns the view model it is
        /// given, so each one is registered with the base and also added to the collection. All
        /// five share the same operation and validationService.
        /// </summary>
        private void PopulateTuningFactors()
        {
            TuningFactors = new ObservableCollection<FlowCorrelationTuningFactorViewModel>
                                {
                                    base.RegisterContent(new FlowCorrelationTuningFactorViewModel(
                                    Operation.VerticalFrictionFactor, Operation, validationService)),
                                    base.RegisterContent(new FlowCorrelationTuningFactorViewModel(Operation.VerticalHoldupFactor,
                                    Operation, validationService)),
                                    base.RegisterContent(new FlowCorrelationTuningFactorViewModel(
                                    Operation.HorizontalFrictionFactor, Operation, validationService)),
                                    base.RegisterContent(new FlowCorrelationTuningFactorViewModel(Operation.HorizontalHoldupFactor,
                                    Operation, validationService)),
                                    base.RegisterContent(new FlowCorrelationTuningFactorViewModel(Operation.UValue,
                                    Operation, validationService)),
                               };
        }

        /// <summary>
        /// Only one of the three failing branches can match, because each needs a different set of
        /// enabled survey types. For example, with both survey types enabled and neither selected,
        /// it fails with the create message when each collection holds exactly one item, and with
        /// the select message otherwise. With both types enabled and only one of them selected, no
        /// branch matches and the result is true. With neither type enabled, it also returns true.
        /// </summary>
        private bool ValidateSurveyData()
        {
            if (IsWellSurveyEnabled && IsFlowlineSurveyEnabled && SelectedWellSurveyData == null && SelectedFlowlineSurveyData == null)
            {
                if (WellSurveyDataCollection.Count() == 1 && FlowlineSurveyDataCollection.Count() == 1)
                {
                    SurveySelectionValidationMessage = CoreResourceStrings.Validation_CreateSurveyData;
                    return false;
                }

                SurveySelectionValidationMessage = CoreResourceStrings.Validation_SelectSurveyData;
                return false;
            }

            // Only the well survey is enabled and nothing is selected for it. A collection with
            // exactly one item gives the create message, and any other count gives the select
            // message.
            if (IsWellSurveyEnabled && !IsFlowlineSurveyEnabled && SelectedWellSurveyData == null)
            {
                if (WellSurveyDataCollection != null && WellSurveyDataCollection.Count() == 1)
                {
                    SurveySelectionValidationMessage = CoreResourceStrings.Validation_CreateWellSurveyData;
                    return false;
                }

                SurveySelectionValidationMessage = CoreResourceStrings.Validation_SelectWellSurveyData;
                return false;
            }

            // This is the flowline-only case, the mirror of the well-only branch above.
            if (IsFlowlineSurveyEnabled && !IsWellSurveyEnabled && SelectedFlowlineSurveyData == null)
            {
                if (FlowlineSurveyDataCollection.Count() == 1)
                {
                    SurveySelectionValidationMessage = CoreResourceStrings.Validation_CreateFlowlineSurveyData;
                    return false;
                }

                SurveySelectionValidationMessage = CoreResourceStrings.Validation_SelectFlowlineSurveyData;
                return false;
            }


            return true;
        }

    }
}
