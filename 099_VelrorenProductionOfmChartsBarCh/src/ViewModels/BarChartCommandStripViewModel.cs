// Written for this build: the bar chart's container builds this command strip but no part holds
// it. It follows the scatter chart's strip: edit mode, the interaction lock and the tooltip choice.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.BarChart.ViewModels
{
    public class BarChartCommandStripViewModel : CommandStrip
    {
        private readonly BarChartContainerViewModel container;

        public BarChartCommandStripViewModel(BarChartContainerViewModel container)
        {
            this.container = container ?? throw new ArgumentNullException(nameof(container));
            ToggleEditModeCommand = new RelayCommand(x =>
            {
                container.IsInEditMode = !container.IsInEditMode;
                container.BarChartViewModel.IsLocked = false;
                OnPropertyChanged(nameof(IsLocked));
            });
            ToggleInteractionLockCommand = CreateCommand(x =>
            {
                container.BarChartViewModel.IsLocked = !container.BarChartViewModel.IsLocked;
                OnPropertyChanged(nameof(IsLocked));
            });
        }

        public ICommand ToggleInteractionLockCommand { get; }

        public override bool IsEnabled => true;

        public bool IsLocked => container.BarChartViewModel.IsLocked;

        public IEnumerable<string> ToolTipOptionsList => container.BarChartViewModel.TooltipOptions;

        public string SelectedToolTipOption
        {
            get { return container.BarChartViewModel.SelectedToolTipOption; }
            set { container.BarChartViewModel.SelectedToolTipOption = value; }
        }
    }
}
