/*
 * Lets the user pick a perforation gun system from the catalog data service and copies the chosen
 * entry onto a PerforationGun inside a data transaction. The constructor first derives a container
 * inner diameter in inches from the gun operation's tubing sections. It then loads catalog gun
 * systems on a worker task and converts their inch, millimetre and gram values to SI units. While
 * ShowRecommendedGuns is on, the load keeps only systems whose recommended clearance fits within
 * that diameter, and toggling the flag reloads the list. Applying the selection, through
 * ApplySelectionCommand or on commit, writes the catalog fields to the gun, using NaN, -1 or enum
 * fallbacks for missing values.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Catalogs.SPAN;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class GunCatalogSelectorViewModel : ViewModel
    {
        private readonly PerforationGun _gun;
        private readonly double _containerIdInInches;
        private IEnumerable<CatalogGun> _catalogGuns;
        private CatalogGun _selectedGun;
        private readonly ICatalogDataService _catalogDataService;

        /// <summary>
        /// Resolves the catalog data service from ServiceDirectory.
        /// </summary>
        public GunCatalogSelectorViewModel(PerforationGun gun)
            : this(ServiceDirectory.GetService<ICatalogDataService>(), gun)
        {
        }

        /// <summary>
        /// Only gun is checked for null. The container diameter must be computed before
        /// RefreshPerforationGuns runs, because the filter reads it.
        /// </summary>
        public GunCatalogSelectorViewModel(ICatalogDataService catalogDataService, PerforationGun gun)
        {
            if (gun == null)
            {
                throw new ArgumentNullException("gun");
            }

            //As default, we will first filter those guns whose O.D. is smaller than the I.D.of container.
            _containerIdInInches = 0;
            _gun = gun;
            PerforationAnalysisOperation operation = gun.Operation;
            _catalogDataService = catalogDataService;
            ApplySelectionCommand = new RelayCommand(ApplySelection, CanApplySelection);
            // Maps a null section to an outer diameter of 0 so the ordering below still works.
            Func<PositionedTubingSection, double> tubingOuterDiameterAccessor = x => x == null ? 0 : x.GetOuterDiameter();
            if (operation != null && operation.PositionedTubingSections != null && operation.PositionedTubingSections.Count > 0)
            {
                // Sorting by descending outer diameter and taking the last entry selects the
                // section with the smallest outer diameter. For example, sections of 4.5, 3.5 and
                // 2.875 order as 4.5, 3.5, 2.875, so the 2.875 section is used.
                var positonedTubingSection =
                    operation.PositionedTubingSections.OrderByDescending(tubingOuterDiameterAccessor).ToList().Last();
                double tubingDIInDPUnit = positonedTubingSection.TubingSection.InnerDiameter;
                // The converter returns meters for one engine length unit, and dividing by 12
                // gives meters per inch. With 0.3048 the factor is 0.0254, so an inner diameter of
                // 0.0762 m becomes 3.0 inches.
                double metersPerFoot = UnitConverterFactory.GetEngineToSI("Length")(1);
                double metersPerInch = metersPerFoot / 12.0;
                _containerIdInInches = tubingDIInDPUnit / metersPerInch; 
            }
            // Loads the list immediately so CatalogGuns is populated once construction returns.
            RefreshPerforationGuns();
        }

        public override string Title
        {
            get { return CoreStrings.GunCatalog; }
        }

        public IEnumerable<CatalogGun> CatalogGuns
        {
            get { return _catalogGuns; }
            // Assigned from the worker task in RefreshPerforationGuns, so this notification is
            // raised on that task's thread.
            private set
            {
                _catalogGuns = value;
                OnPropertyChanged("CatalogGuns");
            }
        }

        public CatalogGun SelectedGun
        {
            get { return _selectedGun; }
            set
            {
                _selectedGun = value;
                OnPropertyChanged("SelectedGun");
            }
        }

        public ICommand ApplySelectionCommand { get; set; }

        /// <summary>
        /// Setting this reruns the whole catalog load and filter before the setter returns.
        /// </summary>
        public bool ShowRecommendedGuns
        {
            get { return _showRecommendedGuns; }
            set { _showRecommendedGuns = value; RefreshPerforationGuns(); }
        }

        /// <summary>
        /// Gates both the command and ApplySelection, so no write happens without a selected gun.
        /// </summary>
        private bool CanApplySelection(object o)
        {
            return SelectedGun != null;
        }

        /// <summary>
        /// Copies the selection onto the gun before the base commit. With nothing selected this
        /// step does nothing.
        /// </summary>
        protected override bool OnCommit()
        {
            ApplySelection(null);
            return base.OnCommit();
        }

        private void ApplySelection(object o)
        {
            if (!CanApplySelection(o)) { return; }

            // The gun is locked before any property is written, and every write below is made
            // inside this one transaction, up to Commit.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(_gun);
                _gun.CarrierName = SelectedGun.CarrierName;
                _gun.CarrierLongName = SelectedGun.CarrierLongName;
                // Missing numeric catalog values become NaN, and missing integer codes become -1.
                _gun.Diameter = SelectedGun.Diameter.GetValueOrDefault(Double.NaN);
                _gun.WebThickness = SelectedGun.WebThickness.GetValueOrDefault(Double.NaN);
                _gun.ScallopDepth = SelectedGun.ScallopDepth.GetValueOrDefault(Double.NaN);
                // Missing enum-backed codes fall back to fixed defaults: Eccentered here, and
                // NoData, None, ModelCD and Charge below. Present values are cast directly to the
                // enum.
                _gun.PositionType = SelectedGun.PositionType.HasValue ? (GunPositionType)SelectedGun.PositionType.Value : GunPositionType.Eccentered;
                _gun.StandOff = SelectedGun.StandOff.GetValueOrDefault(Double.NaN);
                _gun.ShotDensity = SelectedGun.ShotDensity.GetValueOrDefault(Double.NaN);
                // The nominal shot density is set to the same catalog shot density as ShotDensity.
                _gun.NominalShotDensity = SelectedGun.ShotDensity.GetValueOrDefault(Double.NaN);
                // The catalog phase is text, so it is matched against the enum's descriptions.
                _gun.PhaseAngleType = EnumHelper.FromStringDescription<GunPhaseAngleType>(SelectedGun.PhasingAngleType);
                _gun.OffsetAngle = 0;
                _gun.HardwareType = SelectedGun.HardwareType.HasValue ? (GunHardwareType)SelectedGun.HardwareType.Value : GunHardwareType.NoData;
                _gun.OpenPerforations = 1.0;
                _gun.APITestEdition = SelectedGun.APITestEdition.HasValue ? (Model.StandardDomain.APITestEdition)SelectedGun.APITestEdition.Value : Model.StandardDomain.APITestEdition.None;
                _gun.ChargeName = SelectedGun.ChargeName;
                _gun.ChargeLongName = SelectedGun.ChargeLongName;
                _gun.ChargeDiameter = SelectedGun.ChargeDiameter.GetValueOrDefault(Double.NaN);
                _gun.ChargeLiner = SelectedGun.ChargeLiner;
                _gun.ChargeExplosiveMass = SelectedGun.ChargeExplosiveMass.GetValueOrDefault(Double.NaN);
                _gun.ChargeExplosiveCode = SelectedGun.ChargeExplosiveCode.GetValueOrDefault(-1);
                _gun.PenetrationModelOptions = SelectedGun.PenetrationModelOptions.HasValue ? (PenetrationModelOptions)SelectedGun.PenetrationModelOptions.Value : PenetrationModelOptions.ModelCD;
                _gun.PenetrationModelType = SelectedGun.PenetrationModelType.HasValue ? (PenetrationModelType)SelectedGun.PenetrationModelType.Value : PenetrationModelType.Charge;
                _gun.ReferenceDOP = SelectedGun.ReferenceDOP.GetValueOrDefault(Double.NaN);
                _gun.ReferenceAlpha = SelectedGun.ReferenceAlpha.GetValueOrDefault(Double.NaN);
                _gun.SectionITotalPenetration = SelectedGun.SectionITotalPenetration.GetValueOrDefault(Double.NaN);
                _gun.SectionIEntranceHoleDiameter = SelectedGun.SectionIEntranceHoleDiameter.GetValueOrDefault(Double.NaN);
                _gun.EntranceHoleDiameterZeroStandoff = SelectedGun.EntranceHoleDiameterZeroStandoff.GetValueOrDefault(Double.NaN);
                _gun.ChargeNo = SelectedGun.ChargeNo.GetValueOrDefault(-1);
                _gun.SectionIStandOff = SelectedGun.SectionIStandOff.GetValueOrDefault(Double.NaN);
                _gun.SectionICasingThickness = SelectedGun.SectionICasingThickness.GetValueOrDefault(Double.NaN);
                //Other default properties
                _gun.API19BToRP43 = 0.07;
                _gun.UseAPI19BToRP43 = false;
                _gun.ModifiedAPIEntranceHoleDiameter = _gun.SectionIEntranceHoleDiameter;
                _gun.ModifiedAPIPenetration = _gun.SectionITotalPenetration;
                //Generate names for gun
                //Name
                _gun.Name = string.Format("{0}, {1}", _gun.CarrierName, _gun.ChargeName);
                //Long Name                
                _gun.LongName = (string.IsNullOrWhiteSpace(_gun.CarrierLongName)) ? _gun.ChargeLongName : 
                 string.Format("{0}, {1}", _gun.CarrierLongName, _gun.ChargeLongName);
                transaction.Commit();
            }
        }

        /// <summary>
        /// The length factors are computed on the calling thread and captured by the worker task.
        /// </summary>
        private void RefreshPerforationGuns()
        {
            double metersPerFoot = UnitConverterFactory.GetEngineToSI("Length")(1);
            double metersPerInch = metersPerFoot / 12.0;
            var workerTask = Task.Factory.StartNew(() =>
            {
                // Rows are filtered before projection, and ToList materializes the result inside
                // the task. Carrier lengths use metersPerInch, shots per foot are divided by
                // metersPerFoot (6 becomes about 19.69 per meter), and millimetres and grams are
                // scaled by 0.001. PenetrationModelType is Penetration only when the charge model
                // equals Other, and Charge otherwise.
                CatalogGuns = _catalogDataService.Get<GunSystem>(true, true)
                                .Where(GunODLessThenIDOfContainer)
                                .Select(x => new CatalogGun
                                {
                                    CarrierName = x.Carrier.CarrierShortName,
                                    CarrierLongName = x.Carrier.CarrierLongName,
                                    Diameter = x.Carrier.GunOD * metersPerInch, // Converting the gun O.D. in inch to meter
                                    WebThickness = x.Carrier.WebThickness * metersPerInch,
                                    ScallopDepth = x.Carrier.ScallopDepth * metersPerInch,
                                    PositionType = x.GunPosition,
                                    StandOff = x.Carrier.BHStandOff * metersPerInch,
                                    ShotDensity = x.Carrier.ShotPerFoot / metersPerFoot, // Converting the shot per foot into shot per meter.
                                    PhasingAngleType = x.Carrier.Phase,
                                    HardwareType = x.Licensee,
                                    APITestEdition =  x.API.RPEdition,
                                    APITestEditionDescription = x.API.APIRPEditionDescription,
                                    ChargeName = x.Charge.ChargeShortName,
                                    ChargeLongName = x.Charge.ChargeLongName,
                                    ChargeDiameter = x.Charge.ChargeDiameter * 0.001, // Converting mm to m
                                    ChargeLiner = x.Charge.LinerType,
                                    ChargeExplosiveMass = x.Charge.ExplosiveMass * 0.001, // Converting g to Kg
                                    ChargeExplosiveCode = x.Charge.ExplosiveType,
                                    PenetrationModelOptions = x.Charge.Model,
                                    PenetrationModelOptionsDescription = x.Charge.ModelString,
                                    PenetrationModelType = x.Charge.Model == (int)PenetrationModelOptions.Other ? (int)PenetrationModelType.Penetration : (int)PenetrationModelType.Charge,
                                    ReferenceDOP = x.Charge.DepthOfPerforation * metersPerInch,
                                    ReferenceAlpha = x.Charge.Alpha,
                                    SectionITotalPenetration = x.API.DepthOfPerforation * metersPerInch,
                                    SectionIEntranceHoleDiameter = x.API.EntranceHole * metersPerInch,
                                    EntranceHoleDiameterZeroStandoff = x.API.EH0 * metersPerInch,
                                    ChargeNo = x.API.ChargeNo,
                                    SectionIStandOff = x.API.WaterClearnce * metersPerInch,
                                    SectionICasingThickness = x.API.CasingThickness * metersPerInch
                                })
                                .ToList();
            });
            // Blocks until the task finishes, so the refresh is synchronous for the caller.
            // WaitAny does not rethrow a task failure, and in that case CatalogGuns keeps its
            // previous value.
            Task.WaitAny(workerTask);
        }
        /// <summary>
        /// Starts true, so the first load in the constructor applies the recommended-size filter.
        /// </summary>
        bool _showRecommendedGuns = true;

        /// <summary>
        /// Compares in inches, matching both the raw catalog GunOD and the container diameter.
        /// </summary>
        private bool GunODLessThenIDOfContainer(GunSystem gunSystem)
        {
            // With the filter off, every gun system is accepted.
            if(!ShowRecommendedGuns) { return true; }

            // The base requirement is 1.2 times the gun outer diameter. For example, a 2.5 inch
            // gun needs 3.0 inches.
            double? recommendGunID = gunSystem.Carrier.GunOD + (0.2 * gunSystem.Carrier.GunOD);
            // A positive, non-NaN swell value raises the requirement to at least that swell plus
            // 0.25. A swell of 2.9 gives 3.15, which replaces 3.0.
            if (recommendGunID.HasValue && gunSystem.API.SwellWater != null && DataHelper.IsNotNaN(gunSystem.API.SwellWater.Value) && gunSystem.API.SwellWater.Value > 0) { recommendGunID = Math.Max(recommendGunID.Value, gunSystem.API.SwellWater.Value + 0.25d); }
            // if the _containerIdInInches is 0, which means there's not tubing associated.
            var result = DataHelper.AlmostEqual(_containerIdInInches, 0) || 
                _containerIdInInches >= recommendGunID;

            // When the container diameter is zero every system passes. Otherwise a 3.0 inch
            // container accepts the 3.0 requirement but rejects 3.15.
            return result;
        }
    }
}
