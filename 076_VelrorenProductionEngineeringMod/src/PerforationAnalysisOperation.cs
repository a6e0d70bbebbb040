/*
 * Adds behaviour to the perforation analysis operation: default values on creation, values derived
 * from its stored properties and tubing sections, and the creation and deletion of its perforation
 * guns and positioned tubing sections. BoreholeDiameter picks the tubing section with the largest
 * outer diameter and returns its borehole diameter. WellDamage and GetCentralizedStandoff build on
 * that result. OperationVerticalStress either returns the stored stress or multiplies
 * VerticalStressGradient by the true vertical depth of PerforationDepth, taken from the default
 * borehole's trajectory. New child objects are created in the operation's DataSource and linked
 * back to it through their Operation property.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    /// <summary>
    /// A specialization of <see cref="SingleBranchOperation" />.
    /// This class is the container of the operation configuration for Perforation Analysis.
    /// </summary>
    public partial class PerforationAnalysisOperation : SingleBranchOperation, IPerforationAnalysisOperation {
        /// <summary>
        /// Sets the default values of a newly created operation.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone) {
            // The base runs first, then the defaults are written only for a brand-new object. A
            // clone keeps the values it was copied with.
            base.Initialize(isCreate, isClone);
            if (isCreate && !isClone) {
                BulkDensity               = 2295.23;
                Porosity                  = 0.2; // fraction
                RockStrength              = 44147130.8638348;
                VerticalStressGradient    = 22620.6;
                CalculateVerticalStress   = true;
            }
        }

        /// <summary>
        /// Make sure BranchTerminator is non-null despite object pertaining to a branch or not.
        /// </summary>
        public override void ResetBranchEnd() {
            // The as cast yields null when Context is not Equipment, and that null is then stored
            // as the terminator.
            BranchTerminator = Context as Equipment;
        }

        internal override string GetValidationPath() {
            // A null, empty or whitespace-only Name falls back to the shared resource string.
            return string.IsNullOrWhiteSpace(Name) ? CoreResourceStrings.Validation_PerforationAnalysisOperation : Name;
        }

        /// <summary>
        /// Overall diameter of simulated well inclusive damage.
        /// </summary>
        public double WellDamage {
            get {
                // Either input being NaN short-circuits to NaN, which also covers an operation
                // with no positioned tubing sections.
                if (DataHelper.IsNaN(BoreholeDiameter) || DataHelper.IsNaN(DamagedZoneThickness)) {
                    return double.NaN;
                }
                // For example, a borehole diameter of 0.2 and a damage thickness of 0.05 give 0.2
                // + 2 × 0.05 = 0.3.
                return BoreholeDiameter + 2 * DamagedZoneThickness;
            }
        }

        /// <summary>
        /// Vertical stress.
        /// </summary>
        public double OperationVerticalStress {
            get {
                // With the flag cleared, the stored VerticalStress is returned even if the
                // gradient or depth is NaN.
                if (!CalculateVerticalStress) {
                    return VerticalStress;
                }
                if (DataHelper.IsNaN(VerticalStressGradient)) {
                    return double.NaN;
                }
                if (DataHelper.IsNaN(PerforationDepth)) {
                    return double.NaN;
                }

                // Starts empty so that a trajectory whose SurveyType is None reaches GetTVDFromMD
                // with no survey points.
                IEnumerable<TrajectoryMeasurement> trajectorySurveyList = new List<TrajectoryMeasurement>();
                // The default borehole is taken from Context cast to WellHead, so the computed
                // path expects the operation to sit under a well head.
                var selectedWellHead = Context as WellHead;
                var borehole = selectedWellHead.DefaultBorehole;
                if(borehole.Trajectory.SurveyType != DeviationSurveyType.None) {
                    trajectorySurveyList = WellTrajectory.GetSortedTrajectoryMeasurements(borehole.Trajectory);
                }

                var deviationSurveyType = borehole.Trajectory.SurveyType;
                var perforationTvdengr = Simulation.Operation.FieldManagerUtilPlotTrajectory.GetTVDFromMD(PerforationDepth, deviationSurveyType, trajectorySurveyList);
                // For example, a true vertical depth of 2000 and a gradient of 22620.6 give
                // 45241200.
                return perforationTvdengr * VerticalStressGradient;
            }
        }

        /// <summary>
        /// Returns the diameter of the largest found in the perforated zone.
        /// </summary>
        public double BoreholeDiameter {
            get {
                TubingSection reference = null;

                // The strict comparison keeps the first of several sections with equal outer
                // diameter.
                foreach (PositionedTubingSection x in PositionedTubingSections) {
                    if (reference == null || x.TubingSection.GetOuterDiameter() > reference.GetOuterDiameter() ) {
                        reference = x.TubingSection;
                    }
                }

                if (reference != null) {
                    // Returns the chosen section's BoreholeDiameter, not its outer diameter.
                    return reference.BoreholeDiameter;
                }
                return Double.NaN;
            }
        }

        private IEnumerable<PositionedTubingSection> OrderedPositionedTubingSectionsExcludingOpenholeGetter {
            // Drops positioned sections without a tubing section and open-hole sections. It is a
            // deferred query, re-evaluated on every enumeration.
            get { return PositionedTubingSections.Where(x => x.TubingSection != null && x.TubingSection.SectionType != SectionType.OpenHole); }
        }

        /// <summary>
        /// Excludes open holes.
        /// </summary>
        public IEnumerable<PositionedTubingSection> OrderedPositionedTubingSectionsExcludingOpenHole {
            // Sorts largest outer diameter first, using the same key selector as
            // GetCentralizedStandoff.
            get { return OrderedPositionedTubingSectionsExcludingOpenholeGetter.OrderByDescending(tubeingSectionGetter); }
        }

        /// <summary>
        /// Maps a null entry to 0, so in a descending sort null entries come after every section
        /// with a positive diameter.
        /// </summary>
        private readonly Func<PositionedTubingSection, double> tubeingSectionGetter = x => x != null ? x.GetOuterDiameter() : 0;

        /// <summary>
        /// Returns the standoff to the "next smaller" specified item. The following seems not be clear from the comment above: Actually returns the standoff to the next
        /// outer diameter.
        /// </summary>
        public double GetCentralizedStandoff(PositionedTubingSection me) {
            // Sorting uses the positioned section's own outer diameter, while the gaps below use
            // its TubingSection's outer diameter.
            var t = PositionedTubingSections.OrderByDescending(tubeingSectionGetter).ToList();
            double retval = 0;
            // The match is by reference. An argument that is not in the list leaves the result at
            // 0.
            for (int i = 0; i < t.Count; i++) {
                if (ReferenceEquals(t[i], me)) {
                    if (i == 0) {
                        // The outermost section is centred in the borehole, so its standoff is
                        // half the radial gap, for example (0.25 − 0.2) / 2 = 0.025.
                        retval = (BoreholeDiameter - t[i].TubingSection.GetOuterDiameter()) / 2;
                    } else {
                        // Any other section sits inside the next larger one. For example, an
                        // enclosing inner diameter of 0.16 and an outer diameter of 0.114 give
                        // 0.023.
                        retval = (t[i - 1].TubingSection.InnerDiameter - t[i].TubingSection.GetOuterDiameter()) / 2;
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Creates a PerforationGun on an operation.
        /// </summary>
        public PerforationGun CreatePerforationGun(PerforationGun from = null) {
            // The gun is created in the operation's DataSource and linked to this operation before
            // any values are filled in, so both branches return an attached gun.
            var retval = FacadeAccessor.Create<PerforationGun>(DataSource);
            retval.Operation = this;

            // Copying returns early and skips every default below. Copy does not touch Operation,
            // so the copy stays on this operation.
            if (from != null) {
                Copy(from, retval);
                return retval;
            }

            retval.CarrierName = "";
            retval.CarrierLongName = "";
            retval.Diameter = 0.0712;
            retval.WebThickness = 0.0049;
            retval.ScallopDepth = 0.0029;
            retval.PositionType = GunPositionType.Eccentered;
            retval.StandOff = 0;
            retval.ShotDensity = 19.68504;
            retval.NominalShotDensity = 19.68504;
            retval.PhaseAngleType = GunPhaseAngleType.p60;
            retval.OffsetAngle = 0;
            retval.HardwareType = GunHardwareType.STDPURE;
            retval.OpenPerforations = 1;
            retval.APITestEdition = APITestEdition.A19B_1stEd;
            retval.ChargeName = "";
            retval.ChargeLongName = "";
            retval.ChargeDiameter = 0.041;
            retval.ChargeLiner = "Ÿŧˆ˜";
            retval.ChargeExplosiveMass = 0.0169;
            retval.ChargeExplosiveCode = 1;
            retval.PenetrationModelOptions = PenetrationModelOptions.RockOrConcrete;
            retval.PenetrationModelType = PenetrationModelType.Rock;
            retval.ReferenceDOP = 0.4333;
            retval.ReferenceAlpha = 7.56;
            retval.SectionITotalPenetration = 0.78;
            retval.SectionIEntranceHoleDiameter = 0.00965;
            retval.EntranceHoleDiameterZeroStandoff = 0.00879;
            retval.ChargeNo = 98;
            retval.SectionIStandOff = 0.0151;
            retval.SectionICasingThickness = 0.00635;
            retval.UseAPI19BToRP43 = false;
            retval.API19BToRP43 = 0.070;
            retval.ModifiedAPIEntranceHoleDiameter = 0.00965;
            retval.ModifiedAPIPenetration = 0.78;
            // Both parts are empty by default, so Name becomes just the separator "  -  ", and
            // LongName likewise.
            retval.Name = retval.CarrierName + "  -  " + retval.ChargeName;
            retval.LongName = retval.CarrierLongName + "  -  " + retval.ChargeLongName;
            return retval;
        }

        private static void Copy(PerforationGun from, PerforationGun to) {
            // A null source or target makes the copy a silent no-op.
            if (from == null || to == null) {
                return;
            }

            to.CarrierName = from.CarrierName;
            to.CarrierLongName = from.CarrierLongName;
            to.Diameter = from.Diameter;
            to.WebThickness = from.WebThickness;
            to.ScallopDepth = from.ScallopDepth;
            to.PositionType = from.PositionType;
            to.StandOff = from.StandOff;
            to.ShotDensity = from.ShotDensity;
            to.NominalShotDensity = from.NominalShotDensity;
            to.PhaseAngleType = from.PhaseAngleType;
            to.OffsetAngle = from.OffsetAngle;
            to.HardwareType = from.HardwareType;
            to.OpenPerforations = from.OpenPerforations;
            to.APITestEdition = from.APITestEdition;
            to.ChargeName = from.ChargeName;
            to.ChargeLongName = from.ChargeLongName;
            to.ChargeDiameter = from.ChargeDiameter;
            to.ChargeLiner = from.ChargeLiner;
            to.ChargeExplosiveMass = from.ChargeExplosiveMass;
            to.ChargeExplosiveCode = from.ChargeExplosiveCode;
            to.PenetrationModelOptions = from.PenetrationModelOptions;
            to.PenetrationModelType = from.PenetrationModelType;
            to.ReferenceDOP = from.ReferenceDOP;
            to.ReferenceAlpha = from.ReferenceAlpha;
            to.SectionITotalPenetration = from.SectionITotalPenetration;
            to.SectionIEntranceHoleDiameter = from.SectionIEntranceHoleDiameter;
            to.EntranceHoleDiameterZeroStandoff = from.EntranceHoleDiameterZeroStandoff;
            to.ChargeNo = from.ChargeNo;
            to.SectionIStandOff = from.SectionIStandOff;
            to.SectionICasingThickness = from.SectionICasingThickness;
            to.API19BToRP43 = from.API19BToRP43;
            to.UseAPI19BToRP43 = from.UseAPI19BToRP43;
            to.ModifiedAPIEntranceHoleDiameter = from.ModifiedAPIEntranceHoleDiameter;
            to.ModifiedAPIPenetration = from.ModifiedAPIPenetration;
            // Name and LongName are copied as they are rather than rebuilt from the carrier and
            // charge names.
            to.Name = from.Name;
            to.LongName = from.LongName;
        }

        /// <summary>
        /// Deletes all the perforation guns in the operation.
        /// </summary>
        public bool DeleteAllPerforationGun() {
            // Returns whatever DeleteAll reports for the operation's whole gun collection.
            return FacadeAccessor.DeleteAll(this.Guns);
        }

        /// <summary>
        /// Create a PositionedTubingSection on a operation
        /// </summary>
        public PositionedTubingSection CreatePositionedTubingSection(TubingSection section) {
            // Defaults to a centralized position, with standoff and collar outer diameter left as
            // NaN.
            return CreatePositionedTubingSection(section, TubingSectionPositionType.Centralized, Double.NaN, Double.NaN);
        }

        /// <summary>
        /// Create a PositionedTubingSection on a operation
        /// </summary>
        public PositionedTubingSection CreatePositionedTubingSection(TubingSection section,
            TubingSectionPositionType positionType, double standoff, double collarOD) {
            PositionedTubingSection t = FacadeAccessor.Create<PositionedTubingSection>(DataSource);
            t.TubingSection = section;
            t.PositionType = positionType;
            t.StandOff = standoff;
            t.CollarOD = collarOD;
            // The Operation link is set last, after all of the section's own values.
            t.Operation = this;
            return t;
        }

        /// <summary>
        /// Deletes a PositionedTubingSection on an operation.
        /// </summary>
        public void DeletePositionedTubingSection(PositionedTubingSection positionedTubingSection) {
            // Locks the section in the current transaction before deleting it.
            INuTransaction transaction = HostingUtil.CheckTransaction();
            transaction.Lock(positionedTubingSection);
            FacadeAccessor.Delete(positionedTubingSection);
        }

        /// <summary>
        /// Deletes all tubing sections not belonging to the selected depth
        /// </summary>
        public void DeleteIrrelevantPositionedTubingSections() {
            // ToList takes a snapshot first, so the deletions do not change the collection while
            // it is being enumerated.
            PositionedTubingSections.Where(x => !IsTubingSectionAtPerforationDepth(x.TubingSection))
                                    .ToList()
                                    .ForEach(DeletePositionedTubingSection);
        }

        /// <summary>
        /// Returns whether or not the provided tubing section is located at the perforation depth specified for the operation.
        /// </summary>
        public bool IsTubingSectionAtPerforationDepth(TubingSection tubingSection) {
            // Both ends are inclusive. For example, with top 1000 and bottom 1200, a depth of 1200
            // counts as at the perforation. A NaN depth makes both comparisons false, so
            // DeleteIrrelevantPositionedTubingSections then removes every section.
            return PerforationDepth <= tubingSection.BottomMeasuredDepth && PerforationDepth >= tubingSection.TopMeasuredDepth;
        }

        /// <summary>
        /// the Version of the catalog when the operation load.
        /// </summary>
        public int CatalogVersionNo { get; set; }
    }
}
