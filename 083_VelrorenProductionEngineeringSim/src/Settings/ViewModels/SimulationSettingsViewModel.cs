using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    /// <summary>
    /// The simulation settings of a model, opened on the global settings or on the current flow
    /// correlation only, on the flow correlation tab or not, and on an active item; the open view
    /// is reused for a context that asks for the same.
    /// </summary>
    public class SimulationSettingsViewModel : DomainObjectPropertyBagViewModel<Model.StandardDomain.Model>
    {
        public SimulationSettingsViewModel(Model.StandardDomain.Model settings, NewTemplateNameDelegate getNewTemplateName,
            bool isCurrentFlowCorrelationContextOnly, bool setFlowCorrelationTab, string activeItem)
            : base(settings)
        {
            GetNewTemplateName = getNewTemplateName;
            IsCurrentFlowCorrelationContextOnly = isCurrentFlowCorrelationContextOnly;
            SetFlowCorrelationTab = setFlowCorrelationTab;
            ActiveItem = activeItem;
        }

        /// <summary>Asks the user for the name of a new template.</summary>
        public NewTemplateNameDelegate GetNewTemplateName { get; }

        /// <summary>True when only the current flow correlation is shown.</summary>
        public bool IsCurrentFlowCorrelationContextOnly { get; }

        /// <summary>True when the view opens on the flow correlation tab.</summary>
        public bool SetFlowCorrelationTab { get; }

        /// <summary>The title of the item the view opens on.</summary>
        public string ActiveItem { get; }

        public override string Title => CoreStrings.SimulationSettings;

        public override ImageSource Image => ImageKey.SimulationSettings.ToImageSource();
    }
}
