/*
 * Variant of the data matching summary used for data comparison, where no calibration results are
 * shown. With HasCalibrationResults false, the base view gets no sort by calibrated RMS. Instead,
 * rows are sorted ascending by their initial total RMS when measured data is present.
 */
using System.ComponentModel;
using System.Windows.Data;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public class DataComparisonResultsSummaryViewModel : DataMatchingResultsSummaryViewModel
    {
        public DataComparisonResultsSummaryViewModel(TaskExecution task, IResultService resultService, string title, ModelCalibrationOperation operation) : base(task, resultService, title, operation) { }
        protected override bool HasCalibrationResults
        {
            get
            {
                return false;
            }
        }

        public override ListCollectionView DataMatchingResults
        {
            get
            {
                ListCollectionView ListCollectionView = base.DataMatchingResults;

                // Without measured data the rows keep the base view's order.
                if(HasMeasuredData)
                {
                    ListCollectionView.SortDescriptions.Add(new SortDescription(Expressions.GetPropertyName<ModelCalibrationResultRowViewModel, double>(row => row.InitialTotalRMS), ListSortDirection.Ascending));
                }

                return ListCollectionView;
            }
        }
    }
}
