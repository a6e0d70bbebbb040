using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
	/// <summary>
	///     Creates view models for each button corresponding to a general command.
	/// </summary>
	public class ReportCommandStripViewModel : CommandStrip
	{
		/// <summary>
		///		Represents the instance of <see cref="ReportViewModel"/> containing this instance of <see cref="ReportCommandStripViewModel"/>.
		/// </summary>
		internal readonly ReportViewModel ReportViewModel;

		/// <summary>
		/// Gets the command which toggles edit mode on/off for this report.
		/// </summary>
		public ICommand ToggleInteractionLockCommand { get; }

		/// <summary>
		///		Gets the command which toggles the visibility of the embedded legend.
		/// </summary>
		public ICommand ToggleLegendVisibilityCommand { get; }

		/// <summary>
		/// Gets the command which sets the tooltip option of the report.
		/// </summary>
		public ICommand SetToolTipCommand { get; }

		/// <summary>
		///     Represents the command to remove the currently selected dock control.
		/// </summary>
		public ICommand DeleteSelectedDockControlCommand { get; }

		/// <summary>
		/// Represents the command to toggle visibility of FilterRecord.
		/// </summary>
		public ICommand ToggleFilterRowVisibilityCommand { get; }

		/// <summary>
		/// Gets the descriptions of the available tooltip options.
		/// </summary>
		public List<string> ToolTipOptionsList { get; } 

		/// <summary>
		///     Creates a set of commands for the specified <see cref="ReportViewModel" />.
		/// </summary>
		/// <param name="report">The <see cref="ReportViewModel" /> to build commands for.</param>
		/// <exception cref="ArgumentNullException">report cannot be null.</exception>
		public ReportCommandStripViewModel(ReportViewModel report)
		{
			if (report == null)
			{
				throw new ArgumentNullException();
			}
			ReportViewModel = report;
			// IsEnabled is re-raised whenever the report's IsInEditMode changes, so bindings
			// re-read it even though the override here always returns true.
			ReportViewModel.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == "IsInEditMode")
				{
					OnPropertyChanged("IsEnabled");
				}
			};
			ToolTipOptionsList = new List<string>();
			// One description is added per ToolTipOptions value, in enum order. SetToolTipCommand
			// maps a description back to its value, so the list and the command depend on the same
			// GetDescription text.
			foreach (ToolTipOptions option in Enum.GetValues(typeof (ToolTipOptions)))
			{
				ToolTipOptionsList.Add(option.GetDescription());
			}

			ToggleInteractionLockCommand = CreateCommand(x =>
			{
				// IsLocked is raised on this strip because the strip's IsLocked only forwards to
				// the report. Without this, bound toggle buttons would keep showing the old state.
				report.IsLocked = !report.IsLocked;
				OnPropertyChanged("IsLocked");
			});

			SetToolTipCommand = CreateCommand(x =>
			{
				ToolTipOptions option;
				// A null parameter, or text that matches no option description, leaves
				// SelectedToolTipOption unchanged.
				if (x != null && x.ToString().TryGetValueFromDescription(out option))
				{
					report.SelectedToolTipOption = option;
				}
			});

			ToggleLegendVisibilityCommand = CreateCommand(x =>
			{
				report.LegendViewModel.IsLegendVisible = !report.LegendViewModel.IsLegendVisible;
				OnPropertyChanged("IsLegendVisible");
			});

			// Entering or leaving edit mode always clears the lock, so a report never switches
			// mode while still locked.
			ToggleEditModeCommand = new RelayCommand(x =>
			{
				report.IsInEditMode = !report.IsInEditMode;
				report.IsLocked = false;
				OnPropertyChanged(@"IsLocked");
			});

			// Whether a dock control can be removed is left to the report, and the command
			// parameter is passed through unchanged.
			DeleteSelectedDockControlCommand =
				new RelayCommand(x => ReportViewModel.RemoveSelectedDockControl(x),
					x => ReportViewModel.CanRemoveSelectedDockControl(x));

			ToggleFilterRowVisibilityCommand = CreateCommand(x => ReportViewModel.IsFilterRecordVisible = !ReportViewModel.IsFilterRecordVisible);
		}

		/// <summary>
		/// Gets whether editing is locked.
		/// </summary>
		public bool IsLocked => ReportViewModel.IsLocked;

		/// <summary>
		///     Gets whether this button group is enabled.
		/// </summary>
		public override bool IsEnabled => true;

		/// <summary>
		/// Gets whether or not the toggle buttons should show as Active.
		/// </summary>
		public bool IsLegendVisible => ReportViewModel?.LegendViewModel.IsLegendVisible ?? false;
	}
}
