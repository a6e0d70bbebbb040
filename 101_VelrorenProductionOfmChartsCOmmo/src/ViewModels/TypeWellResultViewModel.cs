/*
 * Wraps a stored type well result for editing and charting. The constructor copies the model into
 * backing fields, builds one Arps segment view model per model segment, and derives duration, EUR
 * and the rate and cumulative curves from those segments. Editable setters write both the field
 * and the model, then set ModelUpdated or IdentifierUpdated, whose setters save at once through
 * the plugin manager facade. Identifier changes are saved against the identifier captured at the
 * last load, save or rename. A successful model save repopulates everything from the model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class TypeWellResultViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Identifier the stored record is known by; Name and Version edits change Model.Identifier
        /// in place, so this copy is what UpdateIdentifier passes to find the record.
        /// </summary>
        private Velroren.Production.Ofm.Common.Models.TypeWellIdentifier oldIdentifier;
        private DeclineRateFormat _rateFormat;
        /// <summary>
        /// Holds the segment view models; Segments exposes this same instance.
        /// </summary>
        private readonly ObservableCollection<IResultSegmentViewModel> _resultSegmentViewModels = new ItemViewModelCollection<IResultSegmentViewModel>();
        private bool _modelUpdated;
        private bool _identifierUpdated;
        public string _name;
        private string _version;
        private string _normalizationVariable;
        private string _comments1;
        private string _comments2;
        private string _comments3;
        private string _comments4;
        private string _comments5;
        private string _comments6;
        private string _comments7;
        private string _comments8;
        private double _duration;
        private string _category;
        private IEnumerable<string> _entities;
        private double _eur;
        private string _eur_unit;
        protected bool _isSelected;
        private IEnumerable<Tuple<double, double>> _values;
        private IEnumerable<Tuple<double, double>> _cumulativeValues;
        private Color _color;

        /// <summary>
        /// With a null result, no model is kept and nothing is populated.
        /// </summary>
        public TypeWellResultViewModel(TypeWellResult typeWellResult)
        {
            if (typeWellResult == null)
            {
                return;
            }

            Model = typeWellResult;
            PopulateTypeWellResultViewModel();
            // Setting false does not save; it only clears the flag and raises its change
            // notification.
            ModelUpdated = false;
        }

        /// <summary>
        /// Writes backing fields directly instead of through the setters, so loading does not mark
        /// the model changed and trigger another save. Segments are cleared first because this also
        /// runs after each successful save. They must be rebuilt before the duration, EUR and curve
        /// updates, which read them.
        /// </summary>
        private void PopulateTypeWellResultViewModel()
        {
            if (Model == null)
            {
                return;
            }

            oldIdentifier = new Velroren.Production.Ofm.Common.Models.TypeWellIdentifier
            {
                Name = Model.Identifier.Name,
                Version = Model.Identifier.Version,
                Phase = Model.Identifier.Phase,
                PType = Model.Identifier.PType
            };

            _name = Model.Identifier.Name;
            _version = Model.Identifier.Version;
            _category = Model.Category;
            _normalizationVariable = Model.NormalizationVariable;
            _comments1 = Model.Comments1;
            _comments2 = Model.Comments2;
            _comments3 = Model.Comments3;
            _comments4 = Model.Comments4;
            _comments5 = Model.Comments5;
            _comments6 = Model.Comments6;
            _comments7 = Model.Comments7;
            _comments8 = Model.Comments8;

            _resultSegmentViewModels.Clear();
            _entities = Model.Entities;

            foreach (TypeWellResultSegment resultSegment in Model.Segments)
            {
                // Each segment view model gets this result as its owner.
                _resultSegmentViewModels.Add(new ArpsResultSegmentViewModel(resultSegment,this));
            }

            UpdateDuration();
            UpdateEur();
            UpdateValues();
            UpdateCumulativeValues();
        }

        public int RowId { get; set; }

        public TypeWellResult Model { get; private set; }

        public bool IsMouseOver { get; set; }

        /// <summary>
        /// Gets or sets the decline rate format.
        /// </summary>
        public DeclineRateFormat RateFormat
        {
            get => _rateFormat;
            set
            {
                if (_rateFormat == value)
                {
                    return;
                }

                _rateFormat = value;

                OnPropertyChanged("RateFormat");
            }
        }

        /// <summary>
        /// Setting true saves at once through UpdateModel, whose success sets this back to false; a
        /// failed save leaves it true, and the result is discarded here.
        /// </summary>
        public bool ModelUpdated
        {
            get
            {
                return _modelUpdated;
            }
            set
            {
                _modelUpdated = value;

                if (_modelUpdated)
                {
                    UpdateModel();
                }

                OnPropertyChanged("ModelUpdated");
            }
        }

        /// <summary>
        /// Same pattern as ModelUpdated, but saving goes through UpdateIdentifier and the old
        /// identifier.
        /// </summary>
        public bool IdentifierUpdated
        {
            get
            {
                return _identifierUpdated;
            }
            set
            {
                _identifierUpdated = value;

                if (_identifierUpdated)
                {
                    UpdateIdentifier();
                }

                OnPropertyChanged("IdentifierUpdated");
            }
        }

        public string Name
        {
            get { return _name; }
            // Renames in place on Model.Identifier, then saves at once against oldIdentifier.
            set
            {
                if (_name == value)
                {
                    return;
                }

                _name = value;
                Model.Identifier.Name = value;
                IdentifierUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Version
        {
            get { return _version; }
            set
            {
                // An equal non-null value is skipped, but assigning null always goes on to save.
                if ((_version == value)  && value != null)
                {
                    return;
                }

                _version = value;
                Model.Identifier.Version = value;
                IdentifierUpdated = true;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// PType and Phase are read straight from the identifier and cannot be edited here.
        /// </summary>
        public string PType => Model.Identifier.PType;

        /// <summary>
        /// NormalizationVariable, Comments1 to Comments8 and Category share this pattern: skip an
        /// unchanged value, write the field and the model, then set ModelUpdated, which saves the
        /// whole model and on success reloads every field from it.
        /// </summary>
        public string NormalizationVariable
        {
            get { return _normalizationVariable; }
            set
            {
                if (_normalizationVariable == value)
                {
                    return;
                }

                _normalizationVariable = value;
                Model.NormalizationVariable = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Comments1
        {
            get { return _comments1; }
            set
            {
                if (_comments1 == value)
                {
                    return;
                }

                _comments1 = value;
                Model.Comments1 = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Comments2
        {
            get { return _comments2; }
            set
            {
                if (_comments2 == value)
                {
                    return;
                }

                _comments2 = value;
                Model.Comments2 = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Comments3
        {
            get { return _comments3; }
            set
            {
                if (_comments3 == value)
                {
                    return;
                }

                _comments3 = value;
                Model.Comments3 = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Comments4
        {
            get { return _comments4; }
            set
            {
                if (_comments4 == value)
                {
                    return;
                }

                _comments4 = value;
                Model.Comments4 = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Comments5
        {
            get { return _comments5; }
            set
            {
                if (_comments5 == value)
                {
                    return;
                }

                _comments5 = value;
                Model.Comments5 = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Comments6
        {
            get { return _comments6; }
            set
            {
                if (_comments6 == value)
                {
                    return;
                }

                _comments6 = value;
                Model.Comments6 = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Comments7
        {
            get { return _comments7; }
            set
            {
                if (_comments7 == value)
                {
                    return;
                }

                _comments7 = value;
                Model.Comments7 = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Comments8
        {
            get { return _comments8; }
            set
            {
                if (_comments8 == value)
                {
                    return;
                }

                _comments8 = value;
                Model.Comments8 = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Phase => Model.Identifier.Phase;

        public string LastUpdatedBy => Model.LastUpdatedBy;
        /// <summary>
        /// Derived from the segments by UpdateDuration; it is written to the model without marking
        /// it updated, so it is stored with the next save.
        /// </summary>
        public double Duration
        {
            get { return _duration; }
            private set
            {
                if (_duration == value)
                {
                    return;
                }

                _duration = value;
                Model.Duration = _duration;
                OnPropertyChanged();
            }
        }

        public DateTime LastUpdateTime => Model.TimeStamp;

        public string Category
        {
            get { return _category; }
            set
            {
                // As with Version, null is never treated as unchanged.
                if ((_category == value) && value != null)
                {
                    return;
                }

                _category = value;
                Model.Category = value;
                ModelUpdated = true;
                OnPropertyChanged();
            }
        }

        public string Frequency => Model.Frequency;

        public ObservableCollection<IResultSegmentViewModel> Segments => _resultSegmentViewModels;

        /// <summary>
        /// Compared by reference; a new sequence is written to the model without a change
        /// notification and without a save.
        /// </summary>
        public IEnumerable<string> Entities
        {
            get { return _entities; }
            set
            {
                if (ReferenceEquals(_entities, value))
                {
                    return;
                }

                _entities = value;
                Model.Entities = value;
            }
        }

        /// <summary>
        /// Set only by UpdateEur; like Duration, it reaches the model without triggering a save.
        /// </summary>
        public double Eur
        {
            get { return _eur; }
            private set
            {
                if (_eur == value)
                {
                    return;
                }

                _eur = value;
                Model.Eur = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Likewise written to the model without a save of its own.
        /// </summary>
        public string Eur_unit
        {
            get { return _eur_unit; }
            set
            {
                if (_eur_unit == value)
                {
                    return;
                }

                _eur_unit = value;
                Model.Eur_unit = value;
                OnPropertyChanged();
            }
        }

        public bool ShowComments
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Raises a notification on every assignment, even an unchanged one.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reference comparison: a freshly built list always replaces the old one and is written to
        /// the model.
        /// </summary>
        public IEnumerable<Tuple<double, double>> Values
        {
            get { return _values; }
            set
            {
                if (value == _values)
                {
                    return;
                }

                _values = value;
                Model.Values = value;
                
                OnPropertyChanged();
            }
        }

        public IEnumerable<Tuple<double, double>> CumulativeValues
        {
            get { return _cumulativeValues; }
            set
            {
                if (value == _cumulativeValues)
                {
                    return;
                }

                _cumulativeValues = value;
                Model.CumulativeValues = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Spans the whole result: ti of the first segment and te of the last, read as OLE
        /// Automation dates, are passed to ChartHelper.CalculateDuration. If either parameter is
        /// missing, the previous duration stays; with no segments it becomes 0.
        /// </summary>
        internal void UpdateDuration()
        {
            if ((_resultSegmentViewModels == null) || !_resultSegmentViewModels.Any())
            {
                Duration = 0;
                return;
            }

            double? ti = _resultSegmentViewModels.First().GetParameter("ti")?.Value;
            double? te = _resultSegmentViewModels.Last().GetParameter("te")?.Value;

            if (ti.HasValue && te.HasValue)
            {
                DateTime startDate = DateTime.FromOADate(te.Value);
                DateTime endDate = DateTime.FromOADate(ti.Value);
                Duration = ChartHelper.CalculateDuration(endDate,startDate);
            }
        }

        /// <summary>
        /// EUR is the sum of each segment's Reserve parameter, and segments without one add
        /// nothing, so Reserve values 1200 and 800 give 2000.
        /// </summary>
        internal void UpdateEur()
        {
            if ((_resultSegmentViewModels == null) || !_resultSegmentViewModels.Any())
            {
                Eur = 0;
                return;
            }

            double eur = 0;
            foreach (IResultSegmentViewModel resultSegmentViewModel in _resultSegmentViewModels)
            {
                double? reserveValue = resultSegmentViewModel.GetParameter("Reserve")?.Value;

                if (reserveValue.HasValue)
                {
                    eur += reserveValue.Value;
                }
            }

            Eur = eur;
        }

        /// <summary>
        /// Joins the segments' rate points into one curve on a running month axis. Each segment's
        /// points are shifted by the positions already used and rounded up. Segments missing ti or
        /// te are left out.
        /// </summary>
        internal void UpdateValues()
        {
            if (_resultSegmentViewModels == null || !_resultSegmentViewModels.Any())
            {
                Eur = 0;
                return;
            }

            List<Tuple<double, double>> values = new List<Tuple<double, double>>();
            double prevElapsedMonths = 0.0;
            // MinValue marks that no segment has been placed yet, so no gap is filled before the
            // first one.
            DateTime prevDateTime = DateTime.MinValue;
            foreach (IResultSegmentViewModel resultSegmentViewModel in _resultSegmentViewModels)
            {
                if (resultSegmentViewModel.GetParameter("ti") == null || resultSegmentViewModel.GetParameter("te") == null)
                {
                    continue;
                }

                // Between segments, zero-rate points fill the gap from the previous te to this ti.
                // A gap of 3 adds 2 points, so after a segment ending at position 11 the fillers
                // sit at 12 and 13 and the next segment starts at 14.
                if (prevDateTime != DateTime.MinValue)
                {
                    DateTime currentDateTime = DateTime.FromOADate(resultSegmentViewModel.GetParameter("ti").Value);
                    double duration = ChartHelper.CalculateDuration(prevDateTime, currentDateTime);
                    if (duration > 1)
                    {
                        for (int nextMonthCount = 0; nextMonthCount < (duration - 1); nextMonthCount++)
                        {
                            values.Add(new Tuple<double, double>(prevElapsedMonths, 0));
                            prevElapsedMonths++;
                        }
                    }
                }

                // Example: with 14 positions used, a point at 2.3 lands at ceiling(16.3) = 17.
                List<Tuple<double, double>> segmentValues = resultSegmentViewModel.Values.Select(x => new Tuple<double, double>(Math.Ceiling(x.Item1 + prevElapsedMonths), x.Item2)).ToList();
                // The next segment starts one position after this segment's last point.
                prevElapsedMonths = segmentValues.LastOrDefault().Item1 + 1.0;
                prevDateTime = DateTime.FromOADate(resultSegmentViewModel.GetParameter("te").Value);
                values.AddRange(segmentValues);
            }

            Values = values;
        }
        /// <summary>
        /// Builds the cumulative curve in the same way, but each segment's values are raised by the
        /// Reserve totals of the segments before it, and gap points repeat that running total
        /// instead of zero.
        /// </summary>
        internal void UpdateCumulativeValues()
        {
            List<Tuple<double, double>> values = new List<Tuple<double, double>>();
            double prevEur = 0.0;
            double prevElapsedMonths = 0.0;
            DateTime prevDateTime = DateTime.MinValue;
            foreach (IResultSegmentViewModel resultSegmentViewModel in _resultSegmentViewModels)
            {
                if (resultSegmentViewModel.GetParameter("ti") == null || resultSegmentViewModel.GetParameter("te") == null)
                {
                    continue;
                }

                if (prevDateTime != DateTime.MinValue)
                {
                    DateTime currentDateTime = DateTime.FromOADate(resultSegmentViewModel.GetParameter("ti").Value);
                    double duration = ChartHelper.CalculateDuration(prevDateTime, currentDateTime);
                    if (duration > 1)
                    {
                        for (int nextMonthCount = 0; nextMonthCount < (duration - 1); nextMonthCount++)
                        {
                            values.Add(new Tuple<double, double>(prevElapsedMonths, prevEur));
                            prevElapsedMonths++;
                        }
                    }
                }

                List<Tuple<double, double>> cumulativeValues = resultSegmentViewModel.CumulativeValues.Select(x => new Tuple<double, double>(Math.Ceiling(x.Item1 + prevElapsedMonths), x.Item2 + prevEur)).ToList();
                // A segment with ti and te but no Reserve parameter adds nothing to the total.
                prevEur += resultSegmentViewModel.GetParameter("Reserve")?.Value ?? 0.0;
                // Unlike UpdateValues, no one is added, so with no gap the next segment's first
                // point shares this segment's last position. For example, a segment ending at 11
                // with Reserve 500 puts the next segment's first point, value 0, at 11 with value
                // 500.
                prevElapsedMonths = cumulativeValues.LastOrDefault().Item1;
                prevDateTime = DateTime.FromOADate(resultSegmentViewModel.GetParameter("te").Value);

                values.AddRange(cumulativeValues);
            }

            CumulativeValues = values;
        }

        public Color Color
        {
            get { return _color; }
            private set
            {
                if (_color == value)
                {
                    return;
                }

                Set(ref _color, value);
            }
        }

        public void ApplyColor(string coloredProperty)
        {
            ColoredProperty = coloredProperty;

            UpdateColor();
        }

        internal void UpdateColor()
        {
            string coloredProperty = ColoredProperty;
        }

        public void ClearColor()
        {
            ColoredProperty = null;
            Color = Colors.White;
        }

        public string ColoredProperty { get; private set; }

        /// <summary>
        /// Stamps the model with today's date and the current user name, then saves it keyed by its
        /// current identifier. Returns true when no facade is available or nothing is pending, the
        /// facade's result otherwise, and false on any exception, which leaves ModelUpdated set. On
        /// success the view model is repopulated from the saved model.
        /// </summary>
        public bool UpdateModel()
        {
            IPluginManagerFacade pluginManagerFacade = OfmServices.PluginManagerFacade;

            if ((pluginManagerFacade != null) && ModelUpdated)
            {
                try
                {
                    // Only the date part of the local time is kept.
                    Model.TimeStamp = DateTime.Now.Date;
                    Model.LastUpdatedBy = Environment.UserName;
                    bool result = pluginManagerFacade.UpdateTypeWellResult(Model, Model.Identifier);
                    if (result)
                    {
                        PopulateTypeWellResultViewModel();
                        // Assigning false here re-enters the setter but does not save again.
                        ModelUpdated = false;
                    }

                    return result;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Saves the model under its new identifier by passing the old one as the key of the stored
        /// record, and returns results by the same rules as UpdateModel. A successful rename also
        /// clears ModelUpdated, since the whole model was written, but the fields are not
        /// repopulated.
        /// </summary>
        public bool UpdateIdentifier()
        {
            IPluginManagerFacade pluginManagerFacade = OfmServices.PluginManagerFacade;

            if ((pluginManagerFacade != null) && IdentifierUpdated)
            {
                try
                {
                    Model.TimeStamp = DateTime.Now.Date;
                    Model.LastUpdatedBy = Environment.UserName;
                    bool result = pluginManagerFacade.UpdateTypeWellResult(Model, oldIdentifier);
                    if (result)
                    {
                        // Fields are copied so later renames do not change the stored key.
                        oldIdentifier = new Velroren.Production.Ofm.Common.Models.TypeWellIdentifier
                        {
                            Name = Model.Identifier.Name,
                            Version = Model.Identifier.Version,
                            Phase = Model.Identifier.Phase,
                            PType = Model.Identifier.PType
                        };
                        IdentifierUpdated = false;
                        ModelUpdated = false;
                    }

                    return result;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Disposes the model's segments and then the segment view models, skipping null entries.
        /// </summary>
        public virtual void Dispose()
        {
            if (Model.Segments != null)
            {
                foreach (var segment in Model.Segments)
                {
                    if (segment != null)
                    {
                        segment.Dispose();
                    }
                }
            }

            if (_resultSegmentViewModels != null)
            {
                foreach (var resultSegment in _resultSegmentViewModels)
                {
                    if (resultSegment != null)
                    {
                        resultSegment.Dispose();
                    }
                }
            }
        }
    }
}
