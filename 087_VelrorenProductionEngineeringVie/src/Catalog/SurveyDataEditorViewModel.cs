/*
 * Edits one survey record held in _surveyToEdit: a new blank survey, an existing catalog entry
 * looked up by ID, or imported data given a fresh GUID. Scalar properties read and write straight
 * through to that record and raise notifications for the values derived from them. Profile rows
 * are copied into a dispatcher-bound grid collection and are turned back into SurveyProfileData
 * only in OnCommit, just before saving. Validation combines base errors, per-property errors
 * tracked by GetPropertyError in _propertyErrors, a profile-curve rule and each row's own IsValid.
 * A change of FluidPhaseType invokes TriggerValidation on the dispatcher thread.
 */
using Velroren.Production.Engineering.Catalogs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// View model for survey data
    /// </summary>
	internal class SurveyDataEditorViewModel : CatalogEditorViewModelBase
    {
        /// <summary>
        /// Parameterless callback type used by TriggerValidation.
        /// </summary>
        public delegate void TriggerValidationDelegate();

        private readonly ICatalogDataService _catalogDataService;
        private readonly SurveyData _surveyToEdit;
        private readonly IValidationService _validationService;
        /// <summary>
        /// Names of properties whose latest GetPropertyError check produced a message. OnValidate
        /// fails while any remain, and a property counts once however often it fails.
        /// </summary>
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SurveyDataEditorViewModel" />
        /// class (for editing an existing one).
        /// </summary>
        /// <param name="catalogDataService">The catalog data service.</param>
        /// <param name="validationService">The validation service.</param>
        /// <param name="surveyId">The ID of the existing entry.</param>
        public SurveyDataEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService, int? surveyId) : this(catalogDataService, validationService)
        {
            if (surveyId == null)
            {
                // A null ID starts a new survey stamped with the current time, a fresh GUID, well
                // object type and multiphase fluid, and loads no profile rows.
                _surveyToEdit = new SurveyData {DateAndTime = DateTime.Now, GUID = Guid.NewGuid().ToString(), ObjectType = SurveyObjectTypeOptions.Well, FluidPhase = SurveyFluidPhaseOptions.MultiPhase};
            }
            else
            {
                _surveyToEdit = _catalogDataService.Get<SurveyData>(i => i.ID == surveyId, true).FirstOrDefault();

                if (_surveyToEdit == null)
                {
                    // When no entry has this ID, the constructor ends with _surveyToEdit null and
                    // an empty curve grid.
                    return;
                }
                
                LoadServeyProfileCurves();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SurveyDataEditorViewModel" />
        /// class (for importing as new).
        /// </summary>
        /// <param name="catalogDataService">The catalog data service.</param>
        /// <param name="validationService">The validation service.</param>
        /// <param name="surveyData">The survey data.</param>
        public SurveyDataEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService, SurveyData surveyData)
            : this(catalogDataService, validationService)
        {
            // The passed object is used directly rather than copied, so giving it a new GUID also
            // changes the caller's instance.
            _surveyToEdit = surveyData;
            _surveyToEdit.GUID = Guid.NewGuid().ToString();

            LoadServeyProfileCurves();
        }

        /// <summary>
        /// Shared setup run first by both public constructors. It stores the services and creates
        /// the delete command and the curve collection, which must exist before
        /// LoadServeyProfileCurves adds rows to it.
        /// </summary>
        private SurveyDataEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService)
        {
            this.CheckForNullArgument(catalogDataService, "catalogDataService");
            this.CheckForNullArgument(validationService, "validationService");

            _catalogDataService = catalogDataService;
            _validationService = validationService;

            // Setup the commands
            this.DeleteSurveyProfileCurvesCommand = new RelayCommand(this.DeleteSurveyProfileCurve, this.CanDeleteSurveyProfileCurve);

            this.SurveyProfileCurves = RegisterContent(new GridItemCollection<SurveyProfileCurveData>(CurrentDispatcher));

            // Add change notification.
            RegisterSubscription(new NotifyPropertyChangedSubscription(this, this.SurveyDataEditorViewModel_PropertyChanged));
        }

        /// <summary>
        /// Gets or sets the user comment for the survey.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get { return this._surveyToEdit.Comment; }
            set
            {
                this._surveyToEdit.Comment = value;
                OnPropertyChanged(() => this.Comment);
            }
        }

        public ICommand DeleteSurveyProfileCurvesCommand { get; set; }

        /// <summary>
        /// Gets the gas oil ratio.
        /// </summary>
        public double GasOilRatio
        {
            get { return this._surveyToEdit.GasOilRatio; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is name unique.
        /// </summary>
        public bool IsNameAndDateUnique
        {
            get
            {
                // Looks for another entry, one with a different ID, that has the same name and
                // exactly the same DateAndTime. For example, with entry ID 5 named "A" at 10:00,
                // editing ID 7 as "A" at 10:00 returns false, while editing ID 5 itself returns
                // true. Each read also adds or removes the not-unique message in the base Errors,
                // which is why the Name and TimeStamp setters notify this property.
                bool uniqueName = !_catalogDataService.Get<SurveyData>(false, true).Any(p => p.Name == this.Name &&
                                                                                    p.DateAndTime.Equals(this.TimeStamp) && p.ID != _surveyToEdit.ID);
                if (!uniqueName)
                {
                    base.Errors.Add(CoreStrings.Validation_NameAndTimeNotUnique);
                }
                else
                {
                    base.Errors.Remove(CoreStrings.Validation_NameAndTimeNotUnique);
                }

                return uniqueName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is imported.
        /// </summary>
        public bool IsImported
        {
            get { return this._surveyToEdit.IsImported; }
        }

        /// <summary>
        /// Gets or sets the name of the survey.
        /// </summary>
        public string Name
        {
            get { return this._surveyToEdit.Name; }
            set
            {
                this._surveyToEdit.Name = value;
                OnPropertyChanged(() => this.Name);
                OnPropertyChanged(() => this.IsNameAndDateUnique);
            }
        }

        /// <summary>
        /// Gets or sets the object type of the survey.
        /// </summary>
        public SurveyObjectTypeOptions ObjectType
        {
            get { return this._surveyToEdit.ObjectType; }
            set
            {
                this._surveyToEdit.ObjectType = value;
                OnPropertyChanged(() => this.ObjectType);
                OnPropertyChanged(() => this.MeasuredDistanceOrDepth);
            }
        }

        /// <summary>
        /// Gets the label for the measured distance or depth.
        /// </summary>
        public string MeasuredDistanceOrDepth
        {
            // Every object type except Flowline, Well included, gets the depth label.
            get { return this.ObjectType != SurveyObjectTypeOptions.Flowline ? CoreStrings.MeasuredDepth : CoreStrings.MeasuredDistance; }
        }

        /// <summary>
        /// Gets or sets the fluid phase type.
        /// </summary>
        public SurveyFluidPhaseOptions FluidPhaseType
        {
            get { return this._surveyToEdit.FluidPhase; }
            set
            {
                this._surveyToEdit.FluidPhase = value;
                OnPropertyChanged(() => this.FluidPhaseType);
            }
        }

        /// <summary>
        /// Gets or sets the survey profile curves.
        /// </summary>
        public GridItemCollection<SurveyProfileCurveData> SurveyProfileCurves { get; private set; }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return this._surveyToEdit.DateAndTime; }
            set
            {
                this._surveyToEdit.DateAndTime = value;
                OnPropertyChanged(() => this.TimeStamp);
                OnPropertyChanged(() => this.IsNameAndDateUnique);
            }
        }

        public override string Title { get { return CoreStrings.SurveyData; } }

        /// <summary>
        /// Gets the total gas rate.
        /// </summary>
        public double TotalGasRate
        {
            // A missing rate reads as NaN. The setter maps NaN back to null through GetValue, so
            // clearing the field stores null.
            get { return this._surveyToEdit.GasRate ?? double.NaN; }
            set
            {
                this._surveyToEdit.GasRate = this.GetValue(value);
                OnPropertyChanged(() => this.TotalGasRate);
                // GasOilRatio and WaterCut are read from the record, so each rate setter re-raises
                // the ratios that depend on it.
                OnPropertyChanged(() => this.GasOilRatio);
            }
        }

        /// <summary>
        /// Gets the total oil rate.
        /// </summary>
        public double TotalOilRate
        {
            get { return this._surveyToEdit.OilRate ?? double.NaN; }
            set
            {
                this._surveyToEdit.OilRate = this.GetValue(value);
                OnPropertyChanged(() => this.TotalOilRate);
                OnPropertyChanged(() => this.GasOilRatio);
                OnPropertyChanged(() => this.WaterCut);
            }
        }

        /// <summary>
        /// Gets the total water rate.
        /// </summary>
        public double TotalWaterRate
        {
            get { return this._surveyToEdit.WaterRate ?? double.NaN; }
            set
            {
                this._surveyToEdit.WaterRate = this.GetValue(value);
                OnPropertyChanged(() => this.TotalWaterRate);
                OnPropertyChanged(() => this.WaterCut);
            }
        }

        /// <summary>
        /// Gets the water cut.
        /// </summary>
        public double WaterCut
        {
            get { return this._surveyToEdit.WaterCut; }
        }

        /// <summary>
        /// Set from outside. While it is null, fluid-phase changes trigger nothing.
        /// </summary>
        public TriggerValidationDelegate TriggerValidation { get; set; }

        /// <summary>
        /// Gets the ID in the data store.
        /// </summary>
        public override int EntityId { get { return _surveyToEdit.ID; } }

        /// <summary>
        /// Starts from the base message, which a validation-service issue replaces; the
        /// minimum-date check then overrides both. The final message decides whether the property
        /// stays in _propertyErrors.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            string error = base.GetPropertyError(propertyName);

            // GetPropertyValue supplies real values only for the four rate and name properties,
            // and NaN for any other name.
            ValidationIssue issue = _validationService.ValidateProperty(GetType(), propertyName, GetPropertyValue(propertyName), ignoreRequired: true);
            if (issue != null)
            {
                // Called for its effect on the issue, since only issue.Message is read afterwards.
                ValidationIssueMessageHelper.FormatValidationMessage(issue);
                error = issue.Message;
            }

            // DateTime can't be populated with an empty value. If the timestamp is minimum value of DateTime then throw an error.
            if (propertyName == GetPropertyName(() => TimeStamp) && this.TruncateDateTimeToMinutes(TimeStamp) == DateTime.MinValue)
            {
                error = CoreStrings.SurveyMinDateValidation;
            }

            // A blank or whitespace-only message counts as no error and clears the property's
            // entry.
            if (String.IsNullOrWhiteSpace(error))
            {
                _propertyErrors.Remove(propertyName);
            }
            else
            {
                _propertyErrors.Add(propertyName);
            }

            return error;
        }

        protected override bool OnCommit()
        {
            if (!base.OnCommit())
            {
                return false;
            }

            // Rows are converted only after the base commit succeeds, and each row is linked to
            // the survey's current ID.
            _surveyToEdit.SurveyProfileDatas = ToSurveyProfileDataCollection(SurveyProfileCurves, _surveyToEdit.ID);
            // The event scope is disposed by the using block right after Save returns.
            using (_catalogDataService.NewEventScope())
            {
                _catalogDataService.Save(_surveyToEdit);
            }

            return true;
        }

        protected override bool OnValidate()
        {
            // Every check must pass: base validation, no tracked property errors, the profile
            // rule, which receives the whole view model, and each row's IsValid.
            var result = SurveyProfileDataValidationRule.ValidateSurveyProfileCurves(this);
            return (base.OnValidate() && _propertyErrors.Count == 0 && result.IsValid && SurveyProfileCurves.All(curve => curve.IsValid));
        }

        private bool CanDeleteSurveyProfileCurve(object parameter)
        {
            // Enabled only when the parameter is a list holding at least one profile row; any
            // other parameter disables the command.
            var selectedItems = parameter as IList;
            return (selectedItems != null && selectedItems.OfType<SurveyProfileCurveData>().Any());
        }

        private void CheckForNullArgument(object parameter, string message)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(message);
            }
        }

        private void DeleteSurveyProfileCurve(object parameter)
        {
            // The rows are copied into a new list first, so the loop does not enumerate the
            // parameter list while rows are being removed from the collection.
            var selectedItems = ((IList)parameter).OfType<SurveyProfileCurveData>().ToList();
            foreach (var surveyProfileCurve in selectedItems)
            {
                SurveyProfileCurves.Remove(surveyProfileCurve);
            }
        }

        private object GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case "Name":
                    return Name;
                case "TotalGasRate":
                    return TotalGasRate;
                case "TotalOilRate":
                    return TotalOilRate;
                case "TotalWaterRate":
                    return TotalWaterRate;
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Gets the value by checking whether a value is a double.NaN. If not NaN, it returns the passed value,
        /// else null.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable{System.Double}.</returns>
        private double? GetValue(double value)
        {
            // For example, NaN becomes null and 12.5 stays 12.5.
            return double.IsNaN(value) ? (double?)null : value;
        }

        private void LoadServeyProfileCurves()
        {
            // Rows are wrapped in SurveyProfileCurveData and added in ascending Distance order.
            // For example, distances 300, 0 and 150 load as 0, 150 and 300.
            this.SurveyProfileCurves.AddRange(this._surveyToEdit.SurveyProfileDatas.Select(surveyProfileData => new SurveyProfileCurveData(surveyProfileData)).OrderBy(profile => profile.Distance));
        }

        private ICollection<SurveyProfileData> ToSurveyProfileDataCollection(IEnumerable<SurveyProfileCurveData> surveyProfiles, int id)
        {
            // Each row keeps its own ID and takes the given survey ID. The resulting new list
            // replaces the record's whole profile collection.
            return surveyProfiles.Select(s => new SurveyProfileData
            {
                ID = s.ID,
                SurveyID = id,
                Distance = s.Distance,
                Pressure = s.Pressure,
                Temperature = s.Temperature,
                OilHoldup = s.OilHoldup,
                GasHoldup = s.GasHoldup,
                WaterHoldup = s.WaterHoldup,
                LiquidHoldup = s.LiquidHoldup
            }).ToList();
        }

        private void SurveyDataEditorViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a FluidPhaseType change with a callback set triggers validation; other property
            // changes are ignored.
            if (propertyChangedEventArgs.PropertyName.Equals("FluidPhaseType")
                && TriggerValidation != null)
            {
                // On the dispatcher thread the callback runs at once; otherwise BeginInvoke queues
                // it there without waiting.
                if (ViewModel.CurrentDispatcher.CheckAccess())
                {
                    TriggerValidation();
                }
                else
                {
                    ViewModel.CurrentDispatcher.BeginInvoke(TriggerValidation);
                }
            }
        }

        private DateTime TruncateDateTimeToMinutes(DateTime dateTime)
        {
            // Removes the ticks past the last whole minute, so 10:15:42.5 becomes 10:15:00.
            return dateTime.AddTicks(-(dateTime.Ticks % TimeSpan.TicksPerMinute));
        }
    }
}
