namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using Ocean = Velroren.Ocean.Units;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Common.Units;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    /// <summary>
    /// View model class for measurements.
    /// </summary>
    public partial class MeasureViewModel : Common.ViewModel
    {
        /// <summary>
        /// Backing field for the unit system service.
        /// </summary>
        private IUnitSystemService unitSystemService;

        /// <summary>
        /// Cache of reference base symbol and test methods.
        /// </summary>
        private readonly BaseSymbolCache baseSymbolCache;

        /// <summary>
        /// Backing field for the unit system memo.
        /// </summary>
        private UnitSystemMemo unitSystemMemo;

        /// <summary>
        /// Backing filed for the unit system.
        /// </summary>
        private Ocean.IUnitSystem unitSystem;

        /// <summary>
        /// Backing field for the measurement string.
        /// </summary>
        private string measurement;

        /// <summary>
        /// Backing field for the supported unit system names.
        /// </summary>
        private IEnumerable<string> units;

        /// <summary>
        /// Backing field for the ocean measurement.
        /// </summary>
        private Ocean.IUnitMeasurement measure;

        /// <summary>
        /// Backing field for the unit catalog.
        /// </summary>
        private Ocean.IUnitCatalog catalog;

        /// <summary>
        /// Gets or sets the unit system service.
        /// </summary>
        private IUnitSystemService UnitSystemService
        {
            get { return this.unitSystemService; }
            set { this.unitSystemService = value; }
        }

        /// <summary>
        /// Gets or sets the unit system memo for this measurement.
        /// </summary>
        private UnitSystemMemo UnitSystemMemo
        {
            get { return this.unitSystemMemo; }
            set { this.unitSystemMemo = value; }
        }

        /// <summary>
        /// Gets or sets the unit system for this measurement.
        /// </summary>
        private Ocean.IUnitSystem UnitSystem
        {
            get { return this.unitSystem; }
            set { this.unitSystem = value; }
        }

        /// <summary>
        /// Gets the storage key for this measurement.
        /// </summary>
        public string Measurement
        {
            get
            {
                return this.measurement;
            }

            private set
            {
                this.measurement = value;
            }
        }

        /// <summary>
        /// Gets a collection of supported unit system names for this measurement.
        /// </summary>
        public IEnumerable<string> Units
        {
            get
            {
                return this.units;
            }

            private set
            {
                this.units = value;
            }
        }

        /// <summary>
        /// Gets or sets the Velroren Ocean unit measurement for this measurement.
        /// </summary>
        private Ocean.IUnitMeasurement Measure
        {
            get
            {
                return this.measure;
            }

            set
            {
                this.measure = value;
            }
        }

        /// <summary>
        /// Gets or sets the current unit symbol for this measurement.
        /// </summary>
        public string SelectedUnit
        {
            get
            {
                if (this.UnitSystemMemo != null)
                {
                    string value;
                    this.UnitSystemMemo.Mappings.TryGetValue(this.Measure.Name, out value);
                    if (value != null && !this.Units.Contains(value))
                    {
                        if (this.Measure.Name == "Volume" || this.Measure.Name == "UsA")
                        {
                            return this.Units.First();
                        }
                    }

                    return value;
                }

                if (this.UnitSystem != null)
                {
                    return UnitsHelper.GetDisplaySymbol(this.UnitSystem.GetUnit(this.Measure).Symbol);
                }

                return null;
            }

            set
            {
                if (this.UnitSystemMemo == null)
                {
                    return;
                }

                this.UnitSystemMemo.Mappings.Remove(this.Measure.Name);
                this.UnitSystemMemo.Mappings.Add(this.Measure.Name, value);
                this.OnPropertyChanged("SelectedUnit");

                this.UnitSystemService.FireUnitSettingsChangedEvent();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the currently selected unit symbol is different from the system's.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                if (this.baseSymbolCache == null)
                {
                    return false;
                }
                else
                {
                    return this.baseSymbolCache.IsChanged;
                }
            }
        }

        /// <summary>
        /// Gets or sets the unit catalog.
        /// </summary>
        private Ocean.IUnitCatalog Catalog
        {
            get
            {
                return this.catalog;
            }

            set
            {
                this.catalog = value;
            }
        }

        /// <summary>
        /// The measurement of the catalog named by the string, with the symbols of its units.
        /// </summary>
        private MeasureViewModel(string measurementString, Ocean.IUnitCatalog catalog)
        {
            this.Measurement = measurementString;
            this.Catalog = catalog;
            this.Measure = catalog.GetUnitMeasurement(measurementString);
            this.Units = this.Measure?.Units.Select(unit => unit.Symbol).ToList() ?? new List<string>();
            this.UnitSystemService = ServiceDirectory.GetService<IUnitSystemService>();
        }

        /// <summary>
        /// Creates a new instance of MeasureViewModel.
        /// </summary>
        /// <param name="memo">Unit system memo for this measurement.</param>
        /// <param name="measurementString">Measurement string for this measure.</param>
        /// <param name="catalog">Velroren Ocean unit catalog to reference.</param>
        public MeasureViewModel(UnitSystemMemo memo, string measurementString, Ocean.IUnitCatalog catalog)
            : this(measurementString, catalog)
        {
            this.UnitSystemMemo = memo;
            if (this.Catalog.HasSystem(memo.Name))
            {
                this.UnitSystem = this.Catalog.GetSystem(memo.Name);
            }

            this.baseSymbolCache = new BaseSymbolCache(this, catalog);
        }

        /// <summary>
        /// Obtains a string in lower camel case from a PascalCase equivalent.
        /// </summary>
        /// <param name="aux">String in Pascal case.</param>
        /// <returns>String in lowerCamelCase case.</returns>
        private string GetLowerCase(string aux)
        {
            StringBuilder lowerMessage = SafeInitialLoCase(aux);
            List<string> acronyms = FindAcronyms(aux);
            foreach (string acronym in acronyms)
            {
                if (aux.Contains(acronym))
                {
                    string s = SafeInitialLoCase(acronym).ToString();
                    lowerMessage.Replace(s, "\"" + acronym + "\"");
                }
            }

            return lowerMessage.ToString().Trim();
        }

        /// <summary>
        /// Find possible acronyms inside a PascalCase string.
        /// </summary>
        /// <param name="aux">Working message to find acronyms within.</param>
        /// <returns>List of acronyms present in aux.</returns>
        private List<string> FindAcronyms(string aux)
        {
            List<string> acronyms = new List<string>();
            Regex regex = SafeRegex.Create(@"[A-Z]{1,}(?:$)?(?![a-z])", RegexOptions.None);
            MatchCollection matchList = regex.Matches(aux);
            foreach (Match match in matchList)
            {
                string value = match.Value;
                if (value.EndsWith(" "))
                {
                    acronyms.Add(value.Replace(" ", string.Empty));
                }
                else if (aux.EndsWith(value))
                {
                    acronyms.Add(value);
                }
                else if (value.Length > 2)
                {
                    acronyms.Add(value.Substring(0, value.Length - 1));
                }
            }

            return acronyms;
        }

        /// <summary>
        /// Performs a safe initial lowercase.
        /// </summary>
        /// <param name="a_aux">String to perform the initial lowercase to.</param>
        /// <returns>String with initial lowercase.</returns>
        private StringBuilder SafeInitialLoCase(string a_aux)
        {
            char[] allChars = "ABCDEFGHIJKLMNÑOPQRSTUVWXYZ".ToCharArray();
            StringBuilder lowerMessage = new StringBuilder(a_aux);
            foreach (char aux in allChars)
            {
                lowerMessage.Replace(string.Empty + aux.ToString(), " " + aux.ToString());
            }

            lowerMessage.Replace(" ", char.ToLower(' ').ToString());
            lowerMessage.Replace("  ", " ");   // in the case of acronyms, they add an extra space before every capital
            lowerMessage.Append(" ");
            return lowerMessage;
        }

        /// <summary>
        /// Nested class to support checking if the a measurement has been changed by the user.
        /// The cache stores whether the unit symbol was found in the base reference (otherwise it is in a reference
        /// that accepts the standard unit system.
        /// </summary>
        private class BaseSymbolCache
        {
            /// <summary>
            /// The measure view model parent class.
            /// </summary>
            private MeasureViewModel measure;

            /// <summary>
            /// Velroren Ocean unit system catalog passed in by parent.
            /// </summary>
            private Ocean.IUnitCatalog catalog;

            /// <summary>
            /// Unit symbol from the referenced unit system.
            /// </summary>
            private string baseSymbol;

            /// <summary>
            /// Initializes a new instance of the BaseSymbolCache class.
            /// </summary>
            /// <param name="measure">MeasureViewModel parent class reference.</param>
            /// <param name="catalog">Velroren Ocean unit catalog.</param>
            public BaseSymbolCache(MeasureViewModel measure, Ocean.IUnitCatalog catalog)
            {
                this.measure = measure;
                this.catalog = catalog;
                this.SetBaseSymbol();
            }

            /// <summary>
            /// Gets a value indicating whether the currently selected unit symbol is different from the
            /// reference that accepts the standard system.
            /// </summary>
            public bool IsChanged
            {
                get
                {
                    string selection = this.measure.SelectedUnit;
                    string reference = this.baseSymbol;

                    if (selection != null && reference != null)
                    {
                        return !selection.Equals(reference);
                    }

                    return false;
                }
            }

            /// <summary>
            /// Searches for the appropriate unit symbol and stores it for later comparison.
            /// </summary>
            private void SetBaseSymbol()
            {
                this.baseSymbol = null;

                if (this.measure.UnitSystemMemo != null)
                {
                    bool referenceIsStandard = false;
                    if (!this.measure.UnitSystemMemo.IsUserDefined)
                    {
                        referenceIsStandard = true;
                    }

                    List<Ocean.IUnitSystem> baseSystem;
                    if (referenceIsStandard)
                    {
                        baseSystem = new List<Ocean.IUnitSystem>(
                            this.catalog.Systems.Where<Ocean.IUnitSystem>(
                                (us) =>
                                {
                                    return us.Name == this.measure.UnitSystemMemo.Name;
                                }));
                    }
                    else
                    {
                        baseSystem = new List<Ocean.IUnitSystem>(
                            this.catalog.Systems.Where<Ocean.IUnitSystem>(
                                (us) =>
                                {
                                    return us.Name == this.measure.UnitSystemMemo.ReferenceBaseName;
                                }));
                    }

                    if (baseSystem.Count() > 0)
                    {
                        Ocean.IUnitSystem referenceSystem = baseSystem[0];
                        Ocean.IUnit referenceUnit = referenceSystem.GetUnit(this.measure.Measure);
                        this.baseSymbol = UnitsHelper.GetDisplaySymbol(referenceUnit.Symbol);
                    }
                }
            }
        }
    }
}
