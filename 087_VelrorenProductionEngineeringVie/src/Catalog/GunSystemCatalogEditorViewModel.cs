/*
 * Backs an editor for one gun system catalog entry, built either blank or from a stored record.
 * Data enters only through the constructor. With no ID it sets empty strings, NaN numbers and null
 * references. With an ID it loads the matching GunSystem, copies its name, carrier and charge
 * short names, diameter, explosive mass and alpha, and keeps the API, Charge and Carrier objects.
 * The editable properties notify only on a real change, while the SI and Phase properties are
 * computed from the kept objects on each read.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Catalogs.SPAN;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;

using API = Velroren.Production.Engineering.Catalogs.SPAN.API;
using Logger = Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Views.Catalog
{
    internal class GunSystemCatalogEditorViewModel : CatalogEditorViewModelBase
    {
        #region constants

        /// <summary>
        /// The SI properties divide by twelve before applying the length factor; an input of 0.36
        /// becomes 0.03 at this step.
        /// </summary>
        private const double INTOFT = 1 / 12d;
        /// <summary>
        /// Grams to kilograms; a stored 22.7 g is exposed as 0.0227 kg, and written back as grams.
        /// </summary>
        private const double GTOKG = 0.001d;

        #endregion

        private readonly ICatalogDataService _catalogDataService;
        private readonly IValidationService _validationService;
        private String _name;
        private string _gunType;
        private double? _gunOD;
        private string _chargeType;
        private double? _explosiveMass;
        private double? _alpha;

        public GunSystemCatalogEditorViewModel(ICatalogDataService catalogDataService, IValidationService validationService, int? gunSystemID)
        {
            // Both services are checked before anything is assigned, and a null one throws with
            // the parameter's name.
            if (catalogDataService == null)
            {
                throw new ArgumentNullException("catalogDataService");
            }

            if (validationService == null)
            {
                throw new ArgumentNullException("validationService");
            }

            _catalogDataService = catalogDataService;
            _validationService = validationService;

            // A null ID means a new entry: numbers start as NaN rather than null, so the nullable
            // numeric properties hold a value that marks them as unset.
            if (gunSystemID == null)
            {
                ID = 0;
                Name = string.Empty;
                GunType = string.Empty;
                ChargeType = string.Empty;
                GunOD = double.NaN;
                ExplosiveMass = double.NaN;
                Alpha = double.NaN;
                API = null;
                Charge = null;
                Carrier = null;
            }
            else
            {
                // Takes the first record whose ID matches, or null when none does.
                var gunSystem = _catalogDataService.Get<GunSystem>(i => i.ID == gunSystemID, true, true).FirstOrDefault();

                // When nothing matches, the error is logged and construction stops here, so ID
                // stays 0 and every field keeps its default, including null API, Charge and
                // Carrier.
                if (gunSystem == null)
                {
                    ContextCoreLogger.Error(string.Format("Gun not found."), string.Format("Gun System Catalog Editor"), Logger.LogCategories.General);
                    return;
                }

                ID = gunSystem.ID;
                Name = gunSystem.Name;
                // The short names are read through the record's Carrier and Charge links, so both
                // must be loaded for this step to succeed.
                GunType = gunSystem.Carrier.CarrierShortName;
                ChargeType = gunSystem.Charge.ChargeShortName;
                GunOD = gunSystem.GunOD_SI;
                // The stored value is in grams; it is passed in kilograms, the unit the
                // ExplosiveMass property uses.
                ExplosiveMass = gunSystem.Charge.ExplosiveMass * GTOKG;
                Alpha = gunSystem.Charge.Alpha;
                // These references are kept so that the SI and Phase properties can read from them
                // later.
                API = gunSystem.API;
                Charge = gunSystem.Charge;
                Carrier = gunSystem.Carrier;
            }
        }

        public override string Title
        {
            get { return CoreStrings.GunCatalogEditor; }
        }

        #region Properties

        public string GunType
        {
            get { return _gunType; }
            set
            {
                // An unchanged value raises no PropertyChanged; string != compares ordinally and
                // is case-sensitive.
                if (value != _gunType)
                {
                    _gunType = value;
                    OnPropertyChanged("GunType");
                }
            }
        }

        public string ChargeType
        {
            get { return _chargeType; }
            set
            {
                if (value != _chargeType)
                {
                    _chargeType = value;
                    OnPropertyChanged("ChargeType");
                }
            }
        }

        public double? GunOD
        {
            get { return _gunOD; }
            set
            {
                // Numeric setters decide on change through DataHelper.AlmostEqual rather than ==,
                // and notify only when it reports a difference.
                if (!DataHelper.AlmostEqual(value, _gunOD))
                {
                    _gunOD = value;
                    OnPropertyChanged("GunOD");
                }
            }
        }

        /// <summary>
        /// Explosive Mass
        /// </summary>
        public double? ExplosiveMass
        {
            // Reads and writes use kilograms while the field holds grams; a null stays null.
            get { return _explosiveMass * GTOKG; }
            set
            {
                // The comparison is made in grams, against the stored value.
                var grams = value / GTOKG;
                if (!DataHelper.AlmostEqual(grams, _explosiveMass))
                {
                    _explosiveMass = grams;
                    OnPropertyChanged("ExplosiveMass");
                }
            }
        }

        /// <summary>
        /// Alpha
        /// </summary>
        public double? Alpha
        {
            get { return _alpha; }
            set
            {
                if (!DataHelper.AlmostEqual(value, _alpha))
                {
                    _alpha = value;
                    OnPropertyChanged("Alpha");
                }
            }
        }
        /// <summary>
        /// Set only by the constructor: 0 for a new entry or an unmatched ID, otherwise the loaded
        /// record's ID.
        /// </summary>
        public int ID { get; private set; }

        public String Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Evaluated once per instance, before the constructor body runs: the engine-to-SI length
        /// converter applied to 1.0 gives the factor the SI properties multiply by.
        /// </summary>
        private readonly double feettometer = UnitConverterFactory.GetEngineToSI("Length")(1.0d);

        /// <summary>
        /// Both SI values are recomputed on every read by dividing the API value by 12 and scaling
        /// it by feettometer; a null measurement yields null.
        /// </summary>
        public double? APIEntranceHole_SI { get { return API.EntranceHole * INTOFT * feettometer; } }

        public double? DepthOfPerforation_SI { get { return API.DepthOfPerforation * INTOFT * feettometer; } }

        public string Phase { get { return Carrier.Phase; } }

        #endregion

        #region internal objects

        private API _api;
        /// <summary>
        /// The object setters store the new reference without raising PropertyChanged, unlike the
        /// editable value properties.
        /// </summary>
        public API API
        {
            get { return _api; }
            set { if (value != _api) { _api = value; } }
        }

        private Charge _charge;
        public Charge Charge
        {
            get { return _charge; }
            set { if (value != _charge) { _charge = value; } }
        }

        private Carrier _carrier;
        public Carrier Carrier
        {
            get { return _carrier; }
            set { if (value != _carrier) { _carrier = value; } }
        }

        #endregion

        /// <summary>
        /// Returns ID, so a blank editor reports 0.
        /// </summary>
        public override int EntityId
        {
            get { return ID; }
        }

    }

}
