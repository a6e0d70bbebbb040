/*
 * Holds one numeric result cell for display, either a single value converted through the display
 * converter or, in delta mode chosen by the two-value constructor, the difference of two values
 * after each is converted. Value is computed on every read, so callers raise a change notification
 * after new values or a unit change.
 */
using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration;

public class WellCalibrationResultCellViewModel : ViewModel
{
    #region Private members

    private double _value;
    private double _value2;
    private readonly bool _isDelta;

    private IDisplayValueConverter DisplayValueConverter { get; }
    
    #endregion

    #region Public interface

    public WellCalibrationResultCellViewModel(double value, IDisplayValueConverter displayValueConverter)
    {
        _value = value;
        DisplayValueConverter = displayValueConverter;
    }

    public WellCalibrationResultCellViewModel(double value1, double value2, IDisplayValueConverter displayValueConverter)
    {
        _isDelta = true;
        _value = value1;
        _value2 = value2;
        DisplayValueConverter = displayValueConverter;
    }

    public override string Title => string.Empty;

    /// <summary>
    /// NaN inputs return NaN unconverted; for example, in delta mode 10 and 4 with an identity
    /// converter give 6, while 10 and NaN give NaN.
    /// </summary>
    public object Value
    {
        get
        {
            if (_value.IsNaN())
            {
                return double.NaN;
            }

            if (!_isDelta)
            {
                return DisplayValueConverter.ToDisplay(_value);
            }

            if (_value2.IsNaN())
            {
                return double.NaN;
            }

            var convertedValue1 = Convert.ToDouble(DisplayValueConverter.ToDisplay(_value));
            var convertedValue2  = Convert.ToDouble(DisplayValueConverter.ToDisplay(_value2));

            var value = convertedValue1 - convertedValue2;

            return value;
        }
    }

    /// <summary>
    /// In single-value mode the second value is stored but ignored by Value.
    /// </summary>
    public void UpdateValues(double value1, double value2)
    {
        _value = value1;
        _value2 = value2;

        OnPropertyChanged(nameof(Value));
    }

    public void OnUnitChanged()
    {
        OnPropertyChanged(nameof(Value));
    }

    #endregion
}
