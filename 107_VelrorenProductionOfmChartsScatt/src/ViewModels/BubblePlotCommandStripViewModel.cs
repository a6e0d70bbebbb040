/*
 * Provides the bubble plot's toolbar commands by reading and writing through to the container view
 * model and its plot view model. The constructor needs a container whose plot view model already
 * exists, wires each command, and listens for the container's edit-mode change. Each toggle raises
 * the strip's own property name afterwards, because those properties only read through to the plot
 * and would not otherwise notify bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    public class BubblePlotCommandStripViewModel : CommandStrip
    {
        private readonly BubblePlotContainerViewModel _bubbleContainerVm;

        public ICommand ToggleInteractionLockCommand { get; }

        public ICommand DeleteSelectedDockControlCommand { get; }
        
        public ICommand ToggleLegendVisibilityCommand { get; }

        public BubblePlotCommandStripViewModel(BubblePlotContainerViewModel vm)
        {
            // Both the container and its plot view model must be present, because every command
            // and property later dereferences the plot view model.
            if (vm?.BubblePlotViewModel == null)
            {
                throw new ArgumentNullException();
            }

            _bubbleContainerVm = vm;
            _bubbleContainerVm.PropertyChanged += OnBubbleContainerPropertyChanged;
            ToggleInteractionLockCommand = CreateCommand(x =>
            {
                BubblePlotViewModel.IsLocked = !BubblePlotViewModel.IsLocked;
                OnPropertyChanged("IsLocked");
            });
            // Toggling edit mode in either direction also clears the lock, so the plot ends up
            // unlocked. Flipping the container's flag raises the edit-mode change that the handler
            // below reacts to.
            ToggleEditModeCommand = new RelayCommand(x =>
            {
                _bubbleContainerVm.IsInEditMode = !_bubbleContainerVm.IsInEditMode;
                _bubbleContainerVm.BubblePlotViewModel.IsLocked = false;
                OnPropertyChanged("IsLocked");
            });
            ToggleLegendVisibilityCommand = CreateCommand(x =>
            {
                BubblePlotViewModel.LegendViewModel.IsLegendVisible = !BubblePlotViewModel.LegendViewModel.IsLegendVisible;
                OnPropertyChanged("IsLegendVisible");
            });
            // Both execution and enablement go to the container, so the command is enabled only
            // when the parameter is a ContentPane.
            DeleteSelectedDockControlCommand = new RelayCommand(parameter => _bubbleContainerVm.RemoveSelectedDockControl(parameter), parameter => _bubbleContainerVm.CanRemoveSelectedDockControl(parameter));
        }

        private void OnBubbleContainerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raises IsEnabled whenever the container reports an edit-mode change, so bound
            // controls re-read it.
            if (e.PropertyName == BubblePlotContainerViewModel.InEditModeProperty)
            {
                OnPropertyChanged("IsEnabled");
            }
        }

        private BubblePlotViewModel BubblePlotViewModel => _bubbleContainerVm.BubblePlotViewModel;

        public override bool IsEnabled => true;
        
        public bool IsLocked
        {
            get
            {
                return BubblePlotViewModel.IsLocked;
            }
        }

        public bool IsLegendVisible
        {
            get { return BubblePlotViewModel.LegendViewModel.IsLegendVisible; }
        }

        public IEnumerable<string> ToolTipOptionsList => BubblePlotViewModel.TooltipOptions;

        /// <summary>
        /// Writes go straight to the plot view model, and this property raises no change
        /// notification of its own.
        /// </summary>
        public string SelectedToolTipOption
        {
            get { return BubblePlotViewModel.SelectedToolTipOption; }
            set
            {
                BubblePlotViewModel.SelectedToolTipOption = value;
            }
        }
    }
}
