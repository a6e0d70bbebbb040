/*
 * Presents one calibration result row. It rounds the model's RMS values and calibration factors to
 * 6 decimals and passes names, override flags and status through unchanged. Selection is
 * coordinated through an optional summary view model: selecting a row deselects the row held in
 * its CurrentSelection and then takes that place, and deselecting the current row clears it.
 * Selecting an ill-conditioned row logs an informational message, and rows whose display status
 * reads as Failed report selection as disabled.
 */
using System;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public class ModelCalibrationResultRowViewModel : ViewModel
    {
        /// <summary>
        /// Shared rounding for the numeric properties; for example, 0.12345678 is shown as
        /// 0.123457. Model keeps the unrounded values.
        /// </summary>
        private const int Decimals = 6;

        private readonly DataMatchingResultsSummaryViewModel resultViewModel;
        private bool isSelected;

        /// <summary>
        /// Without a summary view model, IsSelected still stores and notifies, but nothing else is
        /// deselected and no parent is told.
        /// </summary>
        public ModelCalibrationResultRowViewModel(ModelCalibrationResultRowModel model, DataMatchingResultsSummaryViewModel viewModel = null)
        {
            resultViewModel = viewModel;
            Model = model;
        }

        public ModelCalibrationResultRowModel Model { get; private set; }

        // ReSharper disable MemberCanBePrivate.Global
        public double CalibratedHoldupRMS
        {
            get { return Math.Round(Model.CalibratedHoldupRMS, Decimals); }
        }

        public double CalibratedHorizontalFrictionFactor
        {
            get { return Math.Round(Model.CalibratedHorizontalFrictionFactor, Decimals); }
        }

        public double CalibratedHorizontalHoldupFactor
        {
            get { return Math.Round(Model.CalibratedHorizontalHoldupFactor, Decimals); }
        }

        public double CalibratedPressureRMS
        {
            get { return Math.Round(Model.CalibratedPressureRMS, Decimals); }
        }

        public double CalibratedTemperatureRMS
        {
            get { return Math.Round(Model.CalibratedTemperatureRMS, Decimals); }
        }

        public double CalibratedTotalRMS
        {
            get { return Math.Round(Model.CalibratedTotalRMS, Decimals); }
        }

        public double CalibratedUValueMultiplier
        {
            get { return Math.Round(Model.CalibratedUValueMultiplier, Decimals); }
        }

        public double CalibratedVerticalFrictionFactor
        {
            get { return Math.Round(Model.CalibratedVerticalFrictionFactor, Decimals); }
        }

        public double CalibratedVerticalHoldupFactor
        {
            get { return Math.Round(Model.CalibratedVerticalHoldupFactor, Decimals); }
        }

        public string HorizontalCorrelationName
        {
            get { return Model.HorizontalCorrelationName; }
        }

        public double InitialHoldupRMS
        {
            get { return Math.Round(Model.InitialHoldupRMS, Decimals); }
        }

        public double InitialPressureRMS
        {
            get { return Math.Round(Model.InitialPressureRMS, Decimals); }
        }

        public double InitialTemperatureRMS
        {
            get { return Math.Round(Model.InitialTemperatureRMS, Decimals); }
        }

        public double InitialTotalRMS
        {
            get { return Math.Round(Model.InitialTotalRMS, Decimals); }
        }        

        public bool IsFlowlineHeatTransferOptionOverridden
        {
            get { return Model.IsFlowlineHeatTransferOptionOverridden; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {                
                // This runs before the field is stored. Clearing the previous row re-enters that
                // row's setter, which sees itself as CurrentSelection and nulls it; this row then
                // becomes CurrentSelection.
                UpdateCurrentSelection(value);

                isSelected = value;
                OnPropertyChanged(() => IsSelected);
                if (resultViewModel != null)
                {
                    // The parent is notified only after the field and PropertyChanged are updated,
                    // so it sees the new state.
                    resultViewModel.NotifySelectionChanged();
                }

                // The message is produced on every selection of an ill-conditioned row, never on
                // deselection. The logging is handed to RegisterNewTask rather than done inline.
                if (value && Status == CoreStrings.ModelCalibrationResultStatus_IllConditioned)
                {
                    RegisterNewTask(
                        () =>
                        {
                            ContextCoreLogger.Info(CoreStrings.DataMatchingIllConditionedMessage,
                                CoreStrings.TaskDataMatching, LogCategories.None);
                        });
                }
            }
        }

        public bool IsSelectionEnabled
        {
            // Compares the display text with the enum name "Failed"; any other display status
            // allows selection.
            get { return DisplayStatus != ModelCalibrationResultStatus.Failed.ToString(); }
        }

        public bool IsWellHeatTransferOptionOverridden
        {
            get { return Model.IsWellHeatTransferOptionOverridden; }
        }

        public string Status
        {
            get { return Model.Status; }
        }

        public string DisplayStatus
        {
            get { return Model.DisplayStatus; }
        }

        public string ToolTip
        {
            get
            {
                // Checks Status, not DisplayStatus, against the ill-conditioned text; the format's
                // placeholder receives a line break.
                if (Status == CoreStrings.ModelCalibrationResultStatus_IllConditioned)
                {
                    return string.Format(CoreStrings.DataMatchingIllConditionedToolTip, Environment.NewLine);
                }

                // All other statuses give an empty tooltip.
                return string.Empty;
            }
        }

        public double SwapAngle
        {
            // Unlike the other numeric properties, the swap angle is passed through without
            // rounding.
            get { return Model.SwapAngle; }
        }
        
        public string VerticalCorrelationName
        {
            get { return Model.VerticalCorrelationName; }
        }
        // ReSharper restore MemberCanBePrivate.Global

        private void UpdateCurrentSelection(bool value)
        {
            // Selection is tracked only when a summary view model was supplied.
            if (resultViewModel == null)
            {
                return;
            }

            if (value)
            {
                if (resultViewModel.CurrentSelection != null)
                {
                    // Setting IsSelected on the previous row clears the parent's CurrentSelection
                    // through that row's own setter before this row takes its place.
                    resultViewModel.CurrentSelection.IsSelected = false;
                }

                resultViewModel.CurrentSelection = this;
            }
            else
            {
                // Deselecting a row that is not the current selection leaves the current selection
                // untouched.
                if (resultViewModel.CurrentSelection == this)
                {
                    resultViewModel.CurrentSelection = null;
                }
            }
        }
    }
}
