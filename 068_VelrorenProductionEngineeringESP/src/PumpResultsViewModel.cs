/*
 * Turns a dictionary of simulation results, keyed by a number-and-name tuple, into bindable pump
 * values such as intake rates, head, efficiency, power and stage count, and draws a pump
 * performance chart from catalog data. The constructor loads the catalog curve points into _curves
 * and sets every result property to NaN. BeginSettingPumpResults then runs SetPumpResults, which
 * finds each value by name ignoring case, writes the stage count back to the design operation
 * inside a transaction, and queues PopulatePerformanceCurves on the dispatcher. The chart scales
 * catalog points by stage, speed and factor ratios, then rescales them so the curves pass through
 * the simulated head, power and efficiency at the total intake rate. _pumpResultsCounter drops
 * calls that arrive while SetPumpResults is still running, and is reset to zero when it finishes
 * or throws.
 */
namespace Velroren.Production.Engineering.ESPDesign
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Common;
    using Common.Primitives;
    using Model.Infrastructure;
    using Model.Infrastructure.Data;
    using Model.Infrastructure.Transaction;
    using Model.StandardDomain;
    using Model.StandardDomain.Extension;
    using Model.StandardDomain.Properties;
    using Model.StandardDomain.Simulation.MemoryResidentEngine;
    using Model.StandardDomain.Units;
    using UI.Chart;
    using Views;

    /// <summary>
    /// The sections of results in the results viewmodel.
    /// </summary>
    internal class PumpResultsViewModel : ViewModel
    {
        #region Fields

        private readonly ESPDesignOperation _espDesignOperation;
        /// <summary>
        /// Catalog performance points, filled once in the constructor and never altered by incoming
        /// results; the chart always starts from these unscaled values.
        /// </summary>
        private readonly GridItemCollection<PumpCurveData> _curves;
        private readonly IImplESPDescription _pumpDescription;
        private double _operatingLiquidRate;
        private double _pumpStages;
        private double _pumpEfficiency;
        private double _pumpSpeed;
        private double _pumpPower;
        private double _intakePressure;
        private double _intakeLiquidRate;
        private double _intakeGasRate;
        private double _intakeGasVolumeFraction;
        private double _totalDynamicHead;
        private double pumpDischargePressure;
        private double _fluidTemperatureRise;
        /// <summary>
        /// Gate for BeginSettingPumpResults: 0 means idle, and any value above 0 means a run is in
        /// progress. It goes back to 0 on every return from SetPumpResults and on an exception.
        /// </summary>
        private int _pumpResultsCounter;
        private ChartAreaDefinition _performanceCurveViewModel;
        private double _pumpHead;
        private double _differentialPressure;
        private double _outletPressure;

        #endregion

        #region Constructors and Destructors

        public PumpResultsViewModel(ESPDesignOperation espDesignOperation)
        {
            _espDesignOperation = espDesignOperation;

            _pumpDescription = new ESPDesignOperationDescription(_espDesignOperation);

            // The collection is registered with the view model and bound to the current
            // dispatcher, so it is expected to be created and changed on the UI thread.
            _curves = RegisterContent(
                new GridItemCollection<PumpCurveData>(CurrentDispatcher));

            // Charts
            PerformanceCurveViewModel = RegisterContent(new ChartAreaDefinition());
            PerformanceCurveViewModel.ColorBandVisible = true;

            // Catalog points are loaded before any results exist, but no chart is drawn here;
            // drawing waits until SetPumpResults queues PopulatePerformanceCurves.
            PopulatePumpPerformanceCurvesFromCatalogData();

            // Runs last so every result property starts as NaN and raises a change notification,
            // which bound views can show as not yet computed.
            SetDefaults();
        }

        /// <summary>
        /// NaN marks a value that has not been computed. SetPumpResults only overwrites values
        /// whose keys it finds, so a key missing from the first result set leaves NaN, while a key
        /// missing from a later set leaves the earlier value in place.
        /// </summary>
        private void SetDefaults()
        {
            IntakeGasVolumeFraction = double.NaN;
            IntakeGasRate = double.NaN;
            IntakeLiquidRate = double.NaN;
            IntakePressure = double.NaN;
            PumpStages = double.NaN;
            PumpSpeed = double.NaN;
            PumpEfficiency = double.NaN;
            PumpHead = double.NaN;
            PumpPower = double.NaN;
            PumpDischargePressure = double.NaN;
            DifferentialPressure = double.NaN;
            TotalDynamicHead = double.NaN;
            FluidTemperatureRise = double.NaN;
            OutletPressure = double.NaN;
            OperatingLiquidRate = double.NaN;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Runs SetPumpResults on the calling thread; only the chart drawing is deferred.
        /// Interlocked.Increment returns 1 only for the call that finds the counter at 0, so a call
        /// made while another is running is dropped, not queued.
        /// </summary>
        internal void BeginSettingPumpResults(IDictionary<Tuple<int, string>, double> results)
        {
            if (Interlocked.Increment(ref _pumpResultsCounter) == 1)
            {
                try
                {
                    SetPumpResults(results);
                }
                catch
                {
                    // Reopens the gate so a later call can run after a failure; throw then
                    // rethrows the same exception to the caller.
                    Interlocked.Exchange(ref _pumpResultsCounter, 0);
                    throw;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Replacing the chart object raises its change notification. PopulatePerformanceCurves
        /// also raises it by name after drawing the series, so the view refreshes even though the
        /// object stays the same.
        /// </summary>
        public ChartAreaDefinition PerformanceCurveViewModel
        {
            get
            {
                return _performanceCurveViewModel;
            }
            private set
            {
                _performanceCurveViewModel = value;
                OnPropertyChanged("PerformanceCurveViewModel");
            }
        }

        /// <summary>
        /// This property and the next two are read from the operation on every access, and this
        /// class raises no change notification for them, so a view sees new values only when it
        /// reads them again.
        /// </summary>
        public string SelectedPumpName
        {
            get { return _espDesignOperation.SelectedPump; }
        }

        public double DesignRate
        {
            get { return _espDesignOperation.DesignProductionRate; }
        }

        public double DesignFrequency
        {
            get { return _espDesignOperation.DesignFrequency; }
        }

        /// <summary>
        /// Like every result property below, the private setter raises a change notification on
        /// each assignment, even when the value does not change.
        /// </summary>
        public double OperatingLiquidRate
        {
            get { return _operatingLiquidRate; }
            private set
            {
                _operatingLiquidRate = value;
                OnPropertyChanged("OperatingLiquidRate");
            }
        }

        public double PumpStages
        {
            get { return _pumpStages; }
            private set
            {
                _pumpStages = value;
                OnPropertyChanged("PumpStages");
            }
        }

        public double PumpEfficiency
        {
            get { return _pumpEfficiency; }
            private set
            {
                _pumpEfficiency = value;
                OnPropertyChanged("PumpEfficiency");
            }
        }

        public double PumpSpeed
        {
            get { return _pumpSpeed; }
            private set
            {
                _pumpSpeed = value;
                OnPropertyChanged("PumpSpeed");
            }
        }

        public double PumpPower
        {
            get { return _pumpPower; }
            private set
            {
                _pumpPower = value;
                OnPropertyChanged("PumpPower");
            }
        }

        public double IntakePressure
        {
            get { return _intakePressure; }
            private set
            {
                _intakePressure = value;
                OnPropertyChanged("IntakePressure");
            }
        }

        public double IntakeLiquidRate
        {
            get { return _intakeLiquidRate; }
            private set
            {
                _intakeLiquidRate = value;
                OnPropertyChanged("IntakeLiquidRate");
            }
        }

        public double IntakeGasRate
        {
            get { return _intakeGasRate; }
            private set
            {
                _intakeGasRate = value;
                OnPropertyChanged("IntakeGasRate");
            }
        }

        public double IntakeGasVolumeFraction
        {
            get { return _intakeGasVolumeFraction; }
            private set
            {
                _intakeGasVolumeFraction = value;
                OnPropertyChanged("IntakeGasVolumeFraction");
            }
        }

        public double TotalDynamicHead
        {
            get { return _totalDynamicHead; }
            private set
            {
                _totalDynamicHead = value;
                OnPropertyChanged("TotalDynamicHead");
            }
        }

        public double PumpDischargePressure
        {
            get { return pumpDischargePressure; }
            private set
            {
                pumpDischargePressure = value;
                OnPropertyChanged("PumpDischargePressure");
            }
        }

        public double FluidTemperatureRise
        {
            get { return _fluidTemperatureRise; }
            private set
            {
                _fluidTemperatureRise = value;
                OnPropertyChanged("FluidTemperatureRise");
            }
        }

        /// <summary>
        /// The results view shows no title of its own.
        /// </summary>
        public override string Title
        {
            get { return string.Empty; }
        }

        public double PumpHead
        {
            get { return _pumpHead; }
            private set
            {
                _pumpHead = value;
                OnPropertyChanged("PumpHead");
            }
        }

        public double DifferentialPressure
        {
            get { return _differentialPressure; }
            private set
            {
                _differentialPressure = value;
                OnPropertyChanged("DifferentialPressure");
            }
        }

        public double OutletPressure
        {
            get { return _outletPressure; }
            private set
            {
                _outletPressure = value;
                OnPropertyChanged("OutletPressure");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each lookup below scans every entry with FirstOrDefault and keeps the first key whose
        /// name part, Item2, matches ignoring case; Item1 is never consulted. With no match,
        /// FirstOrDefault yields a default pair whose Key is null, so each null check means the
        /// value is absent. The steps run in a fixed order because later steps read properties set
        /// by earlier ones.
        /// </summary>
        private void SetPumpResults(IDictionary<Tuple<int, string>, double> _results)
        {
            // A null or empty result set leaves every property and the chart as they were and only
            // reopens the gate.
            if (_results == null)
            {
                Interlocked.Exchange(ref _pumpResultsCounter, 0);
                return;
            }
            if (_results.Count == 0)
            {
                Interlocked.Exchange(ref _pumpResultsCounter, 0);
                return;
            }

            var ptKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            OutputVariables.PressureatNApoint.VariableKey,
                            StringComparison.OrdinalIgnoreCase
                        )
                    ).Key;
            if (ptKey != null)
            {
                // Intake pressure comes from a standard output variable rather than from a name
                // built on the pump's placeholder name.
                IntakePressure = _results[ptKey];
            }

            var gvfKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat(
                                "PUMP ",
                                ESPDesignOperation.PlaceholderESPName,
                                " Suction GVF"
                            ),
                            StringComparison.OrdinalIgnoreCase
                        )
                    ).Key;
            if (gvfKey != null)
            {
                // This must run before the flow-rate split below, which reads
                // IntakeGasVolumeFraction.
                IntakeGasVolumeFraction = _results[gvfKey];
            }

            var qtotalKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat
                                (
                                    "PUMP ",
                                    ESPDesignOperation.PlaceholderESPName,
                                    " Suction Total Vol. Flowrate"
                                ),
                            StringComparison.OrdinalIgnoreCase
                        )
                    ).Key;
            if (qtotalKey != null)
            {
                // The total suction flow is split using the volume fraction. For example, 100
                // total with a fraction of 0.2 gives a gas rate of 20 and a liquid rate of 80. If
                // no fraction was ever set, both rates become NaN, and GetTotalIntake then returns
                // NaN, so no chart is drawn.
                double qtotal = _results[qtotalKey];
                IntakeGasRate = qtotal * IntakeGasVolumeFraction;
                IntakeLiquidRate = qtotal - IntakeGasRate;
            }

            var headKey =
                _results
                    .FirstOrDefault
                    (
                        kp =>
                            kp.Key.Item2.Equals(
                                string.Concat(
                                    "PUMP ",
                                    ESPDesignOperation.PlaceholderESPName,
                                    " Head"
                                ),
                                StringComparison.OrdinalIgnoreCase
                                )
                    ).Key;
            if (headKey != null)
            {
                // TotalDynamicHead is also the fallback for PumpHead further down, so this step
                // must run before that one.
                TotalDynamicHead = _results[headKey];
            }

            var effnKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat(
                                "PUMP ",
                                ESPDesignOperation.PlaceholderESPName,
                                " Efficiency"
                            ),
                            StringComparison.OrdinalIgnoreCase
                            )
                    ).Key;
            // A NaN efficiency is ignored, so the last valid efficiency, or the NaN from
            // SetDefaults, stays in place.
            if (effnKey != null && !double.IsNaN(_results[effnKey]))
            {
                PumpEfficiency = _results[effnKey];
            }

            var espSpeedKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat
                                (
                                    "PUMP ",
                                    ESPDesignOperation.PlaceholderESPName,
                                    " Speed"
                                ),
                            StringComparison.OrdinalIgnoreCase
                            )
                    ).Key;
            if (espSpeedKey != null)
            {
                PumpSpeed = _results[espSpeedKey];
            }

            var powerKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat("PUMP ", ESPDesignOperation.PlaceholderESPName, " Power"),
                            StringComparison.OrdinalIgnoreCase
                            )
                    ).Key;
            if (powerKey != null)
            {
                PumpPower = _results[powerKey];
            }

            var qsrKey = // Q stock tank
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            OutputVariables.StocktankLiquidatNApoint.VariableKey,
                            StringComparison.OrdinalIgnoreCase
                            )
                    ).Key;
            // The operating liquid rate is the stock-tank liquid output variable, not the suction
            // flow used for the intake rates.
            if (qsrKey != null)
            {
                OperatingLiquidRate = _results[qsrKey];
            }

            var ptotalKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat(
                                "PUMP ",
                                ESPDesignOperation.PlaceholderESPName,
                                " Discharge Pressure"
                            ),
                            StringComparison.OrdinalIgnoreCase
                            )
                    ).Key;
            if (ptotalKey != null)
            {
                PumpDischargePressure = _results[ptotalKey];
            }


            var deltaTKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat(
                                "PUMP ",
                                ESPDesignOperation.PlaceholderESPName,
                                " DeltaT"
                            ),
                            StringComparison.OrdinalIgnoreCase
                            )
                    ).Key;
            if (deltaTKey != null)
            {
                FluidTemperatureRise = _results[deltaTKey];
            }

            var pumpHeadKey =
                _results
                    .FirstOrDefault
                    (kp => kp.Key.Item2.Equals("ESP_Head", StringComparison.OrdinalIgnoreCase)).Key;
            // The exact name "ESP_Head" is tried first. Without it, PumpHead copies
            // TotalDynamicHead, which may itself still be NaN. PumpHead later sets how far the
            // chart's head curve is scaled.
            if (pumpHeadKey != null)
            {
                PumpHead = _results[pumpHeadKey];
            }
            else
            {
                PumpHead = TotalDynamicHead;
            }

            var deltaPKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat(
                                "PUMP ",
                                ESPDesignOperation.PlaceholderESPName,
                                " DeltaP"
                            ),
                            StringComparison.OrdinalIgnoreCase
                            )
                    ).Key;
            if (deltaPKey != null)
            {
                DifferentialPressure = _results[deltaPKey];
            }

            // Outlet pressure is taken from the design operation on every call, not from the
            // results.
            OutletPressure = _espDesignOperation.OutletPressure;

            // Pump Stages.
            var pumpStagesKey =
                _results
                    .FirstOrDefault
                    (kp =>
                        kp.Key.Item2.Equals(
                            string.Concat(
                                "PUMP ",
                                ESPDesignOperation.PlaceholderESPName,
                                " Stages"
                            ),
                            StringComparison.OrdinalIgnoreCase
                            )
                    ).Key;
            // Falls back to "ESP_Number_of_Stages" when the placeholder-based key is missing or
            // holds a negative value. The key is reassigned, so if the fallback is missing too,
            // the stage count is left unchanged even when a negative value was found.
            if (pumpStagesKey == null || _results[pumpStagesKey] < 0)
            {
                pumpStagesKey =
                    _results
                        .FirstOrDefault
                        (kp => kp.Key.Item2.Equals(
                            "ESP_Number_of_Stages",
                            StringComparison.OrdinalIgnoreCase
                            )
                        ).Key;
            }
            if (pumpStagesKey != null)
            {
                PumpStages = _results[pumpStagesKey];
                // The order is a monitor lock on the operation's LockRoot, then a transaction lock
                // on the operation, then the write and the commit. The using block disposes the
                // transaction even if the write throws. Convert.ToInt32 rounds to the nearest
                // integer and sends halves to the even neighbour, so 12.5 becomes 12 and 13.5
                // becomes 14.
                lock (_espDesignOperation.LockRoot)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(_espDesignOperation);
                        _espDesignOperation.PumpNumberStages = Convert.ToInt32(PumpStages);
                        transaction.Commit();
                    }
                }
            }

            // Charts
            BeginInvoke(PopulatePerformanceCurves, System.Windows.Threading.DispatcherPriority.DataBind);

            // The gate reopens right after the chart is queued, so another result set can start
            // before the chart for this one has been drawn.
            Interlocked.Exchange(ref _pumpResultsCounter, 0);
        }

        /// <summary>
        /// Rebuilds _curves from the catalog performance curve. Each point keeps the catalog id,
        /// flowrate, head, efficiency and power, with two NaN values and calculation mode None. Any
        /// exception while reading catalog data is swallowed, leaving the points added before it;
        /// with no points at all, PopulatePerformanceCurves draws nothing.
        /// </summary>
        private void PopulatePumpPerformanceCurvesFromCatalogData()
        {
            _curves.Clear();
            try
            {
                // Pump Performance Curve.
                foreach (CurveData row in _pumpDescription.CatalogData.PerformanceCurve)
                {
                    _curves.Add(new PumpCurveData(
                            row.Id,
                            row.Flowrate,
                            row.Head,
                            row.Efficiency,
                            row.Power,
                            double.NaN,
                            double.NaN,
                            PumpCurveDataCalculationMode.None
                        )
                    );
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sorted by catalog flowrate on every enumeration, so both loops in
        /// PopulatePerformanceCurves see the points in the same ascending order, and the point
        /// lists and series line up index by index.
        /// </summary>
        private IEnumerable<PumpCurveData> SortedPumpCurveData
        {
            get { return _curves.OrderBy(o => o.Flowrate); }
        }

        private void PopulatePerformanceCurves()
        {
            PerformanceCurveViewModel.Invalidate();

            //---------------------------------------------------------------
            double intakerate = GetTotalIntake();

            // The chart is built only when catalog points exist and the total intake rate is a
            // number. Otherwise the chart is left as Invalidate leaves it.
            if (_curves != null &&
                _curves.Count > 0 && intakerate.IsNotNaN())
            {
                double baseStages = _pumpDescription.CatalogData.BaseStages;
                // Stage ratio of the described pump to the catalog base. For example, 200 stages
                // against a base of 100 gives 2.
                double redimensioned = _pumpDescription.NumberStages / baseStages;


                double baseSpeed = _pumpDescription.BaseSpeed;
                // Falls back to 1 when BaseSpeed is zero, negative or NaN. For example, 3000
                // operating against a 3500 base gives about 0.857.
                double speedRatio = baseSpeed > 0 ? _pumpDescription.OperatingSpeed / baseSpeed : 1.0;

                double headFactor = _pumpDescription.HeadFactor.ValueOrDefaultIfNaN(1);
                // 2:Operating condition can't match the catalog curve
                double hRatio = headFactor * redimensioned * speedRatio * speedRatio;

                double flowrateFactor = _pumpDescription.FlowrateFactor.ValueOrDefaultIfNaN(1.0);
                // 2:Operating condition can't match the catalog curve
                double qRatio = flowrateFactor * speedRatio;

                double powerFactor = _pumpDescription.PowerFactor.ValueOrDefaultIfNaN(1.0);
                // 2:Operating condition can't match the catalog curve
                double pRatio = powerFactor * redimensioned * Math.Pow(speedRatio, 3);


                var seriesQ = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
                var seriesH = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
                var seriesE = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");
                var seriesP = new NumericParameterData(CoreStrings.TableHeader_Power, "Power");

                // points3 holds power and points4 holds efficiency; efficiency is kept unscaled.
                var points1 = new List<double>();
                var points2 = new List<double>();
                var points3 = new List<double>();
                var points4 = new List<double>();

                foreach (var p in SortedPumpCurveData)
                {
                    points1.Add(p.Flowrate * qRatio);
                    points2.Add(p.Head * hRatio);
                    points4.Add(p.Efficiency);
                    points3.Add(p.Power * pRatio);
                }

                // Reads the scaled catalog head, power and efficiency at the intake rate, using
                // the scaled flowrates as x values.
                double hi = DataHelper.InterpolateBFromA(intakerate, points1, points2);
                double pi = DataHelper.InterpolateBFromA(intakerate, points1, points3);
                double ei = DataHelper.InterpolateBFromA(intakerate, points1, points4);
                // Ratio Coefficient of Catalog compared with Operating condition
                double hup = PumpHead / hi;
                // Each ratio compares the simulated value with the catalog value at the intake
                // rate. Multiplying every point by it makes the curve pass through the simulated
                // value. For example, a simulated head of 1100 against a catalog 1000 gives 1.1,
                // lifting every head point by 10%. A NaN simulated value gives a NaN ratio and a
                // NaN series.
                double pup = PumpPower / pi;
                double eup = PumpEfficiency / ei;

                // The x values repeat the qRatio scaling used in points1, so the rescaled curves
                // keep the same flowrates that the ratios were measured on.
                foreach (var p in SortedPumpCurveData)
                {
                    seriesQ.Add(p.Flowrate * qRatio);
                    // 2:Operating condition can't match the catalog curve
                    seriesH.Add((p.Head * hRatio) * hup);
                    // 2:Operating condition can't match the catalog curve
                    seriesE.Add(p.Efficiency * eup);
                    seriesP.Add((p.Power * pRatio) * pup);
                }

                //-------------------

                var performanceCurveViewModel1 = PerformanceCurveViewModel.AddSeries(seriesQ, seriesH);
                // Head, efficiency and power series all share seriesQ as their x values.
                performanceCurveViewModel1.PointsVisible = false;
                performanceCurveViewModel1.YAxis.MaximumOffset = 5; //Add some headroom before max data point

                var performanceCurveViewModel2 = PerformanceCurveViewModel.AddSeries(seriesQ, seriesE);
                performanceCurveViewModel2.PointsVisible = false;
                performanceCurveViewModel2.YAxis.MaximumOffset = 5; //Add some headroom before max data point

                var performanceCurveViewModel3 = PerformanceCurveViewModel.AddSeries(seriesQ, seriesP);
                performanceCurveViewModel3.PointsVisible = false;
                performanceCurveViewModel3.YAxis.MaximumOffset = 5; //Add some headroom before max data point

                //Set color band area
                double minQ = seriesQ.Min ?? double.NegativeInfinity;
                // A missing minimum or maximum becomes an infinity, so the comparisons in the next
                // test can still be evaluated.
                double maxQ = seriesQ.Max ?? double.PositiveInfinity;

                //Done this way to avoid exceptions due to NaN
                if (!(_pumpDescription.MinFlowRate <= maxQ && !_pumpDescription.MinFlowRate.AlmostEqual(maxQ)) ||
                    !(_pumpDescription.MaxFlowRate > minQ) ||
                    _pumpDescription.MaxFlowRate.AlmostEqual(minQ))
                {
                    // The band is cleared when the catalog minimum flow is not strictly below
                    // maxQ, the maximum flow is not strictly above minQ, or either nearly equals
                    // that edge. A NaN limit makes its comparison false and also lands here. For
                    // example, limits of 50 and 150 against a series from 40 to 200 draw the band.
                    // The test uses the raw catalog limits, while the band ends below are
                    // converted.
                    PerformanceCurveViewModel.ColorBandStartValue = double.NaN;
                    PerformanceCurveViewModel.ColorBandEndValue = double.NaN;
                }
                else
                {
                    // Both band ends are converted from catalog limits through CalculateFlowrate,
                    // using operating speed, base speed and the flowrate factor.
                    PerformanceCurveViewModel.ColorBandStartValue =
                        CurveData.CalculateFlowrate(_pumpDescription.MinFlowRate,
                            _pumpDescription.OperatingSpeed, _pumpDescription.BaseSpeed,
                            _pumpDescription.FlowrateFactor);
                    PerformanceCurveViewModel.ColorBandEndValue =
                        CurveData.CalculateFlowrate(_pumpDescription.MaxFlowRate,
                            _pumpDescription.OperatingSpeed, _pumpDescription.BaseSpeed,
                            _pumpDescription.FlowrateFactor);
                }

                // Speed is converted from SI to the display unit for "Motor_Speed", and speed and
                // frequency show at most one decimal place, as in "150 Stages, 3500 RPM, 60 Hz".
                PerformanceCurveViewModel.Title =
                    string.Format("{0} {1}\n{2} Stages, {3:0.#} RPM, {4:0.#} Hz",
                        _pumpDescription.Manufacturer,
                        _pumpDescription.Model,
                        _pumpDescription.NumberStages,
                        UnitConverterFactory.GetSIToEngine("Motor_Speed")(_pumpDescription.OperatingSpeed),
                        _pumpDescription.OperatingFrequency);

                //-------------------

                // Q design
                var maxYaxisValue = BaseESPDesignSubOperationService.GetMaxYaxisValue(PerformanceCurveViewModel);
                // The largest y value is read after the head, efficiency and power series are
                // added. It is passed, together with the intake rate, head and flowrate labels and
                // the production-rate caption, to the shared helper that draws the rate series.
                BaseESPDesignSubOperationService.AddOrUpdateRateSeries(intakerate, PerformanceCurveViewModel, maxYaxisValue,
                    CoreStrings.TableHeader_Head, "Length", CoreStrings.TableHeader_Flowrate,
                    "Flowing_Liquid_Flowrate", CoreStrings.ESPDProdRate);

                // Raised once all series, band limits and the title are in place, so the bound
                // chart redraws with the complete data.
                base.OnPropertyChanged("PerformanceCurveViewModel");
            }
        }


        #endregion

        /// <summary>
        /// Gets the total intake liquid rate and gas rate.
        /// </summary>
        /// <returns>The total intake liquid rate and gas rate.</returns>
        private double GetTotalIntake()
        {
            // The sum is used when both rates are known, otherwise whichever one is known, and NaN
            // when neither is. For example, liquid 80 and gas NaN give 80.
            if (IntakeGasRate.IsNotNaN() && IntakeLiquidRate.IsNotNaN())
            {
                return IntakeLiquidRate + IntakeGasRate;
            }

            return IntakeGasRate.IsNotNaN() ? IntakeGasRate
                            : IntakeLiquidRate.IsNotNaN() ? IntakeLiquidRate
                                                          : double.NaN;
        }
    }
}
