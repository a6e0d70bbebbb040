/*
 * Holds the black-oil fluid calibration settings of one object: measured calibration points above
 * and below the bubble point, the correlation choices, per-property calibration factors and a
 * collection of test data points, all read and written on an implementation object through facade
 * conversions. On first creation, Initialize builds the child points, factors and test data. On
 * every path it then gathers the factor objects into a set, works out whether all factors equal
 * one, and attaches validation ranges. CalibrationPointsInScope and UseCalibration decide which
 * measured points count, following AboveBBPType and BelowBBPType, while NeedToReTune combines the
 * mode, the factor flag and the test data. ResetFactorData and SetFactorData write factors inside
 * a locked transaction, then MarkFactorDataChanged recomputes the flag and raises
 * IsCalibratedChanged on a separate task after a short delay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.BlackOilTuning;
using PipesimCSLink;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class SinglePointCalibration : BlackOilCalibration, ISinglePointCalibration
    {
        #region Private Members

        /// <summary>
        /// Every CalibrationFactorData child found by ReadCalibrationFactorDataCollection;
        /// ResetFactorData and SetFactorData lock and write through this set, and
        /// SetAllCalibrationFactorsAreOne scans it. Being a HashSet, adding an instance it already
        /// holds on a later pass leaves one entry. It starts empty, and All over an empty set is
        /// true, so the all-ones flag reads true until factors are collected.
        /// </summary>
        private readonly HashSet<CalibrationFactorData> _calibrationFactorDataInstances = new HashSet<CalibrationFactorData>();

        /// <summary>
        /// Cache slot for the test data collection; OnUncache sets it back to null.
        /// </summary>
        private IDomainObjectCollection<CalibrationTestData> _testDataPoints;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Builds the facade over an existing implementation object; all persisted state lives in
        /// domainObjectImpl and is reached through Impl.
        /// </summary>
        internal SinglePointCalibration(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Same as the other constructor but passes a null facade accessor to the base.
        /// </summary>
        internal SinglePointCalibration(IDomainObjectImpl domainObjectImpl)
            : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        #endregion Constructors

        #region Initialize

        /// <summary>
        /// Sets up a new or reloaded calibration. Children are created only for a fresh, non-cloned
        /// object, while factor collection and validation rules are applied on every call.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Base initialization runs before any child is created or any property below is read.
            base.Initialize(isCreate, isClone);

            // A clone, or a call with isCreate false, skips this block and keeps whatever child
            // points, factors and test data its implementation already references.
            if (isCreate && !isClone)
            {
                // Calibration point Initialization.
                AboveBBPDensity = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                AboveBBPOFVF = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                AboveBBPUndersatOilViscosity = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                BelowBBPDensity = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                BelowBBPGasViscosity = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                BelowBBPGasZ = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                BelowBBPLiveOilViscosity = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                BelowBBPOFVF = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                BubblepointSatGas = FacadeAccessor.Create<CalibrationPoint>(DataSource);

                //Setting above and below BBP type to OFVF
                AboveBBPCompressibility = FacadeAccessor.Create<CalibrationPoint>(DataSource);
                // With both types set to OFVF, CalibrationPointsInScope and UseCalibration look at
                // AboveBBPOFVF and BelowBBPOFVF and ignore the two density points until a type is
                // changed.
                AboveBBPType = CalibrationType.OFVF;
                BelowBBPType = CalibrationType.OFVF;
                CalibrationMode = CalibrationMode.SinglePoint;
                CalibrationFluidType = CalibrationFluidType.Oil;
                // Use OFVF by default
                UseOilDensity = false;

                // Correlation initialization.
                SolutionGas = (SolutionGasCorrelation) CorrelationDefaultValues[ModelProperty_Name.GorCorrelation];
                OilFVFCorrelation = (OilDensityCorrelation) CorrelationDefaultValues[ModelProperty_Name.OilFVFCorrelation];
                LiveOilViscCorrelation =
                    (LiveOilViscosityCorrelation)
                        CorrelationDefaultValues[ModelProperty_Name.LiveOilViscCorrelation];
                GasCompressCorrelation =
                    (GasZCorrelation) CorrelationDefaultValues[ModelProperty_Name.GasCompressCorrelation];
                GasViscCorrelation = (GasViscosityCorrelation) CorrelationDefaultValues[ModelProperty_Name.GasViscCorrelation];
                OilFVFAboveBpCorrelation =
                    (OilDensityAboveBubblePointCorrelation)
                        CorrelationDefaultValues[ModelProperty_Name.OilFVFAboveBpCorrelation];
                DeadOilViscCorrelation =
                    (DeadOilViscosityCorrelation) CorrelationDefaultValues[ModelProperty_Name.DeadOilViscCorrelation];
                WaterFvfCorrelation = (WaterFvfCorrelation) CorrelationDefaultValues[ModelProperty_Name.WaterFvfCorrelation];
                WaterViscosityCorrelation = (WaterViscosityCorrelation) CorrelationDefaultValues[ModelProperty_Name.WaterViscosityCorrelation];

                // Calibration factor data initialization.
                GorCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                OilFvfAboveBpCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                OilFvfAtOrBelowBpCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                OilViscosityAboveBpCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                OilViscosityAtOrBelowBpCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                DeadOilViscosityCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                GasZCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                GasViscosityCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                WaterFvfCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);
                WaterViscosityCalibrationFactorData = FacadeAccessor.Create<CalibrationFactorData>(DataSource);

                // Initialize Test Data Points
                using (var txn = NuDataManager.NewTransaction())
                {
                    // This object is locked for the transaction in which the test points are
                    // created and linked to it through tdp.SinglePointCalibration; Commit ends the
                    // transaction only after all of them are linked.
                    txn.Lock(this);
                    // By default, a fixed number of test data points is created.
                    for (var n = 0; n < DefaultNumberOfCalibrationTestData; n++)
                    {
                        // DefaultNumberOfCalibrationTestData, ten, points are created in the same
                        // DataSource, and each one points back to this calibration.
                        var tdp = FacadeAccessor.Create<CalibrationTestData>(DataSource);
                        tdp.SinglePointCalibration = this;
                    }
                    txn.Commit();
                }
            }

            // Runs on every path, so loaded and cloned objects also get their factor set filled
            // and AllCalibrationFactorsAreOne computed before anything reads them.
            ReadCalibrationFactorDataCollection();
            

            // Initialize ValidationRule
            AboveBBPDensity.ValidationRule = new ValidationRule
            {
                GreaterThanOrEqualTo = 512.5908279667245,
                LessThanOrEqualTo = 2.56588551863106e+06,
                UnitMeasurement = DataConstants.Measurement_OilDensity
            };
            // Validation rules are assigned on every Initialize call, not only on create. The two
            // density points share the same bounds and unit, so a change to one range likely
            // belongs in both.
            BelowBBPDensity.ValidationRule = new ValidationRule
            {
                GreaterThanOrEqualTo = 512.5908279667245,
                LessThanOrEqualTo = 2.56588551863106e+06,
                UnitMeasurement = DataConstants.Measurement_OilDensity
            };
            // The OFVF rules give the range 1 to 3 with no UnitMeasurement; above and below the
            // bubble point use the same range.
            AboveBBPOFVF.ValidationRule = new ValidationRule
            {
                GreaterThanOrEqualTo = 1,
                LessThanOrEqualTo = 3
            };
            BelowBBPOFVF.ValidationRule = new ValidationRule
            {
                GreaterThanOrEqualTo = 1,
                LessThanOrEqualTo = 3
            };
            // Gas viscosity is checked against its own unit and kept to 6 significant digits.
            BelowBBPGasViscosity.ValidationRule = new ValidationRule
            {
                GreaterThanOrEqualTo = 5e-06,
                LessThanOrEqualTo = 0.005,
                UnitMeasurement = DataConstants.Measurement_GasViscosity,
                NumberOfSignificantDigits = 6
            };
            // Live oil viscosity uses the oil viscosity unit and 8 significant digits, more than
            // the gas rules use.
            BelowBBPLiveOilViscosity.ValidationRule = new ValidationRule
            {
                GreaterThanOrEqualTo = 1e-07,
                LessThanOrEqualTo = 100,
                UnitMeasurement = DataConstants.Measurement_OilViscosity,
                NumberOfSignificantDigits = 8
            };
            // Gas Z has a range of 0.2 to 2 with no unit and 6 significant digits.
            BelowBBPGasZ.ValidationRule = new ValidationRule
            {
                GreaterThanOrEqualTo = 0.2,
                LessThanOrEqualTo = 2,
                NumberOfSignificantDigits = 6
            };
            // This is the only rule here that sets Required. AboveBBPUndersatOilViscosity and
            // AboveBBPCompressibility receive no rule in this method.
            BubblepointSatGas.ValidationRule = new ValidationRule
            {
                Required = true,
                GreaterThanOrEqualTo = 0,
                LessThanOrEqualTo = 1e12,
                NumberOfSignificantDigits = 6
            };
        }

        #endregion

        #region Operation

        /// <summary>
        ///     When this <see cref="CalibrationMode" /> is <see cref="CalibrationMode.SinglePoint" />.
        /// </summary>
        public bool IsSinglePointCalibration
        {
            get { return CalibrationMode == CalibrationMode.SinglePoint; }
        }

        /// <summary>
        ///     When this <see cref="CalibrationMode" /> is <see cref="CalibrationMode.MultiPoint" />.
        /// </summary>
        public bool IsMultiPointCalibration
        {
            // Both this and IsSinglePointCalibration are false when CalibrationMode holds any
            // other value.
            get { return CalibrationMode == CalibrationMode.MultiPoint; }
        }

        /// <summary>
        /// Wraps the callback in a subscription that adds it to the private _isCalibratedChanged
        /// event, leaving useWeakDelegate at its default of false. Handlers are invoked from
        /// RaiseEvent on the task started by MarkFactorDataChanged, not on the thread that changed
        /// the factors.
        /// </summary>
        public ISubscription SubscribeToIsCalibratedChangedEvent(EventHandler callBackMethod)
        {
            return new IsCalibratedChangedSubscription(this, callBackMethod);
        }

        /// <summary>
        /// Reset the calibration correlation factors to the default.
        /// </summary>
        public void InitializeCalibrationFactorData()
        {
            // Walks this object's key/value pairs and calls SetDefaultValues on each value that is
            // a CalibrationFactorData. Unlike ResetFactorData, it opens no transaction and does
            // not call MarkFactorDataChanged, so AllCalibrationFactorsAreOne keeps its old value
            // and no event is raised.
            foreach (var pair in this)
            {
                var calibrationFactorData = pair.Value as CalibrationFactorData;
                calibrationFactorData?.SetDefaultValues();
            }
        }

        /// <summary>
        /// Cached flag, recomputed only by SetAllCalibrationFactorsAreOne during Initialize and
        /// MarkFactorDataChanged; a Factor changed any other way leaves it as it was until one of
        /// those runs.
        /// </summary>
        public bool AllCalibrationFactorsAreOne
        {
            get { return _allCalibrationFactorsAreOne; }
            private set { _allCalibrationFactorsAreOne = value; }
        }

        /// <summary>
        /// All three must hold: MultiPoint mode, at least one factor away from 1.0, and at least
        /// one valid test point. Example: in MultiPoint mode, with a factor of 0.92 and one of ten
        /// test points valid, the result is true; in SinglePoint mode it is false whatever the
        /// factors are.
        /// </summary>
        public bool NeedToReTune
        {
            get
            {
                return CalibrationMode == CalibrationMode.MultiPoint &&
                       !AllCalibrationFactorsAreOne &&
                       HasValidCalibrationTestData;
            }
        }

        /// <summary>
        /// A new set is built on every read from the nine measured points, so adding to or removing
        /// from it changes nothing on this object; AboveBBPCompressibility is not among them.
        /// </summary>
        internal HashSet<CalibrationPoint> CalibrationPoints
        {
            get
            {
                return new HashSet<CalibrationPoint>
                {
                    AboveBBPDensity,
                    AboveBBPOFVF,
                    AboveBBPUndersatOilViscosity,
                    BelowBBPDensity,
                    BelowBBPGasViscosity,
                    BelowBBPGasZ,
                    BelowBBPLiveOilViscosity,
                    BelowBBPOFVF,
                    BubblepointSatGas
                };
            }
        }

        public bool HasValidCalibrationTestData
        {
            // True as soon as any test point reports IsValid; an empty collection gives false.
            get { return TestDataPoints.Any(p => p.IsValid); }
        }


        /// <summary>
        /// Returns the field itself, not a copy, so a caller that adds or removes items changes
        /// what ResetFactorData, SetFactorData and the all-ones check work on.
        /// </summary>
        public HashSet<CalibrationFactorData> CalibrationFactorDataInstances
        {
            get
            {
                return _calibrationFactorDataInstances;
            }
        }

        /// <summary>
        /// Maps each measured point that counts in single-point mode to its validation resource
        /// string. The above and below points depend on the chosen types, three below-bubble-point
        /// points always count, and BubblepointSatGas counts only when UseCalibration is true.
        /// </summary>
        public Dictionary<CalibrationPoint, string> CalibrationPointsInScope()
        {
            var pointsInScope = new Dictionary<CalibrationPoint, string>();
            // Any mode other than MultiPoint falls through to the single-point selection below.
            if (CalibrationMode == CalibrationMode.MultiPoint)
            {
                return pointsInScope;  // In MultiPoint Mode. there is no single point calibration points.
            }

            // Only the point matching the chosen type is added; a type that is neither Density nor
            // OFVF adds nothing for that side.
            switch (AboveBBPType)
            {
                case CalibrationType.Density:
                    pointsInScope.Add(AboveBBPDensity, CoreResourceStrings.Validation_BOFluid_CalibrationData_AboveBBPDensity);
                    break;
                case CalibrationType.OFVF:
                    pointsInScope.Add(AboveBBPOFVF, CoreResourceStrings.Validation_BOFluid_CalibrationData_AboveBBPOFVF);
                    break;
            }

            switch (BelowBBPType)
            {
                case CalibrationType.Density:
                    pointsInScope.Add(BelowBBPDensity, CoreResourceStrings.Validation_BOFluid_CalibrationData_BelowBBPDensity);
                    break;
                case CalibrationType.OFVF:
                    pointsInScope.Add(BelowBBPOFVF, CoreResourceStrings.Validation_BOFluid_CalibrationData_BelowBBPOFVF);
                    break;
            }

            // These three below-bubble-point points are added in single-point mode whether or not
            // they hold data.
            pointsInScope.Add(BelowBBPLiveOilViscosity, CoreResourceStrings.Validation_BOFluid_Calibration_BelowBBP_LiveVisc);
            pointsInScope.Add(BelowBBPGasViscosity, CoreResourceStrings.Validation_BOFluid_Calibration_BelowBBP_GasVisc);
            pointsInScope.Add(BelowBBPGasZ, CoreResourceStrings.Validation_BOFluid_Calibration_BelowBBP_GasZ);

            // In Single point mode, BBP properties will be used to match at BBP
            if (UseCalibration)
            {
                // UseCalibration also looks at BubblepointSatGas itself. Example: with
                // AboveBBPType OFVF, BelowBBPType Density and only BelowBBPGasZ.Value = 0.9 set,
                // the result holds AboveBBPOFVF, BelowBBPDensity, the live oil viscosity, gas
                // viscosity and gas Z points, plus BubblepointSatGas: six entries.
                pointsInScope.Add(BubblepointSatGas, CoreResourceStrings.Validation_BOFluid_Calibration_AtBBP_SatGas);
            }

            return pointsInScope;
        }
        
        /// <summary>
        /// Checks the points in a fixed order and returns true at the first one whose Value,
        /// Pressure or Temperature is not NaN; one filled field is enough. Only the density or OFVF
        /// point matching each side's type is checked, AboveBBPUndersatOilViscosity and
        /// AboveBBPCompressibility are never examined, and CalibrationMode is not considered.
        /// </summary>
        public bool UseCalibration
        {
            get
            {
                switch (AboveBBPType)
                {
                    case CalibrationType.Density:
                        // Example: AboveBBPType Density with only AboveBBPDensity.Temperature set
                        // returns true here even though Value and Pressure are still NaN.
                        if (!double.IsNaN(AboveBBPDensity.Value) || !double.IsNaN(AboveBBPDensity.Pressure) ||
                            !double.IsNaN(AboveBBPDensity.Temperature))
                        {
                            return true;
                        }
                        break;
                    case CalibrationType.OFVF:
                        if (!double.IsNaN(AboveBBPOFVF.Value) || !double.IsNaN(AboveBBPOFVF.Pressure) ||
                            !double.IsNaN(AboveBBPOFVF.Temperature))
                        {
                            return true;
                        }
                        break;
                }

                switch (BelowBBPType)
                {
                    case CalibrationType.Density:
                        if (!double.IsNaN(BelowBBPDensity.Value) || !double.IsNaN(BelowBBPDensity.Pressure) ||
                            !double.IsNaN(BelowBBPDensity.Temperature))
                        {
                            return true;
                        }
                        break;
                    case CalibrationType.OFVF:
                        if (!double.IsNaN(BelowBBPOFVF.Value) || !double.IsNaN(BelowBBPOFVF.Pressure) ||
                            !double.IsNaN(BelowBBPOFVF.Temperature))
                        {
                            return true;
                        }
                        break;
                }

                if (!double.IsNaN(BelowBBPLiveOilViscosity.Value) || !double.IsNaN(BelowBBPLiveOilViscosity.Pressure) ||
                    !double.IsNaN(BelowBBPLiveOilViscosity.Temperature))
                {
                    return true;
                }

                if (!double.IsNaN(BelowBBPGasViscosity.Value) || !double.IsNaN(BelowBBPGasViscosity.Pressure) ||
                    !double.IsNaN(BelowBBPGasViscosity.Temperature))
                {
                    return true;
                }

                if (!double.IsNaN(BelowBBPGasZ.Value) || !double.IsNaN(BelowBBPGasZ.Pressure) ||
                    !double.IsNaN(BelowBBPGasZ.Temperature))
                {
                    return true;
                }

                if (!double.IsNaN(BubblepointSatGas.Value) || !double.IsNaN(BubblepointSatGas.Pressure) ||
                    !double.IsNaN(BubblepointSatGas.Temperature))
                {
                    return true;
                }

                // Reached only when every field of every checked point is NaN.
                return false;
            }
        }

        /// <summary>
        /// True when any test point is flagged UsedInCalibration; with no test points, or none
        /// flagged, it is false.
        /// </summary>
        public bool ValidTemperatureRequired
        {
            get { return TestDataPoints.Any(tp => tp.UsedInCalibration); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Set true by MarkFactorDataChanged and cleared by InvokeHandlerSettingsResetValue, which
        /// RaiseEvent passes to the token wrapping the event call.
        /// </summary>
        private bool _hasChangedAnyCalibrationFactorData;
        /// <summary>
        /// Backing field of AllCalibrationFactorsAreOne, written only through
        /// SetAllCalibrationFactorsAreOne.
        /// </summary>
        private bool _allCalibrationFactorsAreOne;
        /// <summary>
        /// Private event behind SubscribeToIsCalibratedChangedEvent:
        /// IsCalibratedChangedSubscription adds and removes its handlers, and RaiseEvent fires it.
        /// </summary>
        private event EventHandler _isCalibratedChanged;

        #endregion

        #region Implementation

        /// <summary>
        /// Collects every CalibrationFactorData among this object's key/value pairs into the set,
        /// then refreshes the all-ones flag from it. Items already in the set stay, so a repeated
        /// call only adds new ones.
        /// </summary>
        private void ReadCalibrationFactorDataCollection()
        {
            foreach (var pair in this)
            {
                var calibrationFactorData = pair.Value as CalibrationFactorData;
                if (calibrationFactorData != null)
                {
                    _calibrationFactorDataInstances.Add(calibrationFactorData);
                }
            }

            // Must follow the loop, because the flag is computed from the set just filled.
            SetAllCalibrationFactorsAreOne();
        }

        #region ReTune

        /// <summary>
        /// Shared tail of ResetFactorData and SetFactorData, called after their transactions commit
        /// so the flag reflects the written factors. The event goes to a separate task, so this
        /// returns without waiting for handlers, which run at least 200 ms later.
        /// </summary>
        internal void MarkFactorDataChanged()
        {
            SetAllCalibrationFactorsAreOne();
            _hasChangedAnyCalibrationFactorData = true;

            // Each call starts its own task, so two changes in quick succession raise the event
            // twice, each after its own delay.
            Task.Factory.StartNew(RaiseEvent);
        }

        /// <summary>
        /// Writes FactorDefaultValue into every factor in the set within one transaction, locking
        /// each factor before writing to it; factor objects that are not in the set are left alone.
        /// </summary>
        public void ResetFactorData()
        {
            using (var txn = NuDataManager.NewTransaction())
            {
                foreach (var factorData in CalibrationFactorDataInstances)
                {
                    txn.Lock(factorData);
                    factorData.Factor = CalibrationFactorData.FactorDefaultValue;
                }
                txn.Commit();
            }

            // Runs after the using block, so the transaction has committed before the flag is
            // recomputed and the event is queued.
            MarkFactorDataChanged();
        }

        /// <summary>
        /// Copies eight factors from the tuning provider. WaterFvfCalibrationFactorData and
        /// WaterViscosityCalibrationFactorData keep their current values, although they are locked
        /// with the rest. A null provider throws at the first assignment, which leaves the using
        /// block before Commit and skips MarkFactorDataChanged.
        /// </summary>
        public void SetFactorData(IBlackOilTuningDataProvider tuningDataProvider)
        {
            using (var txn = NuDataManager.NewTransaction())
            {
                // Every factor in the set is locked before any is written, so the eight writes
                // below all happen under locks taken up front.
                foreach (var factorData in CalibrationFactorDataInstances)
                {
                    txn.Lock(factorData);
                }
                GorCalibrationFactorData.Factor = tuningDataProvider.GorCalibrationFactorData;
                OilFvfAboveBpCalibrationFactorData.Factor = tuningDataProvider.OilFvfAboveBpCalibrationFactorData;
                OilFvfAtOrBelowBpCalibrationFactorData.Factor = tuningDataProvider.OilFvfAtOrBelowBpCalibrationFactorData;
                DeadOilViscosityCalibrationFactorData.Factor = tuningDataProvider.DeadOilViscosityCalibrationFactorData;
                OilViscosityAboveBpCalibrationFactorData.Factor = tuningDataProvider.OilViscosityAboveBpCalibrationFactorData;
                OilViscosityAtOrBelowBpCalibrationFactorData.Factor = tuningDataProvider.OilViscosityAtOrBelowBpCalibrationFactorData;
                GasViscosityCalibrationFactorData.Factor = tuningDataProvider.GasViscosityCalibrationFactorData;
                GasZCalibrationFactorData.Factor = tuningDataProvider.GasZCalibrationFactorData;
                txn.Commit();
            }

            MarkFactorDataChanged();
        }
        /// <summary>
        /// Uses DataHelper.AlmostEqual rather than ==, so a factor that differs from 1.0 by no more
        /// than that helper's tolerance still counts as one. Example: factors {1.0, 1.0, 1.05} give
        /// false, and an empty set gives true.
        /// </summary>
        private void SetAllCalibrationFactorsAreOne()
        {
            // Default Factors is 1.0, 
            AllCalibrationFactorsAreOne =
                CalibrationFactorDataInstances.All(
                    f => DataHelper.AlmostEqual(f.Factor, 1.0));
        }

        /// <summary>
        /// Runs on the task started by MarkFactorDataChanged. It waits 200 ms, then, inside a
        /// DisposableToken built with InvokeHandlerSettingsResetValue, invokes the event with this
        /// object as sender and EventArgs.Empty; with no subscribers it returns early, still inside
        /// the using block.
        /// </summary>
        private void RaiseEvent()
        {
            // Blocks the task's thread for the delay before anything else happens.
            Thread.Sleep(TimeSpan.FromMilliseconds(200));
            using (
                new DisposableToken(
                    () => { },
                    InvokeHandlerSettingsResetValue, true))
            {
                if (_isCalibratedChanged == null)
                {
                    return;
                }
                _isCalibratedChanged(this, EventArgs.Empty);
            }
        }

        #endregion ReTune

        /// <summary>
        /// Clears the changed flag; it is referenced only as an argument to the DisposableToken in
        /// RaiseEvent.
        /// </summary>
        private void InvokeHandlerSettingsResetValue()
        {
            _hasChangedAnyCalibrationFactorData = false;
        }

        /// <summary>
        /// Returns the implementation-level test data collection directly, without converting its
        /// items to facades.
        /// </summary>
        private IDomainObjectCollection<IImplCalibrationTestData> GetImplTestDataPoints()
        {
            return Impl.TestDataPoints;
        }


        #endregion

        #region Event Subscriptions

        /// <summary>
        /// Binds a handler to the private _isCalibratedChanged event by handing the base class one
        /// lambda that adds it and one that removes it.
        /// </summary>
        private class IsCalibratedChangedSubscription : BasicEventSubscription<SinglePointCalibration>
        {
            public IsCalibratedChangedSubscription(SinglePointCalibration eventPublisher, EventHandler del,
                                                   bool useWeakDelegate = false)
                : base(
                    eventPublisher, del, (x, y) => x._isCalibratedChanged += y, (x, y) => x._isCalibratedChanged -= y,
                    useWeakDelegate)
            {
            }
        }

        #endregion

        #region Inline Class

        /// <summary>
        /// Creation arguments that carry only a name; the lowercase name property reads and writes
        /// m_Name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class SinglePointCalibrationCreateArgs : ICreateArgs
        {
            private string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }

        #endregion Inline Class

        #region Data Access

        /// <summary>
        /// Casts the base Implementation to this class's implementation interface; every property
        /// below reads or writes through it, and an implementation of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private IImplSinglePointCalibration Impl
        {
            get { return (IImplSinglePointCalibration)Implementation; }
        }

        /// <summary>
        /// Implementation interface type for this facade, available without an instance.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplSinglePointCalibration); }
        }

        /// <summary>
        /// Asks the host for the facade that corresponds to a null implementation object.
        /// </summary>
        public virtual SinglePointCalibration NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<SinglePointCalibration>((IDomainObjectImpl)null); }
        }

        /// <summary>
        /// Pattern for every point and factor property below: the getter converts the stored
        /// implementation object to a facade through the host, and the setter first calls
        /// Util.WriteAccess(this), then stores the implementation behind the given facade.
        /// </summary>
        [Description("")]
        public CalibrationPoint AboveBBPCompressibility
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.AboveBBPCompressibility); }
            set
            {
                Util.WriteAccess(this);
                Impl.AboveBBPCompressibility = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationPoint AboveBBPDensity
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.AboveBBPDensity); }
            set
            {
                Util.WriteAccess(this);
                Impl.AboveBBPDensity = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationPoint AboveBBPOFVF
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.AboveBBPOFVF); }
            set
            {
                Util.WriteAccess(this);
                Impl.AboveBBPOFVF = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Chooses whether AboveBBPDensity or AboveBBPOFVF is included by CalibrationPointsInScope
        /// and checked by UseCalibration; changing it does not clear the data of the point no
        /// longer chosen.
        /// </summary>
        [Description("Above BBP Type")]
        public CalibrationType AboveBBPType
        {
            get { return Impl.AboveBBPType; }
            set
            {
                Util.WriteAccess(this);
                Impl.AboveBBPType = value;
            }
        }

        [Description("")]
        public CalibrationPoint AboveBBPUndersatOilViscosity
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.AboveBBPUndersatOilViscosity); }
            set
            {
                Util.WriteAccess(this);
                Impl.AboveBBPUndersatOilViscosity = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationPoint BelowBBPDensity
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.BelowBBPDensity); }
            set
            {
                Util.WriteAccess(this);
                Impl.BelowBBPDensity = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationPoint BelowBBPGasViscosity
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.BelowBBPGasViscosity); }
            set
            {
                Util.WriteAccess(this);
                Impl.BelowBBPGasViscosity = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationPoint BelowBBPGasZ
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.BelowBBPGasZ); }
            set
            {
                Util.WriteAccess(this);
                Impl.BelowBBPGasZ = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationPoint BelowBBPLiveOilViscosity
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.BelowBBPLiveOilViscosity); }
            set
            {
                Util.WriteAccess(this);
                Impl.BelowBBPLiveOilViscosity = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationPoint BelowBBPOFVF
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.BelowBBPOFVF); }
            set
            {
                Util.WriteAccess(this);
                Impl.BelowBBPOFVF = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Chooses whether BelowBBPDensity or BelowBBPOFVF is included and checked, in the same way
        /// as AboveBBPType does for the above side.
        /// </summary>
        [Description("Below BBP Type")]
        public CalibrationType BelowBBPType
        {
            get { return Impl.BelowBBPType; }
            set
            {
                Util.WriteAccess(this);
                Impl.BelowBBPType = value;
            }
        }

        [Description("")]
        public CalibrationPoint BubblepointSatGas
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationPoint>((IDomainObjectImpl)Impl.BubblepointSatGas); }
            set
            {
                Util.WriteAccess(this);
                Impl.BubblepointSatGas = (IImplCalibrationPoint)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Calibration Fluid Type")]
        public CalibrationFluidType CalibrationFluidType
        {
            get { return Impl.CalibrationFluidType; }
            set
            {
                Util.WriteAccess(this);
                Impl.CalibrationFluidType = value;
            }
        }

        /// <summary>
        /// Drives IsSinglePointCalibration, IsMultiPointCalibration, NeedToReTune and
        /// CalibrationPointsInScope; Initialize sets it to SinglePoint on create.
        /// </summary>
        [Description("")]
        public CalibrationMode CalibrationMode
        {
            get { return Impl.CalibrationMode; }
            set
            {
                Util.WriteAccess(this);
                Impl.CalibrationMode = value;
            }
        }

        [Description("Dead Oil Viscosity Correlation")]
        public DeadOilViscosityCorrelation DeadOilViscCorrelation
        {
            get { return Impl.DeadOilViscCorrelation; }
            set
            {
                Util.WriteAccess(this);
                Impl.DeadOilViscCorrelation = value;
            }
        }

        [Description("")]
        public CalibrationFactorData DeadOilViscosityCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.DeadOilViscosityCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.DeadOilViscosityCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationFactorData GasViscosityCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.GasViscosityCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.GasViscosityCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationFactorData GasZCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.GasZCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.GasZCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationFactorData GorCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.GorCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.GorCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationFactorData OilFvfAboveBpCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.OilFvfAboveBpCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.OilFvfAboveBpCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Oil FVF Above Bubble Point Correlation")]
        public OilDensityAboveBubblePointCorrelation OilFVFAboveBpCorrelation
        {
            get { return Impl.OilFVFAboveBpCorrelation; }
            set
            {
                Util.WriteAccess(this);
                Impl.OilFVFAboveBpCorrelation = value;
            }
        }

        [Description("")]
        public CalibrationFactorData OilFvfAtOrBelowBpCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.OilFvfAtOrBelowBpCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.OilFvfAtOrBelowBpCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationFactorData OilViscosityAboveBpCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.OilViscosityAboveBpCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.OilViscosityAboveBpCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CalibrationFactorData OilViscosityAtOrBelowBpCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.OilViscosityAtOrBelowBpCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.OilViscosityAtOrBelowBpCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Plain value with a Temperature unit attribute; this class sets no ValidationRule for it.
        /// </summary>
        [UnitMeasurement("Temperature")]
        [Description("")]
        public double TestTemperature
        {
            get { return Impl.TestTemperature; }
            set
            {
                Util.WriteAccess(this);
                Impl.TestTemperature = value;
            }
        }

        /// <summary>
        /// Initialize sets this to false on create; the point selection in this class follows
        /// AboveBBPType and BelowBBPType rather than this flag.
        /// </summary>
        [Description("Use Oil density or OFVF, default is using OFVF, so this flag is false by default")]
        public bool UseOilDensity
        {
            get { return Impl.UseOilDensity; }
            set
            {
                Util.WriteAccess(this);
                Impl.UseOilDensity = value;
            }
        }

        [Description("")]
        public CalibrationFactorData WaterFvfCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.WaterFvfCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.WaterFvfCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Water FVF Correlation")]
        public WaterFvfCorrelation WaterFvfCorrelation
        {
            get { return Impl.WaterFvfCorrelation; }
            set
            {
                Util.WriteAccess(this);
                Impl.WaterFvfCorrelation = value;
            }
        }

        [Description("")]
        public CalibrationFactorData WaterViscosityCalibrationFactorData
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CalibrationFactorData>((IDomainObjectImpl)Impl.WaterViscosityCalibrationFactorData); }
            set
            {
                Util.WriteAccess(this);
                Impl.WaterViscosityCalibrationFactorData = (IImplCalibrationFactorData)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Water Viscosity Correlation")]
        public WaterViscosityCorrelation WaterViscosityCorrelation
        {
            get { return Impl.WaterViscosityCorrelation; }
            set
            {
                Util.WriteAccess(this);
                Impl.WaterViscosityCorrelation = value;
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator !=(SinglePointCalibration singlePointCalibration1, SinglePointCalibration singlePointCalibration2)
        {
            return !(singlePointCalibration1 == singlePointCalibration2);
        }

        /// <summary>
        /// Delegates the comparison, including null on either side, to
        /// OdtDomainObjectBase.OperatorEqualEqualHelper.
        /// </summary>
        public static bool operator ==(SinglePointCalibration singlePointCalibration1, SinglePointCalibration singlePointCalibration2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(singlePointCalibration1, singlePointCalibration2);
        }

        /// <summary>
        /// A non-null object of another type returns false. Otherwise the decision goes to ==, so
        /// Equals(null) has OperatorEqualEqualHelper compare this with null.
        /// </summary>
        public override bool Equals(object o)
        {
            var other = o as SinglePointCalibration;
            if (o != null && ReferenceEquals(other, null))
            {
                return false;
            }
            return this == other;
        }

        /// <summary>
        /// Hashes by DurableId, so an instance used in a hash set or as a dictionary key must keep
        /// the same DurableId; if == comes to compare anything else, objects that are equal could
        /// hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// After the base uncache step, the cached test data collection is dropped as well.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            _testDataPoints = null;
        }

        /// <summary>
        /// Registers one getter per stored property under its ModelProperty_Name key before the
        /// base adds its own. Add throws when a key is already present; DurableId alone is added
        /// only if missing. TestDataPoints and DurableId can be read here but have no setter in
        /// SetAttributeValue.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(ModelProperty_Name.CalibrationMode, me => (me as SinglePointCalibration).CalibrationMode);
            dict.Add(ModelProperty_Name.AboveBBPType, me => (me as SinglePointCalibration).AboveBBPType);
            dict.Add(ModelProperty_Name.BelowBBPType, me => (me as SinglePointCalibration).BelowBBPType);
            dict.Add(ModelProperty_Name.CalibrationFluidType, me => (me as SinglePointCalibration).CalibrationFluidType);
            dict.Add(ModelProperty_Name.UseOilDensity, me => (me as SinglePointCalibration).UseOilDensity);
            dict.Add(ModelProperty_Name.TestTemperature, me => (me as SinglePointCalibration).TestTemperature);
            dict.Add(ModelProperty_Name.OilFVFAboveBpCorrelation, me => (me as SinglePointCalibration).OilFVFAboveBpCorrelation);
            dict.Add(ModelProperty_Name.DeadOilViscCorrelation, me => (me as SinglePointCalibration).DeadOilViscCorrelation);
            dict.Add(ModelProperty_Name.WaterFvfCorrelation, me => (me as SinglePointCalibration).WaterFvfCorrelation);
            dict.Add(ModelProperty_Name.WaterViscosityCorrelation, me => (me as SinglePointCalibration).WaterViscosityCorrelation);
            dict.Add(ModelProperty_Name.BubblepointSatGas, me => (me as SinglePointCalibration).BubblepointSatGas);
            dict.Add(ModelProperty_Name.AboveBBPDensity, me => (me as SinglePointCalibration).AboveBBPDensity);
            dict.Add(ModelProperty_Name.AboveBBPOFVF, me => (me as SinglePointCalibration).AboveBBPOFVF);
            dict.Add(ModelProperty_Name.AboveBBPUndersatOilViscosity, me => (me as SinglePointCalibration).AboveBBPUndersatOilViscosity);
            dict.Add(ModelProperty_Name.AboveBBPCompressibility, me => (me as SinglePointCalibration).AboveBBPCompressibility);
            dict.Add(ModelProperty_Name.BelowBBPDensity, me => (me as SinglePointCalibration).BelowBBPDensity);
            dict.Add(ModelProperty_Name.BelowBBPOFVF, me => (me as SinglePointCalibration).BelowBBPOFVF);
            dict.Add(ModelProperty_Name.BelowBBPLiveOilViscosity, me => (me as SinglePointCalibration).BelowBBPLiveOilViscosity);
            dict.Add(ModelProperty_Name.BelowBBPGasViscosity, me => (me as SinglePointCalibration).BelowBBPGasViscosity);
            dict.Add(ModelProperty_Name.BelowBBPGasZ, me => (me as SinglePointCalibration).BelowBBPGasZ);
            dict.Add(ModelProperty_Name.GorCalibrationFactorData, me => (me as SinglePointCalibration).GorCalibrationFactorData);
            dict.Add(ModelProperty_Name.OilFvfAboveBpCalibrationFactorData, me => (me as SinglePointCalibration).OilFvfAboveBpCalibrationFactorData);
            dict.Add(ModelProperty_Name.OilFvfAtOrBelowBpCalibrationFactorData, me => (me as SinglePointCalibration).OilFvfAtOrBelowBpCalibrationFactorData);
            dict.Add(ModelProperty_Name.OilViscosityAboveBpCalibrationFactorData, me => (me as SinglePointCalibration).OilViscosityAboveBpCalibrationFactorData);
            dict.Add(ModelProperty_Name.OilViscosityAtOrBelowBpCalibrationFactorData, me => (me as SinglePointCalibration).OilViscosityAtOrBelowBpCalibrationFactorData);
            dict.Add(ModelProperty_Name.DeadOilViscosityCalibrationFactorData, me => (me as SinglePointCalibration).DeadOilViscosityCalibrationFactorData);
            dict.Add(ModelProperty_Name.GasZCalibrationFactorData, me => (me as SinglePointCalibration).GasZCalibrationFactorData);
            dict.Add(ModelProperty_Name.GasViscosityCalibrationFactorData, me => (me as SinglePointCalibration).GasViscosityCalibrationFactorData);
            dict.Add(ModelProperty_Name.WaterFvfCalibrationFactorData, me => (me as SinglePointCalibration).WaterFvfCalibrationFactorData);
            dict.Add(ModelProperty_Name.WaterViscosityCalibrationFactorData, me => (me as SinglePointCalibration).WaterViscosityCalibrationFactorData);
            // Exposes the test data collection through the same property that
            // HasValidCalibrationTestData and ValidTemperatureRequired read.
            dict.Add(ModelProperty_Name.TestDataPoints, me => (me as SinglePointCalibration).TestDataPoints);
            if (!dict.ContainsKey(ModelProperty_Name.DurableId))
            {
                dict.Add(ModelProperty_Name.DurableId, me => (me as SinglePointCalibration).DurableId);
            }
            // The base adds its entries after this class's entries are in place.
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Uses the indexer, so an existing entry is replaced instead of causing an exception, and
        /// the base runs afterwards and can replace these entries in turn. Each setter unboxes or
        /// casts the value to the property's type, so a value of another type throws
        /// InvalidCastException, and each write goes through the property setter and its
        /// Util.WriteAccess call.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[ModelProperty_Name.CalibrationMode] = (me, value) => (me as SinglePointCalibration).CalibrationMode = (CalibrationMode)value;
            dict[ModelProperty_Name.AboveBBPType] = (me, value) => (me as SinglePointCalibration).AboveBBPType = (CalibrationType)value;
            dict[ModelProperty_Name.BelowBBPType] = (me, value) => (me as SinglePointCalibration).BelowBBPType = (CalibrationType)value;
            dict[ModelProperty_Name.CalibrationFluidType] = (me, value) => (me as SinglePointCalibration).CalibrationFluidType = (CalibrationFluidType)value;
            dict[ModelProperty_Name.UseOilDensity] = (me, value) => (me as SinglePointCalibration).UseOilDensity = (bool)value;
            dict[ModelProperty_Name.TestTemperature] = (me, value) => (me as SinglePointCalibration).TestTemperature = (double)value;
            dict[ModelProperty_Name.OilFVFAboveBpCorrelation] = (me, value) => (me as SinglePointCalibration).OilFVFAboveBpCorrelation = (OilDensityAboveBubblePointCorrelation)value;
            dict[ModelProperty_Name.DeadOilViscCorrelation] = (me, value) => (me as SinglePointCalibration).DeadOilViscCorrelation = (DeadOilViscosityCorrelation)value;
            dict[ModelProperty_Name.WaterFvfCorrelation] = (me, value) => (me as SinglePointCalibration).WaterFvfCorrelation = (WaterFvfCorrelation)value;
            dict[ModelProperty_Name.WaterViscosityCorrelation] = (me, value) => (me as SinglePointCalibration).WaterViscosityCorrelation = (WaterViscosityCorrelation)value;
            dict[ModelProperty_Name.BubblepointSatGas] = (me, value) => (me as SinglePointCalibration).BubblepointSatGas = (CalibrationPoint)value;
            dict[ModelProperty_Name.AboveBBPDensity] = (me, value) => (me as SinglePointCalibration).AboveBBPDensity = (CalibrationPoint)value;
            dict[ModelProperty_Name.AboveBBPOFVF] = (me, value) => (me as SinglePointCalibration).AboveBBPOFVF = (CalibrationPoint)value;
            dict[ModelProperty_Name.AboveBBPUndersatOilViscosity] = (me, value) => (me as SinglePointCalibration).AboveBBPUndersatOilViscosity = (CalibrationPoint)value;
            dict[ModelProperty_Name.AboveBBPCompressibility] = (me, value) => (me as SinglePointCalibration).AboveBBPCompressibility = (CalibrationPoint)value;
            dict[ModelProperty_Name.BelowBBPDensity] = (me, value) => (me as SinglePointCalibration).BelowBBPDensity = (CalibrationPoint)value;
            dict[ModelProperty_Name.BelowBBPOFVF] = (me, value) => (me as SinglePointCalibration).BelowBBPOFVF = (CalibrationPoint)value;
            dict[ModelProperty_Name.BelowBBPLiveOilViscosity] = (me, value) => (me as SinglePointCalibration).BelowBBPLiveOilViscosity = (CalibrationPoint)value;
            dict[ModelProperty_Name.BelowBBPGasViscosity] = (me, value) => (me as SinglePointCalibration).BelowBBPGasViscosity = (CalibrationPoint)value;
            dict[ModelProperty_Name.BelowBBPGasZ] = (me, value) => (me as SinglePointCalibration).BelowBBPGasZ = (CalibrationPoint)value;
            dict[ModelProperty_Name.GorCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).GorCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.OilFvfAboveBpCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).OilFvfAboveBpCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.OilFvfAtOrBelowBpCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).OilFvfAtOrBelowBpCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.OilViscosityAboveBpCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).OilViscosityAboveBpCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.OilViscosityAtOrBelowBpCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).OilViscosityAtOrBelowBpCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.DeadOilViscosityCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).DeadOilViscosityCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.GasZCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).GasZCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.GasViscosityCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).GasViscosityCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.WaterFvfCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).WaterFvfCalibrationFactorData = (CalibrationFactorData)value;
            dict[ModelProperty_Name.WaterViscosityCalibrationFactorData] = (me, value) => (me as SinglePointCalibration).WaterViscosityCalibrationFactorData = (CalibrationFactorData)value;
            base.SetAttributeValue(dict);
        }

        #endregion Data Access


        /// <summary>
        /// Number of test data points Initialize creates for a fresh object.
        /// </summary>
        public static readonly int DefaultNumberOfCalibrationTestData = 10;

        /// <summary>
        /// Nine default correlation values keyed by property name, each produced by
        /// EnumHelper.GetDefaultValue for the enum type that Initialize casts it back to when it
        /// creates a new object.
        /// </summary>
        public static System.Collections.Immutable.ImmutableDictionary<string, object> CorrelationDefaultValues =
            System.Collections.Immutable.ImmutableDictionary.ToImmutableDictionary(
               new System.Collections.Generic.Dictionary<string, object>
                {
                        {ModelProperty_Name.GorCorrelation, EnumHelper.GetDefaultValue<SolutionGasCorrelation>()},
                        {ModelProperty_Name.OilFVFCorrelation, EnumHelper.GetDefaultValue<OilDensityCorrelation>()},
                        {ModelProperty_Name.OilFVFAboveBpCorrelation, EnumHelper.GetDefaultValue<OilDensityAboveBubblePointCorrelation>()},
                        {ModelProperty_Name.LiveOilViscCorrelation, EnumHelper.GetDefaultValue<LiveOilViscosityCorrelation>()},
                        {ModelProperty_Name.GasCompressCorrelation, EnumHelper.GetDefaultValue<GasZCorrelation>()},
                        {ModelProperty_Name.GasViscCorrelation, EnumHelper.GetDefaultValue<GasViscosityCorrelation>()},
                        {ModelProperty_Name.DeadOilViscCorrelation, EnumHelper.GetDefaultValue<DeadOilViscosityCorrelation>()},
                        {ModelProperty_Name.WaterFvfCorrelation, EnumHelper.GetDefaultValue<WaterFvfCorrelation>()},
                        {ModelProperty_Name.WaterViscosityCorrelation, EnumHelper.GetDefaultValue<WaterViscosityCorrelation>()},
                });
    }
}
