using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    /// <summary>
    /// The settings of a flow correlation plugin's entry point that brings no view of its own: its
    /// parameters, edited in place on the copy the settings view hands in and saves when accepted.
    /// </summary>
    public class FlowCorrelationPluginSettingViewModel : ViewModel
    {
        public FlowCorrelationPluginSettingViewModel(FlowCorrelationEntryPoint entryPoint)
        {
            EntryPoint = entryPoint;
        }

        public FlowCorrelationEntryPoint EntryPoint { get; }

        public IEnumerable<Parameter> Parameters => EntryPoint.Parameters;

        public override string Title => EntryPoint.DisplayName;
    }
}
