/*
 * Wraps a reciprocating compressor curve record for editing. The data constructor copies the
 * record's pressure into DischargePressure and converts each performance-curve row into a
 * PumpCurveData row in a dispatcher-bound grid collection. Curve editing is enabled only when that
 * collection exists and a discharge pressure is set. An instance made with the parameterless
 * constructor has a NaN pressure and no Curve, so its editing stays off.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class ReciprocatingCompressorCurveDataViewModel : ViewModel, INewItem
    {
        private double _dischargePressure;

        public ReciprocatingCompressorCurveDataViewModel()
        {
            // NaN marks the pressure as not yet given, which EnableCurveEditing checks for.
            DischargePressure = double.NaN;
        }

        public ReciprocatingCompressorCurveDataViewModel(ReciprocatingCompressorCurveData
            reciprocatingCompressorCurveData) : this()
        {
            DischargePressure = reciprocatingCompressorCurveData.Pressure;
            // Curve is created only in this constructor, so instances built with the parameterless
            // one keep Curve null.
            Curve = RegisterContent(new GridItemCollection<PumpCurveData>(CurrentDispatcher));
            Curve.AddRange(ToPumpCurveData(reciprocatingCompressorCurveData));
        }

        /// <summary>
        /// Gets a value indicating that the choice was to start an new entry or to work with thereby new defined data.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is new instance]; otherwise, <c>false</c>.
        /// </value>
        public bool IsNewInstance
        {
            get { return true; }
        }

        public object AssociatedData
        {
            get { return this; }
        }

        public bool EnableCurveEditing
        {
            get { return Curve != null && !double.IsNaN(DischargePressure); }
        }

        public GridItemCollection<PumpCurveData> Curve { get; private set; }

        public double DischargePressure
        {
            get { return _dischargePressure; }
            set
            {
                // A value the helper judges almost equal to the current one leaves the field as it
                // is and raises no notification.
                if (!DataHelper.AlmostEqual(_dischargePressure, value))
                {
                    _dischargePressure = value;
                    OnPropertyChanged("DischargePressure");
                }
            }
        }

        private IEnumerable<PumpCurveData> ToPumpCurveData(ReciprocatingCompressorCurveData
            reciprocatingCompressorCurveData)
        {
            // Flowrate, efficiency, power and suction pressure are carried over from each row. Two
            // other value positions get NaN, and the calculation mode is None.
            return reciprocatingCompressorCurveData.PerformanceCurve.Select(row => new PumpCurveData(row.Id, row.Flowrate,
                double.NaN, row.Efficiency, row.Power, double.NaN, row.SuctionPressure, PumpCurveDataCalculationMode.None)).ToList();
        }
    }
}
