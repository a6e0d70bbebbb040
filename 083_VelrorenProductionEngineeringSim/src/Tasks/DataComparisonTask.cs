/*
 * Provides the data comparison calibration task. It builds a DataComparisonOperation from the
 * model and opens a view on it. The constructor registers three callbacks with the view service:
 * ViewModelFactory builds a view model from a context, StreamSerializer.Deserialize restores a
 * saved DataComparisonOperationModelContext, and ViewModelEqualityComparer matches an open view to
 * a context. These callbacks are in place before LaunchView asks the service to add or activate a
 * view.
 */
using System;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Simulation.ModelCalibration;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    internal class DataComparisonTask : ModelCalibrationBaseTask<DataComparisonOperation>
    {
        public DataComparisonTask() : base(CoreStrings.TaskDataComparison)
        {
            RegisterViews();
        }

        public override string Description => CoreStrings.TaskDataComparison_Tooltip;

        public override string KeyTipAccessText => "C";

        public override ImageSource LargeImage => ImageKey.TaskDataComparison.ToImageSource(ImageSizes.Image32px);

        public override ImageSource SmallImage => ImageKey.TaskDataComparison.ToImageSource(ImageSizes.Image16px);

        /// <summary>
        /// The model creates the operation itself, and the base class decides when to call this.
        /// </summary>
        protected override DataComparisonOperation CreateModelCalibrationOperation(Model.StandardDomain.Model model)
        {
            return model.CreateDataComparisonOperation();
        }

        protected override void LaunchView(DataComparisonOperation operation)
        {
            // A new context is built on each launch. ViewModelEqualityComparer then decides
            // whether an already open view stands for the same operation.
            _viewService.AddOrActivateView<IModelContext, DataComparisonOperationViewModel>(new DataComparisonOperationModelContext(operation));
        }

        private static bool ViewModelEqualityComparer(IModelContext context, DataComparisonOperationViewModel model)
        {
            // A context with an invalid durable id never matches, so the operation is not resolved
            // at all. Otherwise the view matches only when its DataSource equals the operation
            // that the id resolves to.
            return context.DurableIdValid &&
                   model.DataSource.Equals(
                       FacadeAccessor.Resolve<DataComparisonOperation>(context.DurableId));
        }

        private static DataComparisonOperationViewModel ViewModelFactory(IModelContext modelContext)
        {
            // The view model is only assigned inside the delegate given to CreateView. It stays
            // null, and null is returned, for a context of another type or one with an invalid
            // durable id.
            DataComparisonOperationViewModel viewModel = null;
            var context = modelContext as DataComparisonOperationModelContext;
            if (context != null && context.DurableIdValid)
                modelContext.CreateView(
                    () => viewModel = new DataComparisonOperationViewModel(
                        FacadeAccessor.Resolve<DataComparisonOperation>(context.DurableId)));
            return viewModel;
        }

        private void RegisterViews()
        {
            _viewService.RegisterMainView<IModelContext, DataComparisonOperationViewModel, TaskView>(
                 ViewModelFactory,
                 StreamSerializer.Deserialize<DataComparisonOperationModelContext>,
                 ViewModelEqualityComparer,
                 false);
        }
    }
}
