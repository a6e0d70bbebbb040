using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Results.ModelCalibration;
using Velroren.Production.Engineering.Simulation.Biz;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    /// <summary>
    /// Base of the data comparison and data matching view models: the flow correlations to
    /// compare, the well and flowline surveys from the catalog whose measured data and rates the
    /// operation takes, and the publishing of a chosen result row back to the model.
    /// </summary>
    public abstract class ModelCalibrationBaseViewModel<T> : SingleBranchTaskViewModel where T : ModelCalibrationOperation
    {
        private readonly ICatalogDataService _catalogDataService;
        private readonly ModelCalibrationOperationBizLogic _bizLogic;

        /// <summary>Builds the publish tooltip from the chosen result row; set by the derived view model.</summary>
        protected ModelCalibrationPublishToModel modelCalibrationPublishToModel;

        protected ModelCalibrationBaseViewModel(T operation, IViewService viewService, ICatalogDataService catalogDataService,
            IEnumerable<IPluginService> pluginServices, IUnitServiceSettings unitServiceSettings)
            : base(operation)
        {
            Operation = operation;
            _catalogDataService = catalogDataService;
            _bizLogic = new ModelCalibrationOperationBizLogic(new ModelCalibrationOperationBizLogicFacadeImpl(operation));
            VerticalFlowCorrelations = _bizLogic.GetModelCalibrationFlowCorrelations(pluginServices, FlowCorrelationEntryPointType.Vertical);
            HorizontalFlowCorrelations = _bizLogic.GetModelCalibrationFlowCorrelations(pluginServices, FlowCorrelationEntryPointType.Horizontal);
            RegisterSubscription(new DomainObjectChangedSubscription(operation, DomainObjectChanged));
        }

        public T Operation { get; }

        public ObservableCollection<ModelCalibrationFlowCorrelation> VerticalFlowCorrelations { get; }

        public ObservableCollection<ModelCalibrationFlowCorrelation> HorizontalFlowCorrelations { get; }

        public bool IsWellSurveyEnabled => Operation.HasWell();

        public bool IsFlowlineSurveyEnabled => Operation.HasFlowline();

        /// <summary>The catalog's well surveys, after the empty entry that clears the selection.</summary>
        public IEnumerable<SurveyData> WellSurveyDataCollection => GetSurveyDataCollection(SurveyObjectTypeOptions.Well);

        public IEnumerable<SurveyData> FlowlineSurveyDataCollection => GetSurveyDataCollection(SurveyObjectTypeOptions.Flowline);

        public SurveyData SelectedWellSurveyData
        {
            get { return WellSurveyDataCollection.FirstOrDefault(survey => survey.GUID != null && survey.GUID == Operation.WellLevelSurveyDataGuid); }
            set { SelectSurveyData(value, SurveyObjectTypeOptions.Well); }
        }

        public SurveyData SelectedFlowlineSurveyData
        {
            get { return FlowlineSurveyDataCollection.FirstOrDefault(survey => survey.GUID != null && survey.GUID == Operation.FlowlineSurveyDataGuid); }
            set { SelectSurveyData(value, SurveyObjectTypeOptions.Flowline); }
        }

        public override IEnumerable<KeyValuePair<string, string>> UpdateBackToModelFancyTooltip =>
            modelCalibrationPublishToModel?.ResultRowModel != null
                ? modelCalibrationPublishToModel.UpdateBackToModelTooltip()
                : base.UpdateBackToModelFancyTooltip;

        public override bool IsPopulateFromModelAllowed => false;

        protected override void OnPopulateTaskFromModel()
        {
        }

        protected override bool CanUpdateBackFromTaskToModel()
        {
            return modelCalibrationPublishToModel?.ResultRowModel != null;
        }

        /// <summary>
        /// Writes the chosen result row's flow correlations, heat transfer options and phase
        /// ratios to the equipment of the branch.
        /// </summary>
        protected override void OnUpdateBackFromTaskToModel()
        {
            var result = modelCalibrationPublishToModel?.ResultRowModel;
            if (result == null)
                return;
            var nodes = Operation.GetBranchNodes().ToList();
            _bizLogic.PublishFlowCorrelations(nodes.OfType<IFlowCorrelationOverridable>(), result);
            _bizLogic.PublishHeatTransferOptions(nodes, result);
            Operation.InsideTransaction(transaction => _bizLogic.PublishPhaseRatios());
        }

        /// <summary>The results summary reads the row to publish through this view model's publish helper.</summary>
        protected override void OnResultContentChanged(ICollection<ViewModel> newContent)
        {
            foreach (var summary in newContent.OfType<DataMatchingResultsSummaryViewModel>())
            {
                summary.GetDataMatchingPublishToModel = () => modelCalibrationPublishToModel;
            }
        }

        protected void ModelCalibrationPublishToModelOnChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => UpdateBackToModelFancyTooltip);
        }

        protected virtual void DomainObjectChanged(object sender, DomainObjectChangeEventArgs domainObjectChangeEventArgs)
        {
            if (domainObjectChangeEventArgs.PropertyNames.Contains(GetPropertyName(() => Operation.BranchTerminator)))
            {
                OnPropertyChanged(() => IsWellSurveyEnabled);
                OnPropertyChanged(() => IsFlowlineSurveyEnabled);
            }
        }

        private IEnumerable<SurveyData> GetSurveyDataCollection(SurveyObjectTypeOptions objectType)
        {
            return new SurveyData[] { SurveyData.Null }.Concat(_catalogDataService.Get<SurveyData>(true).Where(survey => survey.ObjectType == objectType));
        }

        /// <summary>
        /// The operation takes the survey's measured points and flow rates (the empty entry only
        /// turns the survey off); a discrepancy between the well and flowline rates is logged.
        /// </summary>
        private void SelectSurveyData(SurveyData survey, SurveyObjectTypeOptions objectType)
        {
            survey = survey ?? SurveyData.Null;
            Operation.InsideTransaction(transaction =>
            {
                if (objectType == SurveyObjectTypeOptions.Well)
                    Operation.WellLevelSurveyDataGuid = survey == SurveyData.Null ? null : survey.GUID;
                else
                    Operation.FlowlineSurveyDataGuid = survey == SurveyData.Null ? null : survey.GUID;
                _bizLogic.SetOperationMeasuredData(survey, survey.SurveyProfileDatas ?? new List<SurveyProfileData>(), survey.FluidPhase, objectType);
                if (survey != SurveyData.Null)
                    _bizLogic.SetFlowratesFromSurvey(survey, Operation.FlowRateType, TaskTitle);
            });
            if (SelectedWellSurveyData != null && SelectedFlowlineSurveyData != null)
                _bizLogic.CheckFlowrateDiscrepency(SelectedWellSurveyData, SelectedFlowlineSurveyData, Operation.FlowRateType, TaskTitle);
            OnPropertyChanged(objectType == SurveyObjectTypeOptions.Well ? nameof(SelectedWellSurveyData) : nameof(SelectedFlowlineSurveyData));
        }
    }
}
