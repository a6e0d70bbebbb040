using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>One value cell of the well calibration tables: a number of a model item, written back inside a transaction.</summary>
    public class CalibrationValueViewModel : ViewModel
    {
        private readonly ModelItem _owner;
        private readonly Func<double> _get;
        private readonly Action<double> _set;

        public CalibrationValueViewModel(ModelItem owner, Func<double> get, Action<double> set)
        {
            _owner = owner;
            _get = get;
            _set = set;
        }

        public double Value
        {
            get { return _get(); }
            set
            {
                _owner.InsideTransaction(transaction => _set(value));
                OnPropertyChanged(nameof(Value));
            }
        }
    }
}
