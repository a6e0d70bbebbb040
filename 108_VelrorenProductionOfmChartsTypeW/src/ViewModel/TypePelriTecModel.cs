// Written for this build: the first commit's type-well chart is built around this view model (the
// data context of its chart, editor, command strip, legend and inspector panels) but no part holds
// it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.Builders;
using Velroren.Production.Ofm.Charts.TypeWell.Legend;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.TypeWell.ViewModel
{
    /// <summary>
    /// A type well over its TypeWellModel: the analysis variable's data of the chart's wells, each
    /// well lined up on its first production (its production curve), and at each elapsed time the
    /// wells' P10, P50 and P90 (read at the 90th, 50th and 10th percentile), average and expected
    /// value (the type-well curves, kept only where at least WellCountConstraint wells report), an
    /// Arps decline fitted through each with its cumulative, and the number of wells (the well
    /// count curve). The user's own P values (P1 to P99) are added beside the defaults. CurvesChanged
    /// tells the chart to draw the curves again after each refresh.
    /// </summary>
    public class TypePelriTecModel : GraphViewModelBase, IRebuildSeriesData
    {
        private static readonly OfmViewModelFactory Factory = new OfmViewModelFactory();

        private bool isLocked;
        private bool isVisibleToolTipMultipleCurves;
        private ToolTipOptions selectedToolTipOption = ToolTipOptions.Single;
        private List<EntityPair> entityPairs = new List<EntityPair>();

        public TypePelriTecModel() : this(new TypeWellModel())
        {
        }

        public TypePelriTecModel(TypeWellModel model) : base(model)
        {
            Model = model;
            XAxisViewModel = new XAxisViewModel(Factory, model.XAxis, ElapsedTime);
            YAxisViewModel = new YAxisViewModel(Factory, model.YAxis);
            YAxisViewModel2 = new YAxisViewModel(Factory, model.YAxis2);
            YAxisViewModel3 = new YAxisViewModel(Factory, model.YAxis3);
            AnalysisVariable = new ContainerVariableViewModel(model.ContainerVariable);
            StartAnalysisVariable = new ContainerVariableViewModel(model.StartContainerVariable);
            MetaDataViewModel = new TypeWellMetaDataViewModel(model.MetaData);
            ColorByCategory = new EntityIdentifierViewModel(model.ColorByCategory);
            LegendViewModel = new LegendViewModel(model.Legend);
            ChartTextCollectionViewModel = new ChartTextCollectionViewModel(model.TextBoxList, true);
            CalculatedVariableTextCollectionViewModel = new CalculatedVariableTextCollectionViewModel(model.CalculatedTextList);
            ChartImageCollectionViewModel = new ChartImageCollectionViewModel(model.ImageList);
            ChartTableCollectionViewModel = new ChartTableCollectionViewModel(model.ChartTableList);
            PValueSelector = new PValueSelectorViewModel();
            OpenPValueSelectorCommand = new RelayCommand(x => SelectSavedPValues());
            ApplySelectedPValuesCommand = new RelayCommand(x => ApplySelectedPValues());
            ClearCurves();
        }

        /// <summary>Raised after a refresh built the curves again.</summary>
        public event EventHandler CurvesChanged;

        public new TypeWellModel Model { get; }

        public TypeWellBuilder TypeWellBuilder { get; } = new TypeWellBuilder();

        public XAxisViewModel XAxisViewModel { get; }

        /// <summary>The axis of the rates (production, type-well and Arps curves).</summary>
        public YAxisViewModel YAxisViewModel { get; }

        /// <summary>The axis of the well count.</summary>
        public YAxisViewModel YAxisViewModel2 { get; }

        /// <summary>The axis of the cumulative curves.</summary>
        public YAxisViewModel YAxisViewModel3 { get; }

        public ContainerVariableViewModel AnalysisVariable { get; }

        public ContainerVariableViewModel StartAnalysisVariable { get; }

        public TypeWellMetaDataViewModel MetaDataViewModel { get; }

        public EntityIdentifierViewModel ColorByCategory { get; }

        /// <summary>The wells and groups of wells the type well is built from.</summary>
        public IEnumerable<EntityIdentifierViewModel> EntityIdentifierList =>
            Model.EntityIdentifiers.Cast<EntityIdentifier>().Select(x => new EntityIdentifierViewModel(x)).ToList();

        /// <summary>Each well's production curve.</summary>
        public IList<TypeCurveViewModel> Curves { get; private set; }

        /// <summary>The P10, P50, P90, average, expected value and user P value curves.</summary>
        public IList<TypeCurveViewModel> TypeWellCurves { get; private set; }

        public IList<TypeCurveViewModel> ArpsCurves { get; private set; }

        public IList<TypeCurveViewModel> CumulativeCurves { get; private set; }

        public TypeCurveViewModel TypeWellCountCurve { get; private set; }

        public ParameterBase P10Parameters { get; private set; }

        public ParameterBase P50Parameters { get; private set; }

        public ParameterBase P90Parameters { get; private set; }

        public ParameterBase PAvgParameters { get; private set; }

        public ParameterBase PEvParameters { get; private set; }

        /// <summary>The Arps parameters of each user P value.</summary>
        public Dictionary<PValue, ParameterBase> PValueParameters { get; private set; }

        /// <summary>The comments of each type-well curve (by its name), from the meta data.</summary>
        public Dictionary<string, string> Comments1Dictionary => CommentsOf(MetaDataViewModel.TypeWellComments1);

        public Dictionary<string, string> Comments2Dictionary => CommentsOf(MetaDataViewModel.TypeWellComments2);

        public Dictionary<string, string> Comments3Dictionary => CommentsOf(MetaDataViewModel.TypeWellComments3);

        public Dictionary<string, string> Comments4Dictionary => CommentsOf(MetaDataViewModel.TypeWellComments4);

        /// <summary>The date the wells' common time line starts at.</summary>
        public DateTime StartDate { get; private set; }

        /// <summary>The dates of the common time line that have data, in order.</summary>
        public IList<DateTime> UniqueDates { get; private set; } = new List<DateTime>();

        public int WellCountConstraint
        {
            get { return Model.WellCountConstraint; }
            set
            {
                Model.WellCountConstraint = value;
                OnPropertyChanged();
                FullRefresh();
            }
        }

        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                isLocked = value;
                OnPropertyChanged();
            }
        }

        public bool IsShowSpreadsheet
        {
            get { return Model.IsShowSpreadsheet; }
            set
            {
                Model.IsShowSpreadsheet = value;
                OnPropertyChanged();
            }
        }

        public string SyncChannel
        {
            get { return Model.SyncChannel; }
            set
            {
                Model.SyncChannel = value;
                OnPropertyChanged();
            }
        }

        public bool ShowP10
        {
            get { return Model.ShowP10; }
            set { Model.ShowP10 = value; OnPropertyChanged(); }
        }

        public bool ShowP50
        {
            get { return Model.ShowP50; }
            set { Model.ShowP50 = value; OnPropertyChanged(); }
        }

        public bool ShowP90
        {
            get { return Model.ShowP90; }
            set { Model.ShowP90 = value; OnPropertyChanged(); }
        }

        public bool ShowEcv
        {
            get { return Model.ShowEcv; }
            set { Model.ShowEcv = value; OnPropertyChanged(); }
        }

        public bool ShowAvg
        {
            get { return Model.ShowAvg; }
            set { Model.ShowAvg = value; OnPropertyChanged(); }
        }

        /// <summary>Single shows the tooltip of one curve, Multiple of all curves at the mouse, None none.</summary>
        public ToolTipOptions SelectedToolTipOption
        {
            get { return selectedToolTipOption; }
            set
            {
                selectedToolTipOption = value;
                IsVisibleToolTip = value == ToolTipOptions.Single;
                IsVisibleToolTipMultipleCurves = value == ToolTipOptions.Multiple;
                OnPropertyChanged();
            }
        }

        public bool IsVisibleToolTipMultipleCurves
        {
            get { return isVisibleToolTipMultipleCurves; }
            set
            {
                isVisibleToolTipMultipleCurves = value;
                OnPropertyChanged();
            }
        }

        /// <summary>True while the user interacts with the charts (picks wells on them).</summary>
        public bool IsInteractionActivated => OfmServices.InteractionService?.IsActivated ?? false;

        public void RefreshIsInteractionActivated() => OnPropertyChanged(nameof(IsInteractionActivated));

        public PValueSelectorViewModel PValueSelector { get; }

        /// <summary>Marks the saved P values in the selector before it opens.</summary>
        public ICommand OpenPValueSelectorCommand { get; }

        /// <summary>Builds the type well again with the P values selected.</summary>
        public ICommand ApplySelectedPValuesCommand { get; }

        private IEnumerable<PValue> SelectedPValues => Model.SelectedPValues.Cast<PValue>();

        private void SelectSavedPValues()
        {
            var saved = new HashSet<string>(SelectedPValues.Select(x => x.Name));
            PValueSelector.SelectedPValues.Clear();
            foreach (var item in PValueSelector.PValueList.OfType<SelectableItemViewModel<PValue>>())
            {
                item.IsSelected = saved.Contains(item.Model.Name);
                if (saved.Contains(item.Model.Name))
                {
                    PValueSelector.SelectedPValues.Add(item);
                }
            }
        }

        private void ApplySelectedPValues()
        {
            Model.SelectedPValues.Clear();
            foreach (var item in PValueSelector.SelectedPValues.OfType<SelectableItemViewModel<PValue>>().OrderBy(x => x.Model.Value))
            {
                Model.SelectedPValues.Add(new PValue(item.Model.Name, item.Model.DisplayName, item.Model.Value));
            }
            FullRefresh();
        }

        /// <summary>
        /// Sets the wells and groups of wells the type well is built from.
        /// </summary>
        public void UpdateEntyIdentifiers(IEnumerable<EntityIdentifier> entities, IEnumerable<Tuple<string, CategoryType>> categories)
        {
            Model.EntityIdentifiers.Clear();
            foreach (var category in categories ?? Enumerable.Empty<Tuple<string, CategoryType>>())
            {
                var isCurrent = category.Item1 == "Current";
                Model.EntityIdentifiers.Add(new EntityIdentifier
                {
                    CategoryValueName = isCurrent ? null : category.Item1,
                    CategoryTypeName = category.Item2.ToString(),
                    IsCurrentEntity = isCurrent
                });
            }
            foreach (var entity in entities ?? Enumerable.Empty<EntityIdentifier>())
            {
                Model.EntityIdentifiers.Add(entity);
            }
            OnPropertyChanged(nameof(EntityIdentifierList));
        }

        /// <summary>
        /// The wells of the type well: with refresh read again from the workspace (the current
        /// entity, the named wells, the wells of the chosen groups), else those of the last refresh.
        /// </summary>
        public List<EntityPair> GetCurrentEntityPairs(bool refresh)
        {
            var workspace = OfmServices.WorkspaceFacade;
            if (!refresh || workspace == null)
            {
                return entityPairs;
            }

            var wells = new List<Entity>();
            foreach (var identifier in Model.EntityIdentifiers.Cast<EntityIdentifier>())
            {
                IEnumerable<Entity> entities;
                if (identifier.IsCurrentEntity)
                {
                    entities = new[] { workspace.GetCurrentEntity() };
                }
                else if (!string.IsNullOrEmpty(identifier.EntityName))
                {
                    entities = new[] { workspace.GetEntityFromName(workspace.GetCurrentFilter(), identifier.EntityName, identifier.CategoryValueName) };
                }
                else
                {
                    var type = identifier.CategoryTypeName.ParseEnum(CategoryType.Category);
                    entities = workspace.GetEntitiesForCategory(type, identifier.CategoryValueName, true);
                }

                foreach (var entity in entities.Where(x => x != null))
                {
                    wells.AddRange(workspace.GetRelatedEntities(entity, CategoryType.Completion, CategoryType.Completion.ToString(), true));
                }
            }

            entityPairs = wells.Distinct().Select(x => new EntityPair(x, null)).ToList();
            return entityPairs;
        }

        /// <summary>
        /// Reads the wells' data again and builds every curve from it.
        /// </summary>
        public void FullRefresh()
        {
            ClearCurves();
            var pairs = GetCurrentEntityPairs(true);
            if (pairs.Count > 0 && AnalysisVariable.IsValid())
            {
                DataOptions = new AnalysisDataOptions(this);
                var results = AnalysisDataCache.Instance.GetAndMergeResultsFor(pairs, new List<ContainerVariableViewModel> { AnalysisVariable }, DataOptions);
                if (results != null)
                {
                    BuildCurves(results);
                }
            }

            XAxisViewModel.ElapsedTime = ElapsedTime;
            InitializeLegend();
            CurvesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ClearCurves()
        {
            Curves = new List<TypeCurveViewModel>();
            TypeWellCurves = new List<TypeCurveViewModel>();
            ArpsCurves = new List<TypeCurveViewModel>();
            CumulativeCurves = new List<TypeCurveViewModel>();
            TypeWellCountCurve = NewCurve("WellCount", "Sample Count", TypeCurveType.WellCount);
            PValueParameters = new Dictionary<PValue, ParameterBase>();
            P10Parameters = P50Parameters = P90Parameters = PAvgParameters = PEvParameters = null;
        }

        private bool InDays => ElapsedTime == ElapsedOptions.ElapsedDays;

        private void BuildCurves(AnalysisResults results)
        {
            var starts = results.Results().Select(x => x.Value?.StartTime ?? DateTime.MinValue).Where(x => x > DateTime.MinValue).ToList();
            StartDate = starts.Count > 0 ? starts.Min() : DateTime.Today;
            var aligned = TypeWellBuilder.AlignToCommonStart(results, StartDate, InDays);
            UniqueDates = aligned.UniqueDates;

            foreach (var entry in aligned.Results())
            {
                var result = entry.Value;
                var curve = TypeWellBuilder.GetProductionCurve(entry.Key, () => NewCurve(entry.Key, result.EntityPair.Entity.Name, TypeCurveType.Production, result.EntityPair));
                curve.CurveItems = result.SampleTimes.Select((date, i) => Item(date, (double)result.ValuesAsObjects[i], result.ElapsedTime[i], result.EntityPair.Entity)).ToList();
                curve.IsEmpty = curve.CurveItems.Count == 0;
                curve.IsVisible = Model.ShowAllProductionCurves;
                Curves.Add(curve);
            }

            var typeWell = new TypeWell.Model.TypeWell(WellCountConstraint, SelectedPValues);
            typeWell.BuildTypeWell(aligned);

            P10Parameters = AddTypeCurve(TypeWellTypes.P10.ToString(), typeWell.P10);
            P50Parameters = AddTypeCurve(TypeWellTypes.P50.ToString(), typeWell.P50);
            P90Parameters = AddTypeCurve(TypeWellTypes.P90.ToString(), typeWell.P90);
            PAvgParameters = AddTypeCurve(TypeWellTypes.PAvg.ToString(), typeWell.PAvg);
            PEvParameters = AddTypeCurve(TypeWellTypes.PEv.ToString(), typeWell.PEcv);
            foreach (var pValue in typeWell.PValueDictionary)
            {
                PValueParameters[pValue.Key] = AddTypeCurve(pValue.Key.Name, pValue.Value);
            }

            TypeWellCountCurve.CurveItems = typeWell.WellCount.Select(x => Item(x.Date, x.Value, x.ElapsedTime, null)).ToList();
            TypeWellCountCurve.IsVisible = Model.ShowWellCount;
            RestoreCurveStyles();
        }

        /// <summary>
        /// Adds the type-well curve of a P value, the Arps decline fitted through it and its
        /// cumulative (months of elapsed time); returns the fitted parameters with the EUR (the
        /// cumulative at the last point), or null when no point has a value.
        /// </summary>
        private ParameterBase AddTypeCurve(string name, IList<TimeValue> values)
        {
            var points = values.Where(x => !double.IsNaN(x.Value) && !double.IsNaN(x.ElapsedTime)).ToList();
            var curve = NewCurve(name, name, TypeCurveType.TypeCurve);
            curve.CurveItems = points.Select(x => Item(x.Date, x.Value, x.ElapsedTime, null)).ToList();
            curve.IsEmpty = points.Count == 0;
            TypeWellCurves.Add(curve);
            if (points.Count < 2)
            {
                return null;
            }

            var arps = new OfmArpsCalculation();
            var parameters = TypeWellBuilder.FitArps(arps, points, InDays);
            Func<double, double> months = t => TypeWellBuilder.Months(t, InDays);

            var fitted = NewCurve(name + "-Arps", name + " Arps", TypeCurveType.Arps);
            fitted.CurveItems = points.Select(x => Item(x.Date, arps.DeclineCalculationValue(months(x.ElapsedTime), parameters), x.ElapsedTime, null)).ToList();
            ArpsCurves.Add(fitted);

            var cumulative = NewCurve(name + "-Cumulative", name + " Cumulative", TypeCurveType.Cumulative);
            cumulative.CurveItems = points.Select(x => Item(x.Date, arps.DeclineCalculationCum(months(x.ElapsedTime), parameters), x.ElapsedTime, null)).ToList();
            cumulative.IsVisible = Model.ShowCumulativeCurves;
            CumulativeCurves.Add(cumulative);
            return parameters;
        }

        private TypeCurveViewModel NewCurve(string id, string title, TypeCurveType type, EntityPair entityPair = null)
        {
            return new TypeCurveViewModel(entityPair, AnalysisVariable) { Id = id, Title = title, CurveType = type };
        }

        /// <summary>A point at its elapsed time (at its date while the x axis shows dates).</summary>
        private ScatterSeriesItem Item(DateTime date, double value, double elapsed, Entity entity)
        {
            return new ScatterSeriesItem
            {
                XValue = ElapsedTime == ElapsedOptions.Date ? date.ToOADate() : elapsed,
                YValue = value,
                Date = date,
                ElapsedTime = elapsed,
                Entity = entity
            };
        }

        private Dictionary<string, string> CommentsOf(TypeWellPropertyViewModel comment)
        {
            return TypeWellCurves.ToDictionary(x => x.Id, x => comment?.Value ?? string.Empty);
        }

        /// <summary>Keeps a curve's style (by its key) in the saved chart.</summary>
        public void PersistCurve(TypeCurveViewModel curve)
        {
            var key = curve.Key;
            var saved = Model.CurvePropertyList.Cast<CurveProperties>().FirstOrDefault(x => x.Key == key);
            if (saved != null)
            {
                Model.CurvePropertyList.Remove(saved);
            }
            Model.CurvePropertyList.Add(curve.CurveModel);
        }

        /// <summary>Gives the rebuilt curves the styles saved for their keys.</summary>
        private void RestoreCurveStyles()
        {
            var saved = Model.CurvePropertyList.Cast<CurveProperties>().ToDictionary(x => x.Key ?? string.Empty, x => x);
            foreach (var curve in Curves.Concat(TypeWellCurves).Concat(ArpsCurves).Concat(CumulativeCurves))
            {
                if (saved.TryGetValue(curve.Key, out var properties))
                {
                    curve.UpdateModel(properties);
                }
            }
        }

        /// <summary>
        /// Highlights the selected wells' production curves (the workspace's current entity ones
        /// while nothing is selected); nothing changes while the chart is locked.
        /// </summary>
        public void UpdateCurveSelections(bool locked)
        {
            if (locked)
            {
                return;
            }

            var workspace = OfmServices.WorkspaceFacade;
            var anySelected = Curves.Any(x => x.IsSelected);
            foreach (var curve in Curves)
            {
                curve.IsHighlighted = anySelected
                    ? curve.IsSelected
                    : curve.EntityPair?.Entity != null && workspace != null && workspace.IsEntityPartOfCurrentEntity(curve.EntityPair.Entity);
            }
        }

        /// <summary>A legend entry for each type-well curve of a P value.</summary>
        public override void GenerateLegend()
        {
            DisposeLegend();
            var pValues = new[]
            {
                new PValue(TypeWellTypes.P10.ToString(), "P10", 10, ShowP10),
                new PValue(TypeWellTypes.P50.ToString(), "P50", 50, ShowP50),
                new PValue(TypeWellTypes.P90.ToString(), "P90", 90, ShowP90),
                new PValue(TypeWellTypes.PAvg.ToString(), "Average", -1, ShowAvg),
                new PValue(TypeWellTypes.PEv.ToString(), "Expected Value", 0, ShowEcv)
            }.Concat(SelectedPValues);
            foreach (var pValue in pValues)
            {
                var curve = TypeWellCurves.FirstOrDefault(x => x.Id == pValue.Name);
                if (curve != null && !curve.IsEmpty)
                {
                    LegendViewModel.LegendTree.AddItem(new PValueCurveInfo(this, pValue, curve));
                }
            }
        }

        /// <summary>The type well as a widget of a shared dashboard.</summary>
        public override WidgetModel CreateWidgetModel(string entityName)
        {
            var widget = new WidgetModel(SectionType.TypeWell);
            widget.XAxis.Series[0].YVariable = AnalysisVariable.VariableName;
            widget.XAxis.Entities = entityPairs.Select(x => new EntityModel { Name = x.Entity.Name, IsCurrent = x.Entity.Name == entityName }).ToList();
            widget.YAxes.Add(new AxisModel { IsLog = YAxisViewModel.AxisScale.IsLogarithmic });
            return widget;
        }

        public override void RebuildSeriesData() => FullRefresh();

        public override void FullRebuild() => FullRefresh();

        public override void Dispose()
        {
            TypeWellBuilder.ClearProductionCurveDictionary();
            DisposeLegend();
            XAxisViewModel.Dispose();
            YAxisViewModel.Dispose();
            YAxisViewModel2.Dispose();
            YAxisViewModel3.Dispose();
            AnalysisVariable.Dispose();
            StartAnalysisVariable.Dispose();
            base.Dispose();
        }
    }
}
