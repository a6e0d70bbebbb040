using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// One test's factor of a calibration parameter: its initial, minimum and maximum value cells,
    /// their column headers, and whether its columns are shown.
    /// </summary>
    public class WellCalibrationParameterFactorViewModel : ViewModel
    {
        /// <summary>The factor's value properties, each with the factor name its column header shows.</summary>
        public static readonly Dictionary<string, string> FactorPropertyNamesMaps = new Dictionary<string, string>
        {
            { nameof(InitialValue), CoreStrings.WellCalibrationParameter_InitialValue },
            { nameof(MinValue), CoreStrings.WellCalibrationParameter_MinValue },
            { nameof(MaxValue), CoreStrings.WellCalibrationParameter_MaxValue }
        };

        private bool _isVisible;

        public WellCalibrationParameterFactorViewModel(WellCalibrationParameterFactor factor)
        {
            InitialValue = new CalibrationValueViewModel(factor, () => factor.InitialValue, value => factor.InitialValue = value);
            MinValue = new CalibrationValueViewModel(factor, () => factor.MinValue, value => factor.MinValue = value);
            MaxValue = new CalibrationValueViewModel(factor, () => factor.MaxValue, value => factor.MaxValue = value);
            FactorHeaderViewModels = FactorPropertyNamesMaps.Values
                .Select(factorName => new FactorHeaderViewModel(factor.WellCalibrationTestData.GetTestName(), factorName)).ToList();
        }

        public CalibrationValueViewModel InitialValue { get; }

        public CalibrationValueViewModel MinValue { get; }

        public CalibrationValueViewModel MaxValue { get; }

        public IList<FactorHeaderViewModel> FactorHeaderViewModels { get; }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value)
                    return;
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }
    }
}
