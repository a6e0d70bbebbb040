/*
 * Starts priming of a model's equipment and fluids as a tree of tasks, where each step passes the
 * collection returned by one accessor Prime call to the next. PrimeEquipment and PrimeFluids act
 * only when no transaction is current on the default transaction context, and otherwise return
 * without priming. Work that depends on an earlier result runs in sequence inside one task, while
 * independent branches over the same list run as sibling tasks. Every task is created with
 * AttachedToParent, so a caller running inside a task that allows child attachment completes only
 * after the whole tree. Otherwise these methods return while priming is still in progress.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Container for common model priming methods. This is where to implement priming methods which are not intrinsic to any specific class.
    /// </summary>
    public static class ModelPriming
    {
        /// <summary>
        /// Primes all model equipment, subnetworks and network equipment. Prioritized for performance.
        /// </summary>
        public static void PrimeEquipment(Model model)
        {
            // Priming is skipped entirely while a transaction is current, and the condition is
            // checked once here rather than in each task.
            if (Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(
                    Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager
                        .DefaultTransactionContext) == null)
            {
                // Priming top level objects which are required to prime other objects
                var surfaceEquipmentCollection = NetworkAccessor.PrimeEquipment(new[] {model.DefaultNetwork})
                    .ToList();

                // Primming source. PQ and well stream outlet and boreholes from wellheads.
                Task.Factory.StartNew(() => PrimingSource(surfaceEquipmentCollection),
                    TaskCreationOptions.AttachedToParent);

                // Primming wellheads.
                Task.Factory.StartNew(() => PrimingWellheads(surfaceEquipmentCollection.OfType<WellHead>()),
                    TaskCreationOptions.AttachedToParent);

                // Primming flowlines.
                Task.Factory.StartNew(() => PrimingFlowlines(surfaceEquipmentCollection.OfType<Flowline>()),
                    TaskCreationOptions.AttachedToParent);
            }
        }

        /// <summary>
        /// Collects network sources and the well stream outlets reached from wellheads, then primes
        /// their PQ curves and the curves' PQ lists in that order, because each step needs the
        /// previous result.
        /// </summary>
        private static void PrimingSource(ICollection<Equipment> equipmentCollectionCapture)
        {
            // Well streams are query by different paths this is why both directions are needed
            var wellStreamOutletCollection = WellHeadAccessor.PrimeWellStreamOutlets(
                    objects: equipmentCollectionCapture.OfType<WellHead>());

            // Union drops duplicates, so a source found both in the network and as a wellhead
            // outlet is passed on only once.
            var sourceCollection = equipmentCollectionCapture
                .OfType<Source>()
                .Union(wellStreamOutletCollection)
                .ToList();

            var pqCurveCollection = SourceAccessor.PrimePQCurve(objects: sourceCollection, propertyNames: null);
            PQCurveAccessor.PrimePQList(objects: pqCurveCollection);
        }

        private static void PrimingWellheads(IEnumerable<WellHead> wellHeadCollectionCapture)
        {
            // Materialized once so the three sibling tasks below share one list instead of each
            // enumerating the returned sequence again.
            var boreholeCollection = WellHeadAccessor.PrimeBoreholes(wellHeadCollectionCapture).ToList();

            // Primming basic well data (depletion point only)
            Task.Factory.StartNew(() => PrimingBoreholes(boreholeCollection), TaskCreationOptions.AttachedToParent);

            // Primming well trajectories
            Task.Factory.StartNew(() => PrimingTrajectories(boreholeCollection), TaskCreationOptions.AttachedToParent);

            // Runs in parallel with the borehole and trajectory tasks, since it needs only the
            // borehole list.
            Task.Factory.StartNew(() => BoreholeAccessor.PrimeGeoSurveys(boreholeCollection),
                TaskCreationOptions.AttachedToParent);
        }

        private static IEnumerable<TrajectoryMeasurement> PrimingTrajectories(IEnumerable<Borehole> boreholeCollection)
        {
            // Trajectories must be primed before their measurements, so the two calls are nested
            // rather than run as separate tasks.
            return WellTrajectoryAccessor.PrimeMeasurements(BoreholeAccessor.PrimeTrajectory(boreholeCollection));
        }

        private static void PrimingBoreholes(IEnumerable<Borehole> boreholeCollection)
        {
            // The well strings feed three independent tasks: measurements, sections with heat
            // transfer, and downhole equipment.
            var wellStringCollection = BoreholeAccessor.PrimeWellStrings(boreholeCollection).ToList();

            // Primming well string basic data (mds, tvds, tkos)
            Task.Factory.StartNew(() => WellStringAccessor.PrimeMeasurements(wellStringCollection),
                TaskCreationOptions.AttachedToParent);

            Task.Factory.StartNew(() => PrimingSections(wellStringCollection), TaskCreationOptions.AttachedToParent);

            Task.Factory.StartNew(() => PrimingDownholeEquipment(wellStringCollection),
                TaskCreationOptions.AttachedToParent);
        }

        private static void PrimingSections(IEnumerable<WellString> wellStringCollection)
        {
            // Sections are primed first, and the heat transfer prime takes that result as its
            // input.
            TubingSectionAccessor.PrimeHeatTransfer(WellStringAccessor.PrimeSections(wellStringCollection));
        }

        private static void PrimingDownholeEquipment(IEnumerable<WellString> wellStringCollection)
        {
            // The list is split by type below: FluidLink and ESP items get their own tasks, while
            // location is primed for the whole list.
            var downholeEquipmentCollection =
                WellStringAccessor.PrimeDownholeEquipment(wellStringCollection).ToList();

            // Primming equipment paths positions
            Task.Factory.StartNew(() => EquipmentAccessor.PrimeLocation(downholeEquipmentCollection),
                TaskCreationOptions.AttachedToParent);

            // Priming fluid links
            Task.Factory.StartNew(() => PrimingFluidLinks(downholeEquipmentCollection.OfType<FluidLink>().ToList()),
                TaskCreationOptions.AttachedToParent);

            // Priming ESPs
            Task.Factory.StartNew(() => PrimingEspValues(downholeEquipmentCollection.OfType<ESP>().ToList()),
                TaskCreationOptions.AttachedToParent);
        }

        private static void PrimingFluidLinks(ICollection<FluidLink> fluidLinkCollection)
        {
            // Inflow models and fluids are primed one after the other within this task.
            FluidLinkAccessor.PrimeInflowModels(fluidLinkCollection);
            FluidLinkAccessor.PrimeFluids(fluidLinkCollection);
        }

        private static void PrimingEspValues(ICollection<ESP> espCollection)
        {
            // Catalog data is primed from the ESPs, and the performance curves are then primed
            // from that catalog data.
            ESPCatalogDataAccessor.PrimePerformanceCurve(ESPAccessor.PrimeCatalogData(espCollection));
        }

        private static void PrimingFlowlines(IEnumerable<Flowline> flowlineCollection)
        {
            // Copies the lazily filtered OfType sequence into a list, so the four tasks below do
            // not each filter the surface equipment collection again.
            var flowlineCollectionCapture = flowlineCollection.ToList();

            // Primming flowline populate properties dev surveys and geosurvey
            Task.Factory.StartNew(() => FlowlineAccessor.PrimeDeviationSurveys(flowlineCollectionCapture),
                TaskCreationOptions.AttachedToParent);
            Task.Factory.StartNew(() => FlowlineAccessor.PrimeGeoSurveys(flowlineCollectionCapture),
                TaskCreationOptions.AttachedToParent);
            Task.Factory.StartNew(() => FlowlineAccessor.PrimeOverrideTransferOptions(flowlineCollectionCapture),
                TaskCreationOptions.AttachedToParent);

            // Primming flowline section
            Task.Factory.StartNew(() => PrimingFlowlineSections(flowlineCollectionCapture),
                TaskCreationOptions.AttachedToParent);
        }

        private static IEnumerable<PipeHeatTransfer> PrimingFlowlineSections(IEnumerable<Flowline> flowlineCollection)
        {
            // Flowline sections are primed first, then their pipe heat transfer.
            return PipeAccessor.PrimeHeatTransfer(FlowlineAccessor.PrimeSection(flowlineCollection));
        }

        /// <summary>
        /// Primes all model fluids.
        /// </summary>
        public static void PrimeFluids(Model model)
        {
            // Uses the same transaction guard as PrimeEquipment.
            if (Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(
                    Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager
                        .DefaultTransactionContext) == null)
            {
                // Only BlackOilFluid instances continue, so other fluid types returned for the
                // model are not primed further here.
                var fluidsCollection = ModelAccessor.PrimeFluids(new[] {model}).OfType<BlackOilFluid>().ToList();

                // Calibration, emulsion and thermal data are primed as three sibling tasks over
                // the same fluid list.
                Task.Factory.StartNew(() => PrimingCalibrationData(fluidsCollection),
                    TaskCreationOptions.AttachedToParent);
                Task.Factory.StartNew(() => BlackOilFluidAccessor.PrimeEmulsionData(fluidsCollection),
                    TaskCreationOptions.AttachedToParent);
                Task.Factory.StartNew(() => BlackOilFluidAccessor.PrimeThermalData(fluidsCollection),
                    TaskCreationOptions.AttachedToParent);
            }
        }

        private static void PrimingCalibrationData(IEnumerable<BlackOilFluid> fluidsCollection)
        {
            var calibrationCollection = BlackOilFluidAccessor.PrimeCalibrationData(fluidsCollection);
            // Only the SinglePointCalibration items in the calibration result have their data
            // primed.
            SinglePointCalibrationAccessor.PrimeCalibrationData(calibrationCollection.OfType<SinglePointCalibration>());
        }
    }
}
