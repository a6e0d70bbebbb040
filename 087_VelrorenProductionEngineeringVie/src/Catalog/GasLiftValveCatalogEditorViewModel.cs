using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;


namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// ViewModel for the <see cref="GasLiftValveCatalogEditorView"/> view.
    /// </summary>
    public class GasLiftValveCatalogEditorViewModel : CatalogEditorViewModelBase
    {
        #region Private fields

        private readonly ICatalogDataService _catalogDataService;
        private readonly IValidationService _validationService;
        private string _manufacturer;
        private string _series;
        private string _valveType;
        private double _valveSize;
        private double _portSize;
        private double _portArea;
        private double _bellowArea;
        private double _dischargeToFullyOpen;
        private double _dischargeCoefficient;
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="GasLiftValveCatalogEditorViewModel"/> class.
        /// </summary>
        /// <param name="catalogDataService">The catalog data service.</param>
        /// <param name="validationService">The validation service.</param>
        /// <param name="valveID">Used to specify whether this is an edit or add operation 
        /// and if editing the ID of the valve being edited</param>
        public GasLiftValveCatalogEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService, int? valveID)
        {
            if (catalogDataService == null) throw new ArgumentNullException("catalogDataService");
            if (validationService == null) throw new ArgumentNullException("validationService");
            _catalogDataService = catalogDataService;
            _validationService = validationService;
            // A fresh GUID is the default name for a new entry; when editing, it is replaced by
            // the stored name further down.
            Name = Guid.NewGuid().ToString();

            // With no ID this is an add: the entry is user-defined and the type starts as None,
            // which writes that type's description or name into ValveType.
            if (!valveID.HasValue)
            {
                UserDefined = true;
                GasLiftValveType = GasLiftValveType.None;
            }
            else
            {
                // This loads every valve, with the second argument set to true, and then searches
                // by ID in memory. Keep the flag if entries it covers must stay editable.
                var oldValues = _catalogDataService.Get<GasLiftValve>(i => true, true).ToList();
                var gasLiftValve = oldValues.FirstOrDefault(i => i.ID == valveID);
                if (gasLiftValve == null)
                {
                    // An ID that is not found is treated as a hard failure instead of falling back
                    // to an add.
                    throw new NullReferenceException(string.Format("Valve with ID of {0} could not be found.", valveID));
                }
                ID = gasLiftValve.ID;
                // The stored flag is an integer, and only 1 counts as user-defined.
                UserDefined = gasLiftValve.UserDefined == 1;
                Manufacturer = gasLiftValve.Manufacturer;
                Name = gasLiftValve.Name;
                Series = gasLiftValve.Series;
                ValveType = gasLiftValve.ValveType;
                ValveSize = gasLiftValve.ValveSize;
                // Optional numeric fields that are missing become NaN, so the editor can tell "not
                // set" apart from 0.
                PortSize = gasLiftValve.PortSize.GetValueOrDefault(double.NaN);
                PortArea = gasLiftValve.PortArea.GetValueOrDefault(double.NaN);
                BellowArea = gasLiftValve.BellowArea.GetValueOrDefault(double.NaN);
                DischargeToFullyOpen = gasLiftValve.DpToFullyOpen.GetValueOrDefault(double.NaN);
                DischargeCoefficient = gasLiftValve.DischargeCoefficient.GetValueOrDefault(double.NaN);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Whether the catalog is a user defined value.
        /// </summary>
        public bool UserDefined { get; private set; }

        /// <summary>
        /// Returns the Title for the editor window.
        /// </summary>
        public override string Title
        {
            get { return CoreStrings.GasLiftValve; }
        }

        /// <summary>
        /// An integer, used to identify a catalog entry within the catalog before it is
        /// saved you will get the value -1 when calling this method and only when is called
        /// again after saving the new ID is reflected
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// The ID of the catalog entry as it exists in the database. This is used to identify
        /// the target of a potential modification.
        /// </summary>
        public override int EntityId
        {
            get { return ID; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Manufacturer name
        /// </summary>
        public string Manufacturer
        {
            get
            {
                return _manufacturer;
            }
            set
            {
                _manufacturer = value;
                OnPropertyChanged("Manufacturer");
            }
        }

        /// <summary>
        /// Valve part series
        /// </summary>
        public string Series
        {
            get
            {
                return _series;
            }
            set
            {
                _series = value;
                OnPropertyChanged("Series");
            }
        }

        /// <summary>
        /// Valve type
        /// </summary>
        public GasLiftValveType GasLiftValveType
        {
            get
            {
                // ValveType stores the type's description text, and this converts that text back
                // to the enum value, so ValveType and GasLiftValveType must stay in step.
                return EnumHelper.FromStringDescription<GasLiftValveType>(ValveType);
            }
            set
            {
                var description = EnumHelper.GetAttribute<System.ComponentModel.DescriptionAttribute>(value);
                ValveType = (description != null ? description.Description : value.ToString());

                // The Visible flags are computed from the type, so they have to be raised here or
                // the shown fields will not follow a type change.
                OnPropertyChanged("PortSizeVisible");
                OnPropertyChanged("PortAreaVisible");
                OnPropertyChanged("BellowAreaVisible");
                OnPropertyChanged("DischargeToFullyOpenVisible");
                OnPropertyChanged("DischargeCoefficientVisible");
            }
        }

        /// <summary>
        /// Valve Type
        /// </summary>
        public string ValveType
        {
            get
            {
                return _valveType;
            }
            set
            {
                _valveType = value;
                OnPropertyChanged("ValveType");
            }
        }

        /// <summary>
        /// Valve external diameter
        /// </summary>
        public double ValveSize
        {
            get
            {
                return _valveSize;
            }
            set
            {
                _valveSize = value;
                OnPropertyChanged("ValveSize");
            }
        }

        /// <summary>
        /// Valve port size
        /// </summary>
        public double PortSize
        {
            get
            {
                return _portSize;
            }
            set
            {
                _portSize = value;
                OnPropertyChanged("PortSize");
            }
        }

        /// <summary>
        /// Permanent millhead should not get a PortSize value.
        /// </summary>
        public bool PortSizeVisible
        {
            get
            {
                // The Visible flags below must agree with NeedToCheckForError; otherwise a hidden
                // field can still block saving.
                return GasLiftValveType != GasLiftValveType.Permanent_Millhead;
            }
        }

        /// <summary>
        /// Valve port area (ft2)
        /// </summary>
        public double PortArea
        {
            get
            {
                return _portArea;
            }
            set
            {
                _portArea = value;
                OnPropertyChanged("PortArea");
            }
        }

        /// <summary>
        /// Permanent millhead should not get a PortArea value. 
        /// </summary>
        public bool PortAreaVisible
        {
            get
            {
                return GasLiftValveType != GasLiftValveType.Permanent_Millhead;
            }
        }

        /// <summary>
        /// Valve bellow area (ft2)
        /// </summary>
        public double BellowArea
        {
            get
            {
                return _bellowArea;
            }
            set
            {
                _bellowArea = value;
                OnPropertyChanged("BellowArea");
            }
        }

        /// <summary>
        /// This property is applicable for all types other than permanent millhead or on-off
        /// </summary>
        public bool BellowAreaVisible
        {
            get
            {
                return GasLiftValveType != GasLiftValveType.OnOffValve && GasLiftValveType != GasLiftValveType.Permanent_Millhead;
            }
        }

        /// <summary>
        /// Pressure differential necessary to fully open valve (psia)
        /// </summary>
        public double DischargeToFullyOpen
        {
            get
            {
                return _dischargeToFullyOpen;
            }
            set
            {
                _dischargeToFullyOpen = value;
                OnPropertyChanged("DischargeToFullyOpen");
            }
        }

        /// <summary>
        /// This property is applicable for all types other than permanent millhead or on-off
        /// </summary>
        public bool DischargeToFullyOpenVisible
        {
            get
            {
                return GasLiftValveType != GasLiftValveType.OnOffValve && GasLiftValveType != GasLiftValveType.Permanent_Millhead;
            }
        }

        /// <summary>
        /// Valve discharge coefficient
        /// </summary>
        public double DischargeCoefficient
        {
            get
            {
                return _dischargeCoefficient;
            }
            set
            {
                _dischargeCoefficient = value;
                OnPropertyChanged("DischargeCoefficient");
            }
        }

        /// <summary>
        /// Permanent millhead should not get a DischargeCoefficient value.
        /// </summary>
        public bool DischargeCoefficientVisible
        {
            get
            {
                return GasLiftValveType != GasLiftValveType.Permanent_Millhead;
            }
        }

        #endregion

        #region Protected methods
        /// <summary>
        /// Depending on the selected gas lift valve type, not all fields are meaningful. In such cases, there is no need to perform check on those fields.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private bool NeedToCheckForError(string propertyName)
        {
            // Types not listed here check every property. Permanent millhead checks only
            // Manufacturer, Series and ValveSize, and on-off skips DischargeToFullyOpen and
            // BellowArea.
            bool result = true;
            switch (GasLiftValveType)
            {
                case GasLiftValveType.Permanent_Millhead:
                    switch (propertyName)
                    {
                        case "Manufacturer":
                        case "Series":
                        case "ValveSize":
                            result = true;
                            break;
                        default:
                            result = false;
                            break;
                    }
                    break;
                case GasLiftValveType.OnOffValve:
                    switch (propertyName)
                    {
                        case "DischargeToFullyOpen":
                        case "BellowArea":
                            result = false;
                            break;
                        default:
                            result = true;
                            break;
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Overrides <see cref="CatalogEditorViewModelBase.GetPropertyError"/> to handle validation requirements.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            // The base error is kept unless a case below replaces it, so a passing check here does
            // not clear an error reported by the base.
            var error = base.GetPropertyError(propertyName);

            switch (propertyName)
            {
                case "Manufacturer":
                    if (string.IsNullOrWhiteSpace(Manufacturer))
                        error = CoreResourceStrings.Validation_MustBeSpecified;
                    break;
                case "Series":
                    if (string.IsNullOrWhiteSpace(Series))
                        error = CoreResourceStrings.Validation_MustBeSpecified;
                    break;
                default:
                    {
                        // Use the validation service to perform the majority of validation:
                        var issue = _validationService.ValidateProperty(GetType(), propertyName, GetPropertyValue(propertyName), false, 15);
                        if (issue != null)
                        {
                            // The message is formatted in place on the issue before it is read.
                            ValidationIssueMessageHelper.FormatValidationMessage(issue);
                            error = issue.Message;
                        }
                    }
                    break;
            }

            // Store the property error.
            if (string.IsNullOrWhiteSpace(error))
                _propertyErrors.Remove(propertyName);
            else
                _propertyErrors.Add(propertyName);

            return error;
        }

        /// <summary>
        /// Overrides <see cref="CatalogEditorViewModelBase.OnValidate"/> to handle validation requirements.
        /// </summary>
        protected override bool OnValidate()
        {
            bool needError = false;
            // A property stays in the set until it is checked again and passes, so an error can
            // block saving until that property is re-validated.
            foreach (string propertyName in _propertyErrors)
            {
                if (NeedToCheckForError(propertyName))
                {
                    needError = true;
                }
            }
            return base.OnValidate() && (!needError);
        }

        /// <summary>
        /// Saves the current view model's catalog object.
        /// </summary>
        protected override bool OnCommit()
        {
            // Only user-defined entries are written. Built-in entries commit through the base
            // class without being saved.
            if (UserDefined)
            {
                var gasLiftValve = new GasLiftValve()
                {
                    ID = ID,
                    UserDefined = 1,
                    Manufacturer = Manufacturer,
                    Name = Name,
                    Series = Series,
                    ValveType = ValveType,
                    ValveSize = ValveSize,
                    PortSize = double.IsNaN(PortSize) ? (double?)null : PortSize,
                    PortArea = double.IsNaN(PortArea) ? (double?)null : PortArea,
                    BellowArea = double.IsNaN(BellowArea) ? (double?)null : BellowArea,
                    DpToFullyOpen = double.IsNaN(DischargeToFullyOpen) ? (double?)null : DischargeToFullyOpen,
                    DischargeCoefficient = double.IsNaN(DischargeCoefficient) ? (double?)null : DischargeCoefficient
                };
                // The save runs inside an event scope, and the scope is disposed right after the
                // save.
                using (_catalogDataService.NewEventScope())
                {
                    _catalogDataService.Save(gasLiftValve);
                }
                // The ID is read back after the save, so a new entry (presumably ID -1) picks up
                // the ID it was given.
                ID = gasLiftValve.ID;
            }
            return base.OnCommit();
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Gets the value from the specified property.
        /// </summary>
        private object GetPropertyValue(string propertyName)
        {
            // This returns null when no public property has that name.
            return GetType().GetProperty(propertyName)?.GetValue(this, null);
        }
        #endregion
    }
}
