/*
 * Presents a data comparison calibration operation to the UI, with its own icon, title and
 * publish-button text. The public constructor pulls each dependency from ServiceDirectory and
 * hands off to the protected one, which keeps the operation and sets up the publish-to-model
 * helper. The helper gets a tooltip facade built over the same operation, and its Changed event
 * goes to the inherited handler. GetContextStream turns the current operation into a byte array so
 * the view state can be stored and later restored.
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
using System.Collections.Generic;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    public class DataComparisonOperationViewModel : ModelCalibrationBaseViewModel<DataComparisonOperation>, IContextRestorer
    {
        private readonly DataComparisonOperation _operation;

        public DataComparisonOperationViewModel(DataComparisonOperation operation)
            : this(operation, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), 
            ServiceDirectory.GetService<IUnitServiceSettings>(), new IPluginService[] {ServiceDirectory.GetService<IPluginService>(),
                ServiceDirectory.GetService<BuiltinPluginService>()})
        {
        }

        /// <summary>
        /// Protected so that a subclass can pass its own services instead of the ones from
        /// ServiceDirectory.
        /// </summary>
        protected DataComparisonOperationViewModel(DataComparisonOperation operation, IViewService viewService, ICatalogDataService catalogDataService,
            IUnitServiceSettings unitServiceSettings, IEnumerable<IPluginService> pluginServices)
            : base(operation, viewService, catalogDataService, pluginServices, unitServiceSettings)
        {
            _operation = operation;
            var modelCalibrationOperationTooltipInformationFacadeImpl =
                new ModelCalibrationOperationTooltipInformationFacadeImpl(operation);
            // The inherited modelCalibrationPublishToModel field is assigned here, before its
            // Changed event is subscribed to below.
            modelCalibrationPublishToModel =
                new DataComparisonPublishToModel(modelCalibrationOperationTooltipInformationFacadeImpl, unitServiceSettings);

            modelCalibrationPublishToModel.Changed += ModelCalibrationPublishToModelOnChanged;
        }

        public override ImageSource Image
        {
            get { return ImageKey.TaskDataComparison.ToImageSource(); }
        }

        public override string Title
        {
            get { return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.TaskDataComparison; }
        }

        public override string UpdateBackToModelContent
        {
            get { return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.PublishModels; }
        }

        /// <summary>
        /// Each call builds a new DataComparisonOperationModelContext from the stored operation and
        /// serializes that, so the bytes show the operation's state at the moment of the call.
        /// </summary>
        public byte[] GetContextStream()
        {
            return StreamSerializer.Serialize<DataComparisonOperationModelContext>(new DataComparisonOperationModelContext(_operation));
        }
    }
}
