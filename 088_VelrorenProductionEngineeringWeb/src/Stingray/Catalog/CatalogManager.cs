/*
 * Refreshes a model item's catalog-derived values and performance curves from the equipment
 * catalog. UpdateFromCatalog takes the interfaces of the item's runtime type and calls the handler
 * mapped to the first one it finds, passing the manager's catalog data service and the caller's
 * status. Each handler casts the item and looks up a catalog entry whose manufacturer and model or
 * name match the item's current values, ignoring case. If a check fails, the handler signals an
 * error on the status and returns an empty option. On a match it opens a transaction, locks what
 * it touches, replaces curve rows, copies scalar values, commits and returns Some(Unit).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Compressor = Velroren.Production.Engineering.Model.StandardDomain.Compressor;

namespace Velroren.Production.Engineering.WebApi.Stingray.Catalog
{
    /// <summary>
    /// The handlers are static and receive the catalog service as an argument. Only the dispatch
    /// map and the service reference belong to an instance.
    /// </summary>
    public class CatalogManager : ICatalogManager
    {
        /// <summary>
        /// Resolved from the service directory when the manager is constructed. Every handler call
        /// in UpdateFromCatalog reuses this one service.
        /// </summary>
        private readonly ICatalogDataService _catalogDataService =
            ServiceDirectory.GetService<ICatalogDataService>();

        /// <summary>
        /// Splits compressors on IsReciprocating. The chosen handler repeats the cast and then
        /// reads the catalog data as its own specific type. A compressor whose catalog data type
        /// doesn't match the flag ends in the "wrong type" error rather than in an update.
        /// </summary>
        private static IStrictOption<UnitType> AddCompressorPump(ModelItem modelItem, ICatalogDataService catalogService,
            IStatus status)
        {
            var compressor = modelItem as Compressor;
            if (compressor == null)
            {
                status.SignalError("Wrong type. Expected Compressor");
                return StrictOption.None<UnitType>();
            }

            if (compressor.IsReciprocating)
            {
                return AddRPCCompressorPump(modelItem, catalogService, status);
            }
            return AddCentrifugalCompressorPump(modelItem, catalogService, status);
        }

        /// <summary>
        /// Validates in three steps: the item type, then that catalog data is present, then that it
        /// is the generic pump kind. Each failure returns None before any catalog query. Missing
        /// numeric catalog values become NaN and missing stage counts become 0, so a stored NaN
        /// means the catalog had no value.
        /// </summary>
        private static IStrictOption<UnitType> AddGenericPump(ModelItem modelItem, ICatalogDataService catalogService, IStatus status)
        {
            var genericPump = modelItem as GenericPump;
            if (genericPump == null)
            {
                status.SignalError("Wrong type. Expected Compressor");
                return StrictOption.None<UnitType>();
            }
    
            if (genericPump.CatalogData == null)
            {
                status.SignalError("CatalogData is not set");
                return StrictOption.None<UnitType>();
            }

            var catalogData = genericPump.CatalogData as GenericPumpCatalogData;

            if (catalogData == null)
            {
                status.SignalError("CatalogData is not set or is of the wrong type");
                return StrictOption.None<UnitType>();
            }

            // The whole pump list is loaded and then scanned in memory. The meaning of the boolean
            // argument lies with the catalog service.
            var impls = catalogService.Get<Catalogs.Pump>(true).ToList();

            // The match key is the item's current Manufacturer and Model, compared with the
            // catalog Manufacturer and Name. The first entry that matches wins, so "abc"/"p-100"
            // matches a catalog row "ABC"/"P-100".
            var selectedPump = impls.FirstOrDefault(p => string.Compare(p.Manufacturer, catalogData.Manufacturer, StringComparison.OrdinalIgnoreCase) == 0 &&
                string.Compare(p.Name, catalogData.Model, StringComparison.OrdinalIgnoreCase) == 0);
            if (selectedPump == null)
            {
                status.SignalError("Can't find a pump with Manufacturer: " + catalogData.Manufacturer + " and Model: " +
                 catalogData.Model);
                return StrictOption.None<UnitType>();
            }

            // All deletes and writes below happen in one transaction. An exception before Commit
            // leaves the stored data unchanged when the using block disposes the transaction.
            using (var transaction = NuDataManager.NewTransaction())
            {
                //Delete ALL Curves and update the pump with the new ones
                var curvesToDelete = catalogData.PerformanceCurve.ToList();
                // The curves are copied to a list first, so deleting them doesn't change the
                // collection being enumerated. Each object is locked before it is deleted or
                // modified.
                foreach (var curveToDelete in curvesToDelete)
                {
                    transaction.Lock(curveToDelete);
                    FacadeAccessor.Delete(curveToDelete);
                }

                transaction.Lock(catalogData);
                // Writing Manufacturer and Model back replaces the user's casing with the
                // catalog's spelling.
                catalogData.Manufacturer = selectedPump.Manufacturer;
                catalogData.Model = selectedPump.Name;
                catalogData.MaxFlowRate = selectedPump.MaxFlowrate ?? double.NaN;
                catalogData.MinFlowRate = selectedPump.MinFlowrate ?? double.NaN;
                // OperatingSpeed and BaseSpeed both take the catalog Speed, and NumberStages and
                // BaseStages both take BaseStages. The operating point is therefore reset to the
                // catalog base values.
                catalogData.OperatingSpeed = selectedPump.Speed ?? double.NaN;
                catalogData.NumberStages = selectedPump.BaseStages ?? 0;
                catalogData.BaseSpeed = selectedPump.Speed ?? double.NaN;
                catalogData.BaseStages = selectedPump.BaseStages ?? 0;

                foreach (var selectPumpCurve in selectedPump.PumpCurves)
                {
                    // New curve rows are created in the catalog data's own data source. Setting
                    // GenericPumpCatalogData links each row to its parent, one row per catalog
                    // curve point.
                    var createdPumpCurve = catalogData.DataSource.Create<CurveData>();
                    transaction.Lock(createdPumpCurve);

                    createdPumpCurve.GenericPumpCatalogData = catalogData;
                    createdPumpCurve.Flowrate = selectPumpCurve.Flowrate ?? double.NaN;
                    createdPumpCurve.Head = selectPumpCurve.Head ?? double.NaN;
                    createdPumpCurve.Power = selectPumpCurve.Power ?? double.NaN;
                    createdPumpCurve.Efficiency = selectPumpCurve.Efficiency ?? double.NaN;
                }

                transaction.Commit();
            }
            return StrictOption.Some(UnitType.Unit);
        }

        /// <summary>
        /// Reciprocating catalog data is two levels deep. Each curve-data row holds a discharge
        /// pressure and owns items keyed by suction pressure. The old rows at both levels are
        /// removed and rebuilt from the catalog's collections.
        /// </summary>
        private static IStrictOption<UnitType> AddRPCCompressorPump(ModelItem modelItem,
            ICatalogDataService catalogService, IStatus status)
        {
            var compressor = modelItem as Compressor;
            if (compressor == null)
            {
                status.SignalError("Wrong type. Expected Compressor");
                return StrictOption.None<UnitType>();
            }
    
            if (compressor.CatalogData == null)
            {
                status.SignalError("CatalogData is not set");
                return StrictOption.None<UnitType>();
            }

            var catalogData = compressor.CatalogData as ReciprocatingCompressorCatalogData;

            if (catalogData == null)
            {
                status.SignalError("CatalogData is not set or is of the wrong type");
                return StrictOption.None<UnitType>();
            }

            var impls = catalogService.Get<RPCompressor>(true).ToList();

            var selectedPump = impls.FirstOrDefault(p => string.Compare(p.Manufacturer, catalogData.Manufacturer, StringComparison.OrdinalIgnoreCase) == 0 &&
                string.Compare(p.Name, catalogData.Model, StringComparison.OrdinalIgnoreCase) == 0);
            if (selectedPump == null)
            {
                status.SignalError("Can't find a pump with Manufacturer: " + catalogData.Manufacturer + " and Model: " +
                 catalogData.Model);
                return StrictOption.None<UnitType>();
            }
            using (var transaction = NuDataManager.NewTransaction())
            {
                // The compressor is locked along with its catalog data, though only the catalog
                // data and its curves are written below.
                transaction.Lock(compressor);
                transaction.Lock(catalogData);
    
                catalogData.Manufacturer = selectedPump.Manufacturer;
                catalogData.Model = selectedPump.Name;
                catalogData.BaseSpeed = selectedPump.Speed ?? double.NaN;
                catalogData.AbsMinSuctionPressure = selectedPump.AbsMinSuctionPressure ?? double.NaN;
                catalogData.AbsMaxCapacity = selectedPump.AbsMaxCapacity ?? double.NaN;
                catalogData.NumberStages = selectedPump.Stages ?? 0;
                catalogData.InterstageTemperature = selectedPump.InterstageTemp ?? double.NaN;
                // ShowPower is true only when the catalog value is exactly 1. A null catalog value
                // counts as 0, so it gives false.
                catalogData.ShowPower = (selectedPump.ShowPower ?? 0) == 1;
    
                //Delete ALL Curves and update the pump with the new ones
                var curveDataToDelete = catalogData.PerformanceCurves.ToList();
                foreach (var curveData in curveDataToDelete)
                {
                    // Child items are deleted before the curve-data row that owns them.
                    foreach (var perfCurveItem in curveData.PerformanceCurve.ToList())
                    {
                        transaction.Lock(perfCurveItem);
                        FacadeAccessor.Delete(perfCurveItem);
                    }
                    transaction.Lock(curveData);
                    FacadeAccessor.Delete(curveData);
                }
    
                foreach (var curveData in catalogData.PerformanceCurves)
                {
                    transaction.Lock(curveData);
                    FacadeAccessor.Delete(curveData);
                }
                // Each catalog collection creates one curve-data row, and each of its curve points
                // creates one item. For example, 2 collections of 5 points give 2 rows and 10
                // items.
                foreach (var rpCompressorCollection in selectedPump.RPCompressorCollections)
                {
                    var curveData = catalogData.DataSource.Create<ReciprocatingCompressorCurveData>();
                    transaction.Lock(curveData);
    
                    curveData.ReciprocatingCompressorCatalogData = catalogData;
                    curveData.Pressure = rpCompressorCollection.DischargePressure ?? double.NaN;
    
                    foreach (var rpCompressorCurve in rpCompressorCollection.RPCompressorCurves)
                    {
                        var performanceCurve = catalogData.DataSource.Create<ReciprocatingCompressorCurveDataItem>();
                        transaction.Lock(performanceCurve);
    
                        performanceCurve.SuctionPressure = rpCompressorCurve.SuctionPressure ?? double.NaN;
                        performanceCurve.Power = rpCompressorCurve.Power ?? double.NaN;
                        performanceCurve.Efficiency = rpCompressorCurve.Efficiency ?? double.NaN;
                        performanceCurve.Flowrate = rpCompressorCurve.Flowrate ?? double.NaN;
                        // The item is attached to its parent row through this reference; the
                        // parent's collection is not added to directly.
                        performanceCurve.ReciprocatingCompressorCurveData = curveData;
                    }
                }
                transaction.Commit();
            }
            return StrictOption.Some(UnitType.Unit);
        }

        /// <summary>
        /// Follows the same steps as the generic pump handler but uses CompressorCatalogData. It
        /// writes no operating speed or stage counts, and it copies ShowPower with the same
        /// exactly-1 rule.
        /// </summary>
        private static IStrictOption<UnitType> AddCentrifugalCompressorPump(ModelItem modelItem,
            ICatalogDataService catalogService, IStatus status)
        {
            var compressor = modelItem as Compressor;
            if (compressor == null)
            {
                status.SignalError("Wrong type. Expected Compressor");
                return StrictOption.None<UnitType>();
            }
    
            if (compressor.CatalogData == null)
            {
                status.SignalError("CatalogData is not set");
                return StrictOption.None<UnitType>();
            }

            var catalogData = compressor.CatalogData as CompressorCatalogData;

            if (catalogData == null)
            {
                status.SignalError("CatalogData is not set or is of the wrong type");
                return StrictOption.None<UnitType>();
            }

            var impls = catalogService.Get<Catalogs.Compressor>(true).ToList();

            var selectedPump = impls.FirstOrDefault(p => string.Compare(p.Manufacturer, catalogData.Manufacturer, StringComparison.OrdinalIgnoreCase) == 0 &&
                string.Compare(p.Name, catalogData.Model, StringComparison.OrdinalIgnoreCase) == 0);
            if (selectedPump == null)
            {
                status.SignalError("Can't find a pump with Manufacturer: " + catalogData.Manufacturer + " and Model: " +
                 catalogData.Model);
                return StrictOption.None<UnitType>();
            }

            using (var transaction = NuDataManager.NewTransaction())
            {
                //Delete ALL Curves and update the pump with the new ones
                var curvesToDelete = catalogData.PerformanceCurve.ToList();
                foreach (var curveToDelete in curvesToDelete)
                {
                    transaction.Lock(curveToDelete);
                    FacadeAccessor.Delete(curveToDelete);
                }

                transaction.Lock(catalogData);
                catalogData.Manufacturer = selectedPump.Manufacturer;
                catalogData.Model = selectedPump.Name;
                catalogData.MaxFlowRate = selectedPump.MaxFlowrate ?? double.NaN;
                catalogData.MinFlowRate = selectedPump.MinFlowrate ?? double.NaN;
                catalogData.BaseSpeed = selectedPump.Speed ?? double.NaN;
                catalogData.ShowPower = (selectedPump.ShowPower ?? 0) == 1;

                foreach (var selectPumpCurve in selectedPump.CompressorCurves)
                {
                    var createdPumpCurve = catalogData.DataSource.Create<CompressorCurveData>();
                    transaction.Lock(createdPumpCurve);

                    createdPumpCurve.CompressorCatalogData = catalogData;
                    createdPumpCurve.Flowrate = selectPumpCurve.Flowrate ?? double.NaN;
                    createdPumpCurve.Head = selectPumpCurve.Head ?? double.NaN;
                    createdPumpCurve.Power = selectPumpCurve.Power ?? double.NaN;
                    createdPumpCurve.Efficiency = selectPumpCurve.Efficiency ?? double.NaN;
                }

                transaction.Commit();
            }
            return StrictOption.Some(UnitType.Unit);
        }

        /// <summary>
        /// For PCP items the manufacturer and model are read from the item itself, not from its
        /// catalog data. Only Model is written back; Manufacturer stays as stored. Curves are
        /// deleted and created through the curve data facade accessor obtained from the domain
        /// object host.
        /// </summary>
        private static IStrictOption<UnitType> AddPCPPump(ModelItem modelItem, ICatalogDataService catalogService,
            IStatus status)
        {
            var dataSource = modelItem as IPCP;
            if (dataSource == null)
            {
                status.SignalError("Wrong type. Expected IESP");
                return StrictOption.None<UnitType>();
            }
            var allPCPPumps = catalogService.Get<PCPPump>(true).ToList();
            var selectedPump = allPCPPumps
                .FirstOrDefault(p => string.Compare(p.Manufacturer, dataSource.Manufacturer, StringComparison.OrdinalIgnoreCase) == 0
                                     && string.Compare(p.Name, dataSource.Model, StringComparison.OrdinalIgnoreCase) == 0);            

            if (selectedPump == null)
            {
                status.SignalError("Can't find a pump with Manufacturer: " + dataSource.Manufacturer + " and Model: " +
                 dataSource.Model);
                return StrictOption.None<UnitType>();
            }
            // The host is resolved before the transaction opens. Each delete and create asks it
            // for the curve facade accessor.
            var host = ServiceDirectory.GetService<IDomainObjectHost>();
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(dataSource);
                transaction.Lock(dataSource.CatalogData);

                dataSource.Model = selectedPump.Name;
                dataSource.Diameter = selectedPump.Diameter ?? double.NaN;
                dataSource.NominalFlowRate = selectedPump.NominalRate ?? double.NaN;
                dataSource.BaseSpeed = selectedPump.BaseSpeed ?? double.NaN;

                var curvesToDelete = dataSource.CatalogData.PerformanceCurve.ToList();
                foreach (var curveToDelete in curvesToDelete)
                {
                    transaction.Lock(curveToDelete);
                    CurveDataAccessor.GetFacadeAccessor(host).Delete(curveToDelete);
                }
                foreach (var selectPumpCurve in selectedPump.PCPCurves)
                {
                    // Each new curve is created in the model item's data source and attached to
                    // the item's catalog data. Torque is carried over besides the four values the
                    // other curve kinds copy.
                    var createdPumpCurve = CurveDataAccessor.GetFacadeAccessor(host).Create(modelItem.DataSource);
                    transaction.Lock(createdPumpCurve);

                    createdPumpCurve.PCPCatalogData = dataSource.CatalogData;
                    createdPumpCurve.Flowrate = selectPumpCurve.Flowrate ?? double.NaN;
                    createdPumpCurve.Head = selectPumpCurve.Head ?? double.NaN;
                    createdPumpCurve.Power = selectPumpCurve.Power ?? double.NaN;
                    createdPumpCurve.Efficiency = selectPumpCurve.Efficiency ?? double.NaN;
                    createdPumpCurve.Torque = selectPumpCurve.Torque ?? double.NaN;
                }

                transaction.Commit();
            }

            return StrictOption.Some(UnitType.Unit);
        }

        /// <summary>
        /// Matches on the catalog's ManufacturerName rather than Manufacturer. It writes back
        /// neither Manufacturer nor Model; it copies Series, dimensions, flow limits, frequency,
        /// stages and curves.
        /// </summary>
        private static IStrictOption<UnitType> AddESPPump(ModelItem modelItem, ICatalogDataService catalogService, IStatus status)
        {
            var dataSource = modelItem as IESP;
            if (dataSource == null)
            {
                status.SignalError("Wrong type. Expected IESP");
                return StrictOption.None<UnitType>();
            }
            // This query passes two boolean arguments, unlike the pump and compressor queries
            // above. Their meaning belongs to the catalog service.
            var allESPPumps = catalogService.Get<IImplESPPump>(false, true).ToList();

            var selectedPump = allESPPumps
                .FirstOrDefault(p => string.Compare(p.ManufacturerName, dataSource.Manufacturer, StringComparison.OrdinalIgnoreCase) == 0
                && string.Compare(p.Name, dataSource.Model, StringComparison.OrdinalIgnoreCase) == 0);
            if (selectedPump == null)
            {
                status.SignalError("Can't find a pump with Manufacturer: " + dataSource.Manufacturer + " and Model: " +
                 dataSource.Model);
                return StrictOption.None<UnitType>();
            }
            var host = ServiceDirectory.GetService<IDomainObjectHost>();
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(dataSource);
                transaction.Lock(dataSource.CatalogData);
    
                dataSource.Series = selectedPump.Series;

                dataSource.Diameter = selectedPump.Diameter ?? double.NaN;
                dataSource.MaxFlowRate = selectedPump.MaxFlowrate ?? double.NaN;
                dataSource.MinFlowRate = selectedPump.MinFlowrate ?? double.NaN;
                dataSource.BaseFrequency = selectedPump.Frequency ?? double.NaN;

                // BaseStages always comes from the pump's BaseStage, or 0 if that is null.
                dataSource.CatalogData.BaseStages = selectedPump.BaseStage ?? 0;
                var stage = selectedPump.GetStages().FirstOrDefault();
                // NumberStages uses the first stage entry if there is one, or 0 if that entry's
                // Stage is null; otherwise it falls back to BaseStage. For example, a first entry
                // of 120 with BaseStage 100 gives 120 and 100; with no entries, both are 100.
                dataSource.NumberStages = stage != null ? stage.Stage ?? 0 : selectedPump.BaseStage ?? 0;

                var curvesToDelete = dataSource.CatalogData.PerformanceCurve.ToList();
                foreach (var curveToDelete in curvesToDelete)
                {
                    transaction.Lock(curveToDelete);
                    CurveDataAccessor.GetFacadeAccessor(host).Delete(curveToDelete);
                }
                // Curve points come from GetCurvePoints. They replace the deleted curves one for
                // one and are linked through ESPCatalogData.
                foreach (var selectPumpCurve in selectedPump.GetCurvePoints())
                {
                    var createdPumpCurve = CurveDataAccessor.GetFacadeAccessor(host).Create(modelItem.DataSource);
                    transaction.Lock(createdPumpCurve);
    
                    createdPumpCurve.ESPCatalogData = dataSource.CatalogData;
                    createdPumpCurve.Flowrate = selectPumpCurve.Flowrate ?? double.NaN;
                    createdPumpCurve.Head = selectPumpCurve.Head ?? double.NaN;
                    createdPumpCurve.Power = selectPumpCurve.Power ?? double.NaN;
                    createdPumpCurve.Efficiency = selectPumpCurve.Efficiency ?? double.NaN;
                }
                transaction.Commit();
            }
            return StrictOption.Some(UnitType.Unit);
        }

        /// <summary>
        /// Matches the valve on its catalog data's Manufacturer and Model. It then loads the whole
        /// coefficient table, keeps the rows for the matched FCValveId and picks the row for the
        /// valve's position before anything is written.
        /// </summary>
        private static IStrictOption<UnitType> AddFlowControlValve(ModelItem modelItem,
            ICatalogDataService catalogService, IStatus status)
        {
            var dataSource = modelItem as IFlowControlValve;
            if (dataSource == null)
            {
                status.SignalError("Wrong type. Expected IFlowControlValve");
                return StrictOption.None<UnitType>();
            }
            var allValves = catalogService.Get<FCValve>(false, true).ToList();

            var selectedValve = allValves
                .FirstOrDefault(p => string.Compare(p.Manufacturer, dataSource.ValveCatalogData.Manufacturer, StringComparison.OrdinalIgnoreCase) == 0
                && string.Compare(p.Model, dataSource.ValveCatalogData.Model, StringComparison.OrdinalIgnoreCase) == 0);

            if (selectedValve == null)
            {
                status.SignalError("Can't find a valve with Manufacturer: " + dataSource.ValveCatalogData.Manufacturer + " and Model: " +
                 dataSource.ValveCatalogData.Model);
                return StrictOption.None<UnitType>();
            }

            var coefficients = catalogService.Get<FCValveCoefficient>(false, true).ToList();
            // An empty coefficient table and a table with no rows for this valve give different
            // errors.
            if (coefficients.Count == 0)
            {
                status.SignalError("Can't find any valve Coefficient in database");
                return StrictOption.None<UnitType>();
            }

            var valveCoefficients = coefficients.Where(fc => fc.FCValveId == selectedValve.FCValveId).ToList();
            if (valveCoefficients.Count == 0)
            {
                status.SignalError(string.Format("Can't find any valve Coefficient with FcValveId {0} in database", selectedValve.FCValveId));
                return StrictOption.None<UnitType>();
            }

            var position = dataSource.ValveCatalogData.Position;
            // A negative position selects Count - 1 among this valve's coefficient rows. For
            // example, with 4 rows a position of -1 becomes 3, which then has to exist as a
            // Position value.
            if (position < 0)
            {
               position = valveCoefficients.Count - 1;
            }

            // SingleOrDefault throws if two rows for this valve share the position. If none has
            // it, the result is null and an error is signaled.
            var selectedCoef = valveCoefficients.SingleOrDefault(fc => fc.Position == position);
            if (selectedCoef == null)
            {
                status.SignalError(string.Format("Can't find valve Coefficient for FcValveId {0} with position {1} in database", selectedValve.FCValveId, position));
                return StrictOption.None<UnitType>();
            }

            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(dataSource);
                transaction.Lock(dataSource.ValveCatalogData);

                var selectedVelveDbInfo = new ValveCoefficientsHandler(selectedValve);
                // Position is assigned after SetCoefficientsAndResetPosition, so the resolved
                // position is the last value written.
                dataSource.ValveCatalogData.SetCoefficientsAndResetPosition(selectedVelveDbInfo.Coefficients);
                dataSource.ValveCatalogData.Position = position;
                // The item's gas and liquid flow coefficients come from the row for the chosen
                // position. Diameter and type come from the valve record.
                dataSource.GasFlowCoefficient = selectedCoef.GasFlowCoefficient;
                dataSource.LiquidFlowCoefficient = selectedCoef.LiquidFlowCoefficient;
                dataSource.ValveCatalogData.NominalDiameter = selectedValve.NominalDiameter;
                dataSource.ValveCatalogData.Type = selectedValve.Type;

                transaction.Commit();
            }

            return StrictOption.Some(UnitType.Unit);
        }

        /// <summary>
        /// Keys are compared by exact Type equality, so a handler runs only for a type that reports
        /// one of these five interfaces among its own interfaces.
        /// </summary>
        private readonly Dictionary<Type, Func<ModelItem, ICatalogDataService, IStatus, IStrictOption<UnitType>>>
            _catalogMethodsMap =
                new Dictionary<Type, Func<ModelItem, ICatalogDataService, IStatus, IStrictOption<UnitType>>>
                {
                    {typeof (IESP), AddESPPump},
                    {typeof (IPCP), AddPCPPump},
                    {typeof (ICompressor), AddCompressorPump},
                    {typeof (IGenericPump), AddGenericPump},
                    {typeof (IFlowControlValve), AddFlowControlValve},
                };

        /// <summary>
        /// Returns the result of the first mapped handler found and tries no other handler if it
        /// fails. The order of GetInterfaces is not guaranteed, so a type implementing two mapped
        /// interfaces has no defined choice here.
        /// </summary>
        public IStrictOption<UnitType> UpdateFromCatalog(ModelItem modelItem, IStatus status)
        {
            var interfaces = modelItem.GetType().GetInterfaces();
            foreach (var intf in interfaces)
            {
                if (_catalogMethodsMap.ContainsKey(intf))
                {
                    return _catalogMethodsMap[intf](modelItem, _catalogDataService, status);
                }
            }
            // Reached when none of the runtime type's interfaces is a key in the map. The error
            // names that runtime type.
            status.SignalError("Type not supported to update from catalog : " + modelItem.GetType().Name);
            return StrictOption.None<UnitType>();
        }
    }
}
