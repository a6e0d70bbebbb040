/*
 * Edits one compressor curve set: a discharge pressure plus a grid of PumpCurveData points. It
 * either starts empty or copies from an RPCompressorCollection, turning each missing stored value
 * into NaN. Each point the grid adds has its calculation mode turned off and is watched, so any
 * change to a point is announced as a change of Curve. Points the grid removes lose that watch.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    public class RPCompressorCollectionData : ViewModel, INewItem
    {
        private double _dischargePressure;

        public GridItemCollection<PumpCurveData> Curve { get; private set; }

        public RPCompressorCollectionData()
        {
            // Starts with no discharge pressure (NaN); the other constructor leaves the field at 0
            // when it is given no collection.
            this.DischargePressure = double.NaN;
            this.Curve = RegisterContent(new GridItemCollection<PumpCurveData>(CurrentDispatcher, this.InitializeNewPumpCurveData, DeinitalizePumpCurveData));
        }

        public RPCompressorCollectionData(RPCompressorCollection collectionToUse)
        {
            // The grid exists before the copy, so the copied points go in through AddRange.
            this.Curve = RegisterContent(new GridItemCollection<PumpCurveData>(CurrentDispatcher, this.InitializeNewPumpCurveData, DeinitalizePumpCurveData));

            if (collectionToUse != null)
            {
                this.ID = collectionToUse.ID;
                this.CompressorID = collectionToUse.CompressorID;
                // A missing discharge pressure is passed on as NaN, the value EnableCurveEditing
                // treats as unset.
                this.DischargePressure = collectionToUse.DischargePressure ?? double.NaN;

                this.Curve.AddRange(this.ToPumpCurveData(collectionToUse.RPCompressorCurves));
            }
        }

        public override string Title
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public bool IsNewInstance
        {
            get { return true; }
        }

        public object AssociatedData
        {
            get { return this; }
        }

        public int ID { get; private set; }

        public int CompressorID { get; set; }

        public double DischargePressure
        {
            get
            {
                return _dischargePressure;
            }
            set
            {
                if (!_dischargePressure.AlmostEqual(value))
                {
                    _dischargePressure = value;
                    OnPropertyChanged(nameof(DischargePressure));
                    // Whether editing is possible depends on the pressure, so this notification
                    // goes out with every pressure change.
                    OnPropertyChanged(nameof(EnableCurveEditing));
                }
            }
        }

        /// <summary>
        /// Curve editing needs a grid and a discharge pressure that is not NaN.
        /// </summary>
        public bool EnableCurveEditing => this.Curve != null && !double.IsNaN(this.DischargePressure);

        /// <summary>
        /// Maps stored curves to points lazily. Head and torque are not read from the stored curve
        /// and start as NaN, missing values become NaN, and no calculation mode is set. Each point
        /// is registered as content as it is enumerated.
        /// </summary>
        private IEnumerable<PumpCurveData> ToPumpCurveData(IEnumerable<RPCompressorCurve> curves)
        {
            foreach (RPCompressorCurve curve in curves)
            {
                PumpCurveData curveData = new PumpCurveData(curve.ID,
                                                            curve.Flowrate ?? double.NaN,
                                                            double.NaN,
                                                            curve.Efficiency ?? double.NaN,
                                                            curve.Power ?? double.NaN,
                                                            double.NaN,
                                                            curve.SuctionPressure ?? double.NaN,
                                                            PumpCurveDataCalculationMode.None);

                this.RegisterContent(curveData);
                yield return curveData;
            }
        }

        /// <summary>
        /// Handler the grid is given for new points: it switches off automatic calculation and
        /// forwards every property change of the point as a Curve change.
        /// </summary>
        private void InitializeNewPumpCurveData(PumpCurveData curve)
        {
            curve.CalculationMode = PumpCurveDataCalculationMode.None;
            this.RegisterSubscription(new NotifyPropertyChangedSubscription(curve, (s, e) => { OnPropertyChanged(nameof(Curve)); }));
        }

        /// <summary>
        /// Drops the subscriptions held for a point that leaves the grid.
        /// </summary>
        private void DeinitalizePumpCurveData(PumpCurveData curve)
        {
            this.UnregisterSubscriptions(curve);
        }
    }
}
