using System;
using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.TypeWell.ViewModel
{
    public class TypeWellCommandStripViewModel : CommandStrip
    {
        private readonly TypePelriTecModel typePelriTecModel;

        public TypeWellCommandStripViewModel()
            : this(new TypePelriTecModel())
        {
        }

        public TypeWellCommandStripViewModel(TypePelriTecModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException();
            }

            typePelriTecModel = viewModel;
            // Forwards edit-mode changes as an IsEnabled notification so bound toolbar buttons
            // re-query their state.
            typePelriTecModel.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "IsInEditMode")
                    {
                        OnPropertyChanged("IsEnabled");
                    }
                };

            // Holds the enum descriptions, not the enum values; SetToolTipCommand maps a chosen
            // description back to a ToolTipOptions value.
            ToolTipOptionsList = new List<string>();
            foreach (ToolTipOptions option in Enum.GetValues(typeof(ToolTipOptions)))
            {
                ToolTipOptionsList.Add(option.GetDescription());
            }

            // The sync toggle changes no state here; it only raises SyncChannel so bindings
            // re-read the channel from the type pelritec model.
            ToggleIsSynchronizedCommand = CreateCommand(x => OnPropertyChanged("SyncChannel"));

            ToggleInteractionLockCommand = CreateCommand(x =>
                                                        {
                                                            // The view model holds the lock state; this strip
                                                            // raises IsLocked afterwards because its own
                                                            // IsLocked property only reads through.
                                                            viewModel.IsLocked = !viewModel.IsLocked;
                                                            OnPropertyChanged("IsLocked");
                                                        });

            ToggleLegendVisibilityCommand = CreateCommand(x =>
                                                            {
                                                                viewModel.LegendViewModel.IsLegendVisible = !viewModel.LegendViewModel.IsLegendVisible;
                                                                OnPropertyChanged("IsLegendVisible");
                                                            });

            SetToolTipCommand = CreateCommand(x =>
                                                {
                                                    // A null parameter or a description that matches no
                                                    // ToolTipOptions value leaves the current option
                                                    // unchanged.
                                                    if (x == null)
                                                    {
                                                        return;
                                                    }

                                                    ToolTipOptions option;
                                                    if (x.ToString().TryGetValueFromDescription(out option))
                                                    {
                                                        viewModel.SelectedToolTipOption = option;
                                                    }
                                                });

            ToggleEditModeCommand = new RelayCommand(x =>
                                                        {
                                                            // Toggling edit mode in either direction always
                                                            // clears the lock, so IsLocked is raised here as
                                                            // well.
                                                            viewModel.IsInEditMode = !viewModel.IsInEditMode;
                                                            viewModel.IsLocked = false;
                                                            OnPropertyChanged("IsLocked");
                                                        });

            ToggleIsShowSpreadsheetCommand = new RelayCommand(x =>
                {
                    IsShowSpreadSheet = !IsShowSpreadSheet;
                });

            // Removal is enabled only when the type pelritec model reports that the passed dock
            // control can be removed.
            DeleteSelectedDockControlCommand =
                new RelayCommand(x => typePelriTecModel.RemoveSelectedDockControl(x),
                    x => typePelriTecModel.CanRemoveSelectedDockControl(x));
        }

        public ICommand ToggleInteractionLockCommand
        {
            get;
        }

        public ICommand ToggleLegendVisibilityCommand
        {
            get;
        }

        public ICommand SetToolTipCommand
        {
            get;
        }

        public ICommand DeleteSelectedDockControlCommand
        {
            get;
        }

        public ICommand ToggleIsSynchronizedCommand
        {
            get;
        }

        public ICommand OpenPValueSelectorCommand => typePelriTecModel.OpenPValueSelectorCommand;

        public ICommand ApplySelectedPValuesCommand => typePelriTecModel.ApplySelectedPValuesCommand;

        public ICommand ToggleIsShowSpreadsheetCommand
        {
            get;
        }

        /// <summary>
        /// Provides the set of tooltip option descriptions.
        /// </summary>
        public List<string> ToolTipOptionsList
        {
            get;
        }

        /// <summary>
        /// Gets the P-value selector viewmodel.
        /// </summary>
        public PValueSelectorViewModel PValueSelectorViewModel => typePelriTecModel.PValueSelector;

        /// <summary>
        /// Gets a value indicating whether or not the chart is locked.
        /// </summary>
        public bool IsLocked => typePelriTecModel.IsLocked;

        /// <summary>
        /// Gets a value indicating whether the legend is visible.
        /// </summary>
        public bool IsLegendVisible => typePelriTecModel.LegendViewModel != null && typePelriTecModel.LegendViewModel.IsLegendVisible;

        /// <summary>
        /// Always true, although edit-mode changes still raise an IsEnabled notification.
        /// </summary>
        public override bool IsEnabled => true;

        /// <summary>
        /// Get or sets the channel like "A", "B", "C".
        /// </summary>
        public string SyncChannel
        {
            get => typePelriTecModel.SyncChannel;
            set
            {
                typePelriTecModel.SyncChannel = value;
                OnPropertyChanged("SyncChannel");
            }
        }

        /// <summary>
        /// Get or sets a value indicate the spreadsheet is shown or not.
        /// </summary>
        public bool IsShowSpreadSheet
        {
            get => typePelriTecModel.IsShowSpreadsheet;

            set
            {
                typePelriTecModel.IsShowSpreadsheet = value;
                OnPropertyChanged("IsShowSpreadSheet");
            }
        }

        /// <summary>
        /// Gets the type pelritec model hash code.
        /// </summary>
        public int HashCode
        {
            // Falls back to this strip's own hash code when there is no type pelritec model.
            get { return typePelriTecModel?.GetHashCode() ?? GetHashCode(); }
        }
    }
}
