// Written for this build: the report analysis, its view, editor, command strip and inspector panels
// all work through this view model, but no part of the first commit holds it. Only the members its
// callers use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Charts.Report.Views;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    /// <summary>
    /// The report: variable groups of column containers (a variable over a set of entities, maybe
    /// split by a category), calculated into one column per entity and one row per date. An edit
    /// of the groups recalculates the table; while locked, workspace changes do not, and the
    /// current entity seen at the lock is kept.
    /// </summary>
    public class ReportViewModel : GridViewModelBase
    {
        /// <summary>Group properties whose change alters the report's columns.</summary>
        private static readonly HashSet<string> ColumnPropertyNames = new HashSet<string>
        {
            "CollectionChanged", "EntityColumns", "EntityColumnContainers", "IsVisible", "ContainerColor", "Variable",
            "Multiplier", "Frequency", "FillType", "ReportDecimals"
        };

        private readonly OfmReport model;
        private readonly ReportView view;
        private readonly DelayedActionInvoker recalculateInvoker;
        private ToolTipOptions selectedToolTipOptionBackingField = ToolTipOptions.Single;
        private bool isLockedBackingField;

        public ReportViewModel(OfmReport model, ReportView view)
            : base(model)
        {
            this.model = model;
            this.view = view;
            // The last group is always an empty one, where the editor adds the next variable.
            if (model.VariableGroupList.Count == 0 || (model.VariableGroupList.Last() as OfmVariableGroup)?.EntityColumnContainers.Count > 0)
            {
                model.VariableGroupList.Add(new OfmVariableGroup());
            }

            VariableColumnCollection = new ReportVariableGroupCollectionViewModel(ReportAnalysis.ViewModelFactory, model.VariableGroupList);
            foreach (var group in VariableColumnCollection.OfType<ReportVariableGroupViewModel>())
            {
                group.IsVisible = group.ColumnContainers.Count > 0;
            }

            VariableColumnCollection.PropertyChanged += VariableColumnCollectionOnPropertyChanged;
            ReportTable = new ReportTableViewModel(this, model);
            LegendViewModel = new LegendViewModel(model.Legend);
            ChartTitleCollectionViewModel = new ChartTextCollectionViewModel(model.TitleBoxList);
            ChartSubTitleCollectionViewModel = new ChartTextCollectionViewModel(model.SubTitleBoxList);
            CommandStrip = new ReportCommandStripViewModel(this);
            IsVisibleToolTip = true;
            recalculateInvoker = new DelayedActionInvoker(() => ReCalculateResultsInternal(IsLocked));
            ReCalculateResultsInternal(false);
        }

        public Analysis AssociatedAnalysis { get; set; }

        public ReportTableViewModel ReportTable { get; }

        public ReportVariableGroupCollectionViewModel VariableColumnCollection { get; }

        public LegendViewModel LegendViewModel { get; }

        public ChartTextCollectionViewModel ChartTitleCollectionViewModel { get; }

        public ChartTextCollectionViewModel ChartSubTitleCollectionViewModel { get; }

        public ICommandStrip CommandStrip { get; }

        /// <summary>While locked, workspace changes do not recalculate the report.</summary>
        public bool IsLocked
        {
            get { return isLockedBackingField; }
            set
            {
                isLockedBackingField = value;
                OnPropertyChanged(nameof(IsLocked));
            }
        }

        public ToolTipOptions SelectedToolTipOption
        {
            get { return selectedToolTipOptionBackingField; }
            set
            {
                selectedToolTipOptionBackingField = value;
                IsVisibleToolTip = value != ToolTipOptions.None;
                OnPropertyChanged(nameof(SelectedToolTipOption));
            }
        }

        public bool IsFilterRecordVisible
        {
            get { return model.IsFilterRecordVisible; }
            set
            {
                model.IsFilterRecordVisible = value;
                OnPropertyChanged(nameof(IsFilterRecordVisible));
            }
        }

        public bool ShowEmptyColumns
        {
            get { return model.ShowEmptyColumns; }
            set
            {
                model.ShowEmptyColumns = value;
                OnPropertyChanged(nameof(ShowEmptyColumns));
                ReCalculateResultsInternal(IsLocked);
            }
        }

        public bool ShowGroupSummary
        {
            get { return model.ShowGroupSummary; }
            set
            {
                model.ShowGroupSummary = value;
                OnPropertyChanged(nameof(ShowGroupSummary));
            }
        }

        public bool ShowReportSummary
        {
            get { return model.ShowReportSummary; }
            set
            {
                model.ShowReportSummary = value;
                OnPropertyChanged(nameof(ShowReportSummary));
            }
        }

        /// <summary>The description of an OfmDateFormat, or a custom .NET date pattern.</summary>
        public string OfmDateFormatString
        {
            get { return model.OfmDateFormatString; }
            set
            {
                model.OfmDateFormatString = value;
                OnPropertyChanged(nameof(OfmDateFormatString));
                OnPropertyChanged(nameof(DateFormat));
            }
        }

        /// <summary>The .NET pattern the date cells are shown with.</summary>
        public string DateFormat
        {
            get
            {
                switch (OfmDateFormatString)
                {
                    case null:
                    case "":
                    case "System Date":
                        return "d";
                    case "System DateTime":
                        return "g";
                    case "System Time":
                        return "t";
                    default:
                        return OfmDateFormatString;
                }
            }
        }

        public bool NullAsAsterisk
        {
            get { return model.NullAsAsterisk; }
            set
            {
                model.NullAsAsterisk = value;
                OnPropertyChanged(nameof(NullAsAsterisk));
            }
        }

        public bool NegValueRed
        {
            get { return model.NegValueRed; }
            set
            {
                model.NegValueRed = value;
                OnPropertyChanged(nameof(NegValueRed));
            }
        }

        /// <summary>The names of the date formats offered, in the enum's order.</summary>
        public IEnumerable<string> GetDateFormatNames()
        {
            return Enum.GetValues(typeof(OfmDateFormat)).Cast<OfmDateFormat>().Select(x => x.GetDescription());
        }

        public void ReCalculateResults()
        {
            ReCalculateResultsInternal(IsLocked);
        }

        /// <summary>Only containers that follow the current entity need a recalculation.</summary>
        public void ReCalculateResultsForEntityChange()
        {
            var groups = VariableColumnCollection.OfType<ReportVariableGroupViewModel>().ToList();
            if (groups.Any(g => g.HasContainersWithCurrentEntity))
            {
                ReCalculateResultsInternal(IsLocked);
            }

            foreach (var group in groups)
            {
                group.UpdateColumnSelections(false);
            }
        }

        /// <summary>
        /// Calculates each visible group's containers into entity columns, then the table's
        /// columns and rows, and tells the view to lay out its fields again.
        /// </summary>
        public void ReCalculateResultsInternal(bool isLocked)
        {
            if (IsDisposed || ReportTable == null)
            {
                return;
            }

            var columns = new List<ReportEntityViewModel>();
            foreach (var group in VariableColumnCollection.OfType<ReportVariableGroupViewModel>().Where(g => g.IsVisible))
            {
                foreach (var container in group.ColumnContainers.OfType<ReportEntityContainerViewModel>())
                {
                    var calculator = new ReportCalculator(container, OfmServices.WorkspaceFacade, isLocked, GetResults(container, isLocked));
                    container.EntityColumns = calculator.GetReportColumns(container);
                    columns.AddRange(container.EntityColumns.Where(c => c.IsVisible));
                }
            }

            foreach (var row in ReportTable.Rows)
            {
                row.Dispose();
            }

            ReportTable.ColumnBuilder.Build(columns, ShowEmptyColumns);
            ReportChanged();
        }

        /// <summary>Rebuilds the rows (values, highlights) and the view's fields from the current columns.</summary>
        public void ReportChanged()
        {
            ReportTable.Rows = ReportTable.ColumnBuilder.BuildRows(ReportTable.DefaultBackgroundColorBrush, Font, ReportTable.ConditionalData, ReportTable.FilterStyle);
            view?.RebuildFields(this);
        }

        /// <summary>Column labels name the variables, whose names may have changed.</summary>
        public void RefreshCalculatedVariables()
        {
            foreach (var column in ReportTable.VariableColumnList.OfType<ReportEntityViewModel>())
            {
                column.LabelText = column.EntityName();
            }
        }

        public void UpdateSelectorPane(bool entitiesChanged, bool variablesChanged)
        {
            if (entitiesChanged)
            {
                VariableColumnCollection.HandleEntitiesChanged();
            }

            if (variablesChanged)
            {
                VariableColumnCollection.HandleVariablesChanged();
            }
        }

        /// <summary>Removes a docked pane by sending it the Delete key, as the other analyses do.</summary>
        public void RemoveSelectedDockControl(object parameter)
        {
            var pane = parameter as Infragistics.Windows.DockManager.ContentPane;
            var source = pane == null ? null : System.Windows.PresentationSource.FromVisual(pane);
            if (source != null)
            {
                pane.RaiseEvent(new System.Windows.Input.KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice, source, 0, System.Windows.Input.Key.Delete)
                {
                    RoutedEvent = System.Windows.Input.Keyboard.KeyDownEvent
                });
            }
        }

        public bool CanRemoveSelectedDockControl(object parameter) => parameter is Infragistics.Windows.DockManager.ContentPane;

        /// <summary>One series per report column: the date against the column's variable.</summary>
        public override WidgetModel CreateWidgetModel(string entityName)
        {
            var widget = new WidgetModel(SectionType.Report);
            widget.XAxis.Series = ReportTable.VariableColumnList
                .Select(c => new SeriesModel { XVariable = "Date", YVariable = c.VariableName })
                .ToList();
            return widget;
        }

        public override void Dispose()
        {
            VariableColumnCollection.PropertyChanged -= VariableColumnCollectionOnPropertyChanged;
            ReportTable.Dispose();
            VariableColumnCollection.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// The results of the container's variable (and colour-by variable) for each of its entities,
        /// or each entity related to them in the split category.
        /// </summary>
        private static AnalysisResults GetResults(ReportEntityContainerViewModel container, bool isLocked)
        {
            var workspace = OfmServices.WorkspaceFacade;
            var split = container.SplitByCategory;
            var pairs = new List<EntityPair>();
            foreach (var entity in container.GetCurrentEntities(isLocked).Where(e => e != null))
            {
                if (split != null && split.CategoryType != CategoryType.None)
                {
                    pairs.AddRange(workspace.GetRelatedEntities(entity, split.CategoryType, split.CategoryValueName, true).Select(x => new EntityPair(x, entity)));
                }
                else
                {
                    pairs.Add(new EntityPair(entity, null));
                }
            }

            var variables = new List<ContainerVariableViewModel> { new ContainerVariableViewModel(container.ContainerVariable.ContainerVariable) };
            if (container.DimensionsViewModel.IsColorByVariableEnabled)
            {
                variables.Add(container.DimensionsViewModel.ColorByVariable);
            }

            return AnalysisDataCache.Instance.GetAndMergeResultsFor(pairs, variables, new AnalysisDataOptions());
        }

        private void VariableColumnCollectionOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ColumnPropertyNames.Contains(e.PropertyName))
            {
                recalculateInvoker.InvokeDelayed();
            }
        }
    }
}
