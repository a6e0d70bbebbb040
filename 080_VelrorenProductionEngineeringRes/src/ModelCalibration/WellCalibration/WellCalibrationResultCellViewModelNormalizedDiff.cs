using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration;

/// <summary>
/// Calculate and display the difference between 2 WellCalibrationResultCellViewModels - this one is 
/// different to WellCalibrationResultCellViewModel in that it takes 2 already-prepared cell view 
/// models and calculates the difference between them.
/// </summary>
public class WellCalibrationResultCellViewModelNormalizedDiff : ViewModel
{
    #region Private members

    private WellCalibrationResultCellViewModel FirstCellViewModel { get; }
    private WellCalibrationResultCellViewModel SecondCellViewModel { get; }

    #endregion

    #region Public interface

    public WellCalibrationResultCellViewModelNormalizedDiff(WellCalibrationResultCellViewModel value1, WellCalibrationResultCellViewModel value2)
    {
        FirstCellViewModel = value1;
        SecondCellViewModel = value2;
    }

    public override string Title => string.Empty;

    /// <summary>
    /// A null source yields NaN. A NaN from either source cell also makes the difference NaN.
    /// </summary>
    public object Value
    {
        get
        {
            // Return double.NaN if any of the initializing sources aren't available
            if (FirstCellViewModel == null || SecondCellViewModel == null)
            {
                return double.NaN;
            }

            // Both cells already return converted values, so the difference is in display units.
            var value = Convert.ToDouble(FirstCellViewModel.Value) - Convert.ToDouble(SecondCellViewModel.Value);
            return value;
        }
    }

    public void UpdateValues()
    {
        OnPropertyChanged(nameof(Value));
    }

    /// <summary>
    /// This cell holds no values of its own, so after a unit change it only re-raises its
    /// notification. The source cells must be updated separately.
    /// </summary>
    public void OnUnitChanged()
    {
        OnPropertyChanged(nameof(Value));
    }

    #endregion
}
