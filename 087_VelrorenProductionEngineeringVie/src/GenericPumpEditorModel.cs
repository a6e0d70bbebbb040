/*
 * Edits one pump catalog entry. The constructor either sets defaults for a new user-defined pump
 * or loads an existing pump with its curves and stages. It then subscribes so that changes to the
 * curve collection or to the header properties redraw the chart. Validation runs per property
 * through GetPropertyError, which records failing names in a set that OnValidate checks together
 * with the curve-table checks. OnCommit builds a fresh Pump from the edited values, saves it only
 * when the pump is user-defined, and takes back the stored ID.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.Views.Catalog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pump = Velroren.Production.Engineering.Catalogs.Pump;

namespace Velroren.Production.Engineering.Views
{
    public class GenericPumpEditorModel : CatalogEditorViewModelBase
    {
        /// <summary>
        /// Holds the names of properties whose most recent GetPropertyError call produced a
        /// message. OnValidate fails while it is non-empty, and an entry changes only when that
        /// property's error is evaluated again.
        /// </summary>
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();
        private readonly ICatalogDataService _catalogDataService;
        private readonly IValidationService _validationService;

        private string _manufacturer;
        private string _name;
        private double _minimumFlowRate;
        private double _maximumFlowRate;
        private double _baseSpeed;
        private int _baseStages;

        public GenericPumpEditorModel(ICatalogDataService catalogDataService, IValidationService validationService, int? pumpID)
        {
            if (catalogDataService == null) throw new ArgumentNullException(nameof(catalogDataService));
            if (validationService == null) throw new ArgumentNullException(nameof(validationService));

            _catalogDataService = catalogDataService;
            _validationService = validationService;

            this.ChartViewModel = RegisterContent(new ChartAreaDefinition() { ColorBandVisible = true });
            this.Curves = RegisterContent(new GridItemCollection<PumpCurveData>(ViewModel.CurrentDispatcher, InitializeNewPumpCurveData, DeinitalizePumpCurveData));
            this.Stages = RegisterContent(new GridItemCollection<PumpStage>(ViewModel.CurrentDispatcher, null, null));
            this.DeletePumpCurvesCommand = new RelayCommand(DeletePumpCurve, CanDeletePumpCurve);
            this.DeletePumpStagesCommand = new RelayCommand(DeletePumpStage, CanDeletePumpStage);

            // A new pump uses NaN to mean "not entered", so ValidateFlowRate reports the minimum
            // as unspecified until the user types a value. The maximum keeps its field default of
            // 0 because its setter is never called here.
            if (pumpID == null)
            {
                this.UserDefined = true;
                this.MinimumFlowRate = double.NaN;
                this.BaseSpeed = double.NaN;
                this.BaseStages = 1;
            }
            else
            {
                // Loaded with its curves and stages; edits here never reach the store until
                // OnCommit saves a new Pump object.
                var pump = _catalogDataService.Get<Pump>(i => i.ID == pumpID, true).FirstOrDefault();

                // A missing ID throws instead of leaving an editor with empty fields.
                if (pump == null)
                    throw new NullReferenceException(string.Format("Pump with ID of {0} could not be found.", pumpID));

                this.ID = pump.ID;
                this.UserDefined = pump.UserDefined == 1;
                this.Manufacturer = pump.Manufacturer;
                this.Name = pump.Name;
                // Nullable columns map to NaN for the doubles. A null BaseStages becomes 0,
                // whereas a new pump starts at 1.
                this.MinimumFlowRate = pump.MinFlowrate ?? double.NaN;
                this.MaximumFlowRate = pump.MaxFlowrate ?? double.NaN;
                this.BaseSpeed = pump.Speed ?? double.NaN;
                this.BaseStages = pump.BaseStages ?? 0;
                this.Curves.AddRange(ToPumpCurveData(pump.PumpCurves));
                this.Stages.AddRange(ToPumpStageData(pump.PumpStages));

                // The chart is drawn once here because the subscriptions below are registered
                // after the loading steps, so the property sets and AddRange calls above trigger
                // no redraw. A new pump gets no initial chart.
                RefreshChartViewModel();
            }

            // Adding or removing rows redraws the chart. Edits inside a row are seen only through
            // the per-curve subscription made in InitializeNewPumpCurveData.
            RegisterSubscription(new CollectionChangedSubscription(this.Curves, (s, e) =>
            {
                this.RefreshChartViewModel();
            }, false));

            // Routes this editor's own property changes to GenericPumpEditor_PropertyChanged,
            // which redraws the chart for the header fields.
            RegisterSubscription(new NotifyPropertyChangedSubscription(this, GenericPumpEditor_PropertyChanged, false));
        }

        public override string Title => CoreStrings.ModelItemType_GenericPump;

        public int ID { get; private set; }

        /// <summary>
        /// Stays 0 for a new pump until OnCommit copies back the ID assigned by Save.
        /// </summary>
        public override int EntityId => ID;

        public bool UserDefined { get; private set; }

        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                if (_manufacturer != value)
                {
                    _manufacturer = value;
                    OnPropertyChanged(nameof(Manufacturer));
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        public double MinimumFlowRate
        {
            get { return _minimumFlowRate; }
            set
            {
                if (!_minimumFlowRate.AlmostEqual(value))
                {
                    _minimumFlowRate = value;
                    // Both flow-rate setters notify for both properties, because
                    // ValidateFlowRate's min-greater-than-max check depends on the pair. Changing
                    // one value can therefore change the other's error.
                    OnPropertyChanged(nameof(MinimumFlowRate));
                    OnPropertyChanged(nameof(MaximumFlowRate));
                }
            }
        }

        public double MaximumFlowRate
        {
            get { return _maximumFlowRate; }
            set
            {
                if (!_maximumFlowRate.AlmostEqual(value))
                {
                    _maximumFlowRate = value;
                    OnPropertyChanged(nameof(MaximumFlowRate));
                    OnPropertyChanged(nameof(MinimumFlowRate));
                }
            }
        }

        public double BaseSpeed
        {
            get { return _baseSpeed; }
            set
            {
                if (!_baseSpeed.AlmostEqual(value))
                {
                    _baseSpeed = value;
                    OnPropertyChanged(nameof(BaseSpeed));
                }
            }
        }

        public int BaseStages
        {
            get { return _baseStages; }
            set
            {
                if (_baseStages != value)
                {
                    _baseStages = value;
                    OnPropertyChanged(nameof(BaseStages));
                }
            }
        }

        public GridItemCollection<PumpCurveData> Curves { get; private set; }

        public GridItemCollection<PumpStage> Stages { get; private set; }

        public ChartAreaDefinition ChartViewModel { get; private set; }

        public ICommand DeletePumpCurvesCommand { get; set; }

        public ICommand DeletePumpStagesCommand { get; set; }
        
        /// <summary>
        /// The base error is kept for Name and for the default case unless a new error replaces it.
        /// The flow-rate cases overwrite it with ValidateFlowRate's result, which is null when the
        /// value is valid.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            string result = base.GetPropertyError(propertyName);

            switch (propertyName)
            {
                case nameof(Name):
                    // The name must be non-blank and unique for the same manufacturer. Excluding
                    // this.ID stops a saved pump from clashing with its own stored row.
                    if (string.IsNullOrWhiteSpace(Name))
                    {
                        result = CoreResourceStrings.Validation_MustBeSpecified;
                    }
                    else if (_catalogDataService.Get<Pump>(p => p.Name == Name && p.Manufacturer == Manufacturer && p.ID != ID, false).Any())
                    {
                        result = CoreResourceStrings.Validation_NameNotUnique;
                    }
                    break;
                case nameof(MinimumFlowRate):
                    result = this.ValidateFlowRate(MinimumFlowRate);
                    break;
                case nameof(MaximumFlowRate):
                    result = this.ValidateFlowRate(MaximumFlowRate);
                    break;
                default:
                    // Other properties go to the validation service, keyed by this type and the
                    // property name. GetPropertyValue supplies the value and returns NaN for any
                    // name it does not map.
                    var issue = _validationService.ValidateProperty(this.GetType(), propertyName, GetPropertyValue(propertyName), false);
                    if (issue != null)
                    {
                        ValidationIssueMessageHelper.FormatValidationMessage(issue);
                        result = issue.Message;
                    }
                    break;
            }

            // A whitespace-only message counts as no error, so the name is removed from the set.
            if (string.IsNullOrWhiteSpace(result))
            {
                _propertyErrors.Remove(propertyName);
            }
            else
            {
                _propertyErrors.Add(propertyName);
            }

            return result;
        }

        protected override bool OnValidate()
        {
            // All four conditions must hold: base validation, no recorded property errors, the
            // curve-table check, and each curve's own IsValid. Properties never evaluated by
            // GetPropertyError add nothing to the set.
            var curvesCtrl = CurvesControlValidation.ValidatePumpCurves(this.Curves, 4);
            var isPropertiesValid = base.OnValidate() && _propertyErrors.Count == 0 && curvesCtrl.IsValid;

            return isPropertiesValid && Curves.All(curve => curve.IsValid);
        }

        protected override bool OnCommit()
        {
            // Catalog pumps that are not user-defined skip saving but still reach base.OnCommit.
            if (this.UserDefined)
            {
                // A new entity is built rather than the loaded one being updated. Child rows are
                // stamped with this.ID, which is still 0 for a pump that has not been saved.
                var pump = new Pump
                {
                    ID = this.ID,
                    UserDefined = 1,
                    Manufacturer = Manufacturer,
                    Name = Name,
                    MinFlowrate = this.MinimumFlowRate,
                    MaxFlowrate = this.MaximumFlowRate,
                    Speed = this.BaseSpeed,
                    BaseStages = this.BaseStages,
                    PumpCurves = ToPumpCurves(this.Curves, this.ID),
                    PumpStages = ToPumpStages(this.Stages, this.ID)
                };

                // The save runs inside an event scope from the data service. The ID read back
                // afterwards makes later commits and EntityId refer to the stored record.
                using (_catalogDataService.NewEventScope())
                {
                    _catalogDataService.Save(pump);
                }

                this.ID = pump.ID;
            }

            return base.OnCommit();
        }

        /// <summary>
        /// Checks run in order: NaN means unspecified, then negative values are rejected, then min
        /// is compared with max. The last check applies to whichever field is validated, so with
        /// min 50 and max 20 both fields report the same ordering message. With min -1 the minimum
        /// reports only the non-negative message.
        /// </summary>
        private string ValidateFlowRate(double flowrate)
        {
            string result = null;

            if (double.IsNaN(flowrate))
            {
                result = CoreResourceStrings.Validation_MustBeSpecified;
            }
            else if (flowrate < 0)
            {
                result = string.Format(CoreResourceStrings.Validation_GreaterThanOrEqualTo, 0);
            }
            else if (!double.IsNaN(this.MinimumFlowRate) && !double.IsNaN(this.MaximumFlowRate) && this.MinimumFlowRate > this.MaximumFlowRate)
            {
                result = CoreStrings.MinFlowrateGreaterThanMaxErrMsg;
            }

            return result;
        }

        /// <summary>
        /// Only Manufacturer, BaseStages and BaseSpeed are mapped. Every other name yields NaN.
        /// </summary>
        private object GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Manufacturer):
                    return this.Manufacturer;
                case nameof(BaseStages):
                    return this.BaseStages;
                case nameof(BaseSpeed):
                    return this.BaseSpeed;
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Null measurements become NaN, and loaded rows get CalculateEfficiency mode, while rows
        /// created through InitializeNewPumpCurveData get CalculatePower. ToList materialises the
        /// result so the entity collection is read only once.
        /// </summary>
        private static IEnumerable<PumpCurveData> ToPumpCurveData(IEnumerable<PumpCurve> curves)
        {
            return curves.Select(row => new PumpCurveData(
                row.ID,
                row.Flowrate ?? double.NaN,
                row.Head ?? double.NaN,
                row.Efficiency ?? double.NaN,
                row.Power ?? double.NaN,
                double.NaN,
                double.NaN,
                PumpCurveDataCalculationMode.CalculateEfficiency)).ToList();
        }

        /// <summary>
        /// Only the ID and the four measured values go back to the entity, each tied to the given
        /// pump ID.
        /// </summary>
        private static ICollection<PumpCurve> ToPumpCurves(IEnumerable<PumpCurveData> curves, int pumpID)
        {
            return curves.Select(c => new PumpCurve
            {
                ID = c.ID,
                PumpID = pumpID,
                Efficiency = c.Efficiency,
                Flowrate = c.Flowrate,
                Head = c.Head,
                Power = c.Power,
            }).ToList();
        }

        /// <summary>
        /// Converts catalog stage entities into the grid's own PumpStage row type. A null stage
        /// count becomes int.MaxValue.
        /// </summary>
        private static IEnumerable<PumpStage> ToPumpStageData(IEnumerable<Catalogs.PumpStage> stages)
        {
            return stages.Select(row => new PumpStage(
                row.ID,
                row.StagesNumber ?? int.MaxValue)).ToList();
        }

        private static ICollection<Catalogs.PumpStage> ToPumpStages(IEnumerable<PumpStage> stages, int pumpID)
        {
            return stages.Select(c => new Catalogs.PumpStage
            {
                ID = c.ID,
                PumpID = pumpID,
                StagesNumber = c.StagesNumber,
            }).ToList();
        }

        /// <summary>
        /// Sets the calculation mode for a row created by the grid collection and subscribes so
        /// edits to that row redraw the chart.
        /// </summary>
        private void InitializeNewPumpCurveData(PumpCurveData curve)
        {
            curve.CalculationMode = PumpCurveDataCalculationMode.CalculatePower;
            RegisterSubscription(new NotifyPropertyChangedSubscription(curve, (s, e) =>
            {
                this.RefreshChartViewModel();
            }, false));
        }

        /// <summary>
        /// Drops the subscriptions registered for this curve, so a removed row no longer triggers
        /// redraws.
        /// </summary>
        private void DeinitalizePumpCurveData(PumpCurveData curve)
        {
            UnregisterSubscriptions(curve);
        }

        /// <summary>
        /// Rebuilds the chart from scratch. It plots two line series, head and efficiency, both
        /// against flow rate and sorted by ascending flow rate. The colour band spans the minimum
        /// to maximum flow rate. The title shows the speed converted from SI with at most one
        /// decimal, so a converted 3500.25 prints as "3500.3".
        /// </summary>
        private void RefreshChartViewModel()
        {
            this.ChartViewModel.ClearAllSeries();
            var flowrate = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Flowing_Liquid_Flowrate");
            var head = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
            var efficiency = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");

            // The three lists stay index-aligned because each curve adds exactly one value,
            // possibly NaN, to each list.
            foreach (var curve in this.Curves)
            {
                flowrate.Add(curve.Flowrate);
                head.Add(curve.Head);
                efficiency.Add(curve.Efficiency);
            }

            var series = ChartViewModel.AddSeries(head.Parameter.Name, flowrate, head, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true);
            series.PointsVisible = false;
            series = ChartViewModel.AddSeries(efficiency.Parameter.Name, flowrate, efficiency, SeriesStyleType.Line, SeriesSortOrder.XAscending, AxisPosition.UnSpecified, AxisPosition.UnSpecified, true);
            series.PointsVisible = false;
            this.ChartViewModel.ColorBandStartValue = this.MinimumFlowRate;
            this.ChartViewModel.ColorBandEndValue = this.MaximumFlowRate;
            this.ChartViewModel.Title = $"{Manufacturer} {Name}\n{BaseStages} Stages, {UnitConverterFactory.GetSIToEngine("Motor_Speed")(BaseSpeed):0.#} RPM";

            // Raised even though the instance is unchanged, so bindings re-read the rebuilt chart.
            OnPropertyChanged(nameof(ChartViewModel));
        }

        /// <summary>
        /// The parameter is the list of selected rows. Deleting is allowed only when that list
        /// contains at least one curve row.
        /// </summary>
        private bool CanDeletePumpCurve(object parameter)
        {
            var list = parameter as IList;
            return list != null && list.OfType<PumpCurveData>().Any();
        }

        private void DeletePumpCurve(object parameter)
        {
            // The selection is copied first so the loop does not enumerate the passed list while
            // Curves changes.
            var items = ((IList)parameter).OfType<PumpCurveData>().ToList();
            foreach (var item in items)
            {
                Curves.Remove(item);
            }
        }

        /// <summary>
        /// Same rule as for curves, applied to stage rows.
        /// </summary>
        private bool CanDeletePumpStage(object parameter)
        {
            var list = parameter as IList;
            return list != null && list.OfType<PumpStage>().Any();
        }

        private void DeletePumpStage(object parameter)
        {
            var items = ((IList)parameter).OfType<PumpStage>().ToList();
            foreach (var item in items)
            {
                Stages.Remove(item);
            }
        }

        /// <summary>
        /// Only these six header properties redraw the chart. The ChartViewModel notification
        /// raised by RefreshChartViewModel matches no case, so a refresh never triggers another.
        /// </summary>
        private void GenericPumpEditor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(BaseStages):
                case nameof(BaseSpeed):
                case nameof(MaximumFlowRate):
                case nameof(MinimumFlowRate):
                case nameof(Name):
                case nameof(Manufacturer):
                    this.RefreshChartViewModel();
                    break;
            }
        }
    }
}
