/*
 * Edits one reciprocating compressor catalog entry: its header fields, a grid of collections (rows
 * holding a discharge pressure and a curve of points), and a chart of the active row's curve. The
 * constructor either seeds defaults for a new user-defined entry or loads an existing RPCompressor
 * by ID and turns its collections into editable rows. Changes to the row grid, the active row's
 * curve list, each curve point and this object's own properties all lead to RefreshChartViewModel,
 * which rebuilds the chart from ActiveItem. Validation combines per-property errors tracked in a
 * set with a check of every row's curve. OnCommit maps the edited state back into a new
 * RPCompressor and saves it only for user-defined entries, and ShowPower decides whether points
 * carry power or efficiency, both when charted and when saved.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Editor view model for a single reciprocating compressor entry; a null ID in the constructor
    /// means a new entry.
    /// </summary>
    public class ReciprocatingCompressorCatalogEditorViewModel : CatalogEditorViewModelBase
    {
        /// <summary>
        /// Catalog store used to load the entry, check that the name is unique and save on commit.
        /// </summary>
        private readonly ICatalogDataService _catalogDataService;
        /// <summary>
        /// Validates every property except Name, keyed by this view model's type and the property
        /// name.
        /// </summary>
        private readonly IValidationService _validationService;

        private string _manufacturer;
        private string _name;
        private double _speed;
        private int? _showPower;
        private int _stages;
        private double _absMinSuctionPressure;
        private double _absMaxCapacity;
        private double _interstageTemp;

        /// <summary>
        /// The row whose curve is charted and whose points DeletePumpCurvesCommand removes.
        /// </summary>
        private RPCompressorCollectionData _activeItem;

        public ReciprocatingCompressorCatalogEditorViewModel(ICatalogDataService catalogDataService,
            IValidationService validationService, int? compressorID)
        {
            if (catalogDataService == null) throw new ArgumentNullException("catalogDataService");
            if (validationService == null) throw new ArgumentNullException("validationService");

            _catalogDataService = catalogDataService;
            _validationService = validationService;

            ChartViewModel = RegisterContent(new ChartAreaDefinition());

            // The initialize and deinitialize callbacks add or drop chart-refresh subscriptions as
            // rows enter or leave the grid.
            Collections = RegisterContent(new GridItemCollection<RPCompressorCollectionData>(ViewModel.CurrentDispatcher, 
                                                                InitializeNewRPCompressorCollectionData, 
                                                                DeinitializeNewRPCompressorCollectionData));

            DeleteRPCompressorCollectionDataCommand = new RelayCommand(DeleteRPCompressorCollectionData, CanDeleteRPCompressorCollectionData);
            DeletePumpCurvesCommand = new RelayCommand(DeleteAndUnregisterPumpCurve, CanDeletePumpCurve);

            // A new entry uses NaN to mark unset numeric fields, ShowPower 0 to select efficiency
            // mode, and one stage.
            if (compressorID == null)
            {
                UserDefined = true;
                Speed = double.NaN;
                ShowPower = 0;
                AbsMinSuctionPressure = double.NaN;
                AbsMaxCapacity = double.NaN;
                InterstageTemp = 288.7055556;
                Stages = 1;
            }
            else
            {
                // A missing entry throws here instead of opening an empty editor.
                var reciprocatingCompressor = _catalogDataService.Get<RPCompressor>(i => i.ID == compressorID, true).FirstOrDefault();
                if (reciprocatingCompressor == null)
                    throw new NullReferenceException(string.Format("RPCompressor with ID of {0} could not be found.", compressorID));
                ID = reciprocatingCompressor.ID;
                // The stored flag is an integer where 1 means user-defined; any other value makes
                // OnCommit skip saving.
                UserDefined = reciprocatingCompressor.UserDefined == 1;
                Manufacturer = reciprocatingCompressor.Manufacturer;
                Name = reciprocatingCompressor.Name;
                // Absent nullable values become NaN, except Stages, which becomes 0.
                AbsMinSuctionPressure = reciprocatingCompressor.AbsMinSuctionPressure.GetValueOrDefault(double.NaN);
                AbsMaxCapacity = reciprocatingCompressor.AbsMaxCapacity.GetValueOrDefault(double.NaN);
                Stages = reciprocatingCompressor.Stages.GetValueOrDefault(0);
                InterstageTemp = reciprocatingCompressor.InterstageTemp.GetValueOrDefault(double.NaN);
                Speed = reciprocatingCompressor.Speed.GetValueOrDefault(double.NaN);
                ShowPower = reciprocatingCompressor.ShowPower;
                Collections.AddRange(ToRPCompressorCollectionData(reciprocatingCompressor.RPCompressorCollections));
                RefreshChartViewModel();
            }


            // Subscriptions are registered only after loading, so the property assignments and
            // AddRange above do not trigger their handlers.
            RegisterSubscription(new CollectionChangedSubscription(Collections, (s, e) => RefreshChartViewModel(), false));
            RegisterSubscription(new NotifyPropertyChangedSubscription(this, ReciprocatingCompressorCatalogEditor_PropertyChanged, false));
        }

        public override string Title { get { return CoreStrings.Compressor; } }

        /// <summary>
        /// Stays 0 for a new entry until OnCommit copies back the ID left on the saved object.
        /// </summary>
        public int ID { get; private set; }

        public bool UserDefined { get; private set; }

        public string Manufacturer { get { return _manufacturer; } set { if (_manufacturer != value) { _manufacturer = value; OnPropertyChanged("Manufacturer"); } } }

        public string Name { get { return _name; } set { if (_name != value) { _name = value; OnPropertyChanged("Name"); } } }

        /// <summary>
        /// Assigning a value that DataHelper.AlmostEqual treats as equal raises no notification.
        /// </summary>
        public double Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_speed, value))
                {
                    _speed = value;
                    // Both Frequency and Speed are raised; the property-changed handler below
                    // redraws the chart for either name.
                    OnPropertyChanged("Frequency");
                    OnPropertyChanged("Speed");
                }
            }
        }

        /// <summary>
        /// Selects the curve measure: 1 means power, while null or any other value means
        /// efficiency.
        /// </summary>
        public int? ShowPower
        {
            get
            {
                return _showPower;
            }
            set
            {
                if (_showPower != value)
                {
                    _showPower = value;
                    RefreshChartViewModel();
                    // Only the measure that is no longer shown has its errors cleared, e.g. null
                    // or 0 clears "Power" errors and 1 clears "Efficiency" errors on every point
                    // of every row.
                    string propertyToClear = (value.GetValueOrDefault() == 1) ? "Efficiency" : "Power";
                    Collections.SelectMany(i => i.Curve).ToList().ForEach(i => i.RemovePropertyError(propertyToClear));
                    OnPropertyChanged("ShowPower");
                }
            }
        }

        public double AbsMinSuctionPressure
        {
            get
            {
                return _absMinSuctionPressure;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_absMinSuctionPressure, value))
                {
                    _absMinSuctionPressure = value;
                    OnPropertyChanged("AbsMinSuctionPressure");
                }
            }
        }
        
        public double AbsMaxCapacity
        {
            get
            {
                return _absMaxCapacity;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_absMaxCapacity, value))
                {
                    _absMaxCapacity = value;
                    OnPropertyChanged("AbsMaxCapacity");
                }
            }
        }

        public int Stages { get { return _stages; } set { if (_stages != value) { _stages = value; OnPropertyChanged("Stages"); } } }

        public double InterstageTemp
        {
            get
            {
                return _interstageTemp;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_interstageTemp, value))
                {
                    _interstageTemp = value;
                    OnPropertyChanged("InterstageTemp");
                }
            }
        }

        public GridItemCollection<RPCompressorCollectionData> Collections { get; private set; }

        public GridItemCollection<PumpCurveData> Curves { get; private set; }
        
        public ChartAreaDefinition ChartViewModel { get; private set; }

        /// <summary>
        /// Setting a non-null row re-subscribes its curves and redraws; setting null leaves the
        /// chart and subscriptions as they were.
        /// </summary>
        public RPCompressorCollectionData ActiveItem
        {
            get
            {
                return _activeItem;
            }
            set
            {
                if (_activeItem != value)
                {
                    _activeItem = value;
                    if (_activeItem != null)
                    {
                        UpdateCollectionCurves();
                        RefreshChartViewModel();
                    }
                    OnPropertyChanged("ActiveItem");
                }
            }
        }

        /// <summary>
        /// Command for delete row (RPCompressorCollection).
        /// </summary>
        public ICommand DeleteRPCompressorCollectionDataCommand { get; set; }

        /// <summary>
        /// Command for delete curve (PumpCurveData).
        /// </summary>
        public ICommand DeletePumpCurvesCommand { get; set; }

        /// <summary>
        /// Supplies values to the validation service; Name is checked separately, and any unlisted
        /// name, such as ShowPower, yields NaN.
        /// </summary>
        private object GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case "Manufacturer":
                    return Manufacturer;
                case "Stages":
                    return Stages;
                case "AbsMinSuctionPressure":
                    return AbsMinSuctionPressure;
                case "AbsMaxCapacity":
                    return AbsMaxCapacity;
                case "InterstageTemp":
                    return InterstageTemp;
                case "Speed":
                    return Speed;
            }
            return double.NaN;
        }

        /// <summary>
        /// Names of properties whose last check returned an error; OnValidate requires it to be
        /// empty, and an entry changes only when GetPropertyError runs for that property.
        /// </summary>
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();
        protected override string GetPropertyError(string propertyName)
        {
            string error = base.GetPropertyError(propertyName);
            // Name must be non-blank and unique among entries with the same manufacturer,
            // excluding this entry by ID.
            if (propertyName == "Name")
            {
                if (string.IsNullOrWhiteSpace(Name))
                {
                    error = CoreResourceStrings.Validation_MustBeSpecified;
                }
                else if (_catalogDataService.Get<RPCompressor>(p => p.Name == Name && p.Manufacturer == Manufacturer && p.ID != ID, false).Any())
                {
                    error = CoreResourceStrings.Validation_NameNotUnique;
                }
            }
            else
            {
                var issue = _validationService.ValidateProperty(GetType(), propertyName, GetPropertyValue(propertyName));
                if (issue != null)
                {
                    // The message is formatted before it is read into the error text.
                    issue.FormatValidationMessage();
                    error = issue.Message;
                }
            }

            // Keeps the error set in step with the latest result for this property.
            if (string.IsNullOrWhiteSpace(error))
                _propertyErrors.Remove(propertyName);
            else
                _propertyErrors.Add(propertyName);

            return error;
        }

        /// <summary>
        /// A null source yields an empty list, so AddRange in the constructor always gets a list.
        /// </summary>
        private IEnumerable<RPCompressorCollectionData> ToRPCompressorCollectionData(IEnumerable<RPCompressorCollection> reciprocatingCompressorCollections)
        {
            var rpCompressorCollectionDataList = new List<RPCompressorCollectionData>();
            if (reciprocatingCompressorCollections != null)
                rpCompressorCollectionDataList.AddRange(reciprocatingCompressorCollections.Select(i => new RPCompressorCollectionData(i)));
            return rpCompressorCollectionDataList;
        }

        /// <summary>
        /// Builds a fresh RPCompressor from the editor state rather than changing the loaded one;
        /// the save runs inside a new event scope of the catalog service.
        /// </summary>
        protected override bool OnCommit()
        {
            if (UserDefined)
            {
                var reciprocatingCompressor = new RPCompressor
                {
                    ID = this.ID,
                    UserDefined = 1,
                    Manufacturer = this.Manufacturer,
                    Name = this.Name,
                    AbsMinSuctionPressure = this.AbsMinSuctionPressure,
                    AbsMaxCapacity = this.AbsMaxCapacity,
                    Stages = this.Stages,
                    InterstageTemp = this.InterstageTemp,
                    Speed = this.Speed,
                    ShowPower = this.ShowPower,
                    RPCompressorCollections = ToCompressorCollections(this.Collections)
                };

                using (_catalogDataService.NewEventScope())
                {
                    _catalogDataService.Save(reciprocatingCompressor);
                }
                // Later commits and the name uniqueness check use the ID copied back here.
                ID = reciprocatingCompressor.ID;
            }

            return base.OnCommit();
        }

        /// <summary>
        /// Drops earlier subscriptions on the active row's curve list and on each of its points
        /// before adding new ones, so selecting the same row again does not stack handlers.
        /// </summary>
        private void UpdateCollectionCurves()
        {
            if (ActiveItem != null)
            {
                UnregisterSubscriptions(ActiveItem.Curve);
                foreach (var curve in ActiveItem.Curve)
                {
                    UnregisterSubscriptions(curve);
                    RegisterSubscription(new NotifyPropertyChangedSubscription(curve, (s, e) => RefreshChartViewModel(), false));
                }
                RegisterSubscription(new CollectionChangedSubscription(ActiveItem.Curve, (s, e) => PerformCurveDataSubscriptionUpdate(e), false));
            }
        }

        /// <summary>
        /// Keeps per-point subscriptions in step with adds and removes; other actions only redraw.
        /// </summary>
        private void PerformCurveDataSubscriptionUpdate(NotifyCollectionChangedEventArgs eventArgs)
        {
            if (eventArgs.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (PumpCurveData curve in eventArgs.NewItems)
                {
                    RegisterSubscription(new NotifyPropertyChangedSubscription(curve, (s, e) => RefreshChartViewModel(), false));
                }
            }
            else if (eventArgs.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (PumpCurveData curve in eventArgs.OldItems)
                {
                    UnregisterSubscriptions(curve);
                }
            }

            RefreshChartViewModel();
        }

        /// <summary>
        /// Each point keeps only the shown measure: with ShowPower null or 0, (ShowPower ?? 0) is
        /// 0, so Efficiency is kept and Power is stored as NaN; with 1 the reverse. Head is not
        /// copied.
        /// </summary>
        private ICollection<RPCompressorCollection> ToCompressorCollections(IEnumerable<RPCompressorCollectionData> collections)
        {
            ICollection<RPCompressorCollection> rpCompressorCollections = new System.Collections.ObjectModel.Collection<RPCompressorCollection>();
            if (collections != null)
            {
                foreach (var collection in collections)
                {
                    var rpCompressorCollection = new RPCompressorCollection
                    {
                        ID = collection.ID,
                        CompressorID = collection.CompressorID,
                        DischargePressure = collection.DischargePressure,
                        RPCompressorCurves = collection.Curve.Select(i => new RPCompressorCurve
                        {
                            ID = Convert.ToInt32(i.ID),
                            CollectionID = collection.ID,
                            Efficiency = (ShowPower?? 0) == 0 ? i.Efficiency :double.NaN,
                            Flowrate = i.Flowrate,
                            SuctionPressure = i.SuctionPressure,
                            Power = (ShowPower?? 0) == 1 ? i.Power :double.NaN
                        }).ToList()
                    };
                    rpCompressorCollections.Add(rpCompressorCollection);
                }
                return rpCompressorCollections;
            }
            return rpCompressorCollections;
        }

        /// <summary>
        /// The ToList makes every row's curve get validated, even when an earlier row fails.
        /// </summary>
        protected override bool OnValidate()
        {
            var validationResults = Collections.Select(compressorCollectionData => 
                                                    CurvesControlValidation.ValidatePumpCurves(compressorCollectionData.Curve, 2)).ToList();

            // No rows at all still passes this check, because All is true for an empty sequence.
            return base.OnValidate() && _propertyErrors.Count == 0 &&
                validationResults.All(x => x.IsValid);
        }

        /// <summary>
        /// Rebuilds the chart from the active row and does nothing while no row is active.
        /// </summary>
        private void RefreshChartViewModel()
        {
            if (ActiveItem == null) return;

            var flowrate = new NumericParameterData(CoreStrings.TableHeader_Flowrate, "Gas_Flowrate");
            var head = new NumericParameterData(CoreStrings.TableHeader_Head, "Length");
            var efficiency = new NumericParameterData(CoreStrings.TableHeader_Efficiency, "Efficiency");
            var power = new NumericParameterData(CoreStrings.TableHeader_Power, "Power");
            var suctionPressure = new NumericParameterData(CoreStrings.SuctionPressure, "Pressure");

            // Point columns are gathered in curve order; head is gathered but not plotted.
            foreach (var item in ActiveItem.Curve)
            {
                flowrate.Add(item.Flowrate);
                head.Add(item.Head);
                efficiency.Add(item.Efficiency);
                power.Add(item.Power);
                suctionPressure.Add(item.SuctionPressure);
            }

            ChartViewModel.Invalidate();
            // Power or efficiency is plotted against suction pressure depending on ShowPower, and
            // flowrate is plotted against suction pressure next.
            var series = (ShowPower ?? 0) == 1 ? ChartViewModel.AddSeries(power.Parameter.Name, suctionPressure, power, SeriesStyleType.Point) : ChartViewModel.AddSeries(efficiency.Parameter.Name, suctionPressure, efficiency, SeriesStyleType.Point);
            series.PointsVisible = false;
            series = ChartViewModel.AddSeries(flowrate.Parameter.Name, suctionPressure, flowrate, SeriesStyleType.Point);
            series.PointsVisible = false;
            // The speed is converted with the "Motor_Speed" converter and formatted to at most one
            // decimal, e.g. a converted 1187.46 shows as "1187.5" and 1200.0 as "1200".
            ChartViewModel.Title = string.Format("{0} {1}\n{2} Stages, {3:0.#} RPM", Manufacturer, Name, Stages, UnitConverterFactory.GetSIToEngine("Motor_Speed")(Speed));

            OnPropertyChanged("ChartViewModel");
        }

        /// <summary>
        /// Redraws the chart when points are added to or removed from a new row's curve list.
        /// </summary>
        private void InitializeNewRPCompressorCollectionData(RPCompressorCollectionData collection)
        {
            RegisterSubscription(new CollectionChangedSubscription(collection.Curve, (s, e) => RefreshChartViewModel(), false));
        }

        /// <summary>
        /// Drops the subscriptions held against the row object when it leaves the grid.
        /// </summary>
        private void DeinitializeNewRPCompressorCollectionData(RPCompressorCollectionData collection)
        {
            UnregisterSubscriptions(collection);
        }

        /// <summary>
        /// Enabled only when the parameter is a list holding at least one row.
        /// </summary>
        private bool CanDeleteRPCompressorCollectionData(object parameter)
        {
            var list = parameter as IList;
            return list != null && list.OfType<RPCompressorCollectionData>().Any();
        }

        private void DeleteRPCompressorCollectionData(object parameter)
        {
            // A snapshot is taken first, so removing rows does not depend on later changes to the
            // passed list.
            IList<RPCompressorCollectionData> collectionToRemove = ((IList)parameter).OfType<RPCompressorCollectionData>().ToList();

            foreach (var itemToRemove in collectionToRemove)
            {
                // The row's own curves are unsubscribed and removed from that row.
                foreach (var curve in itemToRemove.Curve.ToList())
                {
                    UnregisterSubscriptions(curve);
                    itemToRemove.Curve.Remove(curve);
                }
                // After its points, the subscriptions on the row's curve list itself are dropped.
                UnregisterSubscriptions(itemToRemove.Curve);

                Collections.Remove(itemToRemove);
            }
        }


        /// <summary>
        /// Enabled only when the parameter is a list holding at least one curve point.
        /// </summary>
        private bool CanDeletePumpCurve(object parameter)
        {
            var list = parameter as IList;
            return list != null && list.OfType<PumpCurveData>().Any();
        }

        /// <summary>
        /// Expects ActiveItem to be set; each removal raises the curve list's change event, which
        /// redraws the chart.
        /// </summary>
        private void DeleteAndUnregisterPumpCurve(object parameter)
        {
            IList<PumpCurveData> collectionToRemove = ((IList)parameter).OfType<PumpCurveData>().ToList();

            foreach (var itemToRemove in collectionToRemove)
            {
                UnregisterSubscriptions(itemToRemove);
                ActiveItem.Curve.Remove(itemToRemove);
            }
        }

        /// <summary>
        /// Redraws for the properties shown in the chart title; ShowPower redraws in its own setter
        /// instead.
        /// </summary>
        private void ReciprocatingCompressorCatalogEditor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Stages":
                case "Speed":
                case "Frequency":
                case "Name":
                case "Manufacturer":
                    RefreshChartViewModel();
                    break;
            }
        }

        public override int EntityId { get { return ID; } }
    }
}
