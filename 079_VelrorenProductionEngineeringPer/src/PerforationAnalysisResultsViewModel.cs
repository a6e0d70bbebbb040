#region Using Directives

using System.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

#endregion

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// constitutes PerforationAnalysisResultsViewModel class
    /// </summary>
    public class PerforationAnalysisResultsViewModel : PerforationAnalysisReportsViewModel, IPerforationAnalysisPublish
    {
        /// <summary>
        /// Initializes a new instance of the PerforationAnalysisResultsViewModel class
        /// </summary>
        public PerforationAnalysisResultsViewModel(string title, TaskExecution taskExecution, PerforationAnalysisResultsProvider perforationAnalysisResultsProvider)
            : base(title, taskExecution, perforationAnalysisResultsProvider)
        {
            // An index of -1 means no perforating gun row is chosen yet for plotting charts.
            SelectedResultIndex = -1;
        }

        /// <summary>
        /// Initializes a new instance of the PerforationAnalysisResultsViewModel class
        /// </summary>
        public PerforationAnalysisResultsViewModel(string title, TaskExecution taskExecution, PerforationAnalysisResultsProvider perforationAnalysisResultsProvider,
                                                       IUnitSystemService unitSystemService, IProductionUnitsService productionUnitsService)
            : base(title, taskExecution, perforationAnalysisResultsProvider, unitSystemService, productionUnitsService)
        {
            SelectedResultIndex = -1;
        }

        /// <summary>
        /// Publishing a result only records its index; the charts read SelectedResultIndex later.
        /// </summary>
        protected override void SelectResultForPublish(int resultIndex)
        {
            SelectedResultIndex = resultIndex;
        }

        /// <summary>
        /// Index of row id selected for perforating gun to auto plot charts
        /// </summary>
        public int SelectedResultIndex { get; private set; }

        /// <summary>
        /// Display the Inverse FlowRate based on gas or other completion
        /// </summary>
        public string DisplayDynamicSkinUnitMeasurement
        {
            get
            {
                // This reads SummaryResult with no null check, so it assumes the retrieved results
                // held a summary.
                var summaryResults = this._perforationAnalysisResult.SummaryResult;
                return summaryResults.IsGasCompletion ? "Inverse_Gas_Flowrate" : "Inverse_Flowrate"; 
            }
        }

        /// <summary>
        /// Return true if any productivity is avaialable for the result of perforation analysis.
        /// </summary>
        public bool HasProductivityResults
        {
            get
            {
                // Productivity results exist exactly when skin is supported, so SkinSupported
                // stands in for them here.
                var summaryResult = this._perforationAnalysisResult.SummaryResult;
                return summaryResult.SkinSupported;
            }
        }

        /// <summary>
        /// Return true if damaged skin is supported for the result of perforation analysis.
        /// </summary>
        public bool DamagedSkinSupported
        {
            get
            {
                var summaryResult = this._perforationAnalysisResult.SummaryResult;
                return summaryResult.DamagedSkinSupported;
            }
        }

        /// <summary>
        /// Return true if perforation skin is supported for the result of perforation analysis.
        /// </summary>
        public bool PerforationSkinSupported
        {
            get
            {
                var summaryResult = this._perforationAnalysisResult.SummaryResult;
                return summaryResult.PerforationSkinSupported;
            }
        }

        /// <summary>
        /// Return true if deviation skin is supported for the result of perforation analysis.
        /// </summary>
        public bool DeviationSkinSupported
        {
            get
            {
                var summaryResult = this._perforationAnalysisResult.SummaryResult;
                return summaryResult.DeviationSkinSupported;
            }
        }

        /// <summary>
        /// Return true if FracPack skin is supported for the result of perforation analysis.
        /// </summary>
        public bool FracPackSkinSupported
        {
            get
            {
                var summaryResult = this._perforationAnalysisResult.SummaryResult;
                return summaryResult.FracPackSkinSupported;
            }
        }

        /// <summary>
        /// Return true if GravelPack skin is supported for the result of perforation analysis.
        /// </summary>
        public bool GravelPackSkinSupported
        {
            get
            {
                var summaryResult = this._perforationAnalysisResult.SummaryResult;
                return summaryResult.GravelPackSkinSupported;
            }
        }

        /// <summary>
        /// Return true if Compacted skin is supported for the result of perforation analysis.
        /// </summary>
        public bool CompactedSkinSupported
        {
            get
            {
                var summaryResult = this._perforationAnalysisResult.SummaryResult;
                return summaryResult.CompactedSkinSupported;
            }
        }

        /// <summary>
        /// CompletionName Tooltip for Perforation Analysis
        /// </summary>
        public string CompletionNameTooltip
        {
            get
            {
                // The tooltip comes from the first completion record only; with no records it is
                // empty.
                if (CompletionTabularRecords.Count <= 0)
                    return string.Empty;

                return CompletionTabularRecords.First().CompletionNameTooltip;             
            }
        }

        private PerforatingSystemRecord _selectedItemPerforation;
        public PerforatingSystemRecord SelectedItemPerforation
        {
            get { return this._selectedItemPerforation; }
            set
            {
                this._selectedItemPerforation = value;
                // With no productivity results, picking a perforation row marks it for publishing.
                // With productivity results, the productivity grid does that instead.
                if (!HasProductivityResults && value != null)
                {
                    value.SelectForPublish = true;
                }
                // The notification is raised even when the same record is set again.
                this.OnPropertyChanged(() => SelectedItemPerforation);
            }
        }
        private PerforatingSystemRecord _selectedItemProductivity;
        public PerforatingSystemRecord SelectedItemProductivity
        {
            get { return this._selectedItemProductivity; }
            set
            {
                this._selectedItemProductivity = value;
                // This is the counterpart of SelectedItemPerforation: a productivity row is marked
                // for publishing only when productivity results exist. The publish flag is set but
                // never cleared here.
                if (HasProductivityResults && value != null)
                {
                    value.SelectForPublish = true;
                }
                this.OnPropertyChanged(() => SelectedItemProductivity);
            }
        }
    }
}
