/*
 * Provides the data matching calibration task, which pairs a DataMatchingOperation with its view.
 * The constructor fetches the view service from ServiceDirectory and registers the view model
 * factory, the context deserializer and the equality comparer. If that service is null,
 * registration is skipped silently and the task is still built. LaunchView later goes through the
 * base class's _viewService to add or activate the view for a new
 * DataMatchingOperationModelContext.
 */
using System;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.ModelCalibration;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    internal class DataMatchingTask : ModelCalibrationBaseTask<DataMatchingOperation>
    {
        public DataMatchingTask() : base(CoreStrings.TaskDataMatching)
        {
            var viewService = ServiceDirectory.GetService<IViewService>();
            // A missing view service does not throw. Views for this task simply stay unregistered.
            if (viewService != null)
                viewService.RegisterMainView<IModelContext, DataMatchingOperationViewModel, TaskView>(
                    ViewModelFactory,
                    StreamSerializer.Deserialize<DataMatchingOperationModelContext>,
                    ViewModelEqualityComparer,
                    false);
        }

        public override string Description => CoreStrings.TaskDataMatching_Tooltip;

        public override string KeyTipAccessText => "X";

        public override ImageSource LargeImage => ImageKey.TaskDataMatching.ToImageSource(ImageSizes.Image32px);

        public override ImageSource SmallImage => ImageKey.TaskDataMatching.ToImageSource(ImageSizes.Image16px);

        protected override DataMatchingOperation CreateModelCalibrationOperation(Model.StandardDomain.Model model)
        {
            // The operation comes from CreateFlowCorrelationMatchingOperation but is typed as
            // DataMatchingOperation, which is the type the rest of this class resolves and shows.
            return model.CreateFlowCorrelationMatchingOperation();
        }

        protected override void LaunchView(DataMatchingOperation operation)
        {
            _viewService.AddOrActivateView<IModelContext, DataMatchingOperationViewModel>(
                new DataMatchingOperationModelContext(operation));
        }

        private static bool ViewModelEqualityComparer(IModelContext context, DataMatchingOperationViewModel model)
        {
            // An invalid durable id gives false without resolving anything. A valid one matches
            // when the view's DataSource equals the resolved operation.
            return context.DurableIdValid && model.DataSource.Equals(
                       FacadeAccessor.Resolve<DataMatchingOperation>(context.DurableId));
        }

        private static DataMatchingOperationViewModel ViewModelFactory(IModelContext modelContext)
        {
            // Remains null when the context is not a DataMatchingOperationModelContext or its id
            // is invalid. Otherwise it takes whatever the CreateView delegate assigns.
            DataMatchingOperationViewModel viewModel = null;
            var context = modelContext as DataMatchingOperationModelContext;
            if (context != null && context.DurableIdValid)
                modelContext.CreateView(
                    () => viewModel = new DataMatchingOperationViewModel(
                        FacadeAccessor.Resolve<DataMatchingOperation>(context.DurableId)));
            return viewModel;
        }
    }
}
